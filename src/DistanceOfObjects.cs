using UnityEngine;
using UnityEngine.UI;

public class DistanceOfObjects : MonoBehaviour {
	
	public GameObject target1;
	public GameObject target2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (target1.transform.position, target2.transform.position);
		// Linear falloff over 150 units: at 60 units the volume is 0.6, and at 150 or more it is
		// silent.
		if (distance > 150) {
			GetComponent<AudioSource> ().volume = 0;
		} else {
			GetComponent<AudioSource> ().volume = 1 - (distance / 150);
		}
	}
}
