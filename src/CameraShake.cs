/*
 * Jitters position and rotation around the pose saved by Shake, once per frame, until the
 * intensity runs out.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	private Vector3 originPosition;
	private Quaternion originRotation;
	float shake_decay;
	float shake_intensity;
	
	// Update is called once per frame
	void Update ()
	{
		if(shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity)*.2f,
				originRotation.y + Random.Range (-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range (-shake_intensity,shake_intensity)*.2f,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity)*.2f);
			// Decay is per frame, not per second: 0.09 drops by 0.005 each frame, so a shake lasts
			// about 18 frames.
			shake_intensity -= shake_decay;
		}
	}
	
	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		// Calling Shake again restarts from the current pose at full intensity.
		shake_intensity = .09f;
		shake_decay = 0.005f;
	}
}
