using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene's objects on the stand-in; each test starts from an empty world.</summary>
public abstract class Scene
{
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

    protected static int Count(AudioClip clip) => Engine.Played.Count(p => p.clip == clip);

    /// <summary>A physics message from Unity: other's collider touching receiver.</summary>
    protected static void Touch(Component receiver, string message, GameObject other) =>
        receiver.gameObject.SendMessage(message, (object)other.GetComponent<Collider>() ?? other.AddComponent<Collider>());

    protected static void Press(KeyCode key, float dt = 0.02f)
    {
        Engine.Press(key);
        Engine.Step(dt);
    }
}
