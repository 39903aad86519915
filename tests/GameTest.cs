using System;
using System.IO;
using System.Linq;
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

    /// <summary>An inactive GUITexture button in its own 100-pixel slot of the screen's bottom row.</summary>
    protected static GUITexture Button(string name, int slot, Transform parent = null)
    {
        var texture = Make(name, parent).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(slot * 100, 0, 90, 90);
        return texture;
    }

    /// <summary>Presses the mouse on a slot for one frame, then releases it there for one frame.</summary>
    protected static void Click(int slot)
    {
        Press(slot);
        Engine.SetMouse(Input.mousePosition, false);
        Engine.Frame();
    }

    protected static void Press(int slot)
    {
        Engine.SetMouse(new Vector3(slot * 100 + 10, 10, 0), true);
        Engine.Frame();
    }

    protected static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1f }; }

    protected static SoundEffectsHelper Sounds()
    {
        var go = Make("Sounds");
        var sounds = go.AddComponent<SoundEffectsHelper>();
        sounds.ButtonClickSound = Clip("Click");
        sounds.Scream1 = Clip("Scream1");
        sounds.WooSingle = Clip("Woo");
        go.SetActive(true);
        return sounds;
    }

    /// <summary>Whether a one-shot sound of the clip is playing.</summary>
    protected static bool Played(AudioClip clip)
    {
        return Engine.objects.Any(g => g.name == "One shot audio" && g.GetComponent<AudioSource>().clip == clip && g.GetComponent<AudioSource>().isPlaying);
    }

    protected static bool ClickPlayed() { return Played(SoundEffectsHelper.Instance.ButtonClickSound); }
}
