/*
 * Tests for the road levels: vehicle setup from stored character stats, pickups, hazards,
 * checkpoints, vehicle swaps, pause and the HUD controls. Each test enters a level through Play.
 * It then drives the vehicle by setting its rigidbody, touching tagged triggers or pressing
 * InputControls buttons. Results are read from Constants, the player object and the camera.
 */
using System;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class RoadLevelTests
{
    static InputControls Controls() { return Play.Find<InputControls>("HudMenu"); }

    static GameObject Camera() { return GameObject.FindGameObjectWithTag("MainCamera"); }

    [Fact]
    public void LevelStartPlacesTheStartingVehicleWithTheCharactersRiderAndStats()
    {
        Play.Menus();
        PlayerPrefsManager.SetMusicStatus(false);
        PlayerPrefs.SetInt("Character1Acceleration", 2);
        PlayerPrefs.SetInt("Character1Brake", 3);
        PlayerPrefs.SetInt("Character1Speed", 4);
        // Sets game over and shows a video ad beforehand, so the checks below prove that entering
        // a level clears the flag and loads ads again.
        Constants.isGameOver = true;
        HZVideoAd.Show();
        // Level index 2 yields Level03. With the third argument 1, rider child 1 is the only one
        // shown.
        Play.Enter(0, 2, 1);
        Assert.NotNull(GameObject.Find("Level03(Clone)"));
        GameObject bike = Play.Player;
        Assert.Equal("Motorbike1", bike.name);
        Assert.Equal(new Vector3(121f, 39.33f, 28.13f), bike.transform.position);
        Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => bike.transform.GetChild(i).gameObject.activeSelf));
        BikeControl.BikeSetting stats = bike.GetComponent<BikeControl>().bikeSetting;
        // Acceleration 2 is expected to give bike power 1000, Brake 3 gives 36000, and Speed 4
        // gives a limit of 560. The swap test below gets 280 for Speed 2, which is 140 per point.
        Assert.Equal(new[] { 1000f, 36000f, 560f }, new[] { stats.bikePower, stats.brakePower, stats.LimitForwardSpeed });
        // Music stored as off shows up here as a listener volume of zero.
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Constants.heartcount == 3 && !Constants.isGameOver && Constants.seaonce);
        Assert.True(HZVideoAd.IsAvailable());
        bike.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
        Host.Step();
        // A velocity of 10 along z is expected to read as a speed of 27.
        Assert.Equal(27f, Constants.speed, 3);
        Play.Enter(1, 10);
        // Level 10 of mode 1 starts at another fixed spot, facing 90 degrees.
        Assert.Equal(new Vector3(4.4f, 10.75f, 4.21f), Play.Player.transform.position);
        Assert.Equal(90f, Play.Player.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void CarStartsWithCarStatsAndItsPoliceLightsToggle()
    {
        // The shared table is restored in finally even if loading throws, so other tests still see
        // 0 for level 4.
        Constants.startingCarPerLevel[4] = 2;
        try
        {
            Play.Level(0, 4);
        }
        finally
        {
            Constants.startingCarPerLevel[4] = 0;
        }
        RCC_CarControllerV3 car = Play.Player.GetComponent<RCC_CarControllerV3>();
        Assert.Equal(new Vector3(116.88f, 39.5f, -57f), car.transform.position);
        Assert.Equal(new[] { 4500f, 2500f, 240f }, new[] { car.engineTorque, car.brake, car.maxspeed });
        Controls().PoliceLightSwitch();
        Assert.True(car.GetComponent<PoliceLights>().activeLight);
        Controls().PoliceLightSwitch();
        Assert.False(car.GetComponent<PoliceLights>().activeLight);
    }

    [Fact]
    public void CoinAddsScoreAndCreditPlaysItsSoundAndGoes()
    {
        Play.Level(0);
        int coins = GameObject.FindGameObjectsWithTag("Coin").Length;
        Play.Touch("Coin");
        Assert.Equal("$100", Play.Find<Text>("Score").text);
        Assert.Equal(100, PlayerPrefsManager.AvailableCredit);
        Assert.Equal(coins - 1, GameObject.FindGameObjectsWithTag("Coin").Length);
        // Collecting the coin also spawns a wind effect.
        Assert.NotNull(GameObject.Find("wind(Clone)"));
        Assert.True(Play.Find<AudioSource>("CoinSound").isPlaying);
    }

    [Fact]
    public void ParkingWinsOnceAndLaterHazardsChangeNothing()
    {
        Play.Level(0);
        GameObject hud = GameObject.FindGameObjectWithTag("HudMenu");
        Play.Touch("ParkingLot");
        Host.Run(0.5f);
        Assert.True(Play.Player.GetComponent<Rigidbody>().isKinematic);
        Assert.False(hud.activeSelf);
        Assert.NotNull(GameObject.Find("LevelClearMenu(Clone)"));
        // After the level is cleared, the sea must neither end the game nor splash.
        Play.Touch("Sea");
        Assert.False(Constants.isGameOver);
        Assert.Null(GameObject.Find("WaterSplash(Clone)"));
    }

    [Fact]
    public void SeaStopsTheCameraSplashesAndLosesTheLevelThenNothingElseActs()
    {
        Play.Level(0);
        Play.Touch("Sea");
        Assert.True(Constants.stopcamera && Constants.isGameOver);
        Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
        Vector3 seen = Camera().transform.position;
        // Touching the coin only gives the scene time to run; the camera must stay where it
        // stopped.
        Play.Touch("Coin");
        Assert.Equal(seen, Camera().transform.position);
        // The failed menu appears between 0.7 and 0.9 seconds after the fall, and the HUD is
        // removed.
        Host.Run(0.7f);
        Assert.Null(GameObject.Find("LevelFailedMenu(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("LevelFailedMenu(Clone)"));
        Assert.Null(GameObject.FindGameObjectWithTag("HudMenu"));
        // A later hurdle must not add a second failed menu; destroying the one found and stepping
        // must leave none.
        Play.Touch("Hurdle");
        Host.Run(0.5f);
        UnityEngine.Object.Destroy(GameObject.Find("LevelFailedMenu(Clone)"));
        Host.Step();
        Assert.Null(GameObject.Find("LevelFailedMenu(Clone)"));
    }

    [Fact]
    public void WaterAndHurdleLoseTheLevelTheHurdleSooner()
    {
        Play.Level(0);
        Play.Touch("Hurdle");
        // A hurdle shows the failed menu within 0.4 seconds. Water needs between 0.4 and 0.9
        // seconds and makes no splash.
        Host.Run(0.4f);
        Assert.NotNull(GameObject.Find("LevelFailedMenu(Clone)"));
        Play.Level(0);
        Play.Touch("water");
        Assert.True(Constants.isGameOver);
        Host.Run(0.4f);
        Assert.Null(GameObject.Find("LevelFailedMenu(Clone)"));
        Host.Run(0.5f);
        Assert.NotNull(GameObject.Find("LevelFailedMenu(Clone)"));
        Assert.Null(GameObject.Find("WaterSplash(Clone)"));
    }

    [Fact]
    public void CheckpointTurnsGreenAndKeepsTheRespawnPoint()
    {
        Play.Level(0);
        Play.Touch("Checkpoint");
        Assert.Equal(Color.green, Play.Find<Renderer>("Mesh").material.color);
        Assert.True(Constants.checkpointtaken);
        // The respawn point stored in Constants is the checkpoint's own position.
        Assert.Equal(GameObject.FindGameObjectWithTag("Checkpoint").transform.position, Constants.biketransform);
    }

    [Fact]
    public void SwapTriggersChangeTheVehicleOnceCarryingPlaceSpeedGearRidersAndStats()
    {
        Play.Menus();
        PlayerPrefs.SetInt("Character0Speed", 2);
        Play.Enter(0);
        GameObject first = Play.Player;
        // Placing the moving bike on the trigger and stepping once makes the swap happen.
        first.transform.position = GameObject.FindGameObjectWithTag("Bike2Trigger").transform.position;
        first.GetComponent<Rigidbody>().velocity = new Vector3(10f, 0f, 0f);
        Host.Step();
        GameObject second = Play.Player;
        Assert.Equal("Motorbike2", second.name);
        Assert.False(first.activeSelf);
        // The new bike takes over position and velocity. The old one is deactivated, the trigger
        // disappears and an ice effect spawns.
        Assert.Equal(first.transform.position, second.transform.position);
        Assert.Equal(new Vector3(10f, 0f, 0f), second.GetComponent<Rigidbody>().velocity);
        Assert.NotNull(GameObject.Find("FXIce(Clone)"));
        Assert.Null(GameObject.FindGameObjectWithTag("Bike2Trigger"));
        Assert.Equal(2, second.GetComponent<BikeControl>().currentGear);
        Assert.Equal(280f, second.GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed);
        // Character 0 shows rider child 0, and the second bike starts in gear 2.
        Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(i => second.transform.GetChild(i).gameObject.activeSelf));
        second.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        Play.Touch("CarTrigger");
        Assert.Equal("PoliceCar", Play.Player.name);
        // With Speed 2 the police car gets 480, twice the 240 seen in the car test where no Speed
        // is stored.
        Assert.Equal(480f, Play.Player.GetComponent<RCC_CarControllerV3>().maxspeed);
    }

    [Theory]
    [InlineData(0, typeof(FollowTarget))]
    [InlineData(1, typeof(SmoothFollow))]
    public void SwapStopsTheModesFollowScript(int mode, Type follow)
    {
        Play.Level(mode);
        // Only the follow script used in the level's mode is left enabled. After the swap, the
        // camera must not move.
        foreach (Behaviour script in new Behaviour[] { Camera().GetComponent<FollowTarget>(), Camera().GetComponent<SmoothFollow>(), Camera().GetComponent<SmooothFollow>() })
            script.enabled = script.GetType() == follow;
        Play.Touch("Bike2Trigger");
        Vector3 seen = Camera().transform.position;
        Play.Touch("Coin");
        Assert.Equal("Motorbike2", Play.Player.name);
        Assert.Equal(seen, Camera().transform.position);
    }

    [Fact]
    public void PlankTriggerTurnsThePlank()
    {
        Play.Level(0);
        Play.Touch("planktrigger");
        Host.Run(0.4f);
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("plank").transform.eulerAngles.z);
        Host.Run(1.2f);
        // The plank is still flat at 0.4 seconds and has turned 90 degrees by 1.6.
        Assert.Equal(90f, GameObject.FindGameObjectWithTag("plank").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void PauseStopsTimeAndHidesTheHudUntilShownAgain()
    {
        Play.Level(0);
        GameObject hud = GameObject.FindGameObjectWithTag("HudMenu");
        hud.GetComponent<HudMenuHandler>().PauseGame();
        Assert.True(Constants.isGamePause);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(hud.activeSelf);
        Assert.NotNull(GameObject.Find("PauseMenu(Clone)"));
        GameManager.Instance.ShowHudMenu();
        Assert.True(hud.activeSelf);
    }

    [Fact]
    public void ThrottleBrakeAndSteeringRampWhilePressedAndDropWhenLetGo()
    {
        Play.Level(0);
        InputControls controls = Controls();
        controls.BikeAccelForward();
        controls.BikeAccelBackward();
        controls.BikeSteerLeft();
        controls.BikeLeftPress();
        Host.Run(0.25f);
        // Each input ramps about 2 units per second while held: 0.5 at 0.25 seconds and clamped at
        // 1 by 0.55. Reverse and left steering count negative.
        Assert.Equal(new[] { 0.5f, -0.5f, -0.5f }, new[] { Constants.accelInput, Constants.reverseInput, Constants.steeringInput }.Select(v => (float)Math.Round(v, 3)));
        Host.Run(0.3f);
        Assert.Equal(new[] { 1f, -1f, -1f }, new[] { Constants.accelInput, Constants.reverseInput, Constants.steeringInput });
        Assert.True(Constants.left);
        controls.BikeAccelFwdStop();
        controls.BikeAccelBackStop();
        controls.BikeSteerStop();
        controls.BikeLeftRightStop();
        // After release the inputs must be zero again within two frames at 60 per second.
        Host.Run(2f / 60f);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { Constants.accelInput, Constants.reverseInput, Constants.steeringInput });
        Assert.False(Constants.left);
        controls.BikeSteerRight();
        controls.BikeRightPress();
        Host.Run(0.25f);
        Assert.Equal(0.5f, Constants.steeringInput, 3);
        Assert.True(Constants.right);
    }

    [Fact]
    public void SpeedometerShowsTheSpeedAndClampsTheNeedleToHalfATurn()
    {
        Play.Level(0);
        InputControls controls = Controls();
        Rigidbody body = Play.Player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0f, 0f, 10f);
        Host.Step();
        Assert.Equal("27", controls.speedText.text);
        // At speed 27 the needle stands at 333 degrees. A velocity of 100 would pass the limit, so
        // the needle is held at 180.
        Assert.Equal(333f, controls.tachometerNeedle.transform.localRotation.eulerAngles.z, 2);
        body.velocity = new Vector3(0f, 0f, 100f);
        Host.Step();
        Assert.Equal(180f, controls.tachometerNeedle.transform.localRotation.eulerAngles.z, 2);
    }

    [Fact]
    public void BikeButtonsReachTheBikeTheCameraAndTheBody()
    {
        Play.Level(0);
        InputControls controls = Controls();
        GameObject bike = Play.Player;
        BikeControl control = bike.GetComponent<BikeControl>();
        controls.BikeHandBrake(true);
        controls.BikeNosPress();
        Assert.True(control.brake && control.shift);
        controls.BikeNosRelease();
        Assert.False(control.shift);
        controls.PoliceLightSwitch();
        controls.ChangeCamera();
        Host.Step();
        // The switched camera view sits 20 units behind the bike along z.
        Assert.Equal(bike.transform.position.z - 20f, Camera().transform.position.z, 3);
        Rigidbody body = bike.GetComponent<Rigidbody>();
        Constants.Grounded = false;
        // Jump does nothing while Grounded is false.
        controls.Jump();
        Assert.Equal(0f, body.velocity.y);
        Constants.Grounded = true;
        controls.Jump();
        Constants.Grounded = false;
        Assert.Equal(1780000f, body.velocity.y);
        body.velocity = new Vector3(0f, 0f, 0f);
        bike.transform.eulerAngles = new Vector3(30f, 45f, 10f);
        // Resting pushes the bike up and keeps only its yaw; angles are compared as strings to
        // allow for float noise.
        controls.RestBike();
        Assert.Equal(500000f, body.velocity.y);
        Assert.Equal(new Vector3(0f, 45f, 0f).ToString(), bike.transform.eulerAngles.ToString());
        bike.transform.eulerAngles = new Vector3(30f, 60f, 0f);
        // A second rest straight after is ignored. After 2.1 seconds it works again.
        controls.RestBike();
        Assert.Equal(30f, bike.transform.eulerAngles.x, 3);
        Host.Run(2.1f);
        controls.RestBike();
        Assert.Equal(new Vector3(0f, 60f, 0f).ToString(), bike.transform.eulerAngles.ToString());
    }
}
