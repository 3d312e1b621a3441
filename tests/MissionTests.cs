using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    static GameObject Soldier()
    {
        GameObject soldier = Scene.Make("Soldier", true, "ArmyPerson");
        soldier.AddComponent<BoxCollider>();
        // A soldier counts as walking only while its mover is enabled and "walk" plays, so movers
        // start disabled.
        soldier.AddComponent<SWS.splineMove>().enabled = false;
        Scene.Clips(soldier, "walk", "climb");
        return soldier;
    }

    static string Walking(GameObject[] soldiers)
    {
        // One digit per soldier, in array order.
        return Scene.Bits(System.Array.ConvertAll(soldiers, s => (object)(s.GetComponent<SWS.splineMove>().enabled && s.GetComponent<Animation>().IsPlaying("walk"))));
    }

    [Fact]
    public void SoldiersWalkClimbAndSitThenTheTruckDrivesOn()
    {
        Scene.Fresh();
        ArmySettingInTruck boarding = Scene.Add<ArmySettingInTruck>();
        boarding.gameObject.AddComponent<BoxCollider>();
        boarding.mainCamera = Scene.Make();
        boarding.OtherCamera = Scene.Make("Boarding", false);
        boarding.controls = Scene.Make();
        boarding.truck = Scene.Vehicle().gameObject;
        boarding.armyPerson = new[] { Soldier(), Soldier(), Soldier() };
        ChangeAnimation climb = Scene.Make("Climb", true, "1").AddComponent<ChangeAnimation>();
        climb.paths = new[] { Scene.Add<SWS.PathManager>(), Scene.Add<SWS.PathManager>() };
        ChangeAnimation seat = Scene.Make("Sit", true, "SetAnim").AddComponent<ChangeAnimation>();
        seat.armyScript = new[] { boarding };
        seat.armyPersonsTruck1 = new[] { Scene.Make("", false), Scene.Make("", false), Scene.Make("", false) };
        seat.handbrake = Scene.Make();
        // The first handbrake child starts hidden and the second shown; each seated soldier must
        // swap them.
        Scene.Make("", false).transform.parent = seat.handbrake.transform;
        Scene.Make().transform.parent = seat.handbrake.transform;
        Rigidbody truck = boarding.truck.GetComponent<Rigidbody>();
        Host.Run(0.02f);

        boarding.gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
        // Digits: main camera, boarding camera, controls, trigger collider, truck kinematic.
        Assert.Equal("01001", Scene.Bits(boarding.mainCamera, boarding.OtherCamera, boarding.controls, boarding.GetComponent<BoxCollider>().enabled, truck.isKinematic));
        // Checks land 0.48, 0.56, 1.56 and 2.56 s after the truck enters, so the soldiers set off
        // one after another, the first after 0.48 s.
        Host.Run(0.46f);
        Assert.Equal("000", Walking(boarding.armyPerson));
        foreach (string walking in new[] { "100", "110", "111" })
        {
            Host.Run(walking == "100" ? 0.08f : 1f);
            Assert.Equal(walking, Walking(boarding.armyPerson));
        }

        GameObject first = boarding.armyPerson[0];
        SWS.splineMove mover = first.GetComponent<SWS.splineMove>();
        climb.gameObject.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
        // The climb trigger stops the mover and plays "climb".
        Assert.Equal("01", Scene.Bits(mover.enabled, first.GetComponent<Animation>().IsPlaying("climb")));
        Host.Run(0.2f);
        // By 0.2 s later the soldier walks again on the second path at speed 1.
        Assert.Equal("111", Scene.Bits(mover.enabled, mover.pathContainer == climb.paths[1] && mover.speed == 1, first.GetComponent<Animation>().IsPlaying("walk")));

        foreach (GameObject soldier in boarding.armyPerson)
        {
            // The truck must stay kinematic until every soldier is seated.
            Assert.True(truck.isKinematic);
            seat.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
            Assert.Equal("010", Scene.Bits(soldier, seat.handbrake.transform.GetChild(0).gameObject, seat.handbrake.transform.GetChild(1).gameObject));
        }
        Assert.Equal("111", Scene.Bits(seat.armyPersonsTruck1));
        // The truck is released between 0.9 and 1.1 s after the last soldier sits.
        Host.Run(0.9f);
        Assert.False(boarding.mainCamera.activeSelf);
        Host.Run(0.2f);
        // Main camera and controls are back, the boarding camera is off and the truck is no longer
        // kinematic.
        Assert.Equal("1010", Scene.Bits(boarding.mainCamera, boarding.OtherCamera, boarding.controls, truck.isKinematic));
    }

    [Fact]
    public void TheCutSceneSwitchesCamerasThenLoadsTheMainMenu()
    {
        Scene.Fresh();
        CameraController cut = Scene.Add<CameraController>();
        cut.cameraSitOfficers = Scene.Make();
        cut.watchOfficersForaSecond = Scene.Make("", false);
        cut.SmoothFollowCamera = Scene.Make("", false);
        cut.AnimationCamera = Scene.Make("", false);
        cut.ArmyOfficers1 = Scene.Make("", false);
        cut.ArmyOfficers2 = Scene.Make("", false);
        GameObject[] cameras = { cut.cameraSitOfficers, cut.watchOfficersForaSecond, cut.SmoothFollowCamera, cut.AnimationCamera, cut.ArmyOfficers1, cut.ArmyOfficers2 };
        Host.Run(0.02f);
        cut.gameObject.SendMessage("OnTriggerEnter", Scene.Vehicle());
        // Checks fall 6.9, 7.1, 9.1, 29.1, 38.9 and 39.1 s after the trigger, bracketing each
        // camera switch and the menu load.
        Host.Run(6.9f);
        Assert.Equal("100000", Scene.Bits(cameras));
        Host.Run(0.2f);
        // Digits follow the cameras array; both officer objects stay shown from here to the end.
        Assert.Equal("010011", Scene.Bits(cameras));
        Host.Run(2f);
        Assert.Equal("001011", Scene.Bits(cameras));
        Host.Run(20f);
        Assert.Equal("000111", Scene.Bits(cameras));
        Host.Run(9.8f);
        Assert.Equal("Test", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    static DropPassenger Pickup(Collider taxi)
    {
        GameplayScript gameplay = Scene.Gameplay();
        // The bar test sets velocity on the gameplay truck, not on the taxi, and expects the fill
        // to reset, so the taxi hangs under the truck.
        taxi.transform.parent = gameplay.truck.transform;
        DropPassenger spot = Scene.Add<DropPassenger>();
        spot.gameObject.AddComponent<MeshRenderer>();
        spot.parkingfill = Scene.Add<Image>();
        spot.parkingfill.fillAmount = 0;
        spot.PlayerTaxi = taxi.gameObject;
        spot.FakeCar = Scene.Make("FakeCar", false);
        spot.Passenger = Scene.Make();
        Scene.Clips(spot.FakeCar, "Take 001");
        Scene.Clips(spot.Passenger, "Take 001");
        spot.MainCamera = Scene.Make();
        spot.PassengerPickingCamera = Scene.Make("", false);
        spot.PoliceCamera = Scene.Make("", false);
        spot.PoliceCar = Scene.Make("", false);
        spot.Arrow = Scene.Make();
        Host.Run(0.02f);
        spot.gameObject.SendMessage("OnTriggerEnter", taxi);
        return spot;
    }

    [Fact]
    public void ParkingPicksThePassengerUpAndStartsThePoliceChase()
    {
        Scene.Fresh();
        Collider taxi = Scene.Vehicle("Car");
        DropPassenger spot = Pickup(taxi);
        GameObject[] shown = { taxi.gameObject, spot.FakeCar, spot.Passenger, spot.PoliceCar, spot.MainCamera, spot.PassengerPickingCamera, spot.PoliceCamera, spot.Arrow, GameplayScript.gsh.controls, GameplayScript.gsh.ObjectiveDialog };
        Host.Run(3f);
        // About 0.3 per second, so the bar fills at roughly 3.3 s.
        Assert.InRange(spot.parkingfill.fillAmount, 0.89f, 0.91f);
        Host.Run(0.4f);
        // Digits follow the shown array: taxi, fake car, passenger, police car, three cameras,
        // arrow, controls, objective dialog.
        Assert.Equal("0110010000", Scene.Bits(shown));
        Assert.True(spot.isParked && spot.FakeCar.GetComponent<Animation>().IsPlaying("Take 001"));
        AnimationState passenger = spot.Passenger.GetComponent<Animation>()["Take 001"];
        // The passenger clip plays backwards from time 2, the clip length Scene.Clips gives.
        Assert.Equal(new[] { -1f, 2 }, new[] { passenger.speed, passenger.time });
        Host.Run(2f);
        // At 5.4 s the police car and police camera are up, but the chase has not started yet.
        Assert.Equal("1001001000", Scene.Bits(shown));
        Assert.False(DropPassenger.startRunning);
        Host.Run(3f);
        // At 8.4 s the main camera, the objective dialog and the chase are on.
        Assert.Equal("1001100001", Scene.Bits(shown));
        Assert.True(DropPassenger.startRunning);
        Assert.Contains(GameplayScript.gsh.objectiveText.text, new[] { "Escape from the Police Sight", "Evade the Airport Safely without being Caught by Police", "Deceive the Police Car and Escape from Airport", "Drive fast and Escape from the Police Sight" });
    }

    [Fact]
    public void MovingOrLeavingEmptiesTheParkingBar()
    {
        Scene.Fresh();
        Collider taxi = Scene.Vehicle("Car");
        DropPassenger spot = Pickup(taxi);
        Host.Run(1f);
        GameplayScript.gsh.truck.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
        Host.Run(0.04f);
        // Any speed during parking empties the bar within two frames.
        Assert.Equal(0, spot.parkingfill.fillAmount);
        GameplayScript.gsh.truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Run(1f);
        spot.gameObject.SendMessage("OnTriggerExit", taxi);
        // Leaving the spot also empties the bar.
        Assert.Equal(0, spot.parkingfill.fillAmount);
        Host.Run(4f);
        // Without the exit the spot would have parked by 3.4 s.
        Assert.False(spot.isParked);
    }

    static GasFillingHandler Station(int xp)
    {
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, xp);
        GameConstant.vehicleNo = 1;
        GameplayScript gameplay = Scene.Gameplay();
        // Starting values the refuel must change: tank at 0.3, time at 100.
        gameplay.GasFiller.fillAmount = 0.3f;
        gameplay.totalTime = 100;
        GasFillingHandler station = Scene.Add<GasFillingHandler>();
        station.gameObject.AddComponent<BoxCollider>();
        station.gameObject.AddComponent<MeshRenderer>();
        station.gasfilling = Scene.Add<Image>();
        station.gasfilling.fillAmount = 0;
        station.gasBar = Scene.Make("", false);
        station.animCamera = Scene.Make("", false);
        station.BusCamera = Scene.Make();
        station.bus = gameplay.truck;
        station.xpText = Scene.Add<Text>();
        Host.Run(0.02f);
        station.gameObject.SendMessage("OnTriggerEnter", station.bus.GetComponent<Collider>());
        return station;
    }

    /// <summary>
    /// The bus stays in the station: physics sends OnTriggerStay each frame.
    /// </summary>
    static void Stay(GasFillingHandler station, float seconds)
    {
        // Subtracting 0.001 keeps rounding in the summed float from adding one extra frame.
        for (float t = 0; t < seconds - 0.001f; t += Host.frameTime)
        {
            Host.Run(Host.frameTime);
            station.gameObject.SendMessage("OnTriggerStay", station.bus.GetComponent<Collider>());
        }
    }

    [Fact]
    public void TheFuelStationRefuelsAddsTimeAndChargesXp()
    {
        Scene.Fresh();
        GasFillingHandler station = Station(150);
        Rigidbody bus = station.bus.GetComponent<Rigidbody>();
        // A second collider of the bus enters too: the station still refuels and charges once.
        station.gameObject.SendMessage("OnTriggerEnter", station.bus.GetComponent<Collider>());
        Stay(station, 1.9f);
        // After 1.9 s of staying nothing has happened yet.
        Assert.Equal("0010", Scene.Bits(station.gasBar, station.animCamera, station.BusCamera, bus.isKinematic));
        Stay(station, 0.2f);
        // Refuelling starts between 1.9 and 2.1 s: gas bar and station camera shown, bus camera
        // off, bus held still.
        Assert.Equal("1101", Scene.Bits(station.gasBar, station.animCamera, station.BusCamera, bus.isKinematic));
        Stay(station, 2f);
        Assert.InRange(station.gasfilling.fillAmount, 0.5f, 0.7f);
        Stay(station, 3f);
        // Full tank and 50 more seconds once refuelling ends.
        Assert.Equal(new[] { 1f, 150 }, new[] { GameplayScript.gsh.GasFiller.fillAmount, GameplayScript.gsh.totalTime });
        // The station's collider and renderer are off, so it serves only once.
        Assert.Equal("101000", Scene.Bits(station.gasBar, station.animCamera, station.BusCamera, bus.isKinematic, station.GetComponent<BoxCollider>().enabled, station.GetComponent<MeshRenderer>().enabled));
        // The 100 xp is charged later than the fill ends, so the balance is still 150 here.
        Assert.Equal(150, PlayerPrefs.GetInt(GameConstant.Xp_Pref));
        Stay(station, 1f);
        // 150 - 100 = 50, charged once despite the two entries.
        Assert.Equal(50, PlayerPrefs.GetInt(GameConstant.Xp_Pref));
        Assert.Equal("50", station.xpText.text);
        Assert.False(station.gasBar.activeSelf);
    }

    [Fact]
    public void UnderOneHundredXpTheStationAsksForCash()
    {
        Scene.Fresh();
        GasFillingHandler station = Station(99);
        // Below 100 xp the dialog shows on entry and nothing fills, adds time or charges.
        Assert.True(GameplayScript.gsh.NotEnoughCashDialog.activeSelf);
        Stay(station, 8f);
        Assert.Equal(new[] { 0f, 100 }, new[] { station.gasfilling.fillAmount, GameplayScript.gsh.totalTime });
        Assert.Equal(99, PlayerPrefs.GetInt(GameConstant.Xp_Pref));
    }

    [Fact]
    public void FallingCargoOffersAVideoThatLetsTheLevelGoOnUntilASecondFall()
    {
        Scene.Fresh();
        GameConstant.vehicleNo = 2;
        GameplayScript g = Scene.Gameplay();
        g.truck.AddComponent<CargoFallScript>();
        Collision fall = new Collision(Scene.Make("Crate", true, "cargofall").AddComponent<BoxCollider>());
        Host.Run(0.02f);
        g.truck.SendMessage("OnCollisionEnter", fall);
        // Digits: reward dialog, drums, logs, truck kinematic.
        Assert.Equal("1001", Scene.Bits(g.RewardedVideoDialogue_cargofall, g.drums, g.woodlogs, g.truck.GetComponent<Rigidbody>().isKinematic));
        g.watchVideo();
        // After the video the cargo is back, the truck is free and the after-reward object
        // replaces the cargo-fall one.
        Assert.Equal("011001", Scene.Bits(g.RewardedVideoDialogue_cargofall, g.drums, g.woodlogs, g.truck.GetComponent<Rigidbody>().isKinematic, g.cargofalls, g.afterreward_cargofal));
        g.truck.SendMessage("OnCollisionEnter", fall);
        // A second fall goes straight to game over and hides the controls.
        Assert.Equal("010", Scene.Bits(g.RewardedVideoDialogue_cargofall, g.GameOverDialog, g.controls));
    }

    static CheckPointScript Checkpoint(string scene, int? status)
    {
        Scene.Fresh(scene);
        if (status.HasValue)
        {
            // Set after Fresh, which clears prefs.
            PlayerPrefs.SetInt("CheckPointStatus", status.Value);
        }
        Scene.Gameplay().objectiveText.text = "Reach the checkpoint";
        CheckPointScript checkpoint = Scene.Add<CheckPointScript>();
        checkpoint.StartTruck = Scene.Make();
        checkpoint.EndTruck = Scene.Make("", false);
        checkpoint.FinalPostion = Scene.Make("", false);
        // With offset (0, 3, -6) the camera should end at (100, 3, -6) when it moves to the end
        // truck.
        checkpoint.EndTruck.transform.position = new Vector3(100, 0, 0);
        CameraFollow follow = Scene.Make("Main Camera").AddComponent<CameraFollow>();
        follow.target = checkpoint.StartTruck.transform;
        follow.secondTarget = checkpoint.EndTruck.transform;
        follow.offset = new Vector3(0, 3, -6);
        SwitchToTruck switcher = Scene.Add<SwitchToTruck>();
        switcher.car = Scene.Make();
        switcher.truck = Scene.Make("", false);
        switcher.rccCam = Scene.Add<RCC_Camera>();
        Host.Run(0.02f);
        return checkpoint;
    }

    [Fact]
    public void ResumingAtTheCheckpointMovesTheCameraToTheTruck()
    {
        CheckPointScript checkpoint = Checkpoint("Gameplay2", 1);
        SwitchToTruck switcher = Object.FindObjectOfType<SwitchToTruck>();
        // Digits: start truck, end truck, final position, car, truck.
        Assert.Equal("01110", Scene.Bits(checkpoint.StartTruck, checkpoint.EndTruck, checkpoint.FinalPostion, switcher.car, switcher.truck));
        Assert.Equal("Transport the millitary supplies to the destination", GameplayScript.gsh.objectiveText.text);
        Assert.Equal(new Vector3(100, 3, -6), GameObject.Find("Main Camera").transform.position);
    }

    [Theory]
    [InlineData(1, "01101", "Transport the millitary supplies to the destination")]
    [InlineData(null, "10010", "Reach the checkpoint")]
    public void InTruckScenesTheCheckpointSwitchesTheCarOnlyWhenSaved(int? status, string shown, string objective)
    {
        CheckPointScript checkpoint = Checkpoint("Gameplay3", status);
        SwitchToTruck switcher = Object.FindObjectOfType<SwitchToTruck>();
        Assert.Equal(shown, Scene.Bits(checkpoint.StartTruck, checkpoint.EndTruck, checkpoint.FinalPostion, switcher.car, switcher.truck));
        // The RCC camera follows the truck only when a checkpoint was saved.
        Assert.Equal(status.HasValue ? switcher.truck : null, switcher.rccCam.playerCar);
        // Without a saved checkpoint the objective stays as set.
        Assert.Equal(objective, GameplayScript.gsh.objectiveText.text);
    }

    [Fact]
    public void ABusCollectsACheckpoint()
    {
        Scene.Fresh();
        GameplayScript gameplay = Scene.Gameplay();
        CheckPointSCollection checkpoint = Scene.Add<CheckPointSCollection>();
        Host.Run(0.02f);
        checkpoint.gameObject.SendMessage("OnTriggerEnter", Scene.Vehicle("Car"));
        // A car does not collect the checkpoint.
        Assert.Equal("10", Scene.Bits(checkpoint.gameObject, gameplay.checkpointSound.isPlaying));
        checkpoint.gameObject.SendMessage("OnTriggerEnter", gameplay.truck.GetComponent<Collider>());
        Assert.Equal("01", Scene.Bits(checkpoint.gameObject, gameplay.checkpointSound.isPlaying));
    }

    [Fact]
    public void GatesOpenAndCloseForTheBusOnly()
    {
        Scene.Fresh();
        CheckPointAtEntrance entrance = Scene.Add<CheckPointAtEntrance>();
        entrance.gate = Scene.Clips(Scene.Make(), "OpenRod", "CloseRod");
        liverCheckPost post = Scene.Add<liverCheckPost>();
        post.openClip = new AnimationClip { name = "Up" };
        post.closeClip = new AnimationClip { name = "Down" };
        post.checkpost = Scene.Clips(Scene.Make(), "Up", "Down");
        Host.Run(0.02f);
        System.Func<string, Collider, string> send = (message, other) =>
        {
            entrance.gameObject.SendMessage(message, other);
            post.gameObject.SendMessage(message, other);
            return Scene.Bits(entrance.gate.IsPlaying("OpenRod"), entrance.gate.IsPlaying("CloseRod"), post.checkpost.IsPlaying("Up"), post.checkpost.IsPlaying("Down"));
        };
        // A car entering plays no gate clip.
        Assert.Equal("0000", send("OnTriggerEnter", Scene.Vehicle("Car")));
        Assert.Equal("1010", send("OnTriggerEnter", Scene.Vehicle()));
        // A car leaving does not close a gate the bus opened.
        Assert.Equal("1010", send("OnTriggerExit", Scene.Vehicle("Car")));
        // Each Vehicle call makes a new object, so a bus other than the one that entered closes
        // the gates.
        Assert.Equal("0101", send("OnTriggerExit", Scene.Vehicle()));
    }
}
