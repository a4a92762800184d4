using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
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
        Press(KeyCode.W);
        Assert.Equal(0, arrow.count);
        Assert.Equal(0, Count(arrow.switchSound));
        Press(KeyCode.S);
        Assert.Equal(1, arrow.count);
        Assert.Equal(1, Count(arrow.switchSound));
        Engine.Run(1f);
        Assert.True(arrow.transform.position.y < -1.9f);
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
        Engine.Run(2.9f);
        Assert.Empty(Engine.Loaded);
        Engine.Run(0.2f);
        Assert.Equal(new[] { 6 }, Engine.Loaded);
        Assert.False(Engine.Quit);
    }
}
