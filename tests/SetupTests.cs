using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetupTests
{
    [Theory]
    [InlineData(2, true, 7.8f, 3.3f, RCC_Settings.BehaviorType.Custom)]
    [InlineData(5, false, 6f, 2f, RCC_Settings.BehaviorType.SemiArcade)]
    [InlineData(9, false, 6f, 2f, RCC_Settings.BehaviorType.Custom)]
    public void TheSelectedVehicleIsShownWithItsCameraAndHandling(int choice, bool bus, float distance, float height, RCC_Settings.BehaviorType handling)
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Selected Bus", choice);
        RCC_Settings.instance.behaviorType = handling == RCC_Settings.BehaviorType.Custom ? RCC_Settings.BehaviorType.SemiArcade : RCC_Settings.BehaviorType.Custom;
        FinalSelectedBus selected = SelectedBus();
        Host.Run(0.02f);
        Assert.Equal(bus, selected.busParent.activeSelf);
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i == choice || i == 0 || i <= 3 && !bus), selected.Vehicles.Select(v => v.activeSelf));
        Assert.Equal(distance, selected.busParent.GetComponent<RCC_CameraConfig>().distance);
        Assert.Equal(height, selected.busParent.GetComponent<RCC_CameraConfig>().height);
        Assert.Equal(handling, RCC_Settings.instance.behaviorType);
        Assert.Equal(bus ? null : selected.Vehicles[choice], selected.rccCam.playerCar);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(10)]
    public void AChoiceOutsideOneToNineChangesNothing(int choice)
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Selected Bus", choice);
        FinalSelectedBus selected = SelectedBus();
        Host.Run(0.02f);
        Assert.True(selected.busParent.activeSelf);
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i <= 3), selected.Vehicles.Select(v => v.activeSelf));
        Assert.Null(selected.rccCam.playerCar);
    }

    static FinalSelectedBus SelectedBus()
    {
        FinalSelectedBus selected = Scene.Add<FinalSelectedBus>();
        selected.busParent = Scene.Make("BusParent");
        selected.busParent.AddComponent<RCC_CameraConfig>();
        selected.Vehicles = Enumerable.Range(0, 10).Select(i => Scene.Make("Vehicle" + i, i <= 3)).ToArray();
        selected.rccCam = Scene.Add<RCC_Camera>();
        return selected;
    }

    static ArrowHandlerScript Arrow(int level)
    {
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        Scene.Make("Arrow", true, "arrow");
        ArrowHandlerScript handler = Scene.Add<ArrowHandlerScript>();
        handler.Stop = new[] { Scene.Make("Stop1"), Scene.Make("Stop2") };
        handler.Destination = new[] { Scene.Make("Destination1"), Scene.Make("Destination2") };
        handler.Stop[1].transform.position = new Vector3(10, 0, 0);
        handler.Destination[0].transform.position = new Vector3(0, 0, -10);
        handler.Destination[1].transform.position = new Vector3(-10, 0, 0);
        return handler;
    }

    static void AssertPoints(ArrowHandlerScript handler, Vector3 direction)
    {
        Assert.True(Vector3.Distance(direction, handler.arrow.transform.forward) < 1e-3f);
    }

    [Fact]
    public void TheArrowPointsAtTheLevelsStopThenItsDestination()
    {
        Scene.Fresh();
        ArrowHandlerScript handler = Arrow(2);
        Host.Run(0.02f);
        AssertPoints(handler, new Vector3(1, 0, 0));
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
        enableSelectedTruck truck = Scene.Add<enableSelectedTruck>(false);
        truck.TruckMeshes = Scene.Make("Meshes", meshesAlreadyOn);
        truck.arrowTarget = handler;
        Host.Run(0.02f);
        truck.gameObject.SetActive(true);
        Host.Run(0.02f);
        Assert.True(truck.TruckMeshes.activeSelf);
        AssertPoints(handler, new Vector3(0, 0, -1));
        truck.gameObject.SetActive(false);
        Assert.Equal(meshesAlreadyOn, truck.TruckMeshes.activeSelf);
    }

    public static DashBoardControls Dashboard()
    {
        DashBoardControls dash = Scene.Add<DashBoardControls>();
        foreach (var field in typeof(DashBoardControls).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(dash, Scene.Make(field.Name));
        }
        dash.engineStarUi.AddComponent<Animator>();
        dash.SlidingMenu.AddComponent<Animator>();
        dash.indicatorSound = Scene.Add<AudioSource>();
        dash.engineStartSound = Scene.Add<AudioSource>();
        dash.controls = new[] { Scene.Make("Steering", false), Scene.Make("Pedals", false) };
        dash.busRigidBody = Scene.Vehicle().GetComponent<Rigidbody>();
        dash.busRigidBody.isKinematic = true;
        dash.warningText = Scene.Make("Warning", false).AddComponent<Text>();
        dash.warningText.gameObject.AddComponent<Animator>().enabled = false;
        dash.tutorialImage.SetActive(false);
        Host.Run(0.02f);
        return dash;
    }

    static bool[] Shown(params GameObject[] objects)
    {
        return objects.Select(o => o.activeSelf).ToArray();
    }

    [Fact]
    public void IndicatorsAndHazardLightsSetTheLampsButtonsAndSound()
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        Assert.Equal(new[] { false, false }, Shown(d.LeftIndicator, d.rightIndicator));
        d.LeftIndicatorClicked();
        Assert.True(d.indicatorSound.isPlaying);
        Assert.Equal(new[] { true, false, false, true, true, false, true, false }, Shown(d.LeftIndicator, d.rightIndicator, d.leftOn, d.leftOff, d.rightOn, d.rightOff, d.neutralOn, d.neutralOff));
        d.LeftIndicatorStop();
        Assert.False(d.indicatorSound.isPlaying);
        Assert.Equal(new[] { false, true, false }, Shown(d.LeftIndicator, d.leftOn, d.leftOff));
        d.rightIndicatorClicked();
        Assert.Equal(new[] { false, true, true, false, false, true, true, false }, Shown(d.LeftIndicator, d.rightIndicator, d.leftOn, d.leftOff, d.rightOn, d.rightOff, d.neutralOn, d.neutralOff));
        d.rightIndicatorClickedStop();
        Assert.Equal(new[] { false, true, false }, Shown(d.rightIndicator, d.rightOn, d.rightOff));
        d.neutralStart();
        Assert.True(d.indicatorSound.isPlaying);
        Assert.Equal(new[] { true, true, true, false, true, false, false, true }, Shown(d.LeftIndicator, d.rightIndicator, d.leftOn, d.leftOff, d.rightOn, d.rightOff, d.neutralOn, d.neutralOff));
        d.neutralStop();
        Assert.False(d.indicatorSound.isPlaying);
        Assert.Equal(new[] { false, false, true, false }, Shown(d.LeftIndicator, d.rightIndicator, d.neutralOn, d.neutralOff));
    }

    [Fact]
    public void WithTheMusicOffTheIndicatorsAreSilent()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("isMusicOn", 0);
        DashBoardControls d = Dashboard();
        d.LeftIndicatorClicked();
        d.rightIndicatorClicked();
        d.neutralStart();
        Assert.False(d.indicatorSound.isPlaying);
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
        Assert.Equal(new[] { sceneChange == 1, false, true }, Shown(d.frontLight, d.frontLIghtOn, d.frontLIghtOff));
        d.frontLightoff();
        Assert.Equal(new[] { false, true, false }, Shown(d.frontLight, d.frontLIghtOn, d.frontLIghtOff));
        GameConstant.sceneChange = 0;
    }

    [Theory]
    [InlineData(3f, true)]
    [InlineData(0.5f, false)]
    public void TheSeatBeltWarnsAboveSpeedOneAndAlwaysHides(float speed, bool warned)
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        Scene.Gameplay(d.busRigidBody.gameObject);
        d.busRigidBody.velocity = new Vector3(0, 0, speed);
        d.indicatorSound.Play();
        Host.Run(0.02f);
        d.SeatBelt();
        Assert.Equal(warned, d.warningText.gameObject.activeSelf);
        Assert.Equal(warned, d.warningText.GetComponent<Animator>().enabled);
        Assert.Equal(warned ? "your expiernce points deducted becouase of seat belt -50 xp" : null, d.warningText.text);
        Assert.False(d.indicatorSound.isPlaying || d.SeatBeltUI.activeSelf);
        Host.Run(2.5f);
        Assert.False(d.warningText.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, 0, true)]
    [InlineData(2, 0, false)]
    [InlineData(1, 1, false)]
    public void StartingTheEngineHandsOverTheControlsAndTeachesTheFirstLevelOnce(int level, int tutorial, bool taught)
    {
        Scene.Fresh();
        PlayerPrefs.SetInt(GameConstant.currentLevelpref, level);
        PlayerPrefs.SetInt("Tutorial", tutorial);
        DashBoardControls d = Dashboard();
        d.StartEngine();
        Assert.True(d.controls.All(c => c.activeSelf) && d.engineStartSound.isPlaying);
        Assert.False(d.busRigidBody.isKinematic || d.engineStarUi.activeSelf);
        Assert.Equal(taught, d.tutorialImage.activeSelf);
        Host.Run(2.9f);
        Assert.False(d.SlidingMenu.GetComponent<Animator>().GetBool("IsInAnim"));
        Host.Run(0.2f);
        Assert.Equal(taught, d.SlidingMenu.GetComponent<Animator>().GetBool("IsInAnim"));
        Host.Run(3f);
        Assert.False(d.tutorialImage.activeSelf);
        Assert.Equal(taught || tutorial == 1 ? 1 : 0, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void TheSlidingMenuSlidesInAndOut()
    {
        Scene.Fresh();
        DashBoardControls d = Dashboard();
        Animator menu = d.SlidingMenu.GetComponent<Animator>();
        d.PlayinANim();
        Assert.Equal(new[] { true, false }, new[] { menu.GetBool("IsInAnim"), menu.GetBool("IsOutAnim") });
        Assert.Equal(new[] { false, true }, Shown(d.InButton, d.OutButton));
        d.PlayoutANim();
        Assert.Equal(new[] { false, true }, new[] { menu.GetBool("IsInAnim"), menu.GetBool("IsOutAnim") });
        Assert.Equal(new[] { true, false }, Shown(d.InButton, d.OutButton));
    }
}
