// Plays Unity's part for the first scenes a player passes through: builds each scene's objects
// from the project's classes with their fields set as the scene sets them, runs frames with a fixed
// list of inputs, and prints what the game did, as the stand-in recorded it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// How many entries of Engine.Played, Messages and Loaded are already printed; Report starts after
// these, so each entry is printed once.
int played = 0, messages = 0, loaded = 0;

GameObject Go(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y, z);
    return g;
}
AudioClip Clip(string name) => new AudioClip { name = name };
// An inactive object, for panels, fades and flames that the scripts switch on later; Engine runs
// no Start or Update on objects that are not active.
GameObject Hidden(string name)
{
    var g = Go(name);
    g.SetActive(false);
    return g;
}
// Prints only what the last Run or Touch added, then moves the three counters to the current ends
// of the lists.
void Report()
{
    foreach (var p in Engine.Played.Skip(played)) Console.WriteLine($"  sound: {p.clip.name} at {p.position}");
    foreach (var m in Engine.Messages.Skip(messages)) Console.WriteLine($"  Fungus message: {m}");
    foreach (var s in Engine.Loaded.Skip(loaded)) Console.WriteLine($"scene {s} loaded");
    (played, messages, loaded) = (Engine.Played.Count, Engine.Messages.Count, Engine.Loaded.Count);
}
// Engine.Run steps Math.Round(seconds / 0.02) frames: 0.5 seconds is 25 frames, 3 seconds 150.
void Run(float seconds)
{
    Engine.Run(seconds);
    Report();
}
// Calls the receiver's trigger method by name with the other object's Collider, adding one first
// if it has none, and prints what the call caused; no frame is stepped.
void Touch(GameObject receiver, string message, GameObject other)
{
    receiver.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
    Report();
}
// Press puts the key in Engine's down set, which Step clears at the end of a frame; Run(0.02f) is
// exactly one frame, so the key counts as pressed once.
void Key(KeyCode key)
{
    Console.WriteLine($"  key {key}");
    Engine.Press(key);
    Run(0.02f);
}

Console.WriteLine("scene 0, the title");
var counter = Go("CountSheepNumber").AddComponent<countSheep>();
// initSystem gets the counter that the finish later writes; the last line looks for it by name
// after the final load.
Go("initSystem").AddComponent<initSystem>().cs = counter;
var arrow = Go("arrow", y: 1).AddComponent<ArrowController>();
arrow.startPos = Go("startPos", y: 1).transform;
arrow.quitPos = Go("quitPos", y: -1).transform;
arrow.aCamera = Go("Main Camera", z: -10).transform;
arrow.fadeOut = Hidden("fadeOut");
arrow.guitarSound = Clip("guitar");
arrow.switchSound = Clip("switch");
Run(0.5f);
Key(KeyCode.S);
Key(KeyCode.W);
Key(KeyCode.Return);
// The 3 seconds after Return leave time for the fade and the scene load it starts, which Report
// prints as a loaded scene.
Run(3f);

Console.WriteLine("scene 6, the intro");
var intro = Go("toLevelOne", x: 5).AddComponent<loadLevel1>();
intro.fadeOut = Hidden("fadeOut");
intro.guitarSound = Clip("guitar");
var woman = Go("human", "human");
woman.AddComponent<Animator>().Play("Idle");
woman.AddComponent<WomanController>();
Run(0.5f);
Console.WriteLine("  the human walks into the trigger");
Touch(intro.gameObject, "OnTriggerEnter", woman);
Run(3f);

