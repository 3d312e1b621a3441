using UnityEngine;
using UnityEngine.UI;


public class CarDustParticle : MonoBehaviour {


	public GameObject p1;
	public GameObject p2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Speed comes from the CarSpeed preference. Dust shows only above 5.
		if (PlayerPrefs.GetFloat("CarSpeed")>5) {
			p1.SetActive(true);
p2.SetActive(true);
		} else {
			p1.SetActive(false);
p2.SetActive(false);
		}

			
	}
}
