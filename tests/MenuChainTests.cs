/*
 * Tests for the menu chain: mode selection, level selection and the loading screen. Helpers write
 * stored progress into PlayerPrefs before opening a menu prefab, then read the chosen mode and
 * level back from Constants and PlayerPrefsManager. The scrolling list moves one entry per Next
 * call, and the mode under it becomes current.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuChainTests
{
    /// <summary>
    /// Opens the main menu, stores the mode and credit, and presses Play. Waiting 0.2 seconds lets
    /// the list scroll to the saved mode.
    /// </summary>
    static ModeSelection OpenModes(int savedMode, int credit = 0)
    {
        Play.Menus();
        PlayerPrefsManager.CurrentMode = savedMode;
        PlayerPrefsManager.AddCredit(credit);
        Play.Find<MainMenuHandler>("MainMenu(Clone)").PlayButton();
        Host.Run(0.2f);
        return ModeSelection.Instance;
    }

    static void Next()
    {
        ListPositionCtrl.Instance.nextContent();
        Host.Step();
    }

    /// <summary>
    /// UnlockLevels0 sets how far mode 0 is unlocked, and LevelStars0_0 sets the stars of its first
    /// level.
    /// </summary>
    static LevelSelection OpenLevels(int unlocked, int current = 0, int firstStars = 0)
    {
        Play.Menus();
        PlayerPrefs.SetInt("UnlockLevels0", unlocked);
        PlayerPrefsManager.CurrentLevel = current;
        PlayerPrefs.SetInt("LevelStars0_0", firstStars);
        Object.Instantiate(Resources.Load("Menu/LevelSelection"));
        Host.Step();
        return Play.Find<LevelSelection>("LevelSelection(Clone)");
    }

    static string Popup() { return InfoPopup.instance.GetComponentInChildren<Text>().text; }

    /// <summary>
    /// Reads the text of a level button face's first child.
    /// </summary>
    static string Label(Transform face) { return face.GetChild(0).GetComponent<Text>().text; }

    [Fact]
    public void ListAdvancesToTheSavedModeThenTheModeUnderTheRayBecomesCurrent()
    {
        ModeSelection menu = OpenModes(2, 700);
        Assert.True(ListPositionCtrl.Instance.settled);
        Assert.Equal(2, Constants.CurrentMode);
        Assert.Equal("Mode2", menu.ModeHighlighter.transform.parent.name);
        Assert.Equal("700$", menu.AvailableCredit.text);
        Assert.True(menu.LockButton.activeSelf);
        Assert.Equal("Price: 1000$", menu.LockButton.GetComponentInChildren<Text>().text);
        // Next steps downward: from mode 2 to mode 1, then to mode 0, which is open and shows no
        // lock button.
        Next();
        Assert.Equal(1, PlayerPrefsManager.CurrentMode);
        Next();
        Assert.Equal(0, Constants.CurrentMode);
        Assert.False(menu.LockButton.activeSelf);
    }

    [Fact]
    public void UnlockButtonBuysTheModeOnlyWithEnoughCredit()
    {
        ModeSelection menu = OpenModes(1, 300);
        // Runs past the three-second Play Games sign-in, so the achievement reported on unlock is
        // recorded.
        Host.Run(3f);
        menu.UnlockButton();
        Assert.Equal("Not Enogh Credit!", Popup());
        Host.Run(1.15f);
        // About 1.15 seconds after it appears, the popup text is partly faded. By 1.35 seconds the
        // popup is hidden.
        Assert.InRange(InfoPopup.instance.GetComponentInChildren<Text>().color.a, 0.3f, 0.7f);
        Host.Run(0.2f);
        Assert.False(InfoPopup.instance.gameObject.activeSelf);
        Assert.Equal(300, PlayerPrefsManager.AvailableCredit);
        Assert.True(menu.LockButton.activeSelf);
        // 300 + 800 = 1100 in credit; buying mode 1 leaves 600, so it costs 500, while mode 2
        // shows a price of 1000.
        PlayerPrefsManager.AddCredit(800);
        menu.UnlockButton();
        Assert.Equal("600$", menu.AvailableCredit.text);
        Assert.Equal(600, PlayerPrefsManager.AvailableCredit);
        Assert.False(menu.LockButton.activeSelf);
        Assert.True(PlayerPrefsManager.GetModeUnlockStatus("Mode1"));
        Assert.Equal(100, PlayGamesPlatform.Instance.Achievements[Constants.Achievment_SkyModeUnlocked]);
    }

    [Fact]
    public void ModeUnlocksOnceThePreviousModeHasEnoughUnlockedLevels()
    {
        ModeSelection menu = OpenModes(0);
        PlayerPrefs.SetInt("UnlockLevels3", 2);
        PlayerPrefs.SetInt("UnlockLevels2", 3);
        // From mode 0 the list wraps to mode 4. Mode 4 stays locked because mode 3 has only 2
        // unlocked levels, while mode 3 opens on its own because mode 2 has 3.
        Next();
        Assert.Equal(4, Constants.CurrentMode);
        Assert.True(menu.LockButton.activeSelf);
        Next();
        Assert.Equal(3, Constants.CurrentMode);
        Assert.False(menu.LockButton.activeSelf);
        Assert.True(PlayerPrefsManager.GetModeUnlockStatus("Mode3"));
    }

    [Fact]
    public void SelectButtonOpensLevelSelectionForUnlockedModesOnly()
    {
        ModeSelection menu = OpenModes(1);
        menu.SelectButton();
        Assert.Equal("Mode Locked!", Popup());
        Next();
        menu.SelectButton();
        Host.Step();
        // Selecting the open mode 0 sets the scene to load to 1 and the mode's character to Jhony
        // before the level selection replaces the mode menu.
        Assert.Equal(1, Constants.scenetoload);
        Assert.Equal("Jhony", Constants.modeSelectedCharacterName);
        Assert.NotNull(GameObject.Find("LevelSelection(Clone)"));
        Assert.Null(GameObject.Find("ModeSelection(Clone)"));
    }

    [Fact]
    public void BackButtonsOpenThePreviousMenu()
    {
        OpenModes(0).BackButton();
        Host.Step();
        Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
        OpenLevels(0).BackButton();
        Host.Step();
        Assert.NotNull(GameObject.Find("ModeSelection(Clone)"));
        Assert.Null(GameObject.Find("LevelSelection(Clone)"));
    }

    [Fact]
    public void LevelSelectionShowsUnlockedLevelsTheirStarsAndTheCurrentLevel()
    {
        // Opens mode 0 with levels 0 to 2 unlocked, level 1 current and two stars on level 0.
        LevelSelection menu = OpenLevels(2, 1, 2);
        Transform first = menu.LevelsArray[0].LevelParentObj.transform, current = menu.LevelsArray[1].LevelParentObj.transform;
        Transform locked = menu.LevelsArray[3].LevelParentObj.transform;
        Assert.Equal("01", Label(first.GetChild(0)));
        // Child 1 of a level face is the lock icon, and children 2 to 4 are the stars; the third
        // star has no sprite.
        Assert.False(first.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.Equal(new[] { "starOnSprite", "starOnSprite", null }, Enumerable.Range(2, 3).Select(i => first.GetChild(0).GetChild(i).GetComponent<Image>().sprite?.name));
        Assert.Equal(1, Constants.CurrentLevel);
        // The highlighter becomes child 0 of the current level, so that level's face moves to
        // child 1.
        Assert.Same(menu.LevelHighlighter.transform, current.GetChild(0));
        Assert.Equal("02", Label(current.GetChild(1)));
        Assert.Equal(-3f, menu.scroll.content.anchoredPosition.x);
        // Level 3 lies beyond the unlocked range, so it shows an empty label and the lock icon.
        Assert.Equal("", Label(locked.GetChild(0)));
        Assert.True(locked.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.Equal(new[] { 60, 90, 120, 150, 180 }, Constants.timePerLevel);
        Assert.Equal("0$", menu.AvailableCreditText.text);
    }

    [Fact]
    public void LevelButtonMakesUnlockedLevelsCurrentAndStartOpensLoading()
    {
        LevelSelection menu = OpenLevels(2);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("2"));
        menu.LevelButton();
        Assert.Equal(2, PlayerPrefsManager.CurrentLevel);
        Assert.Equal("2", menu.LevelHighlighter.transform.parent.name);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("4"));
        menu.LevelButton();
        // Level 4 is refused with a popup, and the current level stays 2.
        Assert.Equal("Level Locked!", Popup());
        Assert.Equal(2, Constants.CurrentLevel);
        menu.StartButton();
        Host.Step();
        Assert.NotNull(GameObject.Find("Loading(Clone)"));
        Assert.Null(GameObject.Find("LevelSelection(Clone)"));
    }

    [Fact]
    public void LoadingShowsProgressUntilTheGameSceneReplacesTheMenus()
    {
        Play.Menus();
        Constants.CurrentMode = 2;
        Constants.CurrentLevel = 0;
        Constants.scenetoload = 3;
        Object.Instantiate(Resources.Load("Menu/Loading"));
        Host.Step();
        Loading loading = Play.Find<Loading>("Loading(Clone)");
        // The first frame shows 0%. On the next frame the text reads 30%, the bar is at 0.3 and
        // the icon has turned to 358 degrees.
        Assert.Equal("0%", loading.loadingProgress.text);
        Host.Step();
        Assert.Equal("30%", loading.loadingProgress.text);
        Assert.Equal(0.3f, loading.loadingBar.fillAmount, 3);
        Assert.Equal(358f, loading.loadingIconCircle.eulerAngles.z, 3);
        Host.Run(0.1f);
        // Within 0.1 seconds the game scene replaces the menus: mode 2 with level index 0 yields
        // Level01. The manager objects and the music survive the scene change.
        Assert.Null(GameObject.Find("Loading(Clone)"));
        Assert.Null(GameObject.Find("EventSystem"));
        Assert.NotNull(GameObject.Find("Level01(Clone)"));
        Assert.True(new[] { "Music", "AudioManager", "FirebaseManager", "PlayGamesManager", "FacebookManager", "AdsManager" }.All(n => GameObject.Find(n) != null));
    }
}
