/*
 * Supplies the helpers the test classes derive from. They create tagged, positioned objects and
 * components, audio clips with their play counts, physics messages and key presses. They also
 * provide timed load checks, skinned meshes, nav agents and a wired level-one flock. Tests share
 * Engine's static state, which is why the assembly attribute turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene's objects on the stand-in; each test starts from an empty world.</summary>
public abstract class Scene
{
    /// <summary>
    /// xUnit creates one instance per test, so this reset runs before every test.
    /// </summary>
    protected Scene() => Engine.Reset();

    protected static GameObject Go(string name = "go", string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static T Add<T>(string name = "go", string tag = "Untagged", float x = 0, float y = 0, float z = 0) where T : Component, new() =>
        Go(name, tag, x, y, z).AddComponent<T>();

    protected static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Clips are matched by reference, so two clips with the same name count separately. A caller
    /// must pass the exact clip it assigned.
    /// </summary>
    protected static int Count(AudioClip clip) => Engine.Played.Count(p => p.clip == clip);

    /// <summary>A physics message from Unity: other's collider touching receiver.</summary>
    protected static void Touch(Component receiver, string message, GameObject other) =>
        receiver.gameObject.SendMessage(message, (object)other.GetComponent<Collider>() ?? other.AddComponent<Collider>());

    /// <summary>The scene is loaded once the seconds have passed, and not before.</summary>
    protected static void LoadsAfter(float seconds, int scene)
    {
        // The check brackets the deadline by 0.1 s on each side. For 3 seconds, nothing may be
        // loaded at 2.9 s, and by 3.1 s exactly one load, of the given scene, must be recorded.
        Engine.Run(seconds - 0.1f);
        Assert.Empty(Engine.Loaded);
        Engine.Run(0.2f);
        Assert.Equal(new[] { scene }, Engine.Loaded);
    }

    /// <summary>
    /// Presses the key and then advances one frame (0.02 s by default), so the key is seen during
    /// that step.
    /// </summary>
    protected static void Press(KeyCode key, float dt = 0.02f)
    {
        Engine.Press(key);
        Engine.Step(dt);
    }

    /// <summary>
    /// Tests compare material colours against these with Assert.Equal, so the components must match
    /// exactly; both have alpha 1.
    /// </summary>
    protected static readonly Color White = new Color(1, 1, 1), Red = new Color(1, 0, 0);

    /// <summary>A skinned mesh with n white materials.</summary>
    protected static SkinnedMeshRenderer Mesh(int n)
    {
        var r = Add<SkinnedMeshRenderer>("mesh");
        // Each slot gets its own Material, so recolouring one slot leaves the others white.
        r.materials = Enumerable.Range(0, n).Select(_ => new Material { color = White }).ToArray();
        return r;
    }

    /// <summary>An agent with an animator in its entry state.</summary>
    protected static GameObject Actor(string name, string tag, float x = 0, float z = 0, string state = "Idle")
    {
        var g = Go(name, tag, x, 0, z);
        g.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
        // Playing the state here sets the animator before any frame runs, so callers can start
        // sheep in "Stay" instead of the default "Idle".
        g.AddComponent<Animator>().Play(state);
        return g;
    }

    /// <summary>Level one's monk, seven sheep in a row along x from sheepX, and the GameManager
    /// holding them, as the scene joins them.</summary>
    protected static GameManager Flock(GameObject monk, float sheepX = 0, int level = 1)
    {
        var gm = Add<GameManager>("GameManager");
        gm.monk = monk;
        gm.level = level;
        gm.sheep = new GameObject[7];
        gm.sheepBlood = new GameObject[7];
        foreach (var panel in new[] { "pausePanel", "evilPanel", "boatPanel", "fadeOut" })
            typeof(GameManager).GetField(panel).SetValue(gm, Go(panel));
        // All four panels start hidden.
        gm.pausePanel.SetActive(false); gm.evilPanel.SetActive(false); gm.boatPanel.SetActive(false); gm.fadeOut.SetActive(false);
        var camera = Go("camera");
        for (int i = 0; i < 7; i++)
        {
            // Sheep i stands at sheepX + 2i, so with sheepX 50 the row runs 50, 52, and so on up
            // to 62.
            var sheep = gm.sheep[i] = Actor("sheep" + i, "Sheep", sheepX + 2 * i, state: "Stay");
            sheep.AddComponent<Collider>();
            var f = sheep.AddComponent<follow1>();
            f.sheepIndex = i;
            f.manTarget = monk;
            // Sheep 0 lines up behind the monk and each later sheep behind the one before it,
            // forming a chain.
            f.lineTarget = i == 0 ? monk : gm.sheep[i - 1];
            var mesh = Mesh(3);
            mesh.gameObject.AddComponent<RedAttacked>().m = new Color[3];
            mesh.GetComponent<RedAttacked>().attackedColor = Red;
            f.seldMesh = mesh.gameObject;
            var bar = Add<BloodBarController>("blood" + i);
            // The bar starts full at 1. The same bar object is stored in the manager's sheepBlood
            // slot and in the follower's selfBlood.
            bar.gameObject.AddComponent<Slider>().value = 1;
            bar.gm = gm;
            bar.sheep = sheep;
            bar.sheepSound = new[] { Clip("baa") };
            // All seven bars share this one camera object.
            bar.aCamera = camera;
            f.selfBlood = gm.sheepBlood[i] = bar.gameObject;
        }
        return gm;
    }
}
