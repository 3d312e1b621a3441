/*
 * Plays the AudioSource on the object named Colliding each time this body collides with a
 * hurdle-tagged collider.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Colliding : MonoBehaviour
{



	void OnCollisionEnter( Collision  other)
	{
		if (other.collider.tag.Equals("hurdle") )
			
		{
			GameObject.Find("Colliding").GetComponent<AudioSource>().Play();
		}
	}
	}
