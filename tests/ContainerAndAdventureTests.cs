/*
 * Tests for the container and adventure levels, run through the Play and Host helpers. Each test
 * loads its own level and advances simulated time with Host.Run or Host.Step. Results are read
 * from the static fields in Constants and from objects found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ContainerAndAdventureTests
{
    [Fact]
    public void ContainerLevelIsWonOrLostOnceThroughMycontrols()
    {
        Play.Level(2);
        mycontrols controls = Play.Find<mycontrols>("Controls");
        // The parking flag is set at once, but the clear menu appears only later: none exists at
        // 0.45 seconds, and the helper waits another 0.6 seconds, about 1.05 in all.
        controls.GameComplete2d();
        Assert.True(Constants.isParkingComplete);
        Host.Run(0.45f);
        Assert.Null(GameObject.Find("LevelClearMenu(Clone)"));
        // After the first win, both a repeated win and a loss must be ignored, so only the clear
        // menu may appear.
        controls.GameComplete2d();
        controls.GameOver();
        OnlyMenuAfterHalfASecond("LevelClearMenu(Clone)", "LevelFailedMenu(Clone)");
        Play.Level(2);
        controls = Play.Find<mycontrols>("Controls");
        controls.GameOver();
        controls.GameOver();
        controls.GameComplete2d();
        OnlyMenuAfterHalfASecond("LevelFailedMenu(Clone)", "LevelClearMenu(Clone)");
    }

    // Exactly one of the shown menu, and none of the other.
    static void OnlyMenuAfterHalfASecond(string shown, string other)
    {
        Host.Run(0.6f);
        Assert.Null(GameObject.Find(other));
        Assert.NotNull(GameObject.Find(shown));
        // Destroying the found menu and stepping once must leave no menu behind; a second spawned
        // copy would still be found by the last check.
        Object.Destroy(GameObject.Find(shown));
        Host.Step();
        Assert.Null(GameObject.Find(shown));
    }

    [Fact]
    public void AdventureStartMakesTheCharactersRiderThePlayerWithItsStatsAndCoinSound()
    {
        Play.Menus();
        PlayerPrefs.SetInt("Character1Speed", 2);
        PlayerPrefs.SetInt("Character1Brake", 2);
        Play.Enter(4, 0, 1);
        GameObject rider = Play.Player;
        // Third argument 1 keeps only the second character's rider, Biker2. The stored Speed of 2
        // is expected to give speed 200, and Brake 2 a drag of 5.
        Assert.Equal("Biker2", rider.name);
        Assert.True(GameObject.Find("Biker1") == null && GameObject.Find("Biker3") == null);
        Assert.Equal(200f, rider.GetComponent<Motorcycle_Controller>().speed);
        Assert.Equal(5f, Constants.mydrag);
        Assert.Same(Play.Find<AudioSource>("CoinSound"), Constants.coinsound);
        rider.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
        Host.Step();
        // On the road levels a velocity of 10 reads as 27, but here the shared speed stays 0 and
        // the label stays empty.
        Assert.Equal(0f, Constants.speed);
        Assert.Equal("", Play.Find<Text>("Speed").text);
        Play.Touch("Coin");
        Assert.True(Constants.coinsound.isPlaying);
    }

    [Fact]
    public void SeaSplashesAndStopsTheCameraThenCostsALifeWithoutGameOver()
    {
        Play.Level(4);
        GameObject rider = Play.Player;
        Play.Touch("Sea");
        // In this mode a sea fall costs a life instead of ending the run: isGameOver stays false,
        // while the camera stops and seaonce is cleared.
        Assert.True(Constants.stopcamera && !Constants.isGameOver && !Constants.seaonce);
        Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
        Host.Run(2.1f);
        // By 2.1 seconds the old rider is gone and the third heart is hidden. Without a
        // checkpoint, the new biker1 clone stands at a fixed spot.
        Assert.True(rider == null);
        Assert.False(GameManager.Instance.Heart[2].activeSelf);
        Assert.Equal(new Vector3(-129.6248f, 42.53866f, -112.25f), GameObject.Find("biker1(Clone)").transform.position);
        Host.Run(1f);
        Assert.Null(GameObject.Find("LevelFailedMenu(Clone)"));
    }

    [Fact]
    public void RespawnResetsPlankAndDoorThenANewRiderAppearsAboveTheCheckpointUntilThreeLivesAreGone()
    {
        Play.Menus();
        PlayerPrefs.SetInt("Character0Speed", 3);
        Play.Enter(4);
        Transform plank = GameObject.FindGameObjectWithTag("plank").transform, door = GameObject.Find("door").transform;
        Play.Touch("planktrigger");
        iTween.RotateBy(door.gameObject, iTween.Hash("z", 0.5f, "delay", 0f, "speed", 90f));
        Host.Run(1f);
        Assert.True(plank.eulerAngles.z > 0f && door.eulerAngles.z > 0f);
        Play.Touch("Checkpoint");
        Play.Touch("Sea");
        // The sea resets plank and door to zero at once, and the check 0.5 seconds later shows
        // that their rotations do not resume.
        Assert.Equal(0f, plank.eulerAngles.z);
        Assert.Equal(0f, door.eulerAngles.z);
        Host.Run(0.5f);
        Assert.Equal(0f, plank.eulerAngles.z + door.eulerAngles.z);
        Host.Run(1.6f);
        GameObject rider = GameObject.Find("biker1(Clone)");
        // The respawned rider sits two units above the stored checkpoint position. It keeps the
        // biker1 tag for about a second before becoming the Player, and Speed 3 gives it speed
        // 300.
        Assert.Equal(Constants.biketransform + new Vector3(0f, 2f, 0f), rider.transform.position);
        Assert.True(Constants.seaonce && !Constants.stopcamera);
        Assert.Equal("biker1", rider.tag);
        Host.Run(1f);
        Assert.Equal("Player", rider.tag);
        Assert.Equal(300f, rider.GetComponent<Motorcycle_Controller>().speed);
        // Falls two and three use up the remaining hearts; each waits 3.1 seconds so that the
        // previous respawn has finished.
        for (int fall = 2; fall <= 3; fall++)
        {
            Play.Touch("Sea");
            Host.Run(3.1f);
        }
        Assert.DoesNotContain(GameManager.Instance.Heart, heart => heart.activeSelf);
        Assert.Equal(0, Constants.heartcount);
    }
}
