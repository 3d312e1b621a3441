using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectionScript : MonoBehaviour {
	public GameObject fail_dialog;
	public GameObject pakringPointScript;

	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other) {

	
}

	/// <summary>
	/// Waits 0.8 s of scaled time, then shows the fail dialog. A time scale of 0.00001 nearly
	/// freezes gameplay without stopping it fully.
	/// </summary>
	IEnumerator  wait ()  {

		yield return new WaitForSeconds(0.8f);
		fail_dialog.SetActive(true);
		Time.timeScale = 0.00001f;
		
	}
}
