/*
 * When a Bus-tagged collider enters, the device vibrates and the stones object is activated.
 */
using UnityEngine;

public class LandSlindingTriger : MonoBehaviour {

    public GameObject stones;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bus"))
        {
            Handheld.Vibrate();
            stones.SetActive(true);

        }
    }
}
