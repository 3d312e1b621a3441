/*
 * Plays the gate's OpenRod clip when a Bus-tagged collider enters the trigger and CloseRod when it
 * leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckPointAtEntrance : MonoBehaviour {

	public Animation gate;

	void OnTriggerEnter(Collider other)
	{

		if (other.CompareTag("Bus")) {
			gate.Play ("OpenRod");
		}
	}

	void OnTriggerExit(Collider other)
	{

		if (other.CompareTag("Bus")) {
			gate.Play ("CloseRod");
		}
	}

}
