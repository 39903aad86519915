// Plays the host's part that Unity would: builds each scene the run visits with the game's own
// components (no scene files; art and sound are blank placeholders), runs frames and feeds one
// player's input, from the Loading scene through one free-mode ride. Every decision printed here is
// made by the scripts in src/.
using System;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

static class Program
{
    static GameObject cart;
    static Slider raceSlider;
    static Track station;
    static bool inStation;

    static void Main()
    {
        Engine.RegisterScene("Loading", () => Scene("Loading", () => Script<LoadingPlayerPrefsHandling>("Loader", null)));
        Engine.RegisterScene("MainMenu", () => Scene("MainMenu", BuildMainMenu));
        Engine.RegisterScene("Selection", () => Scene("Selection", BuildSelection));
        Engine.RegisterScene("City", () => Scene("City", BuildCity));

        Application.LoadLevel("Loading");
        Engine.Frame();
        Engine.Frame();
        Console.WriteLine("PlayerPrefs PanelNumber = " + PlayerPrefs.GetInt("PanelNumber"));

        Console.WriteLine("> Play");
        CanvasPanelHandler.Instance.PlayButton();
        Engine.Frame();

        Console.WriteLine("> Select the first coaster");
        var select = GameObject.Find("SelectButton").GetComponent<GUITexture>();
        Engine.SetMouse(new Vector3(select.pixelInset.x + 1, select.pixelInset.y + 1, 0), true);
        Engine.Frame();
        Engine.SetMouse(Vector3.zero, false);
        Console.WriteLine("PlayerPrefs Coster1 = " + PlayerPrefs.GetInt("Coster1") + ", PanelNumber = " + PlayerPrefs.GetInt("PanelNumber") + ", SelectedCoster = " + SelectCoster.SelectedCoster);
        Engine.Frame();

        Console.WriteLine("> Free mode");
        CanvasPanelHandler.Instance.FreeMode();
        Engine.Frame();
        Ride();
    }

    static void Ride()
    {
        var controls = Riders.Instance.Controls;
        do RideFrame(); while (!controls.activeSelf);
        Console.WriteLine("Riders boarded: " + Array.FindAll(Riders.Instance.RidersObj, r => r.activeSelf).Length + " of " + Riders.Instance.RidersObj.Length + "; controls shown");

        Console.WriteLine("> Speed slider up");
        MoveSlider(0, 12);
        var track = cart.GetComponent<TrackCart>();
        for (var lap = false; !(lap && track.CurrentTrack == station); lap |= track.CurrentTrack != station) RideFrame();

        Console.WriteLine("> Speed slider down in the station");
        MoveSlider(12, 0);
        while (Application.loadedLevelName == "City" && Time.time < 120f) RideFrame();
        Console.WriteLine("The ride ended in " + Application.loadedLevelName);
    }

    /// <summary>
    /// One frame of the ride, with the station's trigger messages for the cart's collider as physics
    /// would send them, and a report every second.
    /// </summary>
    static void RideFrame()
    {
        var collider = cart.GetComponent<Collider>();
        var p = cart.transform.position;
        bool now = Math.Abs(p.x) < 2 && p.z >= 0 && p.z <= 20;
        if (now && !inStation) station.gameObject.SendMessage("OnTriggerEnter", collider);
        if (now) station.gameObject.SendMessage("OnTriggerStay", collider);
        if (!now && inStation) station.gameObject.SendMessage("OnTriggerExit", collider);
        inStation = now;
        Engine.Frame();
        if (Application.loadedLevelName == "City" && Math.Round(Time.time * 60) % 60 == 0) Report();
    }

    /// <summary>One value-changed call per step, as a dragged slider sends them.</summary>
    static void MoveSlider(int from, int to)
    {
        for (int v = from; v != to;)
        {
            v += Math.Sign(to - from);
            raceSlider.value = v;
            SliderController.Instance.Acceleration();
            RideFrame();
        }
        Console.WriteLine("Slider " + raceSlider.value + ": cart drag " + cart.GetComponent<Rigidbody>().drag + ", ride sound " + (SliderController.Instance.SoundObj.activeSelf ? "on" : "off"));
    }

