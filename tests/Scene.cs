using System.IO;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, with what Debug.Log writes kept in log.</summary>
public class Scene
{
    protected readonly StringWriter log = new StringWriter();

    public Scene()
    {
        Engine.Reset();
        OpenIAB.pays = false;
        Advertisement.isSupported = true;
        Advertisement.gameId = null;
        System.Console.SetOut(log);
    }

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The tolerance of 0.001 allows for float error from adding 0.02 s per frame.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, was {actual}");
}
