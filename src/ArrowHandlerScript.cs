/*
 * Turns the arrow object toward a per-level target: first the Stop entry for the saved level, then
 * the Destination entry once ChangeTargetTransform is called.
 */
using UnityEngine;

public class ArrowHandlerScript : MonoBehaviour {

	public GameObject arrow;
	public GameObject[] Stop;
	public GameObject[] Destination;

	private Transform target;
	private int levelNumber;
	// Use this for initialization
	void Start () {
		levelNumber = PlayerPrefs.GetInt (GameConstant.currentLevelpref, 1);
		arrow = GameObject.FindWithTag ("arrow");
		// Levels count from 1, so level 2 uses Stop[1]; both arrays need an entry for every level.
		target = Stop [levelNumber - 1].transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			arrow.transform.LookAt (target);
		}

	}

	public void ChangeTargetTransform()
	{
		target = Destination [levelNumber - 1].transform;
	}
}
