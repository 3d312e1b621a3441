/*
 * Runs a boarding sequence when something enters this trigger. It swaps to the second camera,
 * freezes the truck's rigidbody and hides the controls. It then starts each armyPerson walking its
 * spline, one after another. startTruck is called from outside as people are hidden, and once none
 * is active it restores the main camera, physics and controls after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmySettingInTruck : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject OtherCamera;
	public GameObject controls;
	public GameObject truck;
	public static int countInLevel2 = 3;
	public GameObject[] armyPerson;

	void OnTriggerEnter(Collider other) {
		// Disabling the box collider makes the sequence fire only once.
		GetComponent<BoxCollider> ().enabled = false;
		StartAnimation ();
	}

	public void StartAnimation()
	{
		mainCamera.SetActive (false);
		OtherCamera.SetActive (true);
		truck.GetComponent<Rigidbody> ().isKinematic = true;
		controls.SetActive (false);
		StartCoroutine (StartWalking (0, 0.5f));
	}

	IEnumerator StartWalking(int index,float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		armyPerson[index].GetComponent<SWS.splineMove> ().enabled = true;
		armyPerson[index].GetComponent<Animation> ().Play ("walk");
		index = index + 1;
		// Chained coroutines: the first person starts after 0.5 s and each next one 1 s later, so
		// three people start at 0.5, 1.5 and 2.5 s.
		if (index < armyPerson.Length)
			StartCoroutine (StartWalking (index, 1));
	}

	public void startTruck()
	{
		// Does nothing while any person is still active.
		if (countActive () < 1) {
			StartCoroutine (returnControls ());
		}
	}

	public int countActive()
	{
		int active = 0;
		for (int i = 0; i < armyPerson.Length; i++) {
			if (armyPerson [i].activeInHierarchy) {
				active++;
			}

		}

		return active;
	}

	IEnumerator returnControls()
	{
		yield return new WaitForSeconds (1);
		mainCamera.SetActive (true);
		OtherCamera.SetActive (false);
		truck.GetComponent<Rigidbody> ().isKinematic = false;
		controls.SetActive (true);
	}
}
