/*
 * On the first Bus entry, spawns a water splash at the bus, starts the ads coroutine and shows the
 * game-over dialog one second later.
 */
using UnityEngine;

public class CollisiionDetection : MonoBehaviour {
	public GameObject WaterSplash;
	private bool isGameOver;
	void Start()
	{
		isGameOver = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Bus") && !isGameOver) {

			Instantiate (WaterSplash, other.transform.position, Quaternion.identity);
			// Blocks repeat splashes and dialogs from further Bus contacts.
			isGameOver = true;
			Invoke ("ShowGameover", 1);
            StartCoroutine(GameplayScript.gsh.showAds());
        }
	}

	void ShowGameover()
	{
		FindObjectOfType<GameplayScript> ().ShowGameOverDialog ();
	}
}
