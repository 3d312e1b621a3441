/*
 * Runs a one-time refuelling stop for the bus. When a collider tagged "Bus" enters the trigger and
 * no fill is in progress, the coroutine checks stored XP. With at least 100 XP it waits, shows a
 * gas bar that OnTriggerStay fills gradually, freezes the vehicle and swaps to an animation
 * camera. It then refills the gameplay gas gauge, adds 50 to total time, restores camera and
 * physics, and hides this station. A second later it charges 100 XP and resets the bar. With less
 * XP it shows the not-enough-cash dialog instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GasFillingHandler : MonoBehaviour
{

    public Image gasfilling;
    public GameObject gasBar;
    public GameObject animCamera;
    public GameObject BusCamera;
    public GameObject bus;
    public Text xpText;

    public int xp;
    public GameObject NotEnoughCash;
    /// <summary>
    /// Set two seconds into a fill; it lets OnTriggerStay grow the bar.
    /// </summary>
    bool once;
    /// <summary>
    /// Blocks a second coroutine while one is running.
    /// </summary>
    bool filling;

    // Use this for initialization
    void Start()
    {

        xp = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0);
        // Writing the value back creates the key when it was missing.
        PlayerPrefs.SetInt(GameConstant.Xp_Pref, xp);
        xpText.text = xp.ToString();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Bus") && !filling)
        {
            StartCoroutine(GasFilling());
        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag.Equals("Bus") && gasfilling.fillAmount < 1 && once == true && xp >= 100)
        {

            // At 0.3 per second the bar fills in about 3.3 seconds, within the five-second wait.
            gasfilling.fillAmount += 0.3f * Time.deltaTime;
        }

    }

    IEnumerator GasFilling()
    {
        if (xp >= 100)
        {
            filling = true;
            yield return new WaitForSeconds(2.0f);
            once = true;
            gasBar.SetActive(true);
            // Vehicle numbers up to 3 use the bus reference, and higher numbers use that index in
            // Vehicles.
            if (GameConstant.vehicleNo <= 3)
            {
                bus.GetComponent<Rigidbody>().isKinematic = true;
            }
            if (GameConstant.vehicleNo > 3)
            {
                FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].GetComponent<Rigidbody>().isKinematic = true;
            }
            animCamera.SetActive(true);
            BusCamera.SetActive(false);

            yield return new WaitForSeconds(5.0f);

            GameplayScript.gsh.GasFiller.fillAmount = 1;
            GameplayScript.gsh.totalTime += 50;
            BusCamera.SetActive(true);
            animCamera.SetActive(false);
            if (GameConstant.vehicleNo <= 3)
            {
                bus.GetComponent<Rigidbody>().isKinematic = false;
            }
            if (GameConstant.vehicleNo > 3)
            {
                FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].GetComponent<Rigidbody>().isKinematic = false;
            }
            // Hiding the collider and renderer means this station can be used only once.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            yield return new WaitForSeconds(1.0f);
            once = false;
            filling = false;
            // XP is reread from PlayerPrefs before charging, so a stored 250 becomes 150.
            xp = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0);
            xp -= 100;
            xpText.text = xp.ToString();
            PlayerPrefs.SetInt(GameConstant.Xp_Pref, xp);
            gasfilling.fillAmount = 0;
            gasBar.SetActive(false);
        }
        else
        {

            GameplayScript.gsh.NotEnoughCashDialgueActive();
        }
    }
}
