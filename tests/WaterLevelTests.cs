/*
 * Drives the water level (mode 3, which Play.Enter opens as scene 4) through Play and Host, then
 * checks tagged objects, components and static Constants values. Each test starts with Play.Menus
 * or Play.Level, which reset the engine and delete prefs. Any Constants value a test changes by
 * hand is restored by that test. AssertRig checks that the HUD matches the camera, and Shown reads
 * which of the player's first three children are active.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class WaterLevelTests
{
    static GameObject Camera() { return GameObject.FindGameObjectWithTag("MainCamera"); }

    /// <summary>
    /// Passes only when the given HUD tag has exactly two objects and the other HUD tag has none.
    /// FollowTarget must be enabled exactly when boat is true, and SmooothFollow exactly when it is
    /// false.
    /// </summary>
    static void AssertRig(string hud, bool boat)
    {
        Assert.Equal(2, GameObject.FindGameObjectsWithTag(hud).Length);
        // "bikehandle" maps to checking "boathandle" for emptiness; any other tag maps to checking
        // "bikehandle".
        Assert.Empty(GameObject.FindGameObjectsWithTag(hud == "bikehandle" ? "boathandle" : "bikehandle"));
        Assert.Equal(boat, Camera().GetComponent<FollowTarget>().enabled);
        Assert.Equal(!boat, Camera().GetComponent<SmooothFollow>().enabled);
    }

    /// <summary>
    /// Assumes the parent has at least three children and reads each one's own active flag,
    /// ignoring its parents.
    /// </summary>
    static bool[] Shown(GameObject parent) { return new[] { 0, 1, 2 }.Select(i => parent.transform.GetChild(i).gameObject.activeSelf).ToArray(); }

    [Fact]
    public void BoatStartPutsTheBoatOnStartposWithFollowTargetTheBoatHudRiderAndStats()
    {
        Play.Menus();
        // Set after Menus, because Fresh deletes every pref, and before Enter opens the level
        // scene.
        PlayerPrefs.SetInt("Character2Acceleration", 3);
        Play.Enter(3, 0, 2);
        GameObject boat = Play.Player;
        Assert.Equal("Boat1", boat.name);
        Assert.Equal(GameObject.FindGameObjectWithTag("startpos").transform.position, boat.transform.position);
        AssertRig("boathandle", true);
        Assert.Equal(new[] { false, false, true }, Shown(boat));
        Assert.Equal(1500f, boat.GetComponent<BikeControl>().bikeSetting.bikePower);
    }

    [Fact]
    public void BikeStartKeepsSmooothFollowTheBikeHudOneSkinAndTheBikeStats()
    {
        Play.Menus();
        PlayerPrefs.SetInt("Character1Speed", 3);
        PlayerPrefs.SetInt("Character1Brake", 4);
        // Constants is static, so the finally block restores slot 1 even if Enter throws, keeping
        // the change out of later tests.
        Constants.startingCarPerLevelboat[1] = 1;
        try
        {
            Play.Enter(3, 1, 1);
        }
        finally
        {
            Constants.startingCarPerLevelboat[1] = 0;
        }
        GameObject rig = Play.Player;
        Assert.Equal("BikeRig", rig.name);
        Assert.Equal(GameObject.FindGameObjectWithTag("startpos").transform.position, rig.transform.position);
        AssertRig("bikehandle", false);
        Assert.Equal(new[] { false, true, false }, Shown(rig));
        Assert.Equal(300f, rig.GetComponent<Motorcycle_Controller>().speed);
        Assert.Equal(10f, Constants.mydrag);
    }

    [Fact]
    public void SwapsBetweenBoatAndBikeMoveTheRigsCarrySpeedAndSwitchHudAndCamera()
    {
        Play.Level(3);
        GameObject boat = Play.Player;
        boat.transform.position = GameObject.FindGameObjectWithTag("Bike2Trigger").transform.position;
        boat.GetComponent<Rigidbody>().velocity = new Vector3(4f, 0f, 0f);
        // Captures console output from the trigger frame and the run after it, so a failed message
        // call shows up in the assert below.
        string swap = Play.Output(() =>
        {
            Host.Step();
            Host.Run(0.6f);
        });
        Assert.DoesNotContain("couldn't be called", swap);
        GameObject rig = Play.Player;
        Assert.Equal("BikeRig", rig.name);
        Assert.False(boat.activeSelf);
        // The bike rig's first child takes the spot where the boat was.
        Assert.Equal(boat.transform.position, rig.transform.GetChild(0).position);
        Assert.NotNull(GameObject.Find("FXIce(Clone)"));
        AssertRig("bikehandle", false);
        Rigidbody body = GameObject.FindGameObjectWithTag("BikeBody").GetComponent<Rigidbody>();
        Assert.Equal(new Vector3(4f, 0f, 0f), body.velocity);
        body.velocity = new Vector3(10f, 0f, 0f);
        body.transform.position = GameObject.FindGameObjectWithTag("CarTrigger").transform.position;
        Host.Step();
        GameObject second = Play.Player;
        Assert.Equal("Boat2", second.name);
        Assert.False(rig.activeSelf);
        Assert.Equal(body.transform.position, second.transform.position);
        Assert.Equal(new Vector3(10f, 0f, 0f), second.GetComponent<Rigidbody>().velocity);
        // At the 10-unit speed carried over from the bike, the new boat is expected in gear 2.
        Assert.Equal(2, second.GetComponent<BikeControl>().currentGear);
        AssertRig("boathandle", true);
    }

    [Fact]
    public void SeaStopsTheCameraSplashesAndLosesTheLevel()
    {
        Play.Level(3);
        Play.Touch("Sea");
        Assert.True(Constants.stopcamera && Constants.isGameOver);
        Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
        // The splash and both flags appear in the touch frame, but the failed menu only after this
        // extra run.
        Host.Run(0.9f);
        Assert.NotNull(GameObject.Find("LevelFailedMenu(Clone)"));
    }

    [Fact]
    public void BoatBrakeIsRefusedWhenSlowHeldBetweenAndLetGoWhenFast()
    {
        Play.Level(3);
        InputControls controls = Play.Find<InputControls>("HudMenu");
        Rigidbody boat = Play.Player.GetComponent<Rigidbody>();
        // 3.5 is refused and 4 is accepted, so the speed cutoff lies between them.
        boat.velocity = new Vector3(3.5f, 0f, 0f);
        controls.BikeAccelBackward();
        Assert.False(Constants.brakePress);
        boat.velocity = new Vector3(4f, 0f, 0f);
        controls.BikeAccelBackward();
        Host.Run(1f);
        Assert.True(Constants.brakePress);
        boat.velocity = new Vector3(5f, 0f, 0f);
        controls.BikeAccelBackward();
        // At 5 the brake stays held 0.85 after the press and is released by 0.95.
        Host.Run(0.85f);
        Assert.True(Constants.brakePress);
        Host.Run(0.1f);
        Assert.False(Constants.brakePress);
    }
}
