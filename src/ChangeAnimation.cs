/*
 * Acts by this object's own tag. A "1" trigger makes an entering person climb and, 0.2 s later,
 * walk on paths[1]. A "SetAnim" trigger hides the walking person, shows the next seated copy in
 * armyPersonsTruck1 and flips the handbrake's two children. It then asks the level's
 * ArmySettingInTruck whether the truck may start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ChangeAnimation : MonoBehaviour {
    GameObject ArmyPerson;
    /// <summary>
    /// Static, so it is shared by every instance and indexes armyPersonsTruck1; that array needs an
    /// entry for each arriving person.
    /// </summary>
    public static int armyPersonNumber = 0;
    public SWS.PathManager[] paths;
    public ArmySettingInTruck[] armyScript;
    public GameObject handbrake;
    private int currentLevel;
    public GameObject[] armyPersonsTruck1;
    // Use this for initialization
    void Start () {
        armyPersonNumber = 0 ;
         currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
    }
	
    void OnTriggerEnter(Collider other)
    {
        if(gameObject.tag.Equals("1")&&other.gameObject.tag.Equals("ArmyPerson"))
        {
            // Kept in a field so changePath, run later by Invoke, acts on it; a second person
            // entering within 0.2 s replaces it.
            ArmyPerson = other.gameObject;
           
            ArmyPerson.GetComponent<SWS.splineMove>().enabled = false;
            ArmyPerson.GetComponent<Animation>().Play("climb");
            Invoke("changePath", 0.2f);
           
           
        }

        if (gameObject.tag.Equals("SetAnim") && other.gameObject.tag.Equals("ArmyPerson"))
        {

            other.gameObject.GetComponent<SWS.splineMove>().enabled = false;
            armyPersonsTruck1[armyPersonNumber].SetActive(true);
            armyPersonNumber++;
            other.gameObject.GetComponent<Animation>().Stop("walk");
            handbrake.transform.GetChild(0).gameObject.SetActive(true);
            handbrake.transform.GetChild(1).gameObject.SetActive(false);


            // This must come before startTruck: countActive counts active people, so this person
            // has to be inactive already for the count to reach 0.
            other.gameObject.SetActive(false);
            // currentLevel counts from 1 and selects armyScript[currentLevel - 1].
            armyScript[currentLevel-1].startTruck();
          
            
        }

    }

    

    IEnumerator DeactivateAfter(GameObject person, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        person.SetActive(false);
    }

    void changePath()
    {



        ArmyPerson.GetComponent<Animation>().Stop("climb");
        // Every climbing person is switched to paths[1] at speed 1.
        ArmyPerson.GetComponent<SWS.splineMove>().SetPath(paths[1]);
        ArmyPerson.GetComponent<SWS.splineMove>().enabled = true;
        ArmyPerson.GetComponent<SWS.splineMove>().speed = 1f;
        ArmyPerson.GetComponent<Animation>().Play("walk");
        

    }

}
