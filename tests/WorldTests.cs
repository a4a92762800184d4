/*
 * Runs game components through a scripted engine loop and checks what they visibly do: dialogue
 * triggers, the dog and its guide light, pressure-plate doors, rock spawning and rolling, and
 * cameras. Each test builds objects with Go, Add and Actor from the Scene base and fills their
 * public fields. It then feeds input with Engine.SetAxis, Hold, Click and Press, moves time
 * forward with Step or Run, and asserts on transforms, animator parameters, active flags or
 * Engine.Messages. Trigger and collision callbacks are called directly through Touch or
 * SendMessage rather than by physics, so the call order decides which tag each component sees.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void DialogueTriggersBroadcastOnlyForTheirTag()
    {
        var player = Go("monk", "Player");
        var human = Go("human", "human");
        var billboard = Add<BillBoardController>();
        var father = Add<fatherController>();
        var teach = Add<TeachBoardController>();
        var tomb = Add<tombController>();
        var signal = Add<teachSignalController>();
        var wall = Add<TalkWallController>();
        wall.fatherTalk = Go("fatherTalk");
        // Each pass touches the triggers with one tag and then sends a click, Space and a step, so
        // every trigger gets input once with the "human" object and once with the "Player" object.
        foreach (var other in new[] { human, player })
        {
            Touch(billboard, "OnTriggerStay", other);
            Touch(father, "OnTriggerStay", other);
            Touch(tomb, "OnTriggerStay", other);
            // The teach board gets the other object from the rest, so it sees "Player" in the
            // first pass and "human" in the second.
            Touch(teach, "OnTriggerStay", other == human ? player : human);
            Engine.Click(1);
            Engine.Press(KeyCode.Space);
            Engine.Step();
        }
        Touch(signal, "OnTriggerStay", player);
        Touch(signal, "OnTriggerStay", human);
        Touch(signal, "OnTriggerStay", human);
        // After contact from "Player" and then two contacts from "human", the signal object is
        // expected to have turned itself off.
        Assert.False(signal.gameObject.activeSelf);
        wall.gameObject.SendMessage("OnCollisionEnter", new Collision(human));
        wall.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        // Exactly six names in this order are expected, even though each trigger received input
        // from both tags.
        Assert.Equal(new[] { "Billboard", "fatherSay", "teachBoard", "trash", "talkBoard", "talkWall" }, Engine.Messages);
        // Once the matching objects leave, the same click, Space and step must add nothing, so the
        // count stays at six.
        foreach (var trigger in new Component[] { billboard, father, tomb })
            Touch(trigger, "OnTriggerExit", player);
        Touch(teach, "OnTriggerExit", human);
        Engine.Click(1);
        Engine.Press(KeyCode.Space);
        Engine.Step();
        Assert.Equal(6, Engine.Messages.Count);
        wall.wallDisappera();
        Assert.False(wall.gameObject.activeSelf || wall.fatherTalk.activeSelf);
    }

    [Fact]
    public void TheDogWalksJumpsOpensTheFenceAndGuidesToTheFire()
    {
        var dog = Actor("dog", "dog");
        dog.AddComponent<Rigidbody>().useGravity = false;
        var dc = dog.AddComponent<DogController>();
        dc.mainCamera = Add<Camera>("camera");
        // With the camera turned 90 degrees, forward input on Vertical2 is expected to move the
        // dog along +x instead of +z.
        dc.mainCamera.transform.eulerAngles = new Vector3(0, 90, 0);
        dc.wood = Go("wood");
        var orbit = Add<dog_rotate>("dogCamera");
        orbit.target = dog.transform;
        orbit.dumping = 1;
        Engine.SetAxis("Vertical2", 1);
        Engine.Step();
        Assert.True(dc.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        Engine.Step();
        Assert.Equal(0.2f, dog.transform.position.x, 3);
        // The orbit camera is expected to sit 2 above and 5 behind the dog's new x.
        Assert.Equal(new Vector3(0.2f, 2, -5).ToString(), orbit.transform.position.ToString());
        Engine.SetAxis("Vertical2", 0);
        Press(KeyCode.Space);
        Assert.True(dc.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(dc.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Jump"));
        // Holding K for one second is expected to raise the orbit angle x to about 10.
        Engine.Hold(KeyCode.K);
        Engine.Run(1f);
        Assert.Equal(10, orbit.x, 1);
        dc.unShowWood();
        Assert.False(dc.isWood || dc.wood.activeSelf);

        var fence = Add<FenceSwitch>("fence");
        fence.switchAC = Add<Animator>("gate");
        var guide = Actor("guide", "Untagged").AddComponent<leadToFire>();
        guide.begin = Go("begin");
        guide.child = Go("guideLight");
        guide.child.SetActive(false);
        // sign0 sits at (5,0,0) and sign1 at (5,0,5), so the later checks follow the guide first
        // along x and then along z.
        guide.obj = new[] { Go("sign0", x: 5), Go("sign1", x: 5, z: 5) };
        Touch(guide, "OnTriggerStay", Go("human", "human"));
        Engine.Click(1);
        Engine.Step();
        Assert.True(guide.child.activeSelf);
        guide.child.SetActive(false);
        // Without L held, contact from the dog must neither open the gate nor show the guide
        // light.
        Touch(fence, "OnTriggerStay", dog);
        Touch(guide, "OnTriggerStay", dog);
        Assert.False(fence.switchAC.GetBool("Open") || guide.child.activeSelf);
        Engine.Hold(KeyCode.L);
        Touch(fence, "OnTriggerStay", dog);
        Touch(guide, "OnTriggerStay", dog);
        Assert.True(fence.switchAC.GetBool("Open") && guide.child.activeSelf);
        Engine.Run(2f);
        Assert.Equal(5, guide.transform.position.x, 0.5f);
        // A "sign" tag sends the guide on toward the next point, which is expected to bring z to
        // about 5.
        Touch(guide, "OnTriggerEnter", Go("sign", "sign"));
        Engine.Run(2f);
        Assert.Equal(5, guide.transform.position.z, 0.5f);
        // A "campfire" tag is expected to put z back to 0 at once, and after one more step the
        // NavMeshAgent destination x should be 5.
        Touch(guide, "OnTriggerEnter", Go("campfire", "campfire"));
        Assert.Equal(0, guide.transform.position.z);
        Engine.Step();
        Assert.Equal(5, guide.GetComponent<UnityEngine.AI.NavMeshAgent>().destination.x);
    }

    [Fact]
    public void DoorsOpenOnBothPlatesOnFirstEntryAndEatRocks()
    {
        var plates = Add<openDoor>("cubeTest");
        plates.door = Add<Animator>("door").gameObject;
        var left = Add<cubeTest2>("left");
        var right = Add<cubeTest3>("right");
        var rock = Go("rock", "rock");
        // The first step runs before any plate is touched, so the door logic starts from a state
        // with nothing pressed.
        Engine.Step();
        Touch(left, "OnTriggerStay", rock);
        Engine.Step();
        Assert.False(plates.door.GetComponent<Animator>().GetBool("isOpen"));
        Touch(right, "OnTriggerStay", rock);
        // Taking the rock off the left plate must clear isActivate[0], so the door stays shut
        // while only the right plate is pressed.
        Touch(left, "OnTriggerExit", rock);
        Engine.Step();
        Assert.False(plates.isActivate[0] || plates.door.GetComponent<Animator>().GetBool("isOpen"));
        Touch(left, "OnTriggerStay", rock);
        Engine.Step();
        Assert.True(plates.door.GetComponent<Animator>().GetBool("isOpen"));

        var entry = Add<entry>("entry");
        entry.door = Add<Animator>("door2").gameObject;
        var eater = Add<door>("doorway");
        var wall = Add<openHumanDoor>("humanDoor");
        wall.wall = Go("wall", y: 3);
        Engine.Step();
        // The entry opens the door on its first enter only. After the test closes it again, a
        // second enter must leave it closed.
        Touch(entry, "OnTriggerEnter", rock);
        Assert.True(entry.door.GetComponent<Animator>().GetBool("isOpen"));
        entry.door.GetComponent<Animator>().SetBool("isOpen", false);
        Touch(entry, "OnTriggerEnter", rock);
        Assert.False(entry.door.GetComponent<Animator>().GetBool("isOpen"));
        // The doorway is expected to remove the "rock"-tagged object within a second and keep the
        // "human"-tagged monk.
        Touch(eater, "OnTriggerEnter", Go("monk", "human"));
        Touch(eater, "OnTriggerEnter", rock);
        Engine.Run(1f);
        Assert.True(rock == null && GameObject.Find("monk") != null);
        Assert.Equal(3, wall.wall.transform.position.y);
        // The wall stays at y 3 until a rock enters, then is expected to drop 1 unit in one
        // second.
        Touch(wall, "OnTriggerEnter", rock);
        Engine.Run(1f);
        Assert.Equal(2, wall.wall.transform.position.y, 3);
        wall.speed = 10;
        Engine.Run(2f);
        Assert.InRange(wall.wall.transform.position.y, -11.3f, -11f);
    }

    [Fact]
    public void RocksComeOnTheirTimersAndCrushSheep()
    {
        // The rock becomes a prefab, so clones appear as "rock(Clone)" and each one is renamed
        // "seen" after it is checked, so Find returns each clone only once.
        var rock = Engine.Prefab(Go("rock", "rock"));
        var spawner = Add<produceRock>("spawner");
        spawner.rock = rock;
        var points = new[] { Go("p1", x: 1), Go("p2", x: 2), Go("p3", x: 3) };
        var control = Add<rockControl>("control");
        control.rock = rock;
        control.point1 = points[0]; control.point2 = points[1]; control.point3 = points[2];
        float last = -1, firstSpawn = -1;
        // 1500 steps of 0.02 s cover 30 s of game time.
        for (int frame = 1; frame <= 1500; frame++)
        {
            Engine.Step();
            for (var clone = GameObject.Find("rock(Clone)"); clone != null; clone = GameObject.Find("rock(Clone)"))
            {
                // A clone at x 0 is taken to come from the spawner at the origin, while clones at
                // x 1, 2 or 3 come from the three points.
                if (clone.transform.position.x == 0)
                    firstSpawn = firstSpawn < 0 ? frame * 0.02f : firstSpawn;
                else
                {
                    // Clones placed at points must be more than 5 s apart, and the last one must
                    // come between 25 and 30 s.
                    Assert.True(last < 0 || frame * 0.02f - last > 5);
                    Assert.Contains(clone.transform.position.x, new[] { 1f, 2f, 3f });
                    last = frame * 0.02f;
                }
                clone.name = "seen";
            }
        }
        Assert.InRange(firstSpawn, 10, 11);
        Assert.InRange(last, 25, 30);

        var rolling = Add<rockRolling>("boulder");
        rolling.speed = 10;
        rolling.transform.eulerAngles = new Vector3(0, 90, 0);
        var sheep = Go("sheep", "sheep");
        // The capitalised tag "Sheep" must survive and only the lowercase "sheep" must be
        // destroyed.
        Touch(rolling, "OnTriggerEnter", Go("Sheep", "Sheep"));
        Touch(rolling, "OnTriggerEnter", sheep);
        Engine.Run(0.5f);
        Assert.True(sheep == null && GameObject.Find("Sheep") != null);
        // Yaw 90 with speed 10 for 0.5 s is expected to end at x -5, while the x rotation reaches
        // only 0.5.
        Assert.Equal(-5, rolling.transform.position.x, 3);
        Assert.Equal(new Vector3(0.5f, 90, 0).ToString(), rolling.transform.eulerAngles.ToString());
    }

    [Fact]
    public void CamerasFollowTheirInput()
    {
        var target = Go("target", x: 10);
        var follow = Add<cameraFollow>("follow");
        follow.target = target.transform;
        var orbit = Add<rotate>("orbit");
        orbit.target = target.transform;
        orbit.dumping = 1;
        var nav = Add<navCameraController>("nav");
        nav.moveSpeed = 1;
        nav.rotateSpeed = 90;
        var bar = Add<HPBar>("bar");
        bar.c = nav.gameObject;
        Engine.Step();
        // With the target at x 10, follow is expected at an offset of (0,0,-3) and orbit at
        // (0,2,-3).
        Assert.Equal(new Vector3(10, 0, -3).ToString(), follow.transform.position.ToString());
        Assert.Equal(new Vector3(10, 2, -3).ToString(), orbit.transform.position.ToString());
        // Large negative mouse and scroll values held for one second check the limits: pitches of
        // 60 and 40 and distances of 10 and 7.
        Engine.SetAxis("Mouse Y", -100);
        Engine.SetAxis("Mouse ScrollWheel", -100);
        Engine.SetAxis("Horizontal2", 1);
        Engine.Hold(KeyCode.W);
        Engine.Run(1f);
        Assert.Equal(60, follow.transform.eulerAngles.x, 1);
        Assert.Equal(40, orbit.transform.eulerAngles.x, 1);
        Assert.Equal(10, Vector3.Distance(follow.transform.position, target.transform.position), 3);
        Assert.Equal(7, Vector3.Distance(orbit.transform.position, target.transform.position + new Vector3(0, 2, 0)), 3);
        // A rotateSpeed of 90 with Horizontal2 held at 1 for one second gives a yaw of 90.
        Assert.Equal(90, nav.transform.eulerAngles.y, 1);
        // W moves the camera forward while the heading turns from +z to +x, so with moveSpeed 1 it
        // ends near x 0.64 (2/π), which lies in this range.
        Assert.InRange(nav.transform.position.x, 0.5f, 0.8f);
        // The bar has nav as its c, so it is expected to copy nav's yaw.
        Assert.Equal(nav.transform.eulerAngles.y, bar.transform.eulerAngles.y, 1);
        Engine.SetAxis("Horizontal2", 0);
        Engine.Hold(KeyCode.W, false);
        Engine.Hold(KeyCode.J);
        Engine.Hold(KeyCode.L);
        Engine.Run(0.2f);
        // Holding J and L for 0.2 s is expected to pitch nav to 350, that is 10 degrees up, and
        // lift it above y 0.15.
        Assert.Equal(350, nav.transform.eulerAngles.x, 1);
        Assert.True(nav.transform.position.y > 0.15f);
    }
}
