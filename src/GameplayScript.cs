using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's own state and dialogs; other scripts reach it through gsh.
/// </summary>
public class GameplayScript : MonoBehaviour
{
    public static GameplayScript gsh;

    public GameObject truck;
    public GameObject drums;
    public GameObject woodlogs;
    public GameObject RewardedVideoDialogue_cargofall;
    public GameObject GameOverDialog, ObjectiveDialog, NotEnoughCashDialog;
    public GameObject controls;
    public AudioSource deathsound, checkpointSound;
    public Text objectiveText;
    public Image GasFiller;
    public float totalTime;
    public bool IsGameStarted, cargofalls, afterreward_cargofal;

    void Awake()
    {
        gsh = this;
        ConsoliAds.onRewardedVideoAdShownEvent += videoAdShown;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= videoAdShown;
    }

    void Update()
    {
        // CarDustParticle, DashBoardControls and DropPassenger read the driven vehicle's speed here.
        PlayerPrefs.SetFloat("CarSpeed", truck.GetComponent<Rigidbody>().velocity.magnitude);
    }

    public void HideControls()
    {
        controls.SetActive(false);
    }

    public void ShowGameOverDialog()
    {
        HideControls();
        GameOverDialog.SetActive(true);
    }

    public void Gameover_HitMan()
    {
        PlayerPrefs.SetInt("hitWithMan", 1);
        ShowGameOverDialog();
    }

    public void ShowObjectiveDialog()
    {
        ObjectiveDialog.SetActive(true);
    }

    public void NotEnoughCashDialgueActive()
    {
        NotEnoughCashDialog.SetActive(true);
    }

    public IEnumerator showAds()
    {
        yield return new WaitForSeconds(1);
        ConsoliGSSUtills.showInterstitial();
    }

    /// <summary>
    /// The cargo-fall dialog's watch button.
    /// </summary>
    public void watchVideo()
    {
        ConsoliGSSUtills.showRewardedVideo();
    }

    /// <summary>
    /// The level goes on after the cargo-fall video; a second fall then ends it.
    /// </summary>
    public void videoAdShown()
    {
        if (RewardedVideoDialogue_cargofall.activeSelf)
        {
            RewardedVideoDialogue_cargofall.SetActive(false);
            drums.SetActive(true);
            woodlogs.SetActive(true);
            truck.GetComponent<Rigidbody>().isKinematic = false;
            cargofalls = false;
            afterreward_cargofal = true;
        }
    }
}
