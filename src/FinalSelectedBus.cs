/*
 * Switches on the vehicle the player picked and sets up the camera and driving model for it. Awake
 * reads the saved selection from PlayerPrefs into GameConstant.vehicleNo and uses that number
 * directly as the index into Vehicles, so slot 0 is never touched. Numbers 1 to 3 are buses under
 * busParent, tuned through its RCC_CameraConfig. Numbers 4 to 9 switch busParent off and are
 * handed to rccCam instead.
 */
using UnityEngine;

public class FinalSelectedBus : MonoBehaviour
{
    public GameObject[] Vehicles;
    public GameObject busParent;
    public RCC_Camera rccCam;
    public GameObject[] ExtraWheels;

    /// <summary>
    /// Set in Awake, so it already holds this component before any Start method in the scene runs.
    /// </summary>
    public static FinalSelectedBus Sbh;
    // Use this for initialization
    void Awake()
    {
        Sbh = this;
        SetSelectedBus();
    }

    /// <summary>
    /// Moves each extra wheel to local z = 1 and keeps its x and y, so (0.4, -0.2, 3) becomes (0.4,
    /// -0.2, 1).
    /// </summary>
    void HideExtraWheels()
    {
        foreach (var wheel in ExtraWheels)
        {
            wheel.transform.localPosition = new Vector3(wheel.transform.localPosition.x, wheel.transform.localPosition.y, 1);
        }
    }

    void SetSelectedBus()
    {
        // Falls back to 1 when nothing is saved under "Selected Bus". A value outside 1 to 9
        // matches no branch, so nothing is activated, but vehicleNo still holds that value.
        GameConstant.vehicleNo = PlayerPrefs.GetInt("Selected Bus", 1);
        if (GameConstant.vehicleNo == 1)
        {
            // Each bus branch turns on the chosen bus and turns off the other two, so only one of
            // slots 1 to 3 stays on.
            busParent.SetActive(true);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            Vehicles[2].SetActive(false);
            Vehicles[3].SetActive(false);
            // Camera distance and height depend on the bus: 7 / 2.5 here, 7.8 / 3.3 for bus 2 and
            // 7.5 / 2.8 for bus 3.
            busParent.GetComponent<RCC_CameraConfig>().distance = 7;
            busParent.GetComponent<RCC_CameraConfig>().height = 2.5f;
            // Written to the global RCC_Settings instance rather than to the vehicle itself.
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;
        }
        else if(GameConstant.vehicleNo == 2)
        {
            busParent.SetActive(true);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            Vehicles[1].SetActive(false);
            Vehicles[3].SetActive(false);
            busParent.GetComponent<RCC_CameraConfig>().distance = 7.8f;
            busParent.GetComponent<RCC_CameraConfig>().height = 3.3f;
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;
        }
        else if (GameConstant.vehicleNo == 3)
        {
            busParent.SetActive(true);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            Vehicles[1].SetActive(false);
            Vehicles[2].SetActive(false);
            busParent.GetComponent<RCC_CameraConfig>().distance = 7.5f;
            busParent.GetComponent<RCC_CameraConfig>().height = 2.8f;
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;

        }
        else if(GameConstant.vehicleNo==4)
        {
            // Non-bus vehicles turn off the whole bus group and are passed to rccCam through
            // SetPlayerCar. The other slots from 4 to 9 are left as the scene has them.
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            // Vehicles 4 to 7 use SemiArcade, while 8 and 9 go back to Custom like the buses.
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
        }
        else if (GameConstant.vehicleNo == 5)
        {
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
        }
        else if (GameConstant.vehicleNo == 6)
        {
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
        }
        else if (GameConstant.vehicleNo == 7)
        {
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
        }
        else if (GameConstant.vehicleNo == 8)
        {
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;
        }
        else if (GameConstant.vehicleNo == 9)
        {
            busParent.SetActive(false);
            Vehicles[GameConstant.vehicleNo].SetActive(true);
            rccCam.SetPlayerCar(Vehicles[GameConstant.vehicleNo]);
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Custom;
        }
    }
}
