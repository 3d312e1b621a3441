/*
 * Drives the level selection screen. On start it reads the current and unlocked level counts from
 * PlayerPrefs and hides the matching lock icons. A rewarded video callback, subscribed in Awake
 * and removed in OnDisable, unlocks one more level and reloads the scene so the locks refresh. A
 * level button stores its number as the current level and opens the vehicle screen. Back returns
 * to the main menu.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{

    public GameObject[] Locks;
    public AudioSource buttonClickSound, MM;
    public GameObject loading;
    public GameObject MainMenuScreen, LSSScreen, VehicleScreen;
    public GameObject vehiclestuff;
    public GameObject menuLiveData;
    public int currentLevel, totalLevelsUnlocked, selectedlevel;


    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= videoAdShown;
    }
    void Awake()
    {

        ConsoliAds.onRewardedVideoAdShownEvent += videoAdShown;
    }
    void Start()
    {

        if (PlayerPrefTags.isSoundOn)
        {
            MM.Play();
        }

        currentLevel = PlayerPrefs.GetInt(GameConstant.currentLevelpref, 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
        // With 3 levels unlocked this gives 2. LevelButtonClicked overwrites it.
        selectedlevel = totalLevelsUnlocked - 1;


        // Checking Locks.Length keeps a large saved count from indexing past the array.
        for (int i = 0; i < totalLevelsUnlocked && i < Locks.Length; i++)
        {
            Locks[i].SetActive(false);
        }
        print("Total Levels unlocked : " + totalLevelsUnlocked);


    }
    public void watchVideo()
    {
        ConsoliGSSUtills.showRewardedVideo();
    }
    public void videoAdShown()
    {
        Debug.Log(currentLevel + 1);
        // The stored count is read here rather than the field, and it is not capped.
        int Level = PlayerPrefs.GetInt(GameConstant.unlockLevelsPref, 1);
        Level += 1;
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, Level);

        Debug.Log(Level);
        // Reloading the scene reruns Start, which hides the newly unlocked lock.
        Application.LoadLevel("LevelSelection");
        Debug.Log(Level);

    }

    public void BackButtonClicked()
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        menuLiveData.SetActive(true);
        MainMenuScreen.SetActive(true);
        LSSScreen.SetActive(false);
    }

    public void LevelButtonClicked(int levelno)
    {
        if (PlayerPrefTags.isMusicOn)
        {
            buttonClickSound.Play();
        }
        selectedlevel = levelno;

        PlayerPrefs.SetInt(GameConstant.currentLevelpref, selectedlevel);
        vehiclestuff.SetActive(true);
        LSSScreen.SetActive(false);
        VehicleScreen.SetActive(true);
    }


}
