/*
 * Covers the practice target and the sheep and wolf behaviours. In the first test the player's
 * blood image shrinks by a tenth per enemy touch while its material blinks red and white. In the
 * second, sheep follow, climb and flash as keys are pressed. Each test wires its components by
 * hand, advances time frame by frame, and reads positions, modes, colours and one private field.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class OtherTests : Scene
{
    [Fact]
    public void PracticeTargetBlinksAndTheTenthHitDestroysThePlayer()
    {
        var player = Add<PlayerMController>("player", "player");
        player.gameObject.AddComponent<MeshRenderer>();
        player.red = new Material { color = Red };
        player.white = new Material { color = White };
        player.img = Add<Image>("blood");
        player.img.gameObject.AddComponent<bloodController>();
        var enemy = Add<EnemyMController>("enemy");
        Engine.Step();
        // An object tagged "Player" does not count, so fill stays at 1. Only the lower-case
        // "player" object takes damage, moving fill from 1 to 0.9.
        Touch(enemy, "OnTriggerEnter", Go("other", "Player"));
        Assert.Equal(1f, player.img.fillAmount);
        Touch(enemy, "OnTriggerEnter", player.gameObject);
        Assert.Equal(0.9f, player.img.fillAmount, 4);
        var material = player.GetComponent<MeshRenderer>().material;
        Assert.Equal(Red, material.color);
        // The blink alternates: white after 0.11 s, red again after 0.1 s more, then white after
        // another 0.1 s.
        Engine.Run(0.11f);
        Assert.Equal(White, material.color);
        Engine.Run(0.1f);
        Assert.Equal(Red, material.color);
        Engine.Run(0.1f);
        Assert.Equal(White, material.color);
        // R counts as a hit here and drops fill to 0.8. After hits three to nine the player still
        // exists; the tenth destroys it, which Unity reports as == null after the next frame.
        Press(KeyCode.R);
        Assert.Equal(0.8f, player.img.fillAmount, 4);
        for (int hit = 3; hit <= 9; hit++) Touch(enemy, "OnTriggerEnter", player.gameObject);
        Engine.Step();
        Assert.False(player == null);
        Touch(enemy, "OnTriggerEnter", player.gameObject);
        Engine.Step();
        Assert.True(player == null);
    }

    [Fact]
    public void OtherSheepFollowMoveAndFlash()
    {
        var man = Go("man", x: 3);
        var sheep = Actor("sheep", "Sheep");
        var f = sheep.AddComponent<follow>();
        f.manTarget = f.lineTarget = man;
        var mover = Add<Move>("mover");
        mover.speed = 10;
        // The chaser stands at (3, 0, 5) and the man at (3, 0, 0). Facing him means looking along
        // -z, a yaw of 180.
        var chaser = Actor("chaser", "Untagged", 3, 5);
        chaser.AddComponent<sheepController>().target = man;
        var l2 = Actor("sheep2", "Sheep", state: "Stay").AddComponent<Level2.follow1>();
        l2.manTarget = man;
        var red = Mesh(3).gameObject.AddComponent<RedAttacked>();
        red.m = new Color[3];
        red.attackedColor = Red;
        l2.seldMesh = red.gameObject;
        var wolfClock = Add<WolfAttack>("wolf");
        Press(KeyCode.Alpha3);
        // Destinations are compared as formatted strings, so they only have to match to the
        // precision Vector3.ToString prints.
        Assert.Equal(man.transform.position.ToString(), sheep.GetComponent<NavMeshAgent>().destination.ToString());
        Assert.Equal(2, l2.mode);
        Assert.Equal(man.transform.position.ToString(), chaser.GetComponent<NavMeshAgent>().destination.ToString());
        Assert.Equal(180, chaser.transform.eulerAngles.y, 1);
        // Holding W for one second must leave the mover at z 1, within 0.001.
        Engine.Hold(KeyCode.W);
        Engine.Run(1f);
        Engine.Hold(KeyCode.W, false);
        Assert.Equal(1f, mover.transform.position.z, 3);
        sheep.transform.eulerAngles = new Vector3(0, 40, 10);
        // The mover stands on the sheep and both trigger-stay messages are sent, so Q puts the
        // follower in mode 4. The next frame lifts the sheep to one unit above the man and levels
        // its yaw to 0.
        Press(KeyCode.Alpha1);
        mover.transform.position = sheep.transform.position;
        Touch(sheep.GetComponent<follow>(), "OnTriggerStay", mover.gameObject);
        Touch(mover, "OnTriggerStay", sheep);
        Press(KeyCode.Q);
        Assert.Equal(4, f.mode);
        Engine.Step();
        Assert.Equal(man.transform.position.y + 1, sheep.transform.position.y, 0.1f);
        Assert.Equal(0, sheep.transform.eulerAngles.y);
        // R returns the follower to mode 0 and sets the sheep down 2 units ahead of the mover on
        // z.
        Press(KeyCode.R);
        Assert.Equal(0, f.mode);
        Assert.Equal(mover.transform.position.z + 2, sheep.transform.position.z, 0.1f);
        // attacked turns material 1 red; P restores it to white, and O turns material 2 red.
        l2.attacked();
        Assert.Equal(Red, red.GetComponent<SkinnedMeshRenderer>().materials[1].color);
        Press(KeyCode.P);
        Assert.Equal(White, red.GetComponent<SkinnedMeshRenderer>().materials[1].color);
        Press(KeyCode.O);
        Assert.Equal(Red, red.GetComponent<SkinnedMeshRenderer>().materials[2].color);
        // attackTime is private, so it is read by reflection. After the steps above it must exceed
        // one second.
        var time = (float)typeof(WolfAttack).GetField("attackTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wolfClock);
        Assert.True(time > 1f);
    }
}
