/*
 * Drives the title menu, the intro and the ending scenes with simulated key presses, axis values,
 * trigger messages and elapsed time. It then checks which clips played, which objects show and
 * which scene indices loaded. TitleMenu wires one arrow with a start mark at y 0 and a quit mark
 * at y -2, and the first two tests build from it. Every other object is created inside its own
 * test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// The arrow starts level with the start mark and the quit mark sits 2 below it. That is why
    /// the first test expects y under -1.9 after one second.
    /// </summary>
    ArrowController TitleMenu()
    {
        var arrow = Add<ArrowController>("arrow", y: 0);
        arrow.startPos = Go("start", y: 0).transform;
        arrow.quitPos = Go("quit", y: -2).transform;
        arrow.aCamera = Go("camera").transform;
        arrow.fadeOut = Go("fadeOut");
        arrow.fadeOut.SetActive(false);
        arrow.guitarSound = Clip("guitar");
        arrow.switchSound = Clip("switch");
        return arrow;
    }

    [Fact]
    public void WOnStartChangesNothingThenSAndReturnQuit()
    {
        var arrow = TitleMenu();
        // W on the top entry leaves count at 0 and plays no switch sound. S then raises count to 1
        // with exactly one switch sound.
        Press(KeyCode.W);
        Assert.Equal(0, arrow.count);
        Assert.Equal(0, Count(arrow.switchSound));
        Press(KeyCode.S);
        Assert.Equal(1, arrow.count);
        Assert.Equal(1, Count(arrow.switchSound));
        // After one second the arrow must be below -1.9, within 0.1 of the quit mark.
        Engine.Run(1f);
        Assert.True(arrow.transform.position.y < -1.9f);
        // Return on the quit entry sets the quit flag and loads no scene.
        Press(KeyCode.Return);
        Assert.True(Engine.Quit);
        Assert.Empty(Engine.Loaded);
    }

    [Fact]
    public void ReturnOnStartLoadsTheIntroAfterThreeSeconds()
    {
        var arrow = TitleMenu();
        Press(KeyCode.Return);
        Assert.Equal(1, Count(arrow.guitarSound));
        Assert.True(arrow.fadeOut.activeSelf);
        // Return on the start entry must not load scene 6 by 2.9 s but must load it by 3.1 s, and
        // the game must not quit.
        LoadsAfter(3, 6);
        Assert.False(Engine.Quit);
    }

    [Fact]
    public void IntroFadesIntoLevelOneAndTheWomanWalks()
    {
        var load = Add<loadLevel1>("door", x: 4);
        load.fadeOut = Go("fadeOut");
        load.guitarSound = Clip("guitar");
        var bell = Add<BellSoundController>("bell");
        bell.bellSound = Clip("bell");
        bell.aCamera = Go("aCamera", x: 9);
        var woman = Add<WomanController>("woman");
        var ani = woman.gameObject.AddComponent<Animator>();
        // A vertical axis of -0.2 makes the woman walk and plays the bell at the camera's x of 9.
        // A small positive 0.1 sends her back to Idle.
        Engine.SetAxis("Vertical", -0.2f);
        Engine.Step();
        Assert.Equal(9, Engine.Played[0].position.x);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        Engine.SetAxis("Vertical", 0.1f);
        Engine.Step();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        // Only the human-tagged monk triggers the door, since the dog adds no clip. So the guitar
        // is the second played entry, at the door's x of 4, and scene 1 loads after three seconds.
        Touch(load, "OnTriggerEnter", Go("dog", "dog"));
        Touch(load, "OnTriggerEnter", Go("monk", "human"));
        Assert.Equal(4, Engine.Played[1].position.x);
        LoadsAfter(3, 1);
    }

    [Fact]
    public void EndingsSoundsAndSceneKeys()
    {
        var bad = Add<BadEndController>("badEnd");
        bad.endSound = Clip("end");
        bad.aCamera = Go("aCamera");
        bad.badEndPanel = Go("panel");
        bad.badEndPanel.SetActive(false);
        // The explosion clip is expected at x 3, the position of this object, which is found by
        // its exact name.
        Go("ManCamera (later)", x: 3);
        var boom = Add<ExplosionSound>("boom");
        boom.explosionSound = Clip("boom");
        var counter = Add<countSheep>("CountSheepNumber");
        var arrow = Add<BadEndArrowController>("arrow");
        arrow.fadeOut = Go("fadeOut");
        arrow.aCamera = bad.aCamera;
        arrow.guitarSound = Clip("guitar");
        // One frame plays the end sound exactly once.
        Engine.Step();
        Assert.Equal(1, Count(bad.endSound));
        Assert.Equal(3, Engine.Played.Single(p => p.clip == boom.explosionSound).position.x);
        bad.showPanel();
        Assert.True(bad.badEndPanel.activeSelf);
        var fade = Add<SetFadeActive>("setFade");
        fade.blackPanel = Go("black");
        fade.fadeOut = arrow.fadeOut;
        fade.fadeOut.SetActive(false);
        fade.setFadeActive();
        Assert.False(fade.blackPanel.activeSelf);
        Assert.True(fade.fadeOut.activeSelf);
        // Return destroys the sheep counter, which Unity's overloaded equality reports as null,
        // plays the guitar once and loads scene 0 after 3.1 s. Keys 9 and 8 then append scenes 1
        // and 2 in that order.
        Press(KeyCode.Return);
        Assert.True(counter == null);
        Assert.Equal(1, Count(arrow.guitarSound));
        Engine.Run(3.1f);
        Assert.Equal(new[] { 0 }, Engine.Loaded);
        Add<ChangeScene>();
        Press(KeyCode.Alpha9);
        Add<loadLeveTwo>();
        Press(KeyCode.Alpha8);
        Assert.Equal(new[] { 0, 1, 2 }, Engine.Loaded);
    }
}
