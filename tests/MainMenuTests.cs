/*
 * Tests for the main menu prefab and the managers it starts: audio settings, the settings
 * drop-down, scene reloads, navigation, Facebook sharing, Play Games reporting, Firebase analytics
 * and ads. Each test starts from Play.Menus or Play.Fresh. Output written by the game is captured
 * with Play.Output and searched for fixed phrases. Service calls are read back from the test
 * doubles' recorded lists.
 */
using System.Linq;
using System.Threading;
using Facebook.Unity;
using Firebase.Analytics;
using Firebase.Messaging;
using GooglePlayGames;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// Looks the menu up again on each call, because the tests destroy it and create new copies.
    /// </summary>
    static MainMenuHandler Menu() { return Play.Find<MainMenuHandler>("MainMenu(Clone)"); }

    static string Sprite(GameObject button) { return button.GetComponent<Image>().sprite.name; }

    [Fact]
    public void StartPlaysMusicOnceShowsSavedSettingsAndLogsScreen()
    {
        Play.Fresh();
        PlayerPrefsManager.SetMusicStatus(false);
        Play.Open(0);
        AudioSource music = Play.Find<AudioSource>("Music");
        // With music saved as off, the track still starts looping but muted, so the saved setting
        // alone decides whether it is heard.
        Assert.True(music.isPlaying && music.loop && music.mute);
        Assert.Equal("musicOffSprite", Sprite(Menu().musicButton));
        Assert.Equal("sfxOnSprite", Sprite(Menu().sfxButton));
        Assert.Contains("screen MainMenu MenuScreen", FirebaseAnalytics.Calls);
        // A second menu instance must not start the music again; the captured output of its first
        // frame is searched for the play message.
        string again = Play.Output(() =>
        {
            Object.Instantiate(Resources.Load("Menu/MainMenu"));
            Host.Step();
        });
        Assert.DoesNotContain("plays Music", again);
    }

    [Fact]
    public void MusicAndSfxButtonsFlipTheSavedSettingSpriteAndSound()
    {
        Play.Menus();
        MainMenuHandler menu = Menu();
        menu.MusicButton();
        menu.SfxButton();
        Assert.False(PlayerPrefsManager.GetMusicStatus() || PlayerPrefsManager.GetSfxStatus());
        Assert.Equal("musicOffSprite", Sprite(menu.musicButton));
        Assert.Equal("sfxOffSprite", Sprite(menu.sfxButton));
        Assert.True(Play.Find<AudioSource>("Music").mute);
        // Turning music back on only unmutes it. Because sfx is now off, the button click plays no
        // sound either.
        Assert.DoesNotContain("plays", Play.Output(menu.MusicButton));
        Assert.False(Play.Find<AudioSource>("Music").mute);
        Object.Destroy(menu.gameObject);
        // A fresh menu must read the stored settings, showing music on and sfx off.
        Object.Instantiate(Resources.Load("Menu/MainMenu"));
        Host.Step();
        Assert.Equal("musicOnSprite", Sprite(Menu().musicButton));
        Assert.Equal("sfxOffSprite", Sprite(Menu().sfxButton));
        // Turning sfx on plays the button sound, so the click is heard as soon as the setting
        // allows it.
        Assert.Contains("plays DefaultButtonSfx", Play.Output(() => { Menu().SfxButton(); }));
    }

    [Fact]
    public void SettingDropDownShowsSignOutOnlyForSignedInServicesAndStartsClosedInANewMenu()
    {
        Play.Menus();
        FB.LogOut();
        // Waiting 3.1 seconds lets Play Games finish its delayed sign-in. After that the Google
        // sign-out button is shown, while the Facebook one stays hidden after the logout.
        Host.Run(3.1f);
        MainMenuHandler menu = Menu();
        menu.SettingDropDownButton();
        Assert.True(menu.musicButton.activeSelf && menu.sfxButton.activeSelf && menu.GLoggedOutButton.activeSelf);
        Assert.False(menu.FLoggedOutButton.activeSelf);
        menu.SettingDropDownButton();
        Assert.False(menu.musicButton.activeSelf || menu.sfxButton.activeSelf || menu.GLoggedOutButton.activeSelf);
        // This leaves the drop-down open. The new menu must still start closed, so a single press
        // opens it.
        menu.SettingDropDownButton();
        Object.Destroy(menu.gameObject);
        Object.Instantiate(Resources.Load("Menu/MainMenu"));
        Host.Step();
        Menu().SettingDropDownButton();
        Assert.True(Menu().musicButton.activeSelf);
    }

    [Fact]
    public void MenuSceneLoadedAgainKeepsOneOfEachManagerAndSignsInOnce()
    {
        Play.Menus();
        Host.Run(3.1f);
        Play.Open(0);
        // Reloading scene 0 must not sign in a second time.
        Assert.DoesNotContain("Sign-in", Play.Output(() => Host.Run(3.1f)));
        foreach (string name in new[] { "AudioManager", "FirebaseManager", "PlayGamesManager", "FacebookManager", "AdsManager" })
        {
            // Destroying one object by each name and finding none afterwards proves that only one
            // copy of each manager exists.
            Object.Destroy(GameObject.Find(name));
            Host.Step();
            Assert.Null(GameObject.Find(name));
        }
    }

    [Fact]
    public void PlayButtonOpensModeSelectionAndClosesTheMainMenu()
    {
        Play.Menus();
        Assert.Contains("plays PlayButtonSfx", Play.Output(Menu().PlayButton));
        Host.Step();
        Assert.NotNull(GameObject.Find("ModeSelection(Clone)"));
        Assert.Null(GameObject.Find("MainMenu(Clone)"));
    }

    [Fact]
    public void MoreGamesPrivacyPolicyAndBackKeyAskTheApplication()
    {
        Play.Menus();
        Menu().MoreGames();
        Menu().PrivacyPolicy();
        // The store search and the privacy page are expected to open in this order.
        Assert.Equal(new[] { "market://search?q=pub:Example+Studio", "http://studio.example/privacy.html" }, Application.OpenedURLs);
        Assert.False(Application.QuitRequested);
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void FacebookShareLogsInFirstAndPaysTheBonusOnce()
    {
        Play.Menus();
        FB.LogOut();
        Menu().FacebookButton();
        Assert.True(FB.IsLoggedIn);
        Assert.Equal(2000, PlayerPrefsManager.AvailableCredit);
        Assert.False(PlayerPrefsManager.FacebookShareDone);
        Assert.Equal("Bonus of 2000$ Recieved", InfoPopup.instance.GetComponentInChildren<Text>().text);
        // A second share while logged in must not add to the 2000 already credited.
        Menu().FacebookButton();
        Assert.Equal(2000, PlayerPrefsManager.AvailableCredit);
        Menu().FBLogOut();
        Assert.False(FB.IsLoggedIn);
    }

    [Fact]
    public void RefusedLoginOrCancelledSharePaysNothing()
    {
        Play.Menus();
        FB.LogOut();
        FB.RefuseNextLogin = true;
        Assert.Contains("User cancelled login", Play.Output(Menu().FacebookButton));
        FB.CancelNextShare = true;
        // Neither the refused login nor the cancelled share may credit anything, so the balance
        // stays 0.
        Assert.Contains("ShareLink Error", Play.Output(Menu().FacebookButton));
        Assert.Equal(0, PlayerPrefsManager.AvailableCredit);
        Assert.True(PlayerPrefsManager.FacebookShareDone);
    }

    [Fact]
    public void PlayGamesSignsInAfterThreeSecondsAndReportsOnlyWhileSignedIn()
    {
        Play.Menus();
        PlayGamesManager games = PlayGamesManager.instance;
        Host.Run(2.9f);
        // These reports happen at 2.9 seconds, before the sign-in at about 3 seconds. They must be
        // dropped, which the empty lists checked after sign-in confirm.
        games.UpdateLeaderboardScore(500);
        games.UnlockAchieevment(Constants.Achievment_JhonyUnlocked);
        Assert.False(games.IsloggedIn());
        Host.Run(0.2f);
        Assert.True(games.IsloggedIn());
        Assert.Empty(PlayGamesPlatform.Instance.Achievements);
        Assert.Empty(PlayGamesPlatform.Instance.Scores);
        games.UpdateLeaderboardScore(500);
        games.UpdateLeaderboardScore(300);
        // Posting 300 after 500 leaves 500 on the leaderboard.
        Assert.Equal(500, PlayGamesPlatform.Instance.Scores[Constants.LeaderBoard_Key]);
        // The unknown name adds no achievement.
        foreach (string name in new[] { "Jhony", "Ashley", "Nobody" })
            games.UpdateCharactoerAchivements(name);
        for (int mode = 0; mode <= 5; mode++)
        {
            games.UpdateModeAchivements(mode);
            games.UpdateLevelsAchivements(mode);
        }
        // The eleven ids expected are two character unlocks, four mode unlocks and five mode
        // champions. Mode 5 adds none, and each is reported at 100.
        string[] ids = { Constants.Achievment_JhonyUnlocked, Constants.Achievment_AshleyUnlock, Constants.Achievment_SkyModeUnlocked,
            Constants.Achievment_ContainerModeUnlocked, Constants.Achievment_WaterModeUnlocked, Constants.Achievment_AdventureModeUnlocked,
            Constants.Achievment_ClassicModeChampion, Constants.Achievment_SkyModeChampion, Constants.Achievment_ContainerModeChampion,
            Constants.Achievment_WaterModeChampion, Constants.Achievment_AdventureModeChampion };
        Assert.Equal(ids.OrderBy(i => i), PlayGamesPlatform.Instance.Achievements.Keys.OrderBy(i => i));
        Assert.All(PlayGamesPlatform.Instance.Achievements.Values, p => Assert.Equal(100, p));
        Menu().GLogOut();
        Assert.False(games.IsloggedIn());
        // Opening the leaderboard after sign-out signs in again first, so the captured output
        // already shows the posted 500.
        Assert.Contains("leaderboards: " + Constants.LeaderBoard_Key + " 500", Play.Output(Menu().ShowLeaderBoard));
        Assert.True(games.IsloggedIn());
        Assert.Contains("achievements: ", Play.Output(Menu().ShowAchivements));
    }

    [Fact]
    public void FirebaseSetsUpOnceAvailableLogsEventsAndDetachesOnDestroy()
    {
        Play.Menus();
        FirebaseManager firebase = FirebaseManager.instance;
        // Setup runs asynchronously, so the test polls for up to five seconds until the manager is
        // subscribed twice and token registration is on.
        Assert.True(SpinWait.SpinUntil(() => FirebaseMessaging.Subscribers.Count(s => ReferenceEquals(s, firebase)) == 2 && FirebaseMessaging.TokenRegistrationOnInitEnabled, 5000));
        Assert.Contains("session timeout 00:30:00", FirebaseAnalytics.Calls);
        Assert.Contains("collection True", FirebaseAnalytics.Calls);
        Assert.Contains("user property sign_up_method=Google", FirebaseAnalytics.Calls);
        Assert.Contains("minimum session 00:00:10", FirebaseAnalytics.Calls);
        firebase.LogScreen("Level1");
        firebase.AnalyticsProgress(50);
        firebase.AnalyticsScore();
        firebase.AnalyticsGroupJoin();
        firebase.AnalyticsLevelUp();
        firebase.ResetAnalyticsData();
        // Only the last six recorded calls are compared, which leaves out the setup calls logged
        // earlier.
        Assert.Equal(new[] { "screen Level1 GamePlay", "event progress percent=50", "event post_score score=42", "event join_group group_id=spoon_welders",
            "event level_up level=5 character=mrspoon hit_accuracy=3.14", "reset" }, FirebaseAnalytics.Calls.Skip(FirebaseAnalytics.Calls.Count - 6));
        Object.Destroy(firebase.gameObject);
        Host.Step();
        // Destroying the manager must remove both of its messaging subscriptions.
        Assert.DoesNotContain(FirebaseMessaging.Subscribers, s => ReferenceEquals(s, firebase));
    }

    [Fact]
    public void AdsFetchThenShowAndAVideoFallsBackToAnInterstitial()
    {
        Play.Menus();
        Assert.Equal("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.PublisherId);
        AdsManager ads = AdsManager.Instance;
        // Shows whatever ads were already loaded and throws away the output, so the next video
        // request has nothing left to show.
        Play.Output(() => { ads.ShowVideoAds(); ads.ShowVideoAds(); ads.ShowInstertitialsAds(); });
        Assert.DoesNotContain("Heyzap shows", Play.Output(ads.ShowVideoAds));
        ads.LoadInstertitialsAds();
        // With only an interstitial loaded, a video request falls back to it.
        Assert.Contains("interstitial", Play.Output(ads.ShowVideoAds));
        ads.LoadAllAds();
        Assert.Contains("video", Play.Output(ads.ShowVideoAds));
        Assert.Contains("interstitial", Play.Output(ads.ShowInstertitialsAds));
        ads.LoadVideoAds();
        Assert.True(HZVideoAd.IsAvailable());
        Assert.Contains("mediation test suite", Play.Output(ads.ShowAdsPanel));
    }
}
