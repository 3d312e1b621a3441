/*
 * Runs a passenger pickup and the chase that follows. While a Car-tagged collider is inside this
 * trigger and the stored CarSpeed is under 1, a fill image grows. When it is full, the taxi is
 * frozen and hidden, and the FakeCar and a reversed passenger clip play under the picking camera.
 * Afterwards the taxi returns and a police car and camera appear. Three seconds later a random
 * objective is shown and startRunning is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DropPassenger : MonoBehaviour {

	private bool startFilling;
	public bool isParked;
	public UnityEngine.UI.Image parkingfill;
	public GameObject PlayerTaxi;
	public GameObject FakeCar;
	public GameObject MainCamera;
	public GameObject PassengerPickingCamera;
	public GameObject PoliceCamera;
	public GameObject Passenger;
	public GameObject PoliceCar;
	public GameObject Arrow;

	/// <summary>
	/// Public and static, so any class can read it without a reference; Start resets it to false.
	/// </summary>
	public static bool startRunning;
 
	// Use this for initialization
	void Start () {
		startRunning = false;
		isParked = false;
		startFilling = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Moving, leaving, or having already parked resets the fill to 0 every frame.
		if (startFilling && !isParked && PlayerPrefs.GetFloat ("CarSpeed") < 1) {
			if (parkingfill.fillAmount < 1) {
				// Fills at 0.3 per second, so a stop held for about 3.3 s completes it.
				parkingfill.fillAmount += 0.3f * Time.deltaTime;
			}
			else {
				PickPassenger ();
			}
		} else {
			parkingfill.fillAmount = 0;
		}
	}

	void PickPassenger()
	{
		FindObjectOfType<GameplayScript> ().IsGameStarted = false;
		FindObjectOfType<GameplayScript> ().HideControls ();
		Arrow.SetActive (false);
		// isParked stops Update from filling again, so the pickup runs once.
		isParked = true;
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		PlayerTaxi.SetActive (false);
		FakeCar.SetActive (true);
		parkingfill.fillAmount = 0;
		MainCamera.SetActive (false);
		PassengerPickingCamera.SetActive (true);
		GetComponent<MeshRenderer> ().enabled = false;
		FakeCar.GetComponent<Animation> ().Play ("Take 001");
		// A negative speed with time set to the clip end plays the passenger clip backwards.
		Passenger.GetComponent<Animation> ()["Take 001"].speed = -1;
		Passenger.GetComponent<Animation> ()["Take 001"].time = Passenger.GetComponent<Animation> ()["Take 001"].length;
		Passenger.GetComponent<Animation> ().Play ("Take 001");
		// Timed to the FakeCar clip's length.
		Invoke ("PassengerPickingComplete", FakeCar.GetComponent<Animation> () ["Take 001"].length);
	}

	void PassengerPickingComplete()
	{
		FindObjectOfType<GameplayScript> ().IsGameStarted = true;
		Passenger.SetActive (false);
		PlayerTaxi.SetActive (true);
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		FakeCar.SetActive (false);
		PoliceCar.SetActive (true);
		PoliceCamera.SetActive (true);
		PassengerPickingCamera.SetActive (false);
		// The police camera stays on for 3 s before StartRunning hands back to the main camera.
		Invoke ("StartRunning", 3);
	}

	void StartRunning()
	{
		FindObjectOfType<GameplayScript> ().ShowObjectiveDialog ();
		// With ints the upper bound is excluded, so rand is 1 to 4 and each branch can be picked;
		// the default text matches case 1.
		int rand = UnityEngine.Random.Range (1, 5);
		string objective = "Escape from the Police Sight";
		if (rand == 1) {
			objective = "Escape from the Police Sight";
		} else if (rand == 2) {
			objective = "Evade the Airport Safely without being Caught by Police";
		} else if (rand == 3) {
			objective = "Deceive the Police Car and Escape from Airport";
		} else if (rand == 4) {
			objective = "Drive fast and Escape from the Police Sight";
		}
		FindObjectOfType<GameplayScript> ().objectiveText.text = objective;
		PoliceCamera.SetActive (false);
		MainCamera.SetActive (true);
		startRunning = true;
	}

	void OnTriggerEnter( Collider other )
	{
		if (other.tag.Equals ("Car")) {
			startFilling = true;
		}
	}
	void OnTriggerExit( Collider other )
	{
		if (other.tag.Equals ("Car")) {
			startFilling = false;
			// Leaving clears progress, so a partial fill never carries over to the next entry.
			parkingfill.fillAmount = 0;
		}
	}
}
