/*
 * Plays the checkpost open clip when a Bus-tagged collider enters and the close clip when it
 * leaves.
 */
using UnityEngine;

public class liverCheckPost : MonoBehaviour {

	public Animation checkpost;
	public AnimationClip openClip,closeClip;
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Bus")) {
			checkpost.Play (openClip.name);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag ("Bus")) {
			checkpost.Play (closeClip.name);
		}

	}
}
