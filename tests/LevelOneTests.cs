/*
 * Tests level one's scripts by building only the objects each one needs, driving frames and input
 * through Engine and calling trigger methods directly, then checking animation states, recorded
 * sounds, broadcast messages and loaded scenes. Timings are bracketed: a check just before and
 * just after a delay, such as 0.9 and 1.1 seconds or 2.9 and 3.1, pins when a sound or action
 * happens. The world lives in Engine's static lists, so a test that needs a second world calls
 * Engine.Reset part way, which also sets timeScale back to 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelOneTests : Scene
{
    /// <summary>
    /// A monk whose camera is turned yaw degrees about y; yaw 90 checks that movement input is read
    /// relative to that camera.
    /// </summary>
    static Wmcontroller Monk(float yaw = 0)
    {
        var monk = Actor("monk", "human");
        monk.AddComponent<Collider>();
        var wm = monk.AddComponent<Wmcontroller>();
        wm.mainCamera = Add<Camera>("camera");
        wm.mainCamera.transform.eulerAngles = new Vector3(0, yaw, 0);
        wm.swingSound = Clip("swing");
        return wm;
    }

    [Fact]
    public void MonkRunsRelativeToTheCameraAndSwingsTheTorch()
    {
        var wm = Monk(yaw: 90);
        var ani = wm.GetComponent<Animator>();
        // A Vertical axis of 0.005 is too small to start running: the monk stays Idle and its y
        // stays -6.
        Engine.SetAxis("Vertical", 0.005f);
        Engine.Step(0.5f);
        Assert.Equal(-6, wm.transform.position.y);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        // At 1 the first half-second step switches to Run; after the second, x is 0.1, so forward
        // input with the camera at yaw 90 runs along +x.
        Engine.SetAxis("Vertical", 1);
        Engine.Step(0.5f);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("Run"));
        Engine.Step(0.5f);
        Assert.Equal(0.1f, wm.transform.position.x, 3);
        Engine.SetAxis("Vertical", 0);
        // A left click without the torch changes nothing; Alpha4 starts torch_takeout.
        Engine.Click(0);
        Engine.Step();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("Run"));
        Press(KeyCode.Alpha4);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("torch_takeout"));
        // Setting isTakeTorch is not enough: a click during torch_takeout still does nothing, and
        // only from torch_idle does it start torch_attack.
        wm.isTakeTorch = true;
        Engine.Click(0);
        Engine.Step();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("torch_takeout"));
        ani.Play("torch_idle");
        Engine.Click(0);
        Engine.Step();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("torch_attack"));
        // The swing sound comes between 0.9 and 1.1 seconds into the attack.
        Engine.Run(0.9f);
        Assert.Equal(0, Count(wm.swingSound));
        Engine.Run(0.2f);
        Assert.Equal(1, Count(wm.swingSound));
        // A right click with the torch out gives torch_fire.
        Engine.Click(1);
        Engine.Step();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("torch_fire"));
    }

    [Fact]
    public void KnightsTalkAndHandOverTheTorchWhoseSwingSoundsOnce()
    {
        var wm = Monk();
        var knight = Add<Knight_say1>("knight1");
        knight.torch = Go("torch");
        knight.torch.SetActive(false);
        var knight2 = Add<Knight_say2>("knight2");
        var swing = Add<SwingSoundController>("swingSound");
        swing.monk = wm.gameObject;
        swing.aCamera = Go("aCamera");
        swing.swingSound = Clip("swing");
        Engine.Step();
        // Both knights get OnTriggerStay before any click; nothing is broadcast until one right
        // click, which sends both talks in knight order, shows the torch and starts torch_takeout.
        Touch(knight, "OnTriggerStay", wm.gameObject);
        Touch(knight2, "OnTriggerStay", wm.gameObject);
        Engine.Step();
        Assert.Empty(Engine.Messages);
        Engine.Click(1);
        Engine.Step();
        Assert.Equal(new[] { "TalkToKnight1", "TalkToKnight2" }, Engine.Messages);
        Assert.True(knight.torch.activeSelf);
        Assert.True(wm.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("torch_takeout"));
        // isTakeTorch turns true between 0.9 and 1.1 seconds after the hand-over.
        Engine.Run(0.9f);
        Assert.False(wm.isTakeTorch);
        Engine.Run(0.2f);
        Assert.True(wm.isTakeTorch);
        // SwingSoundController sounds once per attack: three seconds in torch_attack give one
        // swing, and a frame in torch_idle lets the next attack sound again.
        wm.GetComponent<Animator>().Play("torch_attack");
        Engine.Run(3f);
        Assert.Equal(1, Count(swing.swingSound));
        wm.GetComponent<Animator>().Play("torch_idle");
        Engine.Step();
        wm.GetComponent<Animator>().Play("torch_attack");
        Engine.Run(1.1f);
        Assert.Equal(2, Count(swing.swingSound));
    }

    [Fact]
    public void SheepCarriedWithQArePutDownWithR()
    {
        var monk = Go("monk", "human", 5, 0, 5);
        var take = monk.AddComponent<TakeSheep>();
        var gm = Flock(monk);
        var sheep = gm.sheep[1].GetComponent<follow1>();
        // A sheep in mode 1 is not picked up: Q leaves it at 1.
        sheep.mode = 1;
        Engine.Step();
        Touch(take, "OnTriggerStay", sheep.gameObject);
        Press(KeyCode.Q);
        Assert.Equal(1, sheep.mode);
        // With sheep1 at mode 0 and sheep2 at mode 1 both inside the trigger, Q takes sheep1: mode
        // 4 and its collider off.
        sheep.mode = 0;
        gm.sheep[2].GetComponent<follow1>().mode = 1;
        Touch(take, "OnTriggerStay", sheep.gameObject);
        Touch(take, "OnTriggerStay", gm.sheep[2]);
        Press(KeyCode.Q);
        Assert.Equal(4, sheep.mode);
        Assert.False(sheep.GetComponent<Collider>().enabled);
        // Alpha3 sets sheep0 to mode 2 but leaves the carried sheep at 4.
        Press(KeyCode.Alpha3);
        Assert.Equal(4, sheep.mode);
        Assert.Equal(2, gm.sheep[0].GetComponent<follow1>().mode);
        // The carried sheep goes with the monk: after moving him to (8, 0, 8) and one frame, its x
        // is 8.
        monk.transform.position = new Vector3(8, 0, 8);
        Engine.Step();
        Assert.Equal(8, sheep.transform.position.x, 1);
        // R puts it down at mode 0 with its collider back, at z 10, 2 beyond the monk's z of 8.
        Press(KeyCode.R);
        Assert.Equal(0, sheep.mode);
        Assert.True(sheep.GetComponent<Collider>().enabled);
        Assert.Equal(10, sheep.transform.position.z);
        // Alpha2 puts every sheep in mode 1, and sheep0's agent heads for the monk's position.
        Press(KeyCode.Alpha2);
        Assert.All(gm.sheep, s => Assert.Equal(1, s.GetComponent<follow1>().mode));
        Assert.Equal(monk.transform.position.ToString(), gm.sheep[0].GetComponent<UnityEngine.AI.NavMeshAgent>().destination.ToString());
        // Alpha1 makes the sheep stand: a second later the put-down sheep has not moved and plays
        // Stay.
        Press(KeyCode.Alpha1);
        var stay = sheep.transform.position.ToString();
        Engine.Run(1f);
        Assert.Equal(stay, sheep.transform.position.ToString());
        Assert.True(sheep.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Stay"));
    }

    [Fact]
    public void FlockBookkeepingRebuildsTheChainHealsAndEnds()
    {
        var monk = Go("monk", "human");
        var gm = Flock(monk);
        Engine.Step();
        // Killing sheep0 and sheep2 relinks the chain past them: sheep1 now follows the monk,
        // sheep3 follows sheep1, and 5 are counted alive.
        gm.sheepDead(0);
        gm.sheepDead(2);
        Assert.Equal(monk, gm.sheep[1].GetComponent<follow1>().lineTarget);
        Assert.Equal(gm.sheep[1], gm.sheep[3].GetComponent<follow1>().lineTarget);
        Assert.Equal(5, gm.countSheepNum());
        var bar = gm.sheepBlood[1].GetComponent<BloodBarController>();
        // damage with no wolf still lowers the bar; addLife fills it back to 1.
        bar.damage((WolfController)null);
        gm.addLife();
        Assert.Equal(1f, bar.GetComponent<Slider>().value);
        gm.finish();
        LoadsAfter(6, 4);
    }

    [Fact]
    public void AllSevenAliveEndWellAndNoneLeftEndsBadly()
    {
        var gm = Flock(Go("monk", "human"));
        // finish with all seven alive loads scene 5 within 6.1 seconds.
        gm.finish();
        Engine.Run(6.1f);
        Assert.Equal(new[] { 5 }, Engine.Loaded);
        // A fresh flock with every sheep marked dead shows the fade in the next frame and loads
        // scene 3 within 3.1 seconds.
        Engine.Reset();
        gm = Flock(Go("monk", "human"));
        for (int i = 0; i < 7; i++) gm.isSheepLive[i] = false;
        Engine.Step();
        Assert.True(gm.fadeOut.activeSelf);
        Engine.Run(3.1f);
        Assert.Equal(3, Engine.Loaded[0]);
    }

    [Fact]
    public void EscapePausesUnlessAPanelIsUpAndTheExitPanelRestartsOrLeaves()
    {
        var gm = Flock(Go("monk", "human"));
        // Escape does nothing while the boat panel is up; otherwise it toggles the pause panel
        // with timeScale 0 and then 1.
        gm.boatPanel.SetActive(true);
        Press(KeyCode.Escape);
        Assert.False(gm.isPasue);
        gm.boatPanel.SetActive(false);
        Press(KeyCode.Escape);
        Assert.True(gm.pausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.Escape);
        Assert.False(gm.pausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The third Escape pauses again, so ExitPanel runs with time stopped.
        Press(KeyCode.Escape);
        var exit = Add<ExitPanel>("arrow");
        exit.gm = gm;
        exit.startPos = Go("start").transform;
        exit.quitPos = Go("quit").transform;
        exit.fadeOut = gm.fadeOut;
        exit.aCamera = Go("aCamera");
        exit.guitarSound = Clip("guitar");
        // Return on the start entry plays the guitar once and loads scene 1 within 3.1 seconds.
        Press(KeyCode.Return);
        Assert.Equal(1, Count(exit.guitarSound));
        Engine.Run(3.1f);
        Assert.Equal(new[] { 1 }, Engine.Loaded);

        // Second world: with both marks at one spot, S then Return destroys the sheep counter, so
        // counter == null is true, and loads scene 0.
        Engine.Reset();
        var counter = Add<countSheep>("CountSheepNumber");
        exit = Add<ExitPanel>("arrow");
        exit.startPos = exit.quitPos = Go("mark").transform;
        exit.fadeOut = Go("fadeOut");
        exit.aCamera = Go("aCamera");
        Time.timeScale = 0;
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Assert.True(counter == null);
        Engine.Run(3.1f);
        Assert.Equal(new[] { 0 }, Engine.Loaded);
    }

    /// <summary>
    /// A wolf at x with a stay point at the same x, nine one-material meshes, red as its hurt color
    /// and its two sounds; it hunts gm's sheep.
    /// </summary>
    static WolfController Wolf(GameManager gm, float x = 0)
    {
        var wolf = Actor("wolf", "wolf", x);
        var w = wolf.AddComponent<WolfController>();
        w.gm = gm;
        w.sheeps = gm.sheep;
        w.stayPos = Go("stay", x: x);
        w.m = Enumerable.Range(0, 9).Select(_ => Mesh(1)).ToArray();
        w.c = new Color[9];
        w.attackedColor = Red;
        w.aCamera = Go("aCamera");
        w.biteSound = Clip("bite");
        w.attackedSound = Clip("hurt");
        return w;
    }

    [Fact]
    public void WolfBitesANearSheepThreeTimesToDeathThenSkipsIt()
    {
        var gm = Flock(Go("monk", "human", 100), sheepX: 2);
        // Only sheep0 is near the wolf: the monk is at x 100 and the other sheep are moved to x 51
        // to 56.
        for (int i = 1; i < 7; i++) gm.sheep[i].transform.position = new Vector3(50 + i, 0, 0);
        var wolf = Wolf(gm);
        var sheep = gm.sheep[0];
        var slider = gm.sheepBlood[0].GetComponent<Slider>();
        // By 2.9 seconds the wolf has chosen sheep0 but not bitten; the first bite falls before
        // 3.1, takes a third of the health and turns the sheep's third material red.
        Engine.Run(2.9f);
        Assert.Equal(sheep, wolf.target);
        Assert.Equal(0, Count(wolf.biteSound));
        Engine.Run(0.2f);
        Assert.Equal(1, Count(wolf.biteSound));
        Assert.Equal(2 / 3f, slider.value, 3);
        Assert.Equal(Red, sheep.GetComponent<follow1>().seldMesh.GetComponent<SkinnedMeshRenderer>().materials[2].color);
        Assert.True(wolf.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack"));
        // Before each further bite the Animator is reset to Idle; the third bite leaves the sheep
        // hidden, dead and skipped by the chain, each bite having played one baa.
        for (int bite = 2; bite <= 3; bite++)
        {
            wolf.GetComponent<Animator>().Play("Idle");
            Engine.Run(3.1f);
            Assert.Equal(bite, Count(wolf.biteSound));
        }
        Assert.False(sheep.activeSelf);
        Assert.False(gm.isSheepLive[0]);
        Assert.Equal(gm.monk, gm.sheep[1].GetComponent<follow1>().lineTarget);
        Assert.Equal(3, Engine.Played.Count(p => p.clip.name == "baa"));
        // With its only near sheep dead the wolf has no target and bites no more.
        wolf.GetComponent<Animator>().Play("Idle");
        Engine.Run(4f);
        Assert.Null(wolf.target);
        Assert.Equal(3, Count(wolf.biteSound));
    }

    [Fact]
    public void WolfDropsAChasePastTwelve()
    {
        var gm = Flock(Go("monk", "human", 100), sheepX: 6);
        var wolf = Wolf(gm, x: 0);
        // Sheep0 at x 6 is chosen in one frame; moved to x -20, 20 from the wolf, it is dropped on
        // the next.
        Engine.Step();
        Assert.Equal(gm.sheep[0], wolf.target);
        gm.sheep[0].transform.position = new Vector3(-20, 0, 0);
        Engine.Step();
        Assert.Null(wolf.target);
    }

    [Fact]
    public void TorchDrivesAWolfBackOnceAndItHuntsAgainAfterResting()
    {
        // The flock is far off at x 200, so the wolf's only move is back to its stay point, set to
        // x 10.
        var gm = Flock(Go("monk", "human", 100), sheepX: 200);
        var wolf = Wolf(gm);
        wolf.stayPos.transform.position = new Vector3(10, 0, 0);
        var torch = Add<TorchController>("torch");
        Engine.Step();
        // Two torch hits give one hurt sound; all nine meshes turn red.
        Touch(torch, "OnTriggerEnter", wolf.gameObject);
        Touch(torch, "OnTriggerEnter", wolf.gameObject);
        Assert.Equal(1, Count(wolf.attackedSound));
        Assert.All(wolf.m, r => Assert.Equal(Red, r.material.color));
        // Within 3.1 seconds the color is white again and the wolf is back near x 10.
        Engine.Run(3.1f);
        Assert.All(wolf.m, r => Assert.Equal(White, r.material.color));
        Assert.True(wolf.transform.position.x > 9);
        // A sheep 2 away is ignored until 5.1 seconds after the hit and hunted by 6.6, once
        // isGoBack has turned false.
        gm.sheep[0].transform.position = new Vector3(12, 0, 0);
        Engine.Run(2f);
        Assert.Null(wolf.target);
        Engine.Run(1.5f);
        Assert.False(wolf.isGoBack);
        Assert.Equal(gm.sheep[0], wolf.target);
    }

    [Fact]
    public void CampfiresHealTheFlockOpenDoorsAndSpawnFire()
    {
        var monk = Go("monk", "human");
        var gm = Flock(monk);
        var camp = Add<fire>("campfire");
        camp.gm = gm;
        camp.partical = Go("flames");
        camp.partical.SetActive(false);
        camp.door = Add<Animator>("door").gameObject;
        var start = Add<StartFire>("startFire");
        start.partical = Go("flames2");
        start.door = camp.door;
        start.talk1 = Go("talk1");
        start.talk2 = Go("talk2");
        start.talk2.SetActive(false);
        Engine.Step();
        var bar = gm.sheepBlood[0].GetComponent<BloodBarController>();
        bar.damage((WolfController)null);
        // A dog-tagged object does not count; the monk in both triggers and one right click heal
        // the bar to 1.
        Touch(camp, "OnTriggerStay", Go("dog", "dog"));
        Touch(camp, "OnTriggerStay", monk);
        Touch(start, "OnTriggerStay", monk);
        Engine.Click(1);
        Engine.Step();
        Assert.Equal(1f, bar.GetComponent<Slider>().value);
        // The flames appear between 1.9 and 2.1 seconds later, with the shared door open and the
        // first talk swapped for the second.
        Engine.Run(1.9f);
        Assert.False(camp.partical.activeSelf);
        Engine.Run(0.2f);
        Assert.True(camp.partical.activeSelf);
        Assert.True(camp.door.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DoorOpen"));
        Assert.False(start.talk1.activeSelf);
        Assert.True(start.talk2.activeSelf);

        var add = Add<addFire>("wood", y: 1);
        // Engine.Prefab takes the fire out of the scene so that only its copy is found by name.
        add.newFire = Engine.Prefab(Go("fire"));
        Touch(add, "OnTriggerStay", monk);
        // With Mouse0 held and the monk inside, the wood is destroyed by the next frame and the
        // fire copy stands at y 1.65, 0.65 above the wood.
        Engine.Hold(KeyCode.Mouse0);
        Touch(add, "OnTriggerStay", monk);
        Engine.Step();
        Assert.True(add == null);
        Assert.Equal(1.65f, GameObject.Find("fire(Clone)").transform.position.y, 3);
    }

    [Fact]
    public void TheSheepCountIsCarriedToLevelTwo()
    {
        var counter = Add<countSheep>("CountSheepNumber");
        var init = Add<initSystem>("init");
        init.cs = counter;
        // After the first frame the counter reads 7, and a frame after setting it to 2 it reads 7
        // again, so initSystem is destroyed before the flock is built.
        Engine.Step();
        counter.sheepNumber = 2;
        Engine.Step();
        Assert.Equal(7, counter.sheepNumber);
        Object.Destroy(init.gameObject);
        var monk = Go("monk", "human");
        var gm = Flock(monk);
        var finish = Add<FinishPlace>("finish");
        finish.gm = gm;
        finish.fadeOut = gm.fadeOut;
        Engine.Step();
        // With sheep0 and sheep4 dead, the finish trigger writes 5 at once; after the load the
        // manager is gone but the counter is still found by name.
        gm.sheepDead(0);
        gm.sheepDead(4);
        Touch(finish, "OnTriggerEnter", monk);
        Assert.Equal(5, counter.sheepNumber);
        LoadsAfter(4, 2);
        Assert.True(gm == null);
        Assert.Equal(counter, GameObject.Find("CountSheepNumber").GetComponent<countSheep>());

        // In level 2 the flock follows the carried count: sheep 0 to 4 live, 5 and 6 dead and
        // hidden, and sheep4 follows sheep3.
        gm = Flock(Go("monk", "Player"), level: 2);
        Engine.Step();
        Assert.Equal(new[] { true, true, true, true, true, false, false }, gm.isSheepLive);
        Assert.False(gm.sheep[5].activeSelf);
        Assert.Equal(gm.sheep[3], gm.sheep[4].GetComponent<follow1>().lineTarget);
    }
}
