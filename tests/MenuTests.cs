using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static LevelSelectionScript Menu()
    {
        LevelSelectionScript menu = Scene.Add<LevelSelectionScript>();
        menu.Locks = new[] { Scene.Make(), Scene.Make(), Scene.Make() };
        menu.MM = Scene.Add<AudioSource>();
        menu.buttonClickSound = Scene.Add<AudioSource>();
        menu.MainMenuScreen = Scene.Make("Main", false);
        menu.LSSScreen = Scene.Make("Levels");
        menu.VehicleScreen = Scene.Make("Vehicles", false);
        menu.vehiclestuff = Scene.Make("VehicleStuff", false);
        menu.menuLiveData = Scene.Make("LiveData", false);
        // Locks and music are only checked after this step, so the menu's start-up work has to
        // happen within it.
        Host.Run(0.02f);
        return menu;
    }

    [Fact]
    public void OpeningHidesTheUnlockedLevelsLocksAndPlaysTheMusic()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, 2);
        LevelSelectionScript menu = Menu();
        // A saved count of 2 hides the first two locks and leaves the third.
        Assert.Equal(new[] { false, false, true }, menu.Locks.Select(l => l.activeSelf));
        Assert.True(menu.MM.isPlaying);
    }

    [Theory]
    [InlineData(null, 1)]
    [InlineData(7, 3)]
    public void LocksOpenFromTheDefaultUpToTheArraysEnd(int? unlocked, int open)
    {
        Scene.Fresh();
        // Scene.Fresh clears prefs, so prefs are set after it; a sound setting of 0 keeps the
        // music silent.
        PlayerPrefs.SetInt("isSoundOn", 0);
        if (unlocked.HasValue)
        {
            PlayerPrefs.SetInt(GameConstant.unlockLevelsPref, unlocked.Value);
        }
        LevelSelectionScript menu = Menu();
        Assert.Equal(open, menu.Locks.Count(l => !l.activeSelf));
        Assert.False(menu.MM.isPlaying);
    }

    [Fact]
    public void PickingALevelSavesItAndOpensTheVehicleScreen()
    {
        Scene.Fresh();
        LevelSelectionScript menu = Menu();
        menu.LevelButtonClicked(3);
        Assert.True(menu.buttonClickSound.isPlaying);
        Assert.Equal(3, PlayerPrefs.GetInt(GameConstant.currentLevelpref));
        Assert.True(menu.vehiclestuff.activeSelf && menu.VehicleScreen.activeSelf);
        Assert.False(menu.LSSScreen.activeSelf);
    }

    [Fact]
    public void BackShowsTheMainMenu()
    {
        Scene.Fresh();
        // A music setting of 0 also keeps the button click silent.
        PlayerPrefs.SetInt("isMusicOn", 0);
        LevelSelectionScript menu = Menu();
        menu.BackButtonClicked();
        Assert.False(menu.buttonClickSound.isPlaying);
        Assert.True(menu.menuLiveData.activeSelf && menu.MainMenuScreen.activeSelf);
        Assert.False(menu.LSSScreen.activeSelf);
    }

    [Fact]
    public void ARewardedVideoUnlocksALevelAndReloadsTheMenuWhoseHandlerIsThenGone()
    {
        Scene.Fresh();
        LevelSelectionScript menu = Menu();
        menu.watchVideo();
        // The count was unset and the video leaves it at 2.
        Assert.Equal(2, PlayerPrefs.GetInt(GameConstant.unlockLevelsPref));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // The menu was reloaded, so a second video reaches no handler and the count stays at 2.
        ConsoliGSSUtills.showRewardedVideo();
        Assert.Equal(2, PlayerPrefs.GetInt(GameConstant.unlockLevelsPref));
    }
}
