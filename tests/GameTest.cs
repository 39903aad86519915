using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine, the ad networks and the store before each test, and records what is printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Advertisement.ready = false;
        Advertisement.result = ShowResult.Finished;
        Heyzap.HZVideoAd.available = Heyzap.HZInterstitialAd.available = false;
        StartApp.StartAppWrapper.loaded = false;
        Billing.Store.paid = false;
        Console.SetOut(output);
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Printed { get { return output.ToString(); } }

    /// <summary>An inactive object, so that inspector fields can be set before Awake.</summary>
    protected static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    protected static GameObject Active(string name, Transform parent = null)
    {
        var go = Make(name, parent);
        go.SetActive(true);
        return go;
    }
}
