// The game's start: does what Unity would do for the two scenes, building their objects from the
// game's classes, playing frames with Host.Run and sending what physics would, and prints what a
// player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Sets the parent before the active flag, so an object made inactive under an active parent
    /// still starts hidden; the screens and dialogs made inactive here are the ones the prints
    /// later watch turn on.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own new active object, so a script built this way is never held back
    /// by an inactive parent.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Keeps the order given and lists only objects active in the hierarchy; for example, Shown(a,
    /// b) with only b active gives "b", and with neither active gives "nothing".
    /// </summary>
    static string Shown(params GameObject[] objects)
    {
        string shown = string.Join(", ", objects.Where(o => o.activeInHierarchy).Select(o => o.name));
        return shown.Length > 0 ? shown : "nothing";
    }

    static void Main()
    {
        // Each scene starts with SceneManager.LoadScene called between frames, which ends the
        // earlier scene's objects and routines at once; PlayerPrefs values carry over, since
        // Host.Load does not clear them.
        LevelSelection();
        Gameplay1();
    }

    static void LevelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
        // Set before any frame, so the menu script reads 2 unlocked levels from its first frame
        // on.
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 2);
        LevelSelectionScript menu = Add<LevelSelectionScript>("LevelSelection");
        menu.Locks = new[] { Make("Lock1"), Make("Lock2"), Make("Lock3") };
        menu.MM = Add<AudioSource>("MenuMusic");
        menu.buttonClickSound = Add<AudioSource>("Click");
        // Only the level selection screen starts shown, so the final print shows which screens
        // LevelButtonClicked turns on or off.
        menu.MainMenuScreen = Make("MainMenuScreen", null, false);
        menu.LSSScreen = Make("LevelSelectionScreen");
        menu.VehicleScreen = Make("VehicleScreen", null, false);
        menu.vehiclestuff = Make("VehicleStuff", null, false);
        menu.menuLiveData = Make("MenuLiveData", null, false);
        // 0.1 s at 0.02 s a frame is 0.1 / 0.02 - 0.001 = 4.999, rounded up to 5 frames; the
        // scripts' fields are all filled in before these frames bring their Start.
        Host.Run(0.1f);
        Console.WriteLine("== Level selection (2 levels unlocked)");
        Console.WriteLine("Locks still shown: " + Shown(menu.Locks) + "; menu music playing: " + menu.MM.isPlaying);
        menu.LevelButtonClicked(1);
        Console.WriteLine("Picked level 1: CurrentLevel = " + PlayerPrefs.GetInt(GameConstant.currentLevelpref)
            + "; screens shown: " + Shown(menu.MainMenuScreen, menu.LSSScreen, menu.VehicleScreen, menu.vehiclestuff));
    }

    static void Gameplay1()
    {
        SceneManager.LoadScene("Gameplay1");
        // These values are in place before any object is built, so whatever the scripts read
        // during their first frames already holds them.
        PlayerPrefs.SetInt("Selected Bus", 1);
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, 150);
        PlayerPrefs.SetInt("Tutorial", 1);

        GameObject bus = Make("Bus");
        bus.tag = "Bus";
        // GameplayScript.Update reads this body's velocity every frame to store CarSpeed, so the
        // bus needs it before the first frame; nothing here moves it, and its velocity is set by
        // hand below.
        Rigidbody body = bus.AddComponent<Rigidbody>();
        body.isKinematic = true;
        BoxCollider busCollider = bus.AddComponent<BoxCollider>();
        // Gives RCC_Camera its distance and height for this bus whenever the bus is its player
        // car.
        bus.AddComponent<RCC_CameraConfig>();

        GameplayScript gameplay = Add<GameplayScript>("Gameplay");
        gameplay.truck = bus;
        gameplay.controls = Make("Controls", null, false);
        gameplay.GameOverDialog = Make("GameOverDialog", null, false);
        gameplay.GasFiller = Add<Image>("FuelGauge");
        gameplay.GasFiller.fillAmount = 0.2f;
        gameplay.totalTime = 120;

        FinalSelectedBus selected = Add<FinalSelectedBus>("SelectedBus");
        selected.busParent = bus;
        // Ten children of the bus, Vehicle0 to Vehicle9.
        selected.Vehicles = Enumerable.Range(0, 10).Select(i => Make("Vehicle" + i, bus.transform)).ToArray();
        selected.rccCam = Add<RCC_Camera>("RCC Camera");

        DashBoardControls dash = Add<DashBoardControls>("Dashboard");
        dash.LeftIndicator = Make("LeftLamp");
        dash.rightIndicator = Make("RightLamp");
        dash.frontLight = Make("FrontLight");
        dash.leftOn = Make("LeftOnButton");
        dash.leftOff = Make("LeftOffButton", null, false);
        dash.rightOn = Make("RightOnButton");
        dash.rightOff = Make("RightOffButton", null, false);
        dash.neutralOn = Make("HazardOnButton");
        dash.neutralOff = Make("HazardOffButton", null, false);
        dash.indicatorSound = Add<AudioSource>("IndicatorSound");
        dash.engineStartSound = Add<AudioSource>("EngineStartSound");
        dash.engineStarUi = Make("StartEngineButton");
        dash.engineStarUi.AddComponent<Animator>();
        // The same Controls object GameplayScript holds, so the dashboard and the level show and
        // hide one set of controls.
        dash.controls = new[] { gameplay.controls };
        dash.busRigidBody = body;

        CheckPointAtEntrance gate = Add<CheckPointAtEntrance>("Gate");
        // Animation.Play finds clips only under the names they were added with, so these two names
        // must match the ones played and the ones checked in the prints.
        gate.gate = gate.gameObject.AddComponent<Animation>();
        gate.gate.AddClip(new AnimationClip { name = "OpenRod", length = 1 }, "OpenRod");
        gate.gate.AddClip(new AnimationClip { name = "CloseRod", length = 1 }, "CloseRod");

        GasFillingHandler station = Add<GasFillingHandler>("FuelStation");
        // The prints read this BoxCollider's enabled flag to tell whether the station is used up.
        station.gameObject.AddComponent<BoxCollider>();
        station.gameObject.AddComponent<MeshRenderer>();
        station.gasfilling = Add<Image>("FuelBar");
        station.gasfilling.fillAmount = 0;
        station.gasBar = Make("FuelBarPanel", null, false);
        station.animCamera = Make("StationCamera", null, false);
        station.BusCamera = Make("BusCamera");
        station.bus = bus;
        station.xpText = Add<Text>("XpText");

        CollisiionDetection water = Add<CollisiionDetection>("Water");
        water.WaterSplash = Make("WaterSplash");

        Host.Run(0.1f);
        Console.WriteLine("== Gameplay1 (bus 1, 150 XP)");
        Console.WriteLine("Lamps on: " + Shown(dash.LeftIndicator, dash.rightIndicator, dash.frontLight)
            + "; controls shown: " + gameplay.controls.activeSelf + "; XP: " + station.xpText.text);

        dash.StartEngine();
        Console.WriteLine("Start engine: controls shown: " + gameplay.controls.activeSelf + "; bus held: " + body.isKinematic
            + "; start button shown: " + dash.engineStarUi.activeSelf + "; start sound: " + dash.engineStartSound.isPlaying);
        dash.LeftIndicatorClicked();
        Console.WriteLine("Left indicator: lamps on: " + Shown(dash.LeftIndicator, dash.rightIndicator) + "; sound: " + dash.indicatorSound.isPlaying
            + "; buttons shown: " + Shown(dash.leftOn, dash.leftOff, dash.rightOn, dash.rightOff, dash.neutralOn, dash.neutralOff));

        // The bus moves only by hand here, so this velocity is what GameplayScript.Update stores
        // as CarSpeed: the magnitude of (0, 0, 10), which is 10.
        body.velocity = new Vector3(0, 0, 10);
        // 0.5 s is 25 frames.
        Host.Run(0.5f);
        Console.WriteLine("Driving: CarSpeed = " + PlayerPrefs.GetFloat("CarSpeed"));
        // Physics is played by hand: the trigger message goes to the gate's object, with the bus's
        // collider as its argument.
        gate.gameObject.SendMessage("OnTriggerEnter", busCollider);
        Console.WriteLine("Through the gate: OpenRod playing: " + gate.gate.IsPlaying("OpenRod"));
        Host.Run(0.5f);
        gate.gameObject.SendMessage("OnTriggerExit", busCollider);
        Console.WriteLine("Past the gate: CloseRod playing: " + gate.gate.IsPlaying("CloseRod"));

        // The bus is stopped before it enters the station.
        body.velocity = Vector3.zero;
        station.gameObject.SendMessage("OnTriggerEnter", busCollider);
        // 500 frames of 0.02 s make 10 s at the station, with one OnTriggerStay after each frame;
        // frame 249 ends the 250th frame, which is 5 s in.
        for (int frame = 0; frame < 500; frame++)
        {
            Host.Run(Host.frameTime);
            station.gameObject.SendMessage("OnTriggerStay", busCollider);
            if (frame == 249)
            {
                Console.WriteLine("Refuelling at 5 s: bar " + station.gasfilling.fillAmount.ToString("F2")
                    + "; bus held: " + body.isKinematic + "; station camera: " + station.animCamera.activeSelf);
            }
        }
        Console.WriteLine("Refuelled: fuel gauge " + gameplay.GasFiller.fillAmount + "; time " + gameplay.totalTime
            + " s; XP " + PlayerPrefs.GetInt(GameConstant.Xp_Pref) + "; station used up: " + !station.GetComponent<BoxCollider>().enabled);

        body.velocity = new Vector3(0, 0, 10);
        // Set by hand, because nothing moves the transform from the velocity; the splash print
        // reads this place.
        bus.transform.position = new Vector3(0, 0, 40);
        water.gameObject.SendMessage("OnTriggerEnter", busCollider);
        Host.Run(0.5f);
        Console.WriteLine("Into the water: splash at " + GameObject.Find("WaterSplash(Clone)")?.transform.position
            + "; game over shown: " + gameplay.GameOverDialog.activeSelf);
        // 0.6 s is 30 frames, so the game-over dialog is checked 1.1 s after the bus enters the
        // water, 55 frames in all.
        Host.Run(0.6f);
        Console.WriteLine("A second later: game over shown: " + gameplay.GameOverDialog.activeSelf + "; controls shown: " + gameplay.controls.activeSelf);
    }
}
