/*
 * When a Bus-tagged collider enters, plays the death animation and sound, then 2.5 s later reports
 * game over and destroys this character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CharacterAnimScript : MonoBehaviour {
    

	void OnTriggerEnter(Collider other)
    {


        if (other.tag.Equals("Bus"))
        {
            gameObject.GetComponent<Animation>().Play("death");
            GameplayScript.gsh.deathsound.Play();
			// Started by name, so renaming DestroyChar breaks this call.
			StartCoroutine ("DestroyChar");
        }

    }


    private IEnumerator DestroyChar()
	{
		yield return new WaitForSeconds (2.5f);
		GameplayScript.gsh.Gameover_HitMan ();
		Destroy (this.gameObject);
	}
    
}
