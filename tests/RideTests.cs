/*
 * Builds one ride scene in code, drives its controllers by calling their handlers directly, and
 * checks the effects on the cart, riders, camera, panels, player prefs and printed log. The
 * constructor puts a cart with a Rigidbody, collider and TrackCart on a straight track ending at z
 * 200. It parents a camera and twenty riders to the cart and hands these objects to the speed and
 * turn slider controllers, the ragdoll rig, the panels and the crowd sound, then runs one frame.
 * Tests feed values in through Slide, the turn slider or SendMessage on trigger objects, and
 * advance time with Engine.Frame or Engine.Run before asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;

/// <summary>
/// Jobs 17 to 22 and the cart's wheels and sounds, in a ride scene built as the City scene joins
/// the scripts: a cart on a straight track with its camera and twenty riders, and the controllers.
/// </summary>
public class RideTests : GameTest
{
    /// <summary>
    /// Shared between the constructor and the tests: cart is the only coaster the speed controller
    /// starts with, camera is its child, and controls is the object the walker test expects to be
    /// switched on.
    /// </summary>
    readonly GameObject cart, camera, controls;
    readonly Slider raceSlider, turnSlider;
    /// <summary>
    /// The speed controller whose Acceleration the Slide helper calls; its SoundObj and Coasters
    /// are set in the constructor.
    /// </summary>
    readonly SliderController speed;

    public RideTests()
    {
        // Set before any component is activated, because the ragdoll rig below receives only
        // Coster1_Camera, and the turn slider test expects that camera as its CameraObj.
        SelectCoster.SelectedCoster = 1;
        var track = Make("Track").AddComponent<Track>();
        // A straight track along z, so the speed test reads the cart's progress from position.z.
        track.endPosition = new Vector3(0, 0, 200);
        track.gameObject.SetActive(true);
        var root = Active("CoasterRoot");
        cart = Active("1", root.transform);
        cart.tag = "Player";
        cart.AddComponent<Rigidbody>();
        cart.AddComponent<Collider>();
        // The cart is attached to the track here; the speed test later removes this TrackCart and
        // the TrackCartSound through DeativeFromTrack.
        cart.AddComponent<TrackCart>().CurrentTrack = track;
        cart.AddComponent<TrackCartSound>();
        cart.AddComponent<AudioSource>();
        camera = Active("CartCamera", cart.transform);
        camera.AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0, 5, -10);
        controls = Active("Controls");
        var riders = Make("Riders").AddComponent<Riders>();
        riders.Controls = controls;
        // Each rider's first child is its Body with a Rigidbody and CapsuleCollider; the crash and
        // ragdoll tests reach it through GetChild(0), so no other child may be added before it.
        riders.RidersObj = Enumerable.Range(0, 20).Select(i =>
        {
            var rider = Active("Rider" + i, cart.transform);
            rider.AddComponent<Animation>();
            var body = Active("Body", rider.transform);
            body.AddComponent<Rigidbody>();
            body.AddComponent<CapsuleCollider>();
            return rider;
        }).ToArray();
        // Objects from Make are switched on only after their fields are assigned, so whatever a
        // component reads when it is enabled is already in place; each SetActive(true) below
        // follows the same order.
        riders.gameObject.SetActive(true);
        Active("Animations").AddComponent<AnimationHandling>();
        Sounds();
        var ragdoll = Make("Ragdoll").AddComponent<Ragdoll_Enabling_Disabling>();
        ragdoll.Coster1_Camera = camera;
        ragdoll.gameObject.SetActive(true);
        speed = Make("SliderController").AddComponent<SliderController>();
        speed.SoundObj = Active("RideSound");
        // Both sliders are plain UI Slider components, and the tests set their value directly
        // before calling the controller handlers.
        raceSlider = Active("RaceSlider").AddComponent<Slider>();
        speed.RaceSlider = raceSlider.gameObject;
        speed.Coasters = new[] { cart };
        speed.gameObject.SetActive(true);
        var turning = Make("Turning").AddComponent<TurningSlider>();
        turnSlider = Active("TurnSlider").AddComponent<Slider>();
        turning.TurnSlider = turnSlider.gameObject;
        // No switchers by default; the turn test assigns its own array through
        // TurningSlider.Instance.
        turning.switcher = new TrackSwitcher[0];
        turning.Players = new[] { root };
        turning.gameObject.SetActive(true);
        var panels = Make("Panels").AddComponent<ButtonScript>();
        panels.GameOverPanel = Make("GameOver");
        panels.LevelCompletePanel = Make("LevelComplete");
        panels.gameObject.SetActive(true);
        var crowd = Make("Crowd");
        crowd.AddComponent<AudioSource>();
        // One clip is enough for CrowdSound; the crash test only checks that its object gets
        // switched off.
        crowd.AddComponent<CrowdSound>().SoundClips = new[] { Clip("Crowd") };
        crowd.SetActive(true);
        // One frame runs so that every test begins after the scene's first update.
        Engine.Frame();
    }

    /// <summary>The slider's value-changed event.</summary>
    void Slide(float value)
    {
        // Acceleration reads the value set on this line, so the two statements must stay in this
        // order.
        raceSlider.value = value;
        speed.Acceleration();
    }

    /// <summary>
    /// The cart's Rigidbody, whose drag the speed controller changes: 100 at start, 0 at slider 10
    /// and 1 at slider 2 in the speed test.
    /// </summary>
    Rigidbody Body { get { return cart.GetComponent<Rigidbody>(); } }
    /// <summary>
    /// Looks the riders up through Riders.Instance rather than the constructor's local, and maps
    /// each one to its Animation in RidersObj order.
    /// </summary>
    static Animation[] RiderAnimations { get { return Riders.Instance.RidersObj.Select(r => r.GetComponent<Animation>()).ToArray(); } }

    [Fact]
    public void SpeedSliderDrivesTheTrackTheCartAndTheRiders()
    {
        // A parked coaster, inactive with no drag, listed before the one on the track.
        var parked = Make("2");
        parked.AddComponent<Rigidbody>();
        speed.Coasters = new[] { parked, cart };
        // Before any slide, a drag of 100 holds the cart and the ride sound is off.
        Assert.Equal(100, Body.drag);
        Assert.False(speed.SoundObj.activeSelf);
        // One call at 10 copies the value into the acceleration and brake target speeds and forces
        // and frees the cart, even with the parked coaster listed first.
        Slide(10);
        Assert.Equal(new[] { 10f, 10f, 10f, 10f }, new[] { Track.acceleration.targetSpeed, Track.acceleration.maxForce, Track.brakes.targetSpeed, Track.brakes.maxForce });
        Assert.Equal(0, Body.drag);
        // The ride sound is asserted on only after a second call at the same value.
        Slide(10);
        Assert.True(speed.SoundObj.activeSelf);
        // With no drag and a target speed of 10, two seconds of simulation carry the cart past z
        // 5.
        Engine.Run(2f);
        Assert.True(cart.transform.position.z > 5);
        // While the cart moves, every rider plays one of the listed clips.
        Assert.True(RiderAnimations.All(a => new[] { "Idle", "GoForword", "HandsForword", "HandsUp(PumpingUp)", "HandsUp(Terrifying)", "RockAndRoll" }.Any(a.IsPlaying)));

        // Slowing to 2 sets the drag to 1; the second call at 2 switches the sound off, and every
        // rider falls back to Idle.
        Slide(2);
        Assert.Equal(1, Body.drag);
        Slide(2);
        Assert.False(speed.SoundObj.activeSelf);
        Assert.True(RiderAnimations.All(a => a.IsPlaying("Idle")));

        // Removal of the cart's track components is checked only after a frame has run.
        speed.DeativeFromTrack();
        Engine.Frame();
        Assert.Null(cart.GetComponent<TrackCart>());
        Assert.Null(cart.GetComponent<TrackCartSound>());
        // ResetButton ends in the Selection scene once a frame has passed.
        speed.ResetButton();
        Engine.Frame();
        Assert.Equal("Selection", Application.loadedLevelName);
    }

    [Fact]
    public void TurnSliderSwitchesEachNearbySwitcherOnce()
    {
        // The ride scene's cart is the active player for both the turn slider and the ragdoll rig,
        // and the rig uses the cart camera.
        Assert.Equal(cart, TurningSlider.Instance.ActivePlayer);
        Assert.Equal(cart, Ragdoll_Enabling_Disabling.ActivePlayerAddress);
        Assert.Equal(camera, Ragdoll_Enabling_Disabling.Instance.CameraObj);
        var exits = new[] { Active("A").AddComponent<Track>(), Active("B").AddComponent<Track>() };
        // Four switchers at z 50, 11, 100 and 60; the first three turn left, the last turns right,
        // and all start routed to exits[0].
        var switchers = new[] { 50f, 11f, 100f, 60f }.Select((z, i) =>
        {
            var go = Active("Switcher" + i);
            go.transform.position = new Vector3(0, 0, z);
            go.AddComponent<Track>().NextTrack = exits[0];
            var s = go.AddComponent<TrackSwitcher>();
            s.outgoingTracks = exits;
            s.Left = i < 3;
            s.Right = !s.Left;
            return s;
        }).ToArray();
        TurningSlider.Instance.switcher = switchers.ToArray();

        // After -0.4 and two calls at -0.5, only the left switcher at z 50 ends on exits[1]; the
        // ones at 11 and 100 are untouched, and the repeated call does not send it back to
        // exits[0].
        turnSlider.value = -0.4f;
        TurningSlider.Instance.TurningFunc();
        turnSlider.value = -0.5f;
        TurningSlider.Instance.TurningFunc();
        TurningSlider.Instance.TurningFunc();
        Assert.Equal(new[] { exits[1], exits[0], exits[0], exits[0] }, switchers.Select(s => s.GetComponent<Track>().NextTrack));
        // A positive value switches the right-hand switcher at z 60.
        turnSlider.value = 0.5f;
        TurningSlider.Instance.TurningFunc();
        Assert.Equal(exits[1], switchers[3].GetComponent<Track>().NextTrack);
        // Releasing the pointer recentres the slider at 0.
        TurningSlider.Instance.OnPointerUp(null);
        Assert.Equal(0, turnSlider.value);
    }

    [Fact]
    public void FastCartCrashesIntoGameOver()
    {
        // Each test adds its own crash trigger, and the first rider is switched on as the boarded
        // one.
        var trigger = Active("Crash").AddComponent<RemoveCoasterFromTrack>();
        var boarded = Riders.Instance.RidersObj[0];
        boarded.SetActive(true);
        // At slider 20 the trigger crashes the cart; the test at 18 below shows that value does
        // not.
        Slide(20);
        Slide(20);
        // The trigger is fired by hand with the cart's collider, and the detaching and ragdoll
        // effects are in place before any frame runs.
        trigger.gameObject.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Assert.Null(camera.transform.parent);
        Assert.True(Ragdoll_Enabling_Disabling.Instance.RunUpdate);
        // Every rider is unparented with its Animation disabled; the boarded rider's body is made
        // dynamic, given upward velocity and has its collider switched on.
        Assert.True(Riders.Instance.RidersObj.All(r => r.transform.parent == null && !r.GetComponent<Animation>().enabled));
        var body = boarded.transform.GetChild(0);
        Assert.False(body.GetComponent<Rigidbody>().isKinematic);
        Assert.True(body.GetComponent<Rigidbody>().velocity.y > 0 && body.GetComponent<CapsuleCollider>().enabled);
        Assert.False(CrowdSound.Instance.activeSelf);
        Assert.True(Played(SoundEffectsHelper.Instance.Scream1));
        // After one frame the TrackCart is gone.
        Engine.Frame();
        Assert.Null(cart.GetComponent<TrackCart>());
        // Projects a point along the camera's forward axis at the cart's distance; if that point
        // lies within 0.001 of the cart, the detached camera is looking straight at it.
        var seen = camera.transform.position + camera.transform.forward * Vector3.Distance(cart.transform.position, camera.transform.position);
        Assert.True(Vector3.Distance(cart.transform.position, seen) < 1e-3f);

        // Two seconds after the crash the game-over panel shows, time is paused at scale 0, and
        // the ad call logs that no ad was available.
        Engine.Run(2f);
        Assert.True(ButtonScript.Instance.GameOverPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("StartApp: no ad to show", Printed);
    }

    [Fact]
    public void CartAtTheCrashSpeedOrSlowerRemovesTheTrigger()
    {
        var trigger = Active("Crash").AddComponent<RemoveCoasterFromTrack>();
        // At 18 no crash happens; the trigger component is destroyed instead, and Unity's bool
        // conversion of a destroyed object gives false.
        Slide(18);
        Slide(18);
        trigger.gameObject.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Engine.Frame();
        Assert.False(trigger);
        Assert.NotNull(cart.GetComponent<TrackCart>());
        Assert.False(Ragdoll_Enabling_Disabling.Instance.RunUpdate);
    }

    /// <summary>
    /// Sends a trigger message to the station as if the cart's collider had touched it.
    /// </summary>
    void Station(LevelCompleteCollider station, string message)
    {
        station.gameObject.SendMessage(message, cart.GetComponent<Collider>());
    }

    [Fact]
    public void CartStoppedInTheStationCompletesTheLevelWithOneAd()
    {
        var station = Active("Station").AddComponent<LevelCompleteCollider>();
        Engine.Frame();
        // The cart stays in the station at slider 2, and then the slider drops to 0.
        Slide(2);
        Station(station, "OnTriggerStay");
        Slide(0);
        // The level-complete panel waits about two seconds: it is not shown at 1.9 and is shown by
        // 2.1.
        Engine.Run(1.9f);
        Assert.False(ButtonScript.Instance.LevelCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(ButtonScript.Instance.LevelCompletePanel.activeSelf);

        // A second entry after hiding the panel shows it again, but the log holds only one no-ad
        // line across both completions.
        ButtonScript.Instance.LevelCompletePanel.SetActive(false);
        Station(station, "OnTriggerEnter");
        Station(station, "OnTriggerStay");
        Engine.Run(2.1f);
        Assert.True(ButtonScript.Instance.LevelCompletePanel.activeSelf);
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("StartApp: no ad to show"));
    }

    [Fact]
    public void StationWaitsForTheCartToStayAndTheSliderToReachZero()
    {
        var station = Active("Station").AddComponent<LevelCompleteCollider>();
        // Stays before and at slider 2, followed by an exit, do not complete the level.
        Station(station, "OnTriggerStay");
        Slide(2);
        Station(station, "OnTriggerStay");
        Station(station, "OnTriggerExit");
        Engine.Run(2.1f);
        Assert.False(ButtonScript.Instance.LevelCompletePanel.activeSelf);

        // Staying again while the slider is still at 2 is not enough either.
        Station(station, "OnTriggerEnter");
        Station(station, "OnTriggerStay");
        Engine.Run(2.1f);
        Assert.False(ButtonScript.Instance.LevelCompletePanel.activeSelf);

        // Only a stay with the slider at 0 completes the level within 2.1 seconds.
        Slide(0);
        Station(station, "OnTriggerStay");
        Engine.Run(2.1f);
        Assert.True(ButtonScript.Instance.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void FreeModeStationGoesBackToTheMainMenu()
    {
        // The station's object name selects free mode: instead of the panel, PanelNumber becomes 2
        // and the main menu loads.
        var station = Active("FreeModeComplete").AddComponent<LevelCompleteCollider>();
        Slide(0);
        Station(station, "OnTriggerStay");
        Engine.Run(2.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void WalkersBoardTheirRidersAndShowTheControls()
    {
        // Controls and every rider start hidden.
        Assert.False(controls.activeSelf);
        Assert.True(Riders.Instance.RidersObj.All(r => !r.activeSelf));
        // Three path points at x 0, 1 and 2.
        var path = Active("Path");
        for (int i = 0; i < 3; i++) Active("Point" + i, path.transform).transform.position = new Vector3(i, 0, 0);
        // The walker has both People and Movement set; the stander has only Movement and is
        // switched off by the cart's trigger.
        var walker = Make("2_People").AddComponent<PathFollow>();
        walker.gameObject.AddComponent<Animation>();
        walker.PathFolder = path.transform;
        walker.People = walker.Movement = true;
        walker.gameObject.SetActive(true);
        var stander = Make("Stander").AddComponent<PathFollow>();
        stander.PathFolder = path.transform;
        stander.Movement = true;
        stander.gameObject.SetActive(true);
        stander.gameObject.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Assert.False(stander.enabled);

        // After one second the walker plays its walk animation; by 2.5 seconds it has been
        // destroyed.
        Engine.Run(1f);
        Assert.True(walker.GetComponent<Animation>().IsPlaying("WalkAnimation"));
        Engine.Run(1.5f);
        Assert.False(walker);
        Assert.True(controls.activeSelf);
        // The walker's arrival shows the controls and switches on riders 1, 5, 9, 13 and 17, every
        // fourth rider from index 1.
        Assert.Equal(new[] { 1, 5, 9, 13, 17 }, Enumerable.Range(0, 20).Where(i => Riders.Instance.RidersObj[i].activeSelf));
    }

    [Fact]
    public void RidersPlayANamedClipThenRandomOnes()
    {
        // A named clip plays on every rider at once; by 6.1 seconds random clips have replaced it
        // on at least one rider.
        AnimationHandling.Instance.PlayAnimation("HandsUp(PumpingUp)");
        Assert.True(RiderAnimations.All(a => a.IsPlaying("HandsUp(PumpingUp)")));
        Engine.Run(6.1f);
        Assert.False(RiderAnimations.All(a => a.IsPlaying("HandsUp(PumpingUp)")));
        // RandomAnimation is cancelled first so it cannot override the idle call; 3.1 seconds
        // later every rider is in Idle.
        AnimationHandling.Instance.CancelInvoke("RandomAnimation");
        AnimationHandling.Instance.IdleAnimation();
        Engine.Run(3.1f);
        Assert.True(RiderAnimations.All(a => a.IsPlaying("Idle")));
    }

    [Fact]
    public void RagdollRigTakesTheSelectedCoastersCamera()
    {
        // At the start every rider body is kinematic with its capsule collider off.
        Assert.True(Riders.Instance.RidersObj.All(r => r.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic && !r.transform.GetChild(0).GetComponent<CapsuleCollider>().enabled));
        // With coaster 3 selected, the rig in the freshly loaded City scene must pick
        // Coster3_Camera.
        SelectCoster.SelectedCoster = 3;
        Ragdoll_Enabling_Disabling rig = null;
        GameObject rider = null;
        // The rig wakes before its riders.
        Engine.RegisterScene("City", () =>
        {
            rig = Make("Rig").AddComponent<Ragdoll_Enabling_Disabling>();
            rig.Coster3_Camera = Active("Coster3Camera");
            rig.gameObject.SetActive(true);
            var riders = Make("Riders").AddComponent<Riders>();
            riders.Controls = Active("Controls");
            rider = Active("Rider");
            Active("Body", rider.transform).AddComponent<Rigidbody>();
            riders.RidersObj = new[] { rider };
            riders.gameObject.SetActive(true);
        });
        Application.LoadLevel("City");
        // Two frames let both the rig and the riders run their setup before the checks.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(rig.Coster3_Camera, rig.CameraObj);
        // The rider in the new scene starts hidden with a kinematic body.
        Assert.False(rider.activeSelf);
        Assert.True(rider.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void ViewButtonCyclesTopFrontAndSideViews()
    {
        // Three view cameras: top at height 50, front 20 ahead and turned to a yaw of 180, and
        // side 20 to the right.
        var views = Make("Views").AddComponent<CameraViewHandlingButton>();
        views.TopCamera = Active("Top");
        views.TopCamera.transform.position = new Vector3(0, 50, 0);
        views.FrontCamera = Active("Front");
        views.FrontCamera.transform.position = new Vector3(0, 2, 20);
        views.FrontCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
        views.SideCamera = Active("Side");
        views.SideCamera.transform.position = new Vector3(20, 2, 0);
        views.gameObject.SetActive(true);
        // The first view is the top one: after 12 seconds the cart camera is within 0.1 of the top
        // camera.
        Engine.Run(12f);
        Assert.True(Vector3.Distance(camera.transform.position, views.TopCamera.transform.position) < 0.1f);

        // One press moves to the front view, reached within 4.1 seconds with its yaw copied.
        views.CameraHandlingButton();
        Engine.Run(4.1f);
        Assert.True(Vector3.Distance(camera.transform.position, views.FrontCamera.transform.position) < 0.1f);
        Assert.InRange(camera.transform.eulerAngles.y, 179f, 181f);
        var stopped = camera.transform.position;
        // Once the camera has arrived, moving the target no longer moves it, so following stops on
        // arrival.
        views.FrontCamera.transform.position = Vector3.zero;
        Engine.Run(1f);
        Assert.Equal(stopped, camera.transform.position);

        // Each further press advances Lerp_Pos_Obj one view in the order front, side, top, checked
        // after one frame each.
        views.CameraHandlingButton();
        Engine.Frame();
        Assert.Equal(views.SideCamera.transform.position, views.Lerp_Pos_Obj);
        views.CameraHandlingButton();
        Engine.Frame();
        Assert.Equal(views.TopCamera.transform.position, views.Lerp_Pos_Obj);
    }

    [Fact]
    public void WheelsSpinWithTheCartAndScreamsRaiseTheRiders()
    {
        var wheel = Make("Wheel", cart.transform).AddComponent<WheelSpin>();
        wheel.gameObject.SetActive(true);
        // Speeds and forces of 120 with no drag let the cart speed up freely over the two frames
        // the wheel is checked for.
        Track.acceleration.targetSpeed = Track.brakes.targetSpeed = Track.acceleration.maxForce = Track.brakes.maxForce = 120;
        Body.drag = 0;
        Engine.Frame();
        Engine.Frame();
        // 2 then 4 units a second for a frame each roll 0.1 units: 22.9 degrees of a 0.25 radius wheel.
        Assert.InRange(wheel.transform.localEulerAngles.x, 22.5f, 23.3f);

        // Entering a scream zone plays a scream and puts every rider's hands up.
        Active("ScreamZone").AddComponent<SoundColliders>().gameObject.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Assert.True(Played(SoundEffectsHelper.Instance.Scream1));
        Assert.True(RiderAnimations.All(a => a.IsPlaying("HandsUp(Terrifying)")));
    }
}
