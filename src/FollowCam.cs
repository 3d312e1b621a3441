/*
 * Keeps this object 50 units straight above the main camera every frame, following its x and z.
 */
using UnityEngine;

public class FollowCam : MonoBehaviour {
    GameObject MainCamera;
    void Start () {

        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
    }
	
	void Update () {
        this.transform.position = new Vector3(MainCamera.transform.position.x,
            MainCamera.transform.position.y + 50f, MainCamera.transform.position.z);
    }
}
