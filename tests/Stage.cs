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
}
