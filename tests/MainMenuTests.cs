using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void StartPlaysMusicOnceShowsSavedSettingsAndLogsScreen()
    {
        Play.Fresh();
        PlayerPrefsManager.SetMusicStatus(false);
        Play.Open(0);
        Host.Run(0.1f);
        AudioSource music = Play.Find<AudioSource>("Music");
        Assert.True(music.isPlaying && music.loop && music.mute);
        MainMenuHandler menu = Play.Find<MainMenuHandler>("MainMenu(Clone)");
        Assert.Equal("musicOffSprite", menu.musicButton.GetComponent<Image>().sprite.name);
        Assert.Equal("sfxOnSprite", menu.sfxButton.GetComponent<Image>().sprite.name);
        Assert.Contains("screen MainMenu MenuScreen", FirebaseAnalytics.Calls);
        string again = Play.Output(() =>
        {
            Object.Instantiate(Resources.Load("Menu/MainMenu"));
            Host.Step();
        });
        Assert.DoesNotContain("plays Music", again);
    }
}
