using UnityEngine;

public class SwitchToTruck : MonoBehaviour
{
    public GameObject car;
    public GameObject truck;
    public RCC_Camera rccCam;

    /// <summary>
    /// Hands the player from the car to the truck, and the camera with them.
    /// </summary>
    public void SwitchCar()
    {
        car.SetActive(false);
        truck.SetActive(true);
        rccCam.SetPlayerCar(truck);
    }
}
