/*
 * Reacts to the first collision with a cargofall-tagged object through the shared
 * GameplayScript.gsh. If the reward was already used, the level fails with the game-over dialog
 * and ads. Otherwise the cargo is hidden and the rewarded-video dialog is offered.
 */
using UnityEngine;

public class CargoFallScript : MonoBehaviour {

    public void levelFail()
    {
        GameplayScript.gsh.RewardedVideoDialogue_cargofall.SetActive(false);
              GameplayScript.gsh.ShowGameOverDialog();
        StartCoroutine(GameplayScript.gsh.showAds());
    }

    void WatchVideo_CargoFall()
    {
        // For vehicle numbers up to 3, the truck is frozen while the dialog is shown.
        if(GameConstant.vehicleNo <= 3)
        {
            GameplayScript.gsh.truck.GetComponent<Rigidbody>().isKinematic = true;
        }

        GameplayScript.gsh.RewardedVideoDialogue_cargofall.SetActive(true);
        GameplayScript.gsh.drums.SetActive(false);
        GameplayScript.gsh.woodlogs.SetActive(false);
    }

    void OnCollisionEnter(Collision col)
    {
       
        // Setting cargofalls makes later hits ignored until something else clears it.
        if((col.gameObject.tag.Equals("cargofall")) && GameplayScript.gsh.cargofalls == false)
        {
            GameplayScript.gsh.cargofalls = true;
            if (GameplayScript.gsh.afterreward_cargofal)
            {
                levelFail();
            }
            else
            {

                WatchVideo_CargoFall();
            }
        }
    }
}