    static void Report()
    {
        var track = cart.GetComponent<TrackCart>();
        Console.WriteLine(string.Format("t={0:F1}s cart on {1} at {2}, speed {3:F2}, wheel at {4:F0} degrees",
            Time.time, track.CurrentTrack.name, cart.transform.position, track.GetVelocityOnTrack().magnitude, cart.transform.Find("Wheel").localEulerAngles.x));
    }

    static void Scene(string name, Action build)
    {
        Console.WriteLine("== Scene " + name + " loaded");
        build();
    }

    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    /// <summary>A script on its own object, with its inspector fields set before Awake.</summary>
    static T Script<T>(string name, Action<T> setup, Transform parent = null) where T : MonoBehaviour, new()
    {
        var go = Make(name, parent);
        var script = go.AddComponent<T>();
        if (setup != null) setup(script);
        go.SetActive(true);
        return script;
    }

    static GameObject WithImage(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        return go;
    }

    static void BuildMainMenu()
    {
        Script<SoundEffectsHelper>("SoundEffects", null);
        Script<ModeButtonHandler>("ModeButtons", m =>
        {
            m.Zoo = WithImage("Zoo");
            m.Mountain = WithImage("Mountain");
            m.ZooUnlock = new Sprite();
            m.MountainUnlock = new Sprite();
        });
        var menu = Script<CanvasPanelHandler>("Canvas", c =>
        {
            c.LoadingPanel = new GameObject("LoadingPanel");
            c.MainMenuPanel = new GameObject("MainMenuPanel");
            c.FreeAndLevel_Mode_Selection = new GameObject("FreeAndLevel_Mode_Selection");
            c.Mode_Selection = new GameObject("Mode_Selection");
            c.ModeLevel_City = new GameObject("ModeLevel_City");
            c.ModeLevel_Zoo = new GameObject("ModeLevel_Zoo");
            c.ModeLevel_Mountain = new GameObject("ModeLevel_Mountain");
            c.ZooMode = ModeButtonHandler.Instance.Zoo;
            c.MountainMode = ModeButtonHandler.Instance.Mountain;
            c.NoAdsButton = new GameObject("NoAdsButton");
        });
        foreach (var panel in new[] { menu.LoadingPanel, menu.MainMenuPanel, menu.FreeAndLevel_Mode_Selection, menu.Mode_Selection, menu.ModeLevel_City, menu.ModeLevel_Zoo, menu.ModeLevel_Mountain })
            if (panel.activeSelf) Console.WriteLine("Panel shown: " + panel.name);
    }

