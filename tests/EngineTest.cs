using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine with no PlayerPrefs, as on a fresh install.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Restart();
        PlayerPrefs.DeleteAll();
    }
}
