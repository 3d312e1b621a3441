using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckPointSCollection : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Bus")) 
		{
			GameplayScript.gsh.checkpointSound.Play ();

			// Deactivating the checkpoint means its sound plays once per checkpoint.
			gameObject.SetActive(false);
		}
		}
}
