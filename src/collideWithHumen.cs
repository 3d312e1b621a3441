/*
 * When a Bus-tagged collider enters, stores hitWithMan as 1 in prefs and shows the game-over
 * dialog through the assigned GameplayScript.
 */
using UnityEngine;

public class collideWithHumen : MonoBehaviour {
    public GameplayScript GPScript;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Bus"))
        {
            print("in this tag is :   "+other.tag);
            PlayerPrefs.SetInt("hitWithMan", 1);
            GPScript.ShowGameOverDialog();
        }
    }
}
