/*
 * Any collider entering this trigger starts a timed camera sequence that shows the officers,
 * follows the vehicle, plays an animation view and then loads the MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject cameraSitOfficers;
    public GameObject watchOfficersForaSecond;
    public GameObject SmoothFollowCamera;

    public GameObject AnimationCamera;
    public GameObject ArmyOfficers1;
    public GameObject ArmyOfficers2;
    
    void Awake()
    {
     }
    /// <summary>
    /// There is no collider parameter or tag check, so every entering collider starts another
    /// sequence.
    /// </summary>
    void OnTriggerEnter()
    {
        StartCoroutine(switchCameras());

    }

    IEnumerator switchCameras()
    {
        // From the trigger, the officers view and officers appear at 7 s, the follow camera at 9
        // s, the animation camera at 29 s, and the menu loads at 39 s.
        yield return new WaitForSeconds(7);
        cameraSitOfficers.SetActive(false);
        watchOfficersForaSecond.SetActive(true);

        ArmyOfficers1.SetActive(true);
        ArmyOfficers2.SetActive(true);
        yield return new WaitForSeconds(2);
        watchOfficersForaSecond.SetActive(false);
        SmoothFollowCamera.SetActive(true);
        yield return new WaitForSeconds(20);
        AnimationCamera.SetActive(true);
        SmoothFollowCamera.SetActive(false);

        yield return new WaitForSeconds(10);
        SceneManager.LoadScene("MainMenu");
    }
}