Console.WriteLine("scene 1, level one");
var monk = Go("monk", "human", 0, -6, 0);
monk.AddComponent<Animator>().Play("Idle");
var wm = monk.AddComponent<Wmcontroller>();
wm.mainCamera = Go("Main Camera", z: -5).AddComponent<Camera>();
var aCamera = wm.mainCamera.gameObject;
var gm = Go("GameManager").AddComponent<GameManager>();
gm.monk = monk;
(gm.pausePanel, gm.evilPanel, gm.boatPanel, gm.fadeOut) = (Hidden("pausePanel"), Hidden("evilPanel"), Hidden("boatPanel"), Hidden("fadeOut"));
gm.sheep = new GameObject[7];
gm.sheepBlood = new GameObject[7];
for (int i = 0; i < 7; i++)
{
    // Sheep stand 8 apart from x 20: sheep0 at 20, sheep2 at 36, sheep6 at 68.
    var sheep = gm.sheep[i] = Go("sheep" + i, "Sheep", 20 + 8 * i, -6, 0);
    sheep.AddComponent<NavMeshAgent>().stoppingDistance = 1;
    sheep.AddComponent<Animator>().Play("Stay");
    var f = sheep.AddComponent<follow1>();
    (f.sheepIndex, f.manTarget, f.lineTarget) = (i, monk, i == 0 ? monk : gm.sheep[i - 1]);
    var mesh = Go("sheepMesh" + i).AddComponent<SkinnedMeshRenderer>();
    mesh.materials = new[] { new Material(), new Material(), new Material() };
    var red = mesh.gameObject.AddComponent<RedAttacked>();
    (red.m, red.attackedColor) = (new Color[3], new Color(1, 0, 0));
    f.seldMesh = mesh.gameObject;
    var bar = Go("sheepBlood" + i).AddComponent<BloodBarController>();
    bar.gameObject.AddComponent<Slider>().value = 1;
    (bar.gm, bar.sheep, bar.sheepSound, bar.aCamera) = (gm, sheep, new[] { Clip("baa") }, aCamera);
    f.selfBlood = gm.sheepBlood[i] = bar.gameObject;
}
// The wolf at x 36 is level with sheep2 and 4 away in z, so sheep2 is the nearest; the loop below
// prints sheep2's health for that reason.
var wolf = Go("wolf", "wolf", 36, -6, 4);
wolf.AddComponent<NavMeshAgent>();
wolf.AddComponent<Animator>().Play("Idle");
var wc = wolf.AddComponent<WolfController>();
(wc.gm, wc.sheeps, wc.stayPos, wc.aCamera) = (gm, gm.sheep, Go("wolfStay", x: 36, z: 4), aCamera);
wc.m = Enumerable.Range(0, 9).Select(i => Go("wolfMesh" + i).AddComponent<SkinnedMeshRenderer>()).ToArray();
(wc.c, wc.biteSound, wc.attackedSound) = (new Color[9], Clip("bite"), Clip("wolfHurt"));
var campfire = Go("campfire", x: 10).AddComponent<fire>();
(campfire.gm, campfire.partical, campfire.door) = (gm, Hidden("flames"), Go("door"));
campfire.door.AddComponent<Animator>();
var finish = Go("finish", x: 40).AddComponent<FinishPlace>();
(finish.gm, finish.fadeOut) = (gm, gm.fadeOut);
Run(0.1f);
// Each pass runs 3.1 seconds, long enough for one bite, then puts the wolf's Animator back to
// Idle, as the tests do between bites.
for (int bite = 1; bite <= 4; bite++)
{
    Run(3.1f);
    Console.WriteLine($"  the wolf's bite {bite}: sheep2 health {gm.sheepBlood[2].GetComponent<Slider>().value:F2}, shown: {gm.sheep[2].activeSelf}");
    wolf.GetComponent<Animator>().Play("Idle");
    if (bite > 1) continue;
    Console.WriteLine("  the monk right-clicks at the campfire");
    // Click(1) counts only in the next Step, so it comes after the monk is inside the campfire
    // trigger; the 2.1 seconds cover the wait before the flames show, which the tests place
    // between 1.9 and 2.1 seconds.
    Touch(campfire.gameObject, "OnTriggerStay", monk);
    Engine.Click(1);
    Engine.Step();
    Console.WriteLine($"  addLife: sheep2 health {gm.sheepBlood[2].GetComponent<Slider>().value:F2}");
    Run(2.1f);
    Console.WriteLine($"  flames shown: {campfire.partical.activeSelf}, door: {(campfire.door.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DoorOpen") ? "DoorOpen" : "shut")}");
}
Console.WriteLine($"  sheep alive: {gm.countSheepNum()}; follow chain: " +
    string.Join(", ", gm.sheep.Where((_, i) => gm.isSheepLive[i]).Select(s => $"{s.name} follows {s.GetComponent<follow1>().lineTarget.name}")));
Console.WriteLine("  the monk walks into the finish");
// The finish writes the living count at once, before any frame, which the next line prints.
Touch(finish.gameObject, "OnTriggerEnter", monk);
Console.WriteLine($"  CountSheepNumber.sheepNumber = {counter.sheepNumber}");
Run(4.1f);
// ?. prints an empty count if no CountSheepNumber object is found after the load.
Console.WriteLine($"  kept across the load: {GameObject.Find("CountSheepNumber")?.GetComponent<countSheep>().sheepNumber} sheep");
