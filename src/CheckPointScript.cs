/*
 * At scene start, a CheckPointStatus of 1 resumes from the checkpoint. It hides the start truck,
 * shows the end truck and final position, and sets the objective text. It then switches the player
 * with SwitchToTruck for five named scenes, or sends ChangeTarget to the Main Camera for every
 * other scene.
 */
using UnityEngine;


public class CheckPointScript : MonoBehaviour {

    
    public GameObject StartTruck;
    public GameObject EndTruck;
    public GameObject FinalPostion;

    void Start()
    {
            // GetInt returns 0 for a missing key, so a fresh game starts normally.
            int checkpointstatus = PlayerPrefs.GetInt("CheckPointStatus");
            if (checkpointstatus == 1)
            {
                StartFromCheckPoint();
            }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartFromCheckPoint()
    {
        StartTruck.SetActive(false);
        EndTruck.SetActive(true);
		GameObject.FindObjectOfType<GameplayScript> ().objectiveText.text = "Transport the millitary supplies to the destination";
        FinalPostion.SetActive(true);




		if (Application.loadedLevelName == "Gameplay3" || Application.loadedLevelName == "Gameplay4" || Application.loadedLevelName == "Gameplay7" || Application.loadedLevelName == "Gameplay9" || Application.loadedLevelName == "Gameplay10") {

			GameObject.FindObjectOfType<SwitchToTruck> ().SwitchCar ();

		} else {
			print("changing target in check point ");
			// SendMessage needs a ChangeTarget method on that object, and by default Unity logs an
			// error if nothing receives it.
			GameObject.Find ("Main Camera").SendMessage ("ChangeTarget");
		}
		
    }
}
