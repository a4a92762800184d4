using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTwoTests : Scene
{
    static Level2.Wmcontroller Monk(float x = 0)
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

    static bool Is(Component c, string state) => c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void LevelTwoMonkRunsSwingsIsHitAtMostOnceASecondAndDies()
    {
        var wm = Monk();
        var slider = wm.blood.GetComponent<Slider>();
        Engine.SetAxis("Horizontal", 1);
        Engine.Step(0.5f);
        Assert.True(Is(wm, "Run"));
        Engine.Step(0.5f);
        Assert.Equal(0.1f, wm.transform.position.x, 3);
        Engine.SetAxis("Horizontal", 0);
        Engine.Click(0);
        Engine.Step();
        Assert.True(Is(wm, "Attack"));
        Engine.Run(1.1f);
        Assert.Equal(1, Count(wm.swingSound));
        wm.hitted();
        wm.hitted();
        Assert.Equal(0.9f, slider.value, 4);
        Assert.Equal(Red, wm.monkMesh.GetComponent<SkinnedMeshRenderer>().material.color);
        Engine.Run(1.1f);
        wm.hitted();
        Assert.Equal(0.8f, slider.value, 4);
        wm.unShowWood();
        Assert.False(wm.isWood || wm.wood.activeSelf);
        wm.showWood();
        Assert.True(wm.isWood && wm.wood.activeSelf);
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
        Engine.Click(1);
        Touch(bridge, "OnTriggerStay", wm.gameObject);
        Assert.True(bridge.obstacle.activeSelf);
        Touch(bells[0], "OnTriggerEnter", wm.gameObject);
        Assert.True(wm.isWood);
        Assert.False(bells[0].gameObject.activeSelf);
        Assert.False(bells[0].bat.activeSelf);
        Touch(bells[1], "OnTriggerEnter", wm.gameObject);
        Assert.True(bells[1].gameObject.activeSelf);
        Touch(bridge, "OnTriggerStay", wm.gameObject);
        Assert.True(bridge.wood.activeSelf);
        Assert.False(bridge.obstacle.activeSelf);
        Assert.False(wm.isWood);
        Touch(bells[1], "OnTriggerEnter", wm.gameObject);
        Assert.True(bells[1].bat.activeSelf);
        Touch(bridge, "OnTriggerStay", wm.gameObject);
        Assert.True(wm.isWood);
        Assert.Equal(1, Count(bridge.putSound));
        Assert.Equal(2, Engine.Played.Count(p => p.clip.name == "bell"));
    }

    [Fact]
    public void BatsBiteTheFirstLiveSheepAndThePaddingSendsThemOff()
    {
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
        Engine.Run(3.1f);
        Assert.Equal(1, Count(bat.attackSound));
        Assert.Equal(2 / 3f, gm.sheepBlood[1].GetComponent<Slider>().value, 3);
        bat.GetComponent<Animator>().Play("Idle");
        Engine.Step();
        bat.target.transform.position = new Vector3(30, 0, 0);
        Engine.Step();
        Assert.Null(bat.target);
        var padding = Add<paddingController>("padding", "padding");
        padding.aCamera = bat.aCamera;
        padding.hitSound = Clip("hit");
        Touch(padding, "OnTriggerEnter", bat.gameObject);
        Assert.Equal(1, Count(padding.hitSound));
        Assert.Equal(Red, bat.m[0].material.color);
        Engine.Run(1f);
        Assert.Null(bat.GetComponent<UnityEngine.AI.NavMeshAgent>());
        Assert.True(bat.transform.position.y > 5);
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
        Touch(board, "OnTriggerEnter", Go("dog", "dog"));
        Assert.Empty(Engine.Messages);
        Touch(board, "OnTriggerEnter", monk.gameObject);
        Assert.Equal(new[] { "boatTalk" }, Engine.Messages);
        Assert.False(monk.gameObject.activeSelf || gm.sheep[6].activeSelf || board.sampleBoat.activeSelf);
        Assert.True(boat.activeSelf && board.boatFloor.activeSelf && board.boatBlood.activeSelf && board.riverObstacle.activeSelf);
        Engine.Step(0.5f);
        Assert.Equal(0.5f, boat.transform.position.z, 3);
        Assert.InRange(boat.transform.position.y, 0.2f, 1.8f);
        Press(KeyCode.RightArrow);
        Press(KeyCode.RightArrow);
        Press(KeyCode.RightArrow);
        Engine.Run(2f);
        Assert.Equal(5, lanes.posIndex);
        Assert.Equal(250, boat.transform.position.x, 0);
        Assert.Equal(boat.transform.position.z, board.boatFloor.GetComponent<UnityEngine.AI.NavMeshAgent>().destination.z);
        Engine.Hold(KeyCode.D);
        var x = boat.transform.position.x;
        Engine.Step();
        Assert.True(boat.transform.position.x > x);
        steer.dead();
        Engine.Run(1f);
        Assert.Equal(250, boat.transform.position.x, 0);
        gm.sheepDead(3);
        Engine.Step();
        Assert.False(onBoat.sheep[3].activeSelf);
        Assert.True(onBoat.sheep[2].activeSelf);
    }
}