    static void BuildSelection()
    {
        Script<SoundEffectsHelper>("SoundEffects", null);
        var button = Make("SelectButton");
        button.AddComponent<GUITexture>().pixelInset = new Rect(560, 40, 160, 60);
        var select = button.AddComponent<SelectCoster>();
        select.SelectButton_bool = true;
        select.LockText = new GameObject("LockText");
        select.AddTextObj = new GameObject("AddText");
        select.AddTextObj.AddComponent<Text>();
        var carousel = button.AddComponent<Button_Which_Show_Coster_OneByOne>();
        var costers = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            costers[i] = new GameObject("Coster" + (i + 1));
            costers[i].AddComponent<Animation>();
            costers[i].AddComponent<AudioSource>();
        }
        carousel.Coster1 = costers[0];
        carousel.Coster2 = costers[1];
        carousel.Coster3 = costers[2];
        carousel.Coster4 = costers[3];
        carousel.Coster5 = costers[4];
        carousel.LockText = select.LockText;
        carousel.SelectButton = button;
        carousel.BuyButton = new GameObject("BuyButton");
        carousel.FaceBookButton = new GameObject("FaceBookButton");
        button.SetActive(true);
        Console.WriteLine("Coaster shown: " + Array.Find(costers, c => c.activeSelf).name);
    }

    /// <summary>A loop: the straight station, a U-turn, the straight back and a U-turn home.</summary>
    static Track[] BuildTrackLoop()
    {
        var tracks = new Track[4];
        var starts = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 30), new Vector3(20, 0, 30), new Vector3(20, 0, 0) };
        for (int i = 0; i < 4; i++)
        {
            var go = Make(i == 0 ? "FreeModeComplete" : "Track" + i);
            go.transform.position = starts[i];
            go.transform.rotation = Quaternion.Euler(0, i < 2 ? 0 : 180, 0);
            go.AddComponent<MeshFilter>();
            tracks[i] = go.AddComponent<Track>();
            tracks[i].endPosition = i % 2 == 0 ? new Vector3(0, 0, 30) : new Vector3(20, 0, 0);
            tracks[i].endRotation = Quaternion.Euler(0, i % 2 == 0 ? 0 : 180, 0);
        }
        for (int i = 0; i < 4; i++)
        {
            tracks[i].NextTrack = tracks[(i + 1) % 4];
            tracks[i].PrevTrack = tracks[(i + 3) % 4];
            tracks[i].gameObject.SetActive(true);
        }
        return tracks;
    }

    static void BuildCity()
    {
        var tracks = BuildTrackLoop();
        station = tracks[0];
        station.gameObject.AddComponent<LevelCompleteCollider>();

        var root = Make("Coaster1Root");
        cart = new GameObject("1");
        cart.tag = "Player";
        cart.transform.parent = root.transform;
        cart.AddComponent<Rigidbody>();
        cart.AddComponent<Collider>();
        cart.AddComponent<TrackCart>().CurrentTrack = station;
        cart.GetComponent<TrackCart>().trackPosition = 2f;
        cart.AddComponent<TrackCartSound>();
        cart.AddComponent<AudioSource>();
        var camera = new GameObject("CartCamera");
        camera.AddComponent<Camera>();
        camera.transform.parent = cart.transform;
        new GameObject("Wheel").transform.parent = cart.transform;
        cart.transform.Find("Wheel").gameObject.AddComponent<WheelSpin>();
        root.SetActive(true);

        var controls = new GameObject("Controls");
        var riders = Script<Riders>("Riders", r =>
        {
            r.Controls = controls;
            r.RidersObj = new GameObject[20];
            for (int i = 0; i < 20; i++)
            {
                r.RidersObj[i] = new GameObject("Rider" + i);
                r.RidersObj[i].transform.parent = cart.transform;
                r.RidersObj[i].AddComponent<Animation>();
                r.RidersObj[i].AddComponent<Rigidbody>();
                r.RidersObj[i].AddComponent<CapsuleCollider>();
            }
        });
        Script<AnimationHandling>("AnimationHandling", null);
        Script<SoundEffectsHelper>("SoundEffects", null);
        Script<Ragdoll_Enabling_Disabling>("Ragdoll", r => r.Coster1_Camera = camera);

        raceSlider = new GameObject("RaceSlider").AddComponent<Slider>();
        raceSlider.transform.parent = controls.transform;
        Script<SliderController>("SliderController", s =>
        {
            s.SoundObj = new GameObject("RideSound");
            s.RaceSlider = raceSlider.gameObject;
            s.Coasters = new[] { cart };
        });
        Script<TurningSlider>("TurningSlider", t =>
        {
            t.TurnSlider = new GameObject("TurnSlider");
            t.TurnSlider.AddComponent<Slider>();
            t.TurnSlider.transform.parent = controls.transform;
            t.switcher = new TrackSwitcher[0];
            t.Players = new[] { root };
        });

        for (int w = 1; w <= 4; w++)
        {
            var path = new GameObject("Path" + w);
            for (int p = 0; p < 3; p++)
            {
                var point = new GameObject("Point" + p);
                point.transform.position = new Vector3(-8 + 2 * p, 0, 4 * w);
                point.transform.parent = path.transform;
            }
            Script<PathFollow>(w + "_People", f =>
            {
                f.PathFolder = path.transform;
                f.People = true;
                f.Movement = true;
                f.transform.position = new Vector3(-10, 0, 4 * w);
                f.gameObject.AddComponent<Animation>();
            });
        }
    }
}
