/*
 * Handles the dashboard buttons for the indicators, hazard (neutral) mode, front light, seat belt,
 * engine start and a sliding menu. Each works by swapping an on/off button pair and the matching
 * light on the bus. Start finds any unassigned lights by tag and hides both indicators.
 * StartEngine enables every object in controls and lets the bus body move. On a first level-1 run
 * it also shows a tutorial that slides the menu in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DashBoardControls : MonoBehaviour {
	public GameObject LeftIndicator;
	public GameObject leftOn;
	public GameObject leftOff;
	public GameObject rightIndicator;
	public GameObject rightOn;
	public GameObject rightOff;
	public GameObject frontLight;
	public AudioSource indicatorSound;
	public AudioSource engineStartSound;
	public GameObject engineStarUi;
	public GameObject SeatBeltUI;
	public GameObject neutralOn;
	public GameObject neutralOff;
	/// <summary>
	/// Enabled all together by StartEngine.
	/// </summary>
	public GameObject[] controls;
	public GameObject frontLIghtUI;
	public GameObject frontLIghtOn;
	public GameObject frontLIghtOff;
	public GameObject BackLight;
	public GameObject InButton;
	public GameObject OutButton;
	public GameObject SlidingMenu;
	public bool frontlightclick;
	public Rigidbody busRigidBody;
	public Text warningText;
	public GameObject tutorialImage;
	/// <summary>
	/// Saved level from prefs, defaulting to 1; it decides whether the tutorial runs.
	/// </summary>
	public int levelNumber;
	// Use this for initialization
	void Start () {
		
		// Inspector references win; the tag search only fills empty fields, and FindWithTag
		// returns only active objects, or null.
		if (LeftIndicator == null) {
			LeftIndicator = GameObject.FindWithTag ("BL_Indicator");
		}
		if (rightIndicator == null) {
			rightIndicator = GameObject.FindWithTag ("BR_Indicator");
		}
		if (frontLight == null) {
			frontLight = GameObject.FindWithTag ("FrontLight");
		}
		rightIndicator.SetActive (false);
		LeftIndicator.SetActive (false);

		// The front light starts on only when GameConstant.sceneChange is 1.
		if (GameConstant.sceneChange == 1) {
			frontLight.SetActive (true);
		} else {
			frontLight.SetActive (false);
		}
		levelNumber = PlayerPrefs.GetInt (GameConstant.currentLevelpref,1);
		
	}

	public void LeftIndicatorClicked()
	{
		if (PlayerPrefTags.isMusicOn) {
			indicatorSound.Play ();

		}
		// Each control has a pair: the On object shows while that light is off and the Off object
		// while it is on. Turning left on cancels right and hazard, so their buttons return to the
		// On state.
		LeftIndicator.SetActive (true);
		rightIndicator.SetActive (false);
		leftOn.SetActive (false);
		leftOff.SetActive (true);
		rightOn.SetActive (true);
		rightOff.SetActive (false);
		neutralOn.SetActive (true);
		neutralOff.SetActive (false);
	}

	public void LeftIndicatorStop()
	{
		indicatorSound.Stop ();
		LeftIndicator.SetActive (false);
		leftOn.SetActive (true);
		leftOff.SetActive (false);

	}

	public void rightIndicatorClicked()
	{
		if (PlayerPrefTags.isMusicOn) {
			indicatorSound.Play ();
		}

		// Mirror of LeftIndicatorClicked: right on, left and hazard cancelled.
		rightIndicator.SetActive (true);
		LeftIndicator.SetActive (false);
		leftOn.SetActive (true);
		leftOff.SetActive (false);
		rightOn.SetActive (false);
		rightOff.SetActive (true);
		neutralOn.SetActive (true);
		neutralOff.SetActive (false);
	}

	public void rightIndicatorClickedStop()
	{
		indicatorSound.Stop ();
		rightIndicator.SetActive (false);
		rightOn.SetActive (true);
		rightOff.SetActive (false);
	}

	public void neutralStart()
	{
		if (PlayerPrefTags.isMusicOn) {
			indicatorSound.Play ();
		}
		LeftIndicator.SetActive (false);
		rightIndicator.SetActive (false);

		// Ends with both indicators active, which is the hazard state; the left and right buttons
		// return to their On state.
		LeftIndicator.SetActive (true);
		rightIndicator.SetActive (true);

		neutralOn.SetActive (false);
		neutralOff.SetActive (true);
		rightOn.SetActive (true);
		rightOff.SetActive (false);
		leftOn.SetActive (true);
		leftOff.SetActive (false);

	}

	public void neutralStop()
	{
		// Stops the shared indicator sound and clears both lights.
		indicatorSound.Stop ();
		LeftIndicator.SetActive (false);
		rightIndicator.SetActive (false);
		neutralOn.SetActive (true);
		neutralOff.SetActive (false);
	}

	public void frontLightClicked()
	{
		frontlightclick = true;
		// The final state follows sceneChange: the light ends on only when it is 1, while the
		// button pair switches either way.
		frontLight.SetActive (true);
		if (GameConstant.sceneChange == 1) {
			frontLight.SetActive (true);
		} else {
			frontLight.SetActive (false);
		}
		frontLIghtOn.SetActive (false);
		frontLIghtOff.SetActive (true);
	}

	public void frontLightoff()
	{
		frontLight.SetActive (false);
		frontLIghtOff.SetActive (false);
		frontLIghtOn.SetActive (true);
	}

	public void lowBeem()
	{

	}
	public void highBeem()
	{
		print("front light high");
	}

	public void SeatBelt()
	{
		// Reads the speed stored under CarSpeed, 0 if missing; above 1, a warning shows for 2.5 s
		// until hideText clears it.
		float speed = PlayerPrefs.GetFloat ("CarSpeed",0);
        if(speed > 1)
        {
			warningText.gameObject.SetActive(true);
			warningText.gameObject.GetComponent<Animator>().enabled =true;
			warningText.text = "your expiernce points deducted becouase of seat belt -50 xp";
			Invoke("hideText",2.5f);

		}
		// Buckling stops the indicator sound, which playSeatBeltSound also uses for its reminder,
		// and hides the seat-belt button.
		indicatorSound.Stop ();
		SeatBeltUI.SetActive (false);
	}

    void hideText()
    {
		warningText.text = string.Empty;
		warningText.gameObject.SetActive(false);
	}

	void playSeatBeltSound()
	{
		// The reminder plays only while the seat-belt button is still shown and music is on.
		if (SeatBeltUI.activeInHierarchy && PlayerPrefTags.isMusicOn) {
			indicatorSound.Play ();
		}
	}

	public void StartEngine()
	{

		if (PlayerPrefTags.isMusicOn) {
			engineStartSound.Play ();
		}
			

				

				for (int i = 0; i < controls.Length; i++) {
					controls [i].SetActive (true);
				}

				// A non-kinematic body lets physics move the bus.
				busRigidBody.isKinematic = false;

				engineStarUi.SetActive (false);
				// Stops the start button's animator as well as hiding it.
				engineStarUi.GetComponent<Animator> ().enabled = false;
		

			// The tutorial runs only on level 1 and only while Tutorial is 0. TutorialHandle sets
			// it to 1 at once, so it shows once.
			if(PlayerPrefs.GetInt("Tutorial") == 0  && levelNumber == 1)
			{
				StartCoroutine(TutorialHandle());
			}


	}
	public void PlayoutANim()
	{
		// Both bools are set each time, so the animator never has In and Out true together; the In
		// and Out buttons swap to offer the opposite action.
		SlidingMenu.GetComponent<Animator>().SetBool("IsInAnim", false);
		SlidingMenu.GetComponent<Animator>().SetBool("IsOutAnim", true);
		InButton.SetActive(true);
		OutButton.SetActive(false);
		Debug.Log("out anim");

	}

	public void PlayinANim()
	{
		SlidingMenu.GetComponent<Animator>().SetBool("IsOutAnim", false);
				SlidingMenu.GetComponent<Animator>().SetBool("IsInAnim", true);
		InButton.SetActive(false);
		OutButton.SetActive(true);
	}

	IEnumerator TutorialHandle()
	{
		// Timeline: the tutorial image shows at once, the menu slides in at 3 s, and the image
		// hides at 6 s.
		Invoke("PlayinANim",3);
		PlayerPrefs.SetInt("Tutorial",1);
		tutorialImage.SetActive(true);
		yield return new WaitForSeconds(6);
		tutorialImage.SetActive(false);
	}
}
