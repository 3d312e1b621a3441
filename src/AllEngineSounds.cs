using UnityEngine;
using UnityEngine.UI;


public class AllEngineSounds : MonoBehaviour {

	public GameObject[] engineSounds;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Deactivates every entry in engineSounds; an empty array does nothing.
	/// </summary>
	public void DisableAllSounds()
	{
		foreach (GameObject item in engineSounds) {
			item.SetActive (false);
		}
	}
}
