/*
 * Tests level two's scripts: the monk with his health bar and carried wood, the bells and bridge,
 * bats and the padding, and the boat from boarding to landing, each built from just the objects it
 * touches. Frames, keys and triggers go through Engine and the Scene helpers as in the level-one
 * tests, and timings are checked just before and after a delay. Some scripts' object fields are
 * filled by reflection, looking each public field up by its name and giving it a new object of
 * that name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTwoTests : Scene
{
    /// <summary>
    /// A level-two monk at x with a shown wood object, a padding object tagged padding, a mesh that
    /// turns red when hit, and a full health bar whose dead panel starts hidden.
    /// </summary>
    internal static Level2.Wmcontroller Monk(float x = 0)
    {
        var monk = Actor("monk", "Player", x);
        var wm = monk.AddComponent<Level2.Wmcontroller>();
        wm.mainCamera = Add<Camera>("camera");
        wm.swingSound = Clip("swing");
        wm.wood = Go("wood");
        wm.padding = Go("padding", "padding");
        wm.monkMesh = Mesh(1).gameObject;
        wm.monkMesh.AddComponent<RedEvilAttacked>().attackedColor = Red;
        var blood = Add<MonkBloodController>("monkBlood");
        blood.gameObject.AddComponent<Slider>().value = 1;
        blood.monk = monk;
        blood.deadPanel = Go("deadPanel");
        blood.deadPanel.SetActive(false);
        wm.blood = blood.gameObject;
        return wm;
    }

    /// <summary>
    /// True when the component's Animator is in the named state on layer 0.
    /// </summary>
    internal static bool Is(Component c, string state) => c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void LevelTwoMonkRunsSwingsIsHitAtMostOnceASecondAndDies()
    {
        var wm = Monk();
        var slider = wm.blood.GetComponent<Slider>();
        // Horizontal 1 runs the monk; after two half-second steps x is 0.1.
        Engine.SetAxis("Horizontal", 1);
        Engine.Step(0.5f);
        Assert.True(Is(wm, "Run"));
        Engine.Step(0.5f);
        Assert.Equal(0.1f, wm.transform.position.x, 3);
        Engine.SetAxis("Horizontal", 0);
        // A left click starts Attack and the swing sounds within 1.1 seconds.
        Engine.Click(0);
        Engine.Step();
        Assert.True(Is(wm, "Attack"));
        Engine.Run(1.1f);
        Assert.Equal(1, Count(wm.swingSound));
        // Two hits in a row cost only 0.1 health, 1 to 0.9, and turn the mesh red; after 1.1
        // seconds the next hit lowers it to 0.8.
        wm.hitted();
        wm.hitted();
        Assert.Equal(0.9f, slider.value, 4);
        Assert.Equal(Red, wm.monkMesh.GetComponent<SkinnedMeshRenderer>().material.color);
        Engine.Run(1.1f);
        wm.hitted();
        Assert.Equal(0.8f, slider.value, 4);
        // unShowWood and showWood change the isWood flag and the wood object together.
        wm.unShowWood();
        Assert.False(wm.isWood || wm.wood.activeSelf);
        wm.showWood();
        Assert.True(wm.isWood && wm.wood.activeSelf);
        // T kills the monk: for a second after, run input and clicks neither move him from x 0.1
        // nor leave Dead; live brings back Idle.
        Press(KeyCode.T);
        Assert.True(Is(wm, "Dead"));
        Engine.SetAxis("Horizontal", 1);
        Engine.Click(0);
        Engine.Run(1f);
        Assert.True(Is(wm, "Dead"));
        Assert.Equal(0.1f, wm.transform.position.x, 3);
        wm.live();
        Assert.True(Is(wm, "Idle"));
    }

    [Fact]
    public void BellsGiveWoodAndTheBridgeTakesItOnce()
    {
        var wm = Monk();
        wm.wood.SetActive(false);
        wm.isWood = false;
        var bridge = Add<BridgeController>("bridge");
        bridge.wood = Go("plank");
        bridge.wood.SetActive(false);
        bridge.obstacle = Go("obstacle");
        bridge.aCamera = Go("aCamera");
        bridge.putSound = Clip("put");
        var bells = new[] { 0, 1 }.Select(i => Add<WoodController>("bell" + i)).ToArray();
        foreach (var bell in bells)
        {
            bell.bat = Go("bat");
            bell.bat.SetActive(false);
            bell.aCamera = bridge.aCamera;
            bell.bellSound = Clip("bell");
        }
        bells[1].woodIndex = 1;
        // Without wood a right click at the bridge leaves the obstacle in place.
        Touch(bridge, "OnTriggerStay", wm.gameObject);
        Engine.Click(1);
        Engine.Step();
        Assert.True(bridge.obstacle.activeSelf);
        // Bell0 gives wood and hides itself but not its bat; bell1, with woodIndex 1, stays shown
        // while the monk already holds wood.
        Touch(bells[0], "OnTriggerEnter", wm.gameObject);
        Assert.True(wm.isWood);
        Assert.False(bells[0].gameObject.activeSelf);
        Assert.False(bells[0].bat.activeSelf);
        Touch(bells[1], "OnTriggerEnter", wm.gameObject);
        Assert.True(bells[1].gameObject.activeSelf);
        // This right click lays the plank, clears the obstacle and takes the wood.
        Engine.Click(1);
        Engine.Step();
        Assert.True(bridge.wood.activeSelf);
        Assert.False(bridge.obstacle.activeSelf);
        Assert.False(wm.isWood);
        // Touched again empty-handed, bell1 shows its bat; after the next right click the monk
        // holds wood, the bridge has played its sound only once, and the three bell touches played
        // two bell sounds.
        Touch(bells[1], "OnTriggerEnter", wm.gameObject);
        Assert.True(bells[1].bat.activeSelf);
        Engine.Click(1);
        Engine.Step();
        Assert.True(wm.isWood);
        Assert.Equal(1, Count(bridge.putSound));
        Assert.Equal(2, Engine.Played.Count(p => p.clip.name == "bell"));
    }

    [Fact]
    public void BatsBiteTheFirstLiveSheepAndThePaddingSendsThemOff()
    {
        // The flock stands near the bat at x 5; with sheep0 dead the bat picks sheep1, the first
        // live one.
        var gm = Flock(Go("monk", "human", 100), sheepX: 4);
        var bat = Actor("bat", "bat", 5).AddComponent<batController>();
        bat.gm = gm;
        bat.sheeps = gm.sheep;
        bat.stayPos = Go("batStay", x: 5);
        bat.deadPos = Go("deadPos", x: 5, y: 20);
        bat.m = new[] { Mesh(1) };
        bat.c = new Color[1];
        bat.attackedColor = Red;
        bat.aCamera = Go("aCamera");
        bat.attackSound = Clip("bite");
        gm.sheepDead(0);
        Engine.Step();
        Assert.Equal(gm.sheep[1], bat.target);
        // One bite within 3.1 seconds costs sheep1 a third of its health.
        Engine.Run(3.1f);
        Assert.Equal(1, Count(bat.attackSound));
        Assert.Equal(2 / 3f, gm.sheepBlood[1].GetComponent<Slider>().value, 3);
        bat.GetComponent<Animator>().Play("Idle");
        Engine.Step();
        // Moved to x 30, 25 from the bat, the target is dropped in the next frame.
        bat.target.transform.position = new Vector3(30, 0, 0);
        Engine.Step();
        Assert.Null(bat.target);
        var padding = Add<paddingController>("padding", "padding");
        padding.aCamera = bat.aCamera;
        padding.hitSound = Clip("hit");
        // The padding hits the bat: one hit sound, the mesh red, and within a second the bat has
        // lost its NavMeshAgent and risen above y 5; its dead point is at y 20.
        Touch(padding, "OnTriggerEnter", bat.gameObject);
        Assert.Equal(1, Count(padding.hitSound));
        Assert.Equal(Red, bat.m[0].material.color);
        Engine.Run(1f);
        Assert.Null(bat.GetComponent<UnityEngine.AI.NavMeshAgent>());
        Assert.True(bat.transform.position.y > 5);
        Press(KeyCode.Escape);
    }

    [Fact]
    public void BoardingTheBoatAndSailingItsLanes()
    {
        var monk = Monk();
        var gm = Flock(monk.gameObject);
        var board = Add<boardingController>("boarding");
        board.player = monk.gameObject;
        board.sheep = gm.sheep;
        foreach (var name in new[] { "sampleBoat", "riverObstacle", "fade", "boatBlood" })
            typeof(boardingController).GetField(name).SetValue(board, Go(name));
        var boat = Go("boat", "boat", 210, 1, 0);
        boat.AddComponent<Rigidbody>().useGravity = false;
        var lanes = boat.AddComponent<boatController>();
        var steer = boat.AddComponent<smallBoatController>();
        steer.dump = 1;
        board.boat = boat;
        board.boatFloor = Actor("floor", "Untagged", 210, -5);
        board.boatFloor.AddComponent<BoatfloorController>().target = boat;
        boat.SetActive(false);
        board.boatFloor.SetActive(false);
        var onBoat = Add<boatSheepController>("boatSheep");
        onBoat.gm = gm;
        onBoat.sheep = Enumerable.Range(0, 7).Select(i => Go("boatSheep" + i)).ToArray();
        // A dog does not start boarding; the monk does, broadcasting boatTalk, hiding the monk,
        // the last sheep and the sample boat, and showing the boat, its floor, health bar and
        // river obstacle.
        Touch(board, "OnTriggerEnter", Go("dog", "dog"));
        Assert.Empty(Engine.Messages);
        Touch(board, "OnTriggerEnter", monk.gameObject);
        Assert.Equal(new[] { "boatTalk" }, Engine.Messages);
        Assert.False(monk.gameObject.activeSelf || gm.sheep[6].activeSelf || board.sampleBoat.activeSelf);
        Assert.True(boat.activeSelf && board.boatFloor.activeSelf && board.boatBlood.activeSelf && board.riverObstacle.activeSelf);
        // In a half-second step the boat moves 0.5 along z and its height stays within 0.2 to 1.8.
        Engine.Step(0.5f);
        Assert.Equal(0.5f, boat.transform.position.z, 3);
        Assert.InRange(boat.transform.position.y, 0.2f, 1.8f);
        // Three RightArrow presses end at lane index 5 and x 250 within two seconds, and the
        // floor's agent heads for the boat's z.
        Press(KeyCode.RightArrow);
        Press(KeyCode.RightArrow);
        Press(KeyCode.RightArrow);
        Engine.Run(2f);
        Assert.Equal(5, lanes.posIndex);
        Assert.Equal(250, boat.transform.position.x, 0);
        Assert.Equal(boat.transform.position.z, board.boatFloor.GetComponent<UnityEngine.AI.NavMeshAgent>().destination.z);
        // Holding D pushes the boat further along x; after dead() it is back at x 250 within a
        // second.
        Engine.Hold(KeyCode.D);
        var x = boat.transform.position.x;
        Engine.Step();
        Assert.True(boat.transform.position.x > x);
        steer.dead();
        Engine.Run(1f);
        Assert.Equal(250, boat.transform.position.x, 0);
        // A dead sheep vanishes from the boat: boat sheep 3 hides, boat sheep 2 stays.
        gm.sheepDead(3);
        Engine.Step();
        Assert.False(onBoat.sheep[3].activeSelf);
        Assert.True(onBoat.sheep[2].activeSelf);
    }

    [Fact]
    public void SplashesHurtTheBoatWhichSinksAndComesBack()
    {
        var gm = Flock(Go("monk", "Player", 100));
        var boat = Go("boat", "boat", 230, 0, 40);
        boat.AddComponent<Rigidbody>().useGravity = false;
        var steer = boat.AddComponent<smallBoatController>();
        var floor = Go("floor", x: 230, z: 35);
        floor.AddComponent<Rigidbody>().useGravity = false;
        var bbc = Add<BoatBloodController>("boatBlood");
        bbc.gameObject.AddComponent<Image>();
        bbc.gameObject.AddComponent<AudioSource>();
        bbc.boat = boat;
        bbc.floor = floor;
        bbc.boatPos = Go("boatMark", x: 210).transform;
        bbc.floorPos = Go("floorMark", x: 210, z: -5).transform;
        bbc.fade = Go("fade");
        bbc.gm = gm;
        var manager = Add<SplashManager>("splashManager");
        manager.aCamera = Go("aCamera");
        manager.splashSound = Clip("splash");
        var splashes = Enumerable.Range(0, 3).Select(i => Add<SplashController>("rock" + i)).ToArray();
        foreach (var s in splashes)
        {
            s.splash = Engine.Prefab(Go("splash"));
            s.splashManager = manager.gameObject;
            s.bbc = bbc;
        }
        Engine.Step();
        // Each splash hides its rock, makes a copy of the splash prefab, plays the sound and takes
        // a third of the boat's fill: 1 to 2/3. The rock is shown again within 5.1 seconds.
        Touch(splashes[0], "OnTriggerEnter", boat);
        Assert.False(splashes[0].gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("splash(Clone)"));
        Assert.Equal(1, Count(manager.splashSound));
        Assert.Equal(2 / 3f, bbc.GetComponent<Image>().fillAmount, 3);
        Engine.Run(5.1f);
        Assert.True(splashes[0].gameObject.activeSelf);
        // The second hit leaves 1/3; after the third and a fourth the fill is 0.
        Touch(splashes[1], "OnTriggerEnter", boat);
        Assert.Equal(1 / 3f, bbc.GetComponent<Image>().fillAmount, 3);
        boat.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Touch(splashes[2], "OnTriggerEnter", boat);
        Touch(splashes[0], "OnTriggerEnter", boat);
        Assert.Equal(0, bbc.GetComponent<Image>().fillAmount);
        // At 0 the boat stops and sheep0 dies while sheep1 lives; boatDump comes between 1.9 and
        // 2.1 seconds later, the boat and floor are back at their marks, compared at two decimals
        // through ToString, the fill is 1 and steering is back.
        Assert.False(steer.canMove);
        Assert.Equal(new[] { false, true }, gm.isSheepLive.Take(2));
        Engine.Run(1.9f);
        Assert.Empty(Engine.Messages);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "boatDump" }, Engine.Messages);
        Assert.Equal(new Vector3(210, 0, 0).ToString(), boat.transform.position.ToString());
        Assert.Equal(new Vector3(210, 0, -5).ToString(), floor.transform.position.ToString());
        Assert.Equal(1, bbc.GetComponent<Image>().fillAmount);
        Assert.True(steer.canMove);
    }

    [Fact]
    public void TheBoatDeathPanelHoldsTimeAndRestartsOrQuits()
    {
        Flock(Go("monk", "Player", 100));
        var boat = Go("boat", "boat", 230, 0, 40);
        boat.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        var arrow = Add<BoatArrowController>("boatDiePanel");
        arrow.deadPanel = arrow.gameObject;
        arrow.startPos = Go("start").transform;
        arrow.quitPos = Go("quit", y: -2).transform;
        arrow.fade = Go("fade");
        arrow.boat = boat;
        arrow.floor = Go("floor");
        arrow.floor.AddComponent<Rigidbody>();
        arrow.boatPos = Go("boatMark", x: 210).transform;
        arrow.floorPos = arrow.boatPos;
        arrow.bbc = Add<BoatBloodController>("boatBlood");
        arrow.bbc.gameObject.AddComponent<Image>().fillAmount = 0;
        // With the panel up, W leaves the selection at 0 and time stopped; Return then restarts:
        // time runs, the panel hides, the boat is back at x 210 at rest and its fill is 1.
        Press(KeyCode.W);
        Assert.Equal(0, arrow.count);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.Return);
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.False(arrow.deadPanel.activeSelf);
        Assert.Equal(210, boat.transform.position.x);
        Assert.Equal(0, Vector3.Magnitude(boat.GetComponent<Rigidbody>().velocity));
        Assert.Equal(1, arrow.bbc.GetComponent<Image>().fillAmount);
        // Shown again, S then Return loads scene 0.
        arrow.deadPanel.SetActive(true);
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Assert.Equal(new[] { 0 }, Engine.Loaded);
    }

    [Fact]
    public void LandingOnTheIslandThenTheSheepVanishAndTheMonkIsFreed()
    {
        var monk = Monk();
        var gm = Flock(monk.gameObject);
        // sheep2 is dead, so neither it nor its island copy is shown on landing.
        gm.sheepDead(2);
        var un = Add<UnBoardingController>("island");
        un.monk = monk.gameObject;
        un.gm = gm;
        un.sheep = gm.sheep;
        un.sheepOnIsland = Enumerable.Range(0, 7).Select(i => Go("islandSheep" + i)).ToArray();
        // Each field is set by reflection to a new object named and tagged like it; the sheep,
        // island sheep, player, later camera and evil talk start hidden.
        foreach (var name in new[] { "boat", "boatFloor", "player", "camera_later", "fade", "boatBlood", "evilRiver", "evilTalk" })
            typeof(UnBoardingController).GetField(name).SetValue(un, Go(name, name));
        foreach (var g in gm.sheep.Concat(un.sheepOnIsland).Append(un.player).Append(un.camera_later).Append(un.evilTalk)) g.SetActive(false);
        un.ads = Add<AudioSource>("witchSound");
        un.adc = Clip("rustle");
        // The monk alone does not land; the boat does: the monk stops, fog goes to 0.05, the boat
        // side hides, the island side shows, the rustle plays once and WitchTalk is broadcast.
        Touch(un, "OnTriggerEnter", monk.gameObject);
        Assert.Empty(Engine.Messages);
        Touch(un, "OnTriggerEnter", un.boat);
        Assert.False(monk.canMove);
        Assert.True(gm.sheep[1].activeSelf && un.sheepOnIsland[1].activeSelf);
        Assert.False(gm.sheep[2].activeSelf || un.sheepOnIsland[2].activeSelf);
        Assert.Equal(0.05f, RenderSettings.fogDensity);
        Assert.True(un.player.activeSelf && un.camera_later.activeSelf && un.evilTalk.activeSelf && un.fade.activeSelf);
        Assert.False(un.boat.activeSelf || un.boatFloor.activeSelf || un.evilRiver.activeSelf || un.boatBlood.activeSelf);
        Assert.Equal(1, Count(un.adc));
        Assert.Equal(new[] { "WitchTalk" }, Engine.Messages);
        var light = Add<LightT>("light");
        light.sheep = gm.sheep;
        light.monk = monk.gameObject;
        light.fade = un.fade;
        light.talkCamera = Go("talkCamera");
        light.backCamera = Go("backCamera");
        light.backCamera.SetActive(false);
        var smoke = Engine.Prefab(Go("smoke"));
        // Every sheep gets the same smoke prefab; disapperSheep hides them all and a smoke copy is
        // found at y 0.1.
        foreach (var s in gm.sheep) s.GetComponent<follow1>().smoke = smoke;
        light.disapperSheep();
        Assert.All(gm.sheep, s => Assert.False(s.activeSelf));
        Assert.Equal(0.1f, GameObject.Find("smoke(Clone)").transform.position.y, 3);
        // frees gives the monk back his movement and swaps the talk camera for the back camera.
        light.frees();
        Assert.True(monk.canMove && light.backCamera.activeSelf && !light.talkCamera.activeSelf);
    }
}
