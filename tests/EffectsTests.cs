/*
 * Each test builds a few objects through the GameTest helpers, attaches one game script and drives
 * it with Engine frames, simulated time, axis values, pointer events or SendMessage. The asserts
 * then read back transforms, audio and light state, static flags or printed log lines. Rotations
 * are compared with Same so that equal turns stored with opposite quaternion signs still match.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Jobs 23 to 35 that stand on their own: cameras, sounds, lights, dots, tyres, controls, hands and ads.</summary>
public class EffectsTests : GameTest
{
    /// <summary>
    /// q and -q give the same turn, so the sign of the dot product is dropped. A |dot| above 0.9999
    /// means half the angle between them is under about 0.81 degrees, so the turns differ by less
    /// than about 1.6 degrees.
    /// </summary>
    static bool Same(Quaternion a, Quaternion b) { return System.Math.Abs(Quaternion.Dot(a, b)) > 0.9999f; }

    [Fact]
    public void ChaseCameraFollowsTheCharacterFromOutsideItsCircle()
    {
        var character = Active("Character");
        character.transform.position = new Vector3(10, 4, 0);
        var camera = Make("Camera").AddComponent<FluffyUnderware.Curvy.Examples.CameraControl>();
        camera.Character = character.transform;
        camera.gameObject.SetActive(true);
        // Ten seconds lets the camera settle. It is expected on the line from the origin through
        // the character, at twice its distance (x = 20) and about 2 units higher, looking at (0,
        // 4, 0) at the character's height.
        Engine.Run(10f);
        var p = camera.transform.position;
        Assert.InRange(p.x, 19.99f, 20.01f);
        Assert.InRange(p.y, 5.9f, 6f);
        Assert.True(Vector3.Distance((new Vector3(0, 4, 0) - p).normalized, camera.transform.forward) < 1e-3f);
    }

    [Fact]
    public void FixedCameraLooksAtItsPlayer()
    {
        var fixedCamera = Active("FixedCam").AddComponent<RCCChildFixedCam>();
        // This frame runs with no player set, so the script must cope with an empty player before
        // one is assigned.
        Engine.Frame();
        fixedCamera.player = Active("Player").transform;
        fixedCamera.player.position = new Vector3(0, 0, -5);
        Engine.Frame();
        // The camera object stays at the origin where a new Transform starts, so facing the player
        // at z = -5 means a forward of (0, 0, -1).
        Assert.True(Vector3.Distance(new Vector3(0, 0, -1), fixedCamera.transform.forward) < 1e-4f);
    }

    [Fact]
    public void MouseLookTurnsByTheAveragedAxesWithinItsLimits()
    {
        var look = Make("Look");
        look.AddComponent<Rigidbody>();
        look.AddComponent<SmoothMouseLook>();
        look.SetActive(true);
        Engine.SetAxis("Horizontal", 1);
        // Two frames are run because the script averages its input over frames. The resulting yaw
        // of 22.5 degrees is checked after the second frame.
        Engine.Frame();
        Engine.Frame();
        Assert.True(look.GetComponent<Rigidbody>().freezeRotation);
        Assert.InRange(look.transform.localEulerAngles.y, 22.4f, 22.6f);
        Engine.SetAxis("Horizontal", 0);
        Engine.SetAxis("Vertical", 1);
        for (int i = 0; i < 25; i++) Engine.Frame();
        // 300 degrees is -60 read back in the 0 to 360 range of eulerAngles, so the pitch has
        // stopped at the -60 limit.
        Assert.InRange(look.transform.localEulerAngles.x, 299.9f, 300.1f);

        // Held past the pitch limit, the view turns back as soon as the stick does.
        Engine.SetAxis("Vertical", -1);
        Engine.Frame();
        Engine.Frame();
        // Two frames back from the limit give 302 to 303 degrees, about -58. The pitch kept by the
        // script was therefore clamped and not left building up beyond -60.
        Assert.InRange(look.transform.localEulerAngles.x, 302f, 303f);
    }

    /// <summary>
    /// 370 wraps to 10 and then fits -360 to 360. -400 wraps to -40 and fits -60 to 60. 100 is
    /// already within -360 to 360, so it is only clamped to 60.
    /// </summary>
    [Theory]
    [InlineData(370f, -360f, 360f, 10f)]
    [InlineData(-400f, -60f, 60f, -40f)]
    [InlineData(100f, -60f, 60f, 60f)]
    public void ClampAngleWrapsThenClamps(float angle, float min, float max, float expected)
    {
        Assert.Equal(expected, SmoothMouseLook.ClampAngle(angle, min, max));
    }

    [Fact]
    public void ShadowPointsDownWithTheRootsYaw()
    {
        var root = Active("Car");
        root.transform.rotation = Quaternion.Euler(20, 30, 10);
        var shadow = Active("Shadow", root.transform).AddComponent<RCCShadowRotConst>();
        Engine.Frame();
        // The root's pitch 20 and roll 10 are dropped; the shadow points straight down (x = 90)
        // and keeps only the root's yaw of 30.
        Assert.True(Same(Quaternion.Euler(90, 30, 0), shadow.transform.rotation));
    }

    [Fact]
    public void EachSoundEffectPlaysItsClip()
    {
        var sounds = Sounds();
        // Every AudioClip field of SoundEffectsHelper is paired by name with a method named field
        // + "Effect". RunSound is cleared before each call, so each effect has to set it again
        // itself.
        foreach (var field in typeof(SoundEffectsHelper).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            var clip = Clip(field.Name);
            field.SetValue(sounds, clip);
            sounds.RunSound = false;
            typeof(SoundEffectsHelper).GetMethod(field.Name + "Effect").Invoke(sounds, null);
            Assert.True(Played(clip), field.Name);
            Assert.True(sounds.RunSound);
        }
        // OffSound on an object named Tutorial is expected to clear the static car-controller flag
        // within one frame.
        Active("Tutorial").AddComponent<OffSound>();
        RCCCarControllerV2.RunSound = true;
        Engine.Frame();
        Assert.False(RCCCarControllerV2.RunSound);
    }

    [Fact]
    public void CreatedAudioSourceIsConfiguredUnderAllAudioSources()
    {
        var car = Active("Car");
        car.transform.position = new Vector3(5, 0, 0);
        var folder = Active("All Audio Sources", car.transform);
        var clip = Clip("Engine");
        var source = RCCCreateAudioSource.NewAudioSource(car, "EngineSound", 2, 50, 0.7f, clip, true, true, true);
        Assert.Equal(folder.transform, source.transform.parent);
        Assert.Equal(new Vector3(5, 0, 0), source.transform.position);
        // The expected values are priority 128, min distance 2, max distance 50, volume 0.7, the
        // clip, looping, a fully 3D spatial blend and already playing.
        Assert.Equal(new object[] { 128, 2f, 50f, 0.7f, clip, true, 1f, true }, new object[] { source.priority, source.minDistance, source.maxDistance, source.volume, source.clip, source.loop, source.spatialBlend, source.isPlaying });
        Engine.Run(1.1f);
        // Object's bool conversion is false for a destroyed object, so this checks the source was
        // removed within 1.1 seconds.
        Assert.False(source);
        var plain = RCCCreateAudioSource.NewAudioSource(Active("Bike"), "Horn", 1, 10, 1, null, false, false, false);
        // With no "All Audio Sources" child under the bike, the new source is parented to the bike
        // itself.
        Assert.Equal("Bike", plain.transform.parent.name);
    }

    [Fact]
    public void CrowdPausesWhileAnEffectPlays()
    {
        var sounds = Sounds();
        var crowd = Make("Crowd");
        var audio = crowd.AddComponent<AudioSource>();
        var clips = new[] { new AudioClip { length = 100 }, new AudioClip { length = 100 } };
        crowd.AddComponent<CrowdSound>().SoundClips = clips;
        crowd.SetActive(true);
        Engine.Frame();
        Assert.Contains(audio.clip, clips);
        Assert.Equal(crowd, CrowdSound.Instance);
        // Both clips last 100 seconds, so the pause checked here comes from the script and not
        // from a clip ending. The crowd is still silent at 1.2 seconds and playing by 1.4 seconds.
        Engine.Run(1.2f);
        Assert.False(audio.isPlaying);
        Engine.Run(0.2f);
        Assert.True(audio.isPlaying);

        // A played effect is expected to mute the crowd by the next frame. RunSound is expected
        // cleared within 0.9 seconds, and the crowd playing again within 1.4 seconds more.
        sounds.WooSingleEffect();
        Engine.Frame();
        Assert.False(audio.isPlaying);
        Engine.Run(0.9f);
        Assert.False(sounds.RunSound);
        Engine.Run(1.4f);
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void StopLightBlinksAndBackLightsTakeTheirColour()
    {
        var light = Active("StopLight").AddComponent<Light>();
        light.gameObject.AddComponent<StopLightBlinking>();
        // The light is off at 1.05 seconds and on again by 2.05 seconds, so the test expects a
        // blink of about one second each way.
        Engine.Run(1.05f);
        Assert.False(light.enabled);
        Engine.Run(1f);
        Assert.True(light.enabled);

        var shared = new Material();
        // Red wins when both flags are set. The shared material must stay white, so coloured
        // lights have to change their renderer's own material and not the shared one.
        var lights = new[] { "Red", "Yellow", "Neither" }.Select(name =>
        {
            var go = Make(name);
            go.AddComponent<MeshRenderer>().sharedMaterial = shared;
            var script = go.AddComponent<ChangingMeshBackLight_Color>();
            script.Red = name == "Red";
            script.Yellow = name != "Neither";
            go.SetActive(true);
            return go.GetComponent<MeshRenderer>();
        }).ToArray();
        Engine.Frame();
        Assert.Equal(Color.red, lights[0].material.color);
        Assert.Equal(Color.yellow, lights[1].material.color);
        Assert.Equal(Color.white, lights[2].sharedMaterial.color);
        Assert.Equal(Color.white, shared.color);
    }

    [Fact]
    public void LoadingDotsStepEveryHalfSecond()
    {
        var dot = Active("Dot");
        dot.transform.localPosition = new Vector3(100, 7, 0);
        dot.AddComponent<Loading_Dot_Animation>();
        // The first run is 0.55 seconds so the first half-second step has already happened. The
        // starting x of 100 is replaced at that step and the sequence returns to 0 on the fourth
        // step.
        var xs = Enumerable.Range(0, 4).Select(i => { Engine.Run(i == 0 ? 0.55f : 0.5f); return dot.transform.localPosition.x; }).ToArray();
        Assert.Equal(new[] { 0f, 253f, 501f, 0f }, xs);
        Assert.Equal(7, dot.transform.localPosition.y);
    }

    [Fact]
    public void TyresAndHandleKeepOnlyTheirOwnAxis()
    {
        var source = Active("Source");
        source.transform.rotation = Quaternion.Euler(10, 20, 30);
        // The three parts differ only by name, so the script picks which axis to keep from the
        // object's name. FrontHandle keeps only the yaw, Tyre keeps only the pitch, and any other
        // name copies the whole world rotation.
        var parts = new[] { "FrontHandle", "Tyre", "Box" }.Select(name =>
        {
            var part = Make(name).AddComponent<TyreRotation>();
            part.Tyre = source;
            // Each part starts with a non-zero local rotation, so a result that merely kept the
            // old value would fail.
            part.transform.localEulerAngles = new Vector3(10, 20, 30);
            part.gameObject.SetActive(true);
            return part.transform;
        }).ToArray();
        Engine.Frame();
        Assert.True(Same(Quaternion.Euler(0, 20, 0), parts[0].localRotation));
        Assert.True(Same(source.transform.rotation, parts[2].rotation));
        source.transform.rotation = Quaternion.Euler(40, 0, 0);
        Engine.Frame();
        Assert.True(Same(Quaternion.Euler(40, 0, 0), parts[1].localRotation));
    }

    [Fact]
    public void PedalsAndSteeringRampTheirInputAndDriverAnimation()
    {
        var driver = Active("Driver").AddComponent<Animator>();
        var controls = new[] { "Gas", "Right" }.Select(name =>
        {
            var button = Make(name).AddComponent<RCCUIController>();
            button.DriverAnimation = driver.gameObject;
            button.gameObject.SetActive(true);
            return button;
        }).ToArray();
        Assert.Equal("DriverIdle 2", driver.stateName);
        foreach (var button in controls) button.OnPointerDown(new PointerEventData());
        // About 0.6 after 0.2 seconds means the input ramps at roughly 3 per second, so it reaches
        // 1 by 0.5 seconds and stays there.
        Engine.Run(0.2f);
        Assert.InRange(controls[0].input, 0.58f, 0.62f);
        Assert.True(RCCUIController.Gas && RCCUIController.GasOrReversing && RCCUIController.DriverRight);
        Assert.Equal("DriveRight", driver.stateName);
        Engine.Run(0.3f);
        Assert.Equal(1, controls[0].input);

        foreach (var button in controls) button.OnPointerUp(new PointerEventData());
        Engine.Run(0.4f);
        // After release the input falls from 1 to 0 within 0.4 seconds. The static flags and the
        // driver's idle state are restored along with it.
        Assert.Equal(0, controls[1].input);
        Assert.False(RCCUIController.Gas || RCCUIController.GasOrReversing || RCCUIController.DriverRight);
        Assert.Equal("DriverIdle 2", driver.stateName);
    }

    [Fact]
    public void CameraButtonSwitchesTheCarCamera()
    {
        var buttons = Active("MobileButtons").AddComponent<RCCMobileButtons>();
        // This call comes before any RCCCamManager exists, so the button must cope with finding
        // none.
        buttons.ChangeCamera();
        var manager = Active("Cameras").AddComponent<RCCCamManager>();
        manager.cameras = new[] { Active("Chase").AddComponent<Camera>(), Active("Cockpit").AddComponent<Camera>() };
        manager.cameras[1].enabled = false;
        buttons.ChangeCamera();
        Assert.False(manager.cameras[0].enabled);
        Assert.True(manager.cameras[1].enabled);
    }

    [Fact]
    public void RoadSignShowsItsTutorialHandForASecond()
    {
        var hands = Make("Hands").AddComponent<HandTutorial>();
        hands.Slider_Tutorial_Obj = Make("SliderHand");
        hands.Slider_Tutorial_Obj.AddComponent<Animation>();
        hands.RaceObj_Tutorial_Obj = Make("RaceHand");
        hands.RaceObj_Tutorial_Obj.AddComponent<Animation>();
        hands.gameObject.SetActive(true);
        var left = Active("LeftSign").AddComponent<RoadSignTrigger>();
        left.TurnLeft = true;
        var slow = Active("SlowSign").AddComponent<RoadSignTrigger>();
        slow.SlowSpeed = true;
        var other = Active("2").AddComponent<Collider>();
        // The object must be named "1" for the sign to react. A collider from the object named "2"
        // leaves the race hand hidden.
        slow.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.False(hands.RaceObj_Tutorial_Obj.activeSelf);

        var cart = Active("1").AddComponent<Collider>();
        left.gameObject.SendMessage("OnTriggerEnter", cart);
        Assert.True(hands.Slider_Tutorial_Obj.activeSelf && hands.Slider_Tutorial_Obj.GetComponent<Animation>().IsPlaying("Slider"));
        // The slider hand is shown for about a second and is hidden again by 1.05 seconds.
        Engine.Run(1.05f);
        Assert.False(hands.Slider_Tutorial_Obj.activeSelf);
        slow.gameObject.SendMessage("OnTriggerEnter", cart);
        Assert.True(hands.RaceObj_Tutorial_Obj.GetComponent<Animation>().IsPlaying("RaceDown"));
    }

    [Fact]
    public void RideAnimationAsksForOneInterstitial()
    {
        Active("Ads").AddComponent<AdsManager>();
        Heyzap.HZVideoAd.available = true;
        var ads = Active("Coaster").AddComponent<RollerCosterAnimAds>();
        Engine.Frame();
        ads.ShowInterstitialAd();
        ads.ShowInterstitialAd();
        // Two requests in a row must print "video ad shown" only once.
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("Heyzap: video ad shown"));
    }
}
