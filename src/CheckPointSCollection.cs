/*
 * Plays the checkpoint sound and hides this checkpoint when a Bus-tagged collider enters, so each
 * checkpoint counts once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckPointSCollection : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Bus")) 
		{
			GameplayScript.gsh.checkpointSound.Play ();

			gameObject.SetActive(false);
		}
		}
}
