/*
 * Plays out the level-two witch fight and the monk's death screen over simulated time. FirePrefab
 * and Witch build the witch's rig: a gravity-free body frozen on Y, two fire points and a
 * ghost-fire prefab. The rig also includes a tracking magic circle, a one-material mesh that turns
 * red, and a blood bar linked both ways to the monk's blood controller. The first test follows her
 * shots, a deflected return shot, the circle and its track fire, then her death, her fall and the
 * load of scene 4. The second test kills and restarts the monk, then checks that a won fight keeps
 * him alive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LevelTwoTests;

public class WitchTests : Scene
{
    static GameObject FirePrefab(string name, string tag = "Untagged")
    {
        // Copies of these prefabs are found later by name plus the "(Clone)" suffix that Unity
        // gives instantiated objects.
        var fire = Engine.Prefab(Go(name, tag));
        fire.AddComponent<Rigidbody>().useGravity = false;
        fire.AddComponent<GhostFireController>().explostion = Engine.Prefab(Go("explosion"));
        return fire;
    }

    static EvilController Witch(Level2.Wmcontroller wm, GameManager gm)
    {
        // The witch stands at x 8, level with both fire points and her stay mark.
        var witch = Actor("witch", "enemy", 8);
        var body = witch.AddComponent<Rigidbody>();
        body.constraints = RigidbodyConstraints.FreezePositionY;
        body.useGravity = false;
        var ec = witch.AddComponent<EvilController>();
        ec.target = wm.gameObject;
        ec.stayPos = Go("witchStay", x: 8);
        ec.lookPos = Go("lookPos");
        ec.fire = new[] { Go("firePoint0", x: 8), Go("firePoint1", x: 8) };
        ec.attackFire = FirePrefab("ghostFire", "ghostFire");
        var tracker = Engine.Prefab(Go("magicCircle")).AddComponent<fieldTracker>();
        tracker.explosion = Engine.Prefab(Go("explosion"));
        tracker.fire = Engine.Prefab(Go("trackFire"));
        tracker.fire.AddComponent<trackFireController>();
        ec.trackMagic = tracker.gameObject;
        ec.evilMesh = Mesh(1).gameObject;
        ec.evilMesh.AddComponent<RedEvilAttacked>().attackedColor = Red;
        var blood = Add<EvilBloodController>("evilBlood");
        blood.gameObject.AddComponent<Slider>().value = 1;
        blood.ec = ec;
        // The two blood controllers point at each other: the witch's bar holds the monk's
        // controller, and the monk's controller holds the witch as evil.
        blood.mbc = wm.blood.GetComponent<MonkBloodController>();
        blood.mbc.evil = witch;
        blood.gm = gm;
        // One camera object serves both the bar and the witch.
        blood.aCamera = ec.aCamera = Go("aCamera");
        blood.deathSound = Clip("death");
        ec.blood = blood.gameObject;
        ec.fireSound = Clip("fire");
        ec.smoke = Engine.Prefab(Go("smoke"));
        ec.bigBang = Engine.Prefab(Go("bigBang"));
        return ec;
    }

    [Fact]
    public void OneWitchFightFromTheTriggerToHerFall()
    {
        var wm = Monk();
        // The sheep start at x 50 and beyond, and sheep 6 is killed before the witch is built.
        var gm = Flock(wm.gameObject, sheepX: 50);
        gm.sheepDead(6);
        var ec = Witch(wm, gm);
        var slider = ec.blood.GetComponent<Slider>();
        var battle = Add<FinalBattleController>("battle");
        battle.evil = ec.gameObject;
        battle.bloodUI = Go("bloodUI");
        battle.bloodUI.SetActive(false);
        var padding = wm.padding.AddComponent<paddingController>();
        padding.evil = ec.gameObject;
        padding.aCamera = ec.aCamera;
        padding.returnSound = Clip("return");
        padding.backHit = Engine.Prefab(Go("backHit"));
        padding.attackFire = FirePrefab("returnFire");
        // After one second the witch faces -x, a yaw of 270.
        Engine.Run(1f, 0.05f);
        Assert.Equal(270, ec.transform.eulerAngles.y, 1);
        Touch(battle, "OnTriggerEnter", wm.gameObject);
        Assert.True(battle.bloodUI.activeSelf);
        // Within 5.1 s of the trigger, one fire sound plays and fire point 0 is hidden.
        Engine.Run(5.1f, 0.05f);
        Assert.Equal(1, Count(ec.fireSound));
        Assert.False(ec.fire[0].activeSelf);
        var shot = GameObject.Find("ghostFire(Clone)");
        // A ghost fire hitting the padding spawns no explosion. The padding's own trigger then
        // hides the shot, plays the return sound and spawns a returnFire aimed at the witch.
        Touch(shot.GetComponent<GhostFireController>(), "OnTriggerEnter", wm.padding);
        Assert.Null(GameObject.Find("explosion(Clone)"));
        Touch(padding, "OnTriggerEnter", shot);
        Assert.False(shot.activeSelf);
        Assert.Equal(1, Count(padding.returnSound));
        var back = GameObject.Find("returnFire(Clone)").GetComponent<GhostFireController>();
        Assert.Equal(ec.gameObject, back.target);
        // The return shot takes the witch's slider from 1 to 0.95, puts her in Hit and turns her
        // mesh red.
        Touch(back, "OnTriggerEnter", ec.gameObject);
        Assert.Equal(0.95f, slider.value, 3);
        Assert.True(Is(ec, "Hit"));
        Assert.Equal(Red, ec.evilMesh.GetComponent<SkinnedMeshRenderer>().material.color);
        var splash = Add<SplashController>("splash");
        splash.splash = Engine.Prefab(Go("splashFx"));
        splash.splashManager = Add<SplashManager>("splashManager").gameObject;
        splash.splashManager.GetComponent<SplashManager>().aCamera = ec.aCamera;
        // At this point a splash on the witch leaves her slider unchanged at 0.95.
        Touch(splash, "OnTriggerEnter", ec.gameObject);
        Assert.Equal(0.95f, slider.value, 3);

        // Five seconds later the second fire sound plays and fire point 1 is hidden.
        Engine.Run(5f, 0.05f);
        Assert.Equal(2, Count(ec.fireSound));
        Assert.False(ec.fire[1].activeSelf);
        Engine.Run(3f, 0.05f);
        var second = GameObject.Find("ghostFire(Clone)").GetComponent<GhostFireController>();
        // Two touches of the second fire leave the monk's slider at 0.9, and 0.6 s later that shot
        // is hidden.
        Touch(second, "OnTriggerEnter", wm.gameObject);
        Touch(second, "OnTriggerEnter", wm.gameObject);
        Assert.Equal(0.9f, wm.blood.GetComponent<Slider>().value, 3);
        Engine.Run(0.6f, 0.05f);
        Assert.False(second.gameObject.activeSelf);

        Engine.Run(2f, 0.05f);
        var circle = GameObject.Find("magicCircle(Clone)");
        // The circle appears at this fixed height. After 10 s it is hidden, and its track fire
        // staying on the monk lowers his slider to 0.8.
        Assert.Equal(-4.387f, circle.transform.position.y, 3);
        Engine.Run(10f, 0.05f);
        Assert.False(circle.activeSelf);
        var track = GameObject.Find("trackFire(Clone)");
        Touch(track.GetComponent<trackFireController>(), "OnTriggerStay", wm.gameObject);
        Assert.Equal(0.8f, wm.blood.GetComponent<Slider>().value, 3);
        Engine.Run(5f, 0.05f);
        circle = GameObject.Find("magicCircle(Clone)");
        // setEnd plus one frame destroys the current circle and the earlier track fire; Unity
        // reports both as == null.
        ec.setEnd();
        Engine.Step();
        Assert.True(circle == null && track == null);

        // After a fresh trigger, the same splash now takes the witch from 0.95 to 0.9.
        Touch(battle, "OnTriggerEnter", wm.gameObject);
        Touch(splash, "OnTriggerEnter", ec.gameObject);
        Assert.Equal(0.9f, slider.value, 3);
        // Hits land 1.05 s apart and repeat until the blood field reaches 0, however many hits
        // that takes.
        while (ec.blood.GetComponent<EvilBloodController>().blood > 0)
        {
            Engine.Run(1.05f, 0.05f);
            ec.hitted();
        }
        // Her death plays its sound once, marks the monk's win, enables gravity, clears every
        // constraint and puts her in Fall.
        Engine.Step();
        Assert.Equal(1, Count(ec.blood.GetComponent<EvilBloodController>().deathSound));
        Assert.True(wm.blood.GetComponent<MonkBloodController>().win);
        Assert.True(ec.isDead && ec.GetComponent<Rigidbody>().useGravity && Is(ec, "Fall"));
        Assert.Equal(RigidbodyConstraints.None, ec.GetComponent<Rigidbody>().constraints);
        // Landing on an enemy-tagged object keeps her active; landing on the ground hides her and
        // spawns bigBang.
        ec.gameObject.SendMessage("OnCollisionEnter", new Collision(Go("fire", "enemy")));
        Assert.True(ec.gameObject.activeSelf);
        ec.gameObject.SendMessage("OnCollisionEnter", new Collision(Go("ground")));
        Assert.False(ec.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("bigBang(Clone)"));
        // evilDisappear spawns smoke, and 6.1 s later scene 4 is loaded.
        ec.evilDisappear();
        Assert.NotNull(GameObject.Find("smoke(Clone)"));
        Engine.Run(6.1f, 0.05f);
        Assert.Equal(new[] { 4 }, Engine.Loaded);
    }

    [Fact]
    public void TheMonkDiesUnlessHeWonAndTheDeathPanelRestartsOrQuits()
    {
        var wm = Monk();
        var ec = Witch(wm, Flock(wm.gameObject, sheepX: 50));
        var mbc = wm.blood.GetComponent<MonkBloodController>();
        var arrow = mbc.deadPanel.AddComponent<EvilArrowController>();
        arrow.deadPanel = mbc.deadPanel;
        arrow.startPos = Go("start").transform;
        arrow.quitPos = Go("quit", y: -2).transform;
        arrow.fade = Go("fade");
        var ra = arrow.ra = Add<RestartAController>("restart");
        ra.monk = wm.gameObject;
        ra.reStartPos = Go("reStart", x: -20).transform;
        ra.bloodUI = Go("bloodUI");
        ra.monkBlood = wm.blood;
        ra.evilBlood = ec.blood;
        ra.deadPanel = mbc.deadPanel;
        // The witch is started and damaged once before the monk takes ten hits, 1.05 s apart.
        ec.setStart();
        ec.blood.GetComponent<EvilBloodController>().demage();
        for (int hit = 0; hit < 10; hit++)
        {
            Engine.Run(1.05f, 0.05f);
            wm.hitted();
        }
        // Ten hits kill the monk, stop the witch from starting and show the dead panel.
        Assert.True(Is(wm, "Dead") && !wm.isLive && !ec.canStart && mbc.deadPanel.activeSelf);
        // Return on the start entry restarts the fight. The monk idles alive at x -20, his slider
        // refills to 1 and the witch's blood resets to 20, with the UI and panel hidden.
        Press(KeyCode.Return);
        Assert.True(Is(wm, "Idle") && wm.isLive);
        Assert.Equal(-20, wm.transform.position.x);
        Assert.False(ra.bloodUI.activeSelf || mbc.deadPanel.activeSelf);
        Assert.Equal(1, wm.blood.GetComponent<Slider>().value);
        Assert.Equal(20, ec.blood.GetComponent<EvilBloodController>().blood);
        // Once win is set, ten demage calls leave the monk alive and the panel hidden.
        mbc.win = true;
        for (int hit = 0; hit < 10; hit++) mbc.demage();
        Assert.True(wm.isLive);
        Assert.False(mbc.deadPanel.activeSelf);
        mbc.deadPanel.SetActive(true);
        // With the panel shown again, S moves to the lower entry and Return loads scene 0 without
        // setting the quit flag.
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Assert.Equal(new[] { 0 }, Engine.Loaded);
    }
}
