using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Count.Instance, the host and Time are static: the tests run one at a time, each from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Stage
{
    protected Stage()
    {
        Host.Reset();
        Count.Instance = new Count();
    }

    protected static GameObject Thing(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    protected static Text Label(string name = "Text") => Thing(name).AddComponent<Text>();

    // A bullet template held outside the scene, as a prefab is.
    protected static GameObject BulletPrefab(string tag = "Untagged")
    {
        GameObject bullet = Host.Prefab("Bullet");
        bullet.tag = tag;
        bullet.AddComponent<Rigidbody>();
        return bullet;
    }

    protected static void Click()
    {
        Input.SetMouseButton(0, true);
        Host.Frame();
        Input.SetMouseButton(0, false);
    }

    protected static int Copies(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static void Hit(GameObject target, string tag) => Host.Touch(target, Thing(tag, tag));

    protected static void Close(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");
}
