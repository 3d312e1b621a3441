/*
 * Fades the engine AudioSource by the body's speed: above 5 the volume rises by 0.01 per second,
 * otherwise it falls by 1 per second.
 */
using UnityEngine;
using UnityEngine.UI;


public class BusEngineSoundHandler : MonoBehaviour {

	public AudioSource busEngineSound;
	private float speed;
	
	// Update is called once per frame
	void Update () {
		speed = gameObject.GetComponent<Rigidbody>().velocity.magnitude;
		if (speed > 5) {
			busEngineSound.volume += Time.deltaTime * 0.01f;
				
		}
		else {
			busEngineSound.volume -= Time.deltaTime;
		}
	}

}
