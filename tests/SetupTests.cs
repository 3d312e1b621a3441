/*
 * Tests for the setup scripts: vehicle selection, the guide arrow, truck meshes and the dashboard.
 * Each test calls Scene.Fresh, builds its component with a helper that fills the public fields,
 * advances time with Host.Run, then checks state, often as one Bits string. PlayerPrefs keys and
 * statics are set before the first Host.Run, so the component sees them on its first update.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetupTests
{
    static FinalSelectedBus SelectedBus(int choice)
    {
        PlayerPrefs.SetInt("Selected Bus", choice);
        FinalSelectedBus selected = Scene.Add<FinalSelectedBus>();
        selected.busParent = Scene.Make();
        selected.busParent.AddComponent<RCC_CameraConfig>();
        // Vehicles 0 to 3 start shown and 4 to 9 start hidden, so each row can show which ones the
        // selection changed.
        selected.Vehicles = Enumerable.Range(0, 10).Select(i => Scene.Make("", i <= 3)).ToArray();
        selected.rccCam = Scene.Add<RCC_Camera>();
        Host.Run(0.02f);
        return selected;
    }

    [Theory]
    [InlineData(2, "1010000000", 7.8f, 3.3f, RCC_Settings.BehaviorType.Custom)]
    [InlineData(5, "0111010000", 6f, 2f, RCC_Settings.BehaviorType.SemiArcade)]
    [InlineData(9, "0111000001", 6f, 2f, RCC_Settings.BehaviorType.Custom)]
    [InlineData(10, "1111000000", 6f, 2f, null)]
    public void TheSelectedVehicleIsShownWithItsCameraAndHandling(int choice, string shown, float distance, float height, RCC_Settings.BehaviorType? handling)
    {
        Scene.Fresh();
        // Behavior is set opposite to the expected one, so the check proves the script set it. For
        // the null row Custom is set and must stay.
        RCC_Settings.instance.behaviorType = handling == RCC_Settings.BehaviorType.Custom ? RCC_Settings.BehaviorType.SemiArcade : RCC_Settings.BehaviorType.Custom;
        RCC_Settings.BehaviorType before = RCC_Settings.instance.behaviorType;
        FinalSelectedBus selected = SelectedBus(choice);
        // The first bit is the bus parent, then vehicles 1 to 9. Choice 2 gives "1010000000":
        // parent shown, only vehicle 2 shown. Choice 5 gives "0111010000": parent hidden, 1 to 3
        // untouched, 5 shown. Choice 10 leaves everything as built.
        Assert.Equal(shown, Scene.Bits(selected.busParent) + Scene.Bits(selected.Vehicles.Skip(1).ToArray()));
        RCC_CameraConfig config = selected.busParent.GetComponent<RCC_CameraConfig>();
        Assert.Equal(new[] { distance, height }, new[] { config.distance, config.height });
        Assert.Equal(handling ?? before, RCC_Settings.instance.behaviorType);
        // Only choices 4 to 9 hand their vehicle to the camera; choices 2 and 10 leave playerCar
        // null.
        Assert.Equal(choice > 3 && choice < 10 ? selected.Vehicles[choice] : null, selected.rccCam.playerCar);
    }

    static ArrowHandlerScript Arrow(int level)
    {
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        // The "arrow"-tagged object exists before the handler's first update.
        Scene.Make("Arrow", true, "arrow");
        ArrowHandlerScript handler = Scene.Add<ArrowHandlerScript>();
        handler.Stop = new[] { Scene.Make(), Scene.Make() };
        handler.Destination = new[] { Scene.Make(), Scene.Make() };
        // From the origin, Stop[1] lies along +x, Destination[0] along -z and Destination[1] along
        // -x. So level 2 should give (1,0,0) then (-1,0,0), and level 1's destination gives
        // (0,0,-1).
        handler.Stop[1].transform.position = new Vector3(10, 0, 0);
        handler.Destination[0].transform.position = new Vector3(0, 0, -10);
        handler.Destination[1].transform.position = new Vector3(-10, 0, 0);
        return handler;
    }

    static void AssertPoints(ArrowHandlerScript handler, Vector3 direction)
    {
        // Directions are compared within 1e-3, because rotation math leaves float error.
        Assert.True(Vector3.Distance(direction, handler.arrow.transform.forward) < 1e-3f);
    }

    [Fact]
    public void TheArrowPointsAtTheLevelsStopThenItsDestination()
    {
        Scene.Fresh();
        ArrowHandlerScript handler = Arrow(2);
        Host.Run(0.02f);
        AssertPoints(handler, new Vector3(1, 0, 0));
        // This switches the target from stop to destination. The next Run lets the arrow turn.
        handler.ChangeTargetTransform();
        Host.Run(0.02f);
        AssertPoints(handler, new Vector3(-1, 0, 0));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheTruckShowsItsMeshesAndHidesOnlyThoseItShowed(bool meshesAlreadyOn)
    {
        Scene.Fresh();
        ArrowHandlerScript handler = Arrow(1);
        // The truck starts inactive, so enabling it later triggers its enable handling after the
        // handler has run once.
        enableSelectedTruck truck = Scene.Add<enableSelectedTruck>(false);
        truck.TruckMeshes = Scene.Make("", meshesAlreadyOn);
        truck.arrowTarget = handler;
        Host.Run(0.02f);
        truck.gameObject.SetActive(true);
        Host.Run(0.02f);
        Assert.True(truck.TruckMeshes.activeSelf);
        AssertPoints(handler, new Vector3(0, 0, -1));
        truck.gameObject.SetActive(false);
        // Disabling hides the meshes only if they started hidden. Meshes that were already on stay
        // on.
        Assert.Equal(meshesAlreadyOn, truck.TruckMeshes.activeSelf);
    }

    static DashBoardControls Dashboard()
    {
        DashBoardControls dash = Scene.Add<DashBoardControls>();
        // Every public GameObject field gets a named object, so any field not set below still
        // exists.
        foreach (var field in typeof(DashBoardControls).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(dash, Scene.Make(field.Name));
        }
        dash.engineStarUi.AddComponent<Animator>();
        dash.SlidingMenu.AddComponent<Animator>();
        dash.indicatorSound = Scene.Add<AudioSource>();
        dash.engineStartSound = Scene.Add<AudioSource>();
        dash.controls = new[] { Scene.Make("", false), Scene.Make("", false) };
        dash.busRigidBody = Scene.Vehicle().GetComponent<Rigidbody>();
        // The bus starts kinematic; StartEngine is expected to clear it.
        dash.busRigidBody.isKinematic = true;
        dash.warningText = Scene.Make("", false).AddComponent<Text>();
        // The animator starts disabled, so SeatBelt can be seen enabling it.
        dash.warningText.gameObject.AddComponent<Animator>().enabled = false;
        dash.tutorialImage.SetActive(false);
        Host.Run(0.02f);
        return dash;
    }

    static string Lamps(DashBoardControls d)
    {
        return Scene.Bits(d.indicatorSound.isPlaying, d.LeftIndicator, d.rightIndicator, d.leftOn, d.leftOff, d.rightOn, d.rightOff, d.neutralOn, d.neutralOff);
    }

    [Fact]
    public void IndicatorsAndHazardLightsSetTheLampsButtonsAndSound()
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        // Bit order: sound, left lamp, right lamp, leftOn, leftOff, rightOn, rightOff, neutralOn,
        // neutralOff. Left click gives "110011010": sound and left lamp on, leftOff and rightOn
        // and neutralOn shown. Hazard gives "111101001": both lamps on and only neutralOff swapped
        // in.
        Assert.Equal("000111111", Lamps(d));
        d.LeftIndicatorClicked();
        Assert.Equal("110011010", Lamps(d));
        d.LeftIndicatorStop();
        Assert.Equal("000101010", Lamps(d));
        d.rightIndicatorClicked();
        Assert.Equal("101100110", Lamps(d));
        d.rightIndicatorClickedStop();
        Assert.Equal("000101010", Lamps(d));
        d.neutralStart();
        Assert.Equal("111101001", Lamps(d));
        d.neutralStop();
        Assert.Equal("000101010", Lamps(d));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void TheHeadlightFollowsSceneChangeAndTheButtonsSwap(int sceneChange)
    {
        Scene.Fresh();
        GameConstant.sceneChange = sceneChange;
        DashBoardControls d = Dashboard();
        Assert.Equal(sceneChange == 1, d.frontLight.activeSelf);
        d.frontLightoff();
        d.frontLightClicked();
        // The buttons swap either way, but the light comes on only when sceneChange is 1.
        Assert.Equal(sceneChange + "01", Scene.Bits(d.frontLight, d.frontLIghtOn, d.frontLIghtOff));
        d.frontLightoff();
        Assert.Equal("010", Scene.Bits(d.frontLight, d.frontLIghtOn, d.frontLIghtOff));
        // The static is reset because it outlives Scene.Fresh.
        GameConstant.sceneChange = 0;
    }

    [Theory]
    [InlineData(3f, "11", "your expiernce points deducted becouase of seat belt -50 xp")]
    [InlineData(0.5f, "00", null)]
    public void TheSeatBeltWarnsAboveSpeedOneAndAlwaysHides(float speed, string warned, string warning)
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        Scene.Gameplay(d.busRigidBody.gameObject);
        d.busRigidBody.velocity = new Vector3(0, 0, speed);
        // The sound plays first, so the check shows SeatBelt stops it.
        d.indicatorSound.Play();
        Host.Run(0.02f);
        d.SeatBelt();
        // Text and animator are on only at speed 3, above 1. Sound off and SeatBeltUI hidden are
        // expected at both speeds.
        Assert.Equal(warned + "00", Scene.Bits(d.warningText.gameObject, d.warningText.GetComponent<Animator>().enabled, d.indicatorSound.isPlaying, d.SeatBeltUI));
        Assert.Equal(warning, d.warningText.text);
        Host.Run(2.5f);
        Assert.False(d.warningText.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void StartingTheEngineHandsOverTheControlsAndTeachesTheFirstLevelOnce(int level, bool taught)
    {
        Scene.Fresh();
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        DashBoardControls d = Dashboard();
        d.StartEngine();
        // Expected: both controls shown, engine sound playing, bus no longer kinematic, start UI
        // hidden.
        Assert.Equal("11100", Scene.Bits(d.controls[0], d.controls[1], d.engineStartSound.isPlaying, d.busRigidBody.isKinematic, d.engineStarUi));
        Assert.Equal(taught, d.tutorialImage.activeSelf);
        Assert.Equal(taught ? 1 : 0, PlayerPrefs.GetInt("Tutorial"));
        // IsInAnim is still false at 2.9 s and set by 3.1 s on level 1, so the menu slides in
        // between those times.
        Host.Run(2.9f);
        Assert.False(d.SlidingMenu.GetComponent<Animator>().GetBool("IsInAnim"));
        Host.Run(0.2f);
        Assert.Equal(taught, d.SlidingMenu.GetComponent<Animator>().GetBool("IsInAnim"));
        Host.Run(3f);
        Assert.False(d.tutorialImage.activeSelf);
    }

    [Fact]
    public void TheSlidingMenuSlidesInAndOut()
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        Animator menu = d.SlidingMenu.GetComponent<Animator>();
        d.PlayinANim();
        // Sliding in sets IsInAnim, clears IsOutAnim, hides InButton and shows OutButton. Sliding
        // out reverses all four.
        Assert.Equal("1001", Scene.Bits(menu.GetBool("IsInAnim"), menu.GetBool("IsOutAnim"), d.InButton, d.OutButton));
        d.PlayoutANim();
        Assert.Equal("0110", Scene.Bits(menu.GetBool("IsInAnim"), menu.GetBool("IsOutAnim"), d.InButton, d.OutButton));
    }
}
