// Stand-in for the car controller asset's camera, per-car camera settings and handling settings,
// which are not to be had here: the camera follows the car it is given.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public float distance = 6, height = 2;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }

    /// <summary>
    /// Behind and above the car, at its RCC_CameraConfig distance and height where it has one.
    /// </summary>
    void LateUpdate()
    {
        if (playerCar == null)
        {
            return;
        }
        RCC_CameraConfig config = playerCar.GetComponent<RCC_CameraConfig>();
        Transform car = playerCar.transform;
        transform.position = car.position - car.forward * (config != null ? config.distance : distance)
            + Vector3.up * (config != null ? config.height : height);
        transform.LookAt(car);
    }
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance = 6, height = 2;
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public BehaviorType behaviorType;

    public enum BehaviorType
    {
        SemiArcade,
        Custom
    }
}
