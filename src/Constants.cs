/*
 * Holds static fields that the menus, level scripts and vehicle scripts read and write directly,
 * so they share state without references to each other. The values last only while the process
 * runs; saved progress goes through PlayerPrefsManager. Nothing here resets itself, so a value
 * stays until some code assigns it again.
 */
using UnityEngine;

/// <summary>
/// Game state shared by the menus, the level scripts and the vehicles.
/// </summary>
public static class Constants
{
    // Menu choices
    public static int CurrentMode;
    /// <summary>
    /// Unlike PlayerPrefsManager.CurrentLevel, these are plain fields and are not stored between
    /// runs.
    /// </summary>
    public static int CurrentLevel;
    public static int CurrentCharacter;
    public static int scenetoload;
    public static string modeSelectedCharacterName;
    public static bool modeSpecificCharacterSelection;
    public static bool ModeSelectedCharacters;
    public static int rateUsManagerShowingLevel;
    /// <summary>
    /// Both arrays stay null until assigned, so indexing them earlier throws.
    /// </summary>
    public static int[] timePerLevel;
    public static int[] starsPerLevel;

    // Starting vehicle per level, an index into GameManager.Players: 30 levels in mode 0, 15 in
    // modes 1 and 3.
    public static int[] startingCarPerLevel = new int[30];
    /// <summary>
    /// Each array has one slot per level of its mode. The entries default to 0, the first vehicle
    /// in Players.
    /// </summary>
    public static int[] startingCarPerLevel3 = new int[15];
    public static int[] startingCarPerLevelboat = new int[15];

    // Level state
    public static int activePlayer;
    public static int Score;
    public static int heartcount;
    public static int gameOverReason;
    public static int totalParkings;
    public static int[] healthStatus;
    public static float GameStartTime;
    public static bool isParkingComplete;
    public static bool isGameOver;
    public static bool isGamePause;
    public static bool isCameraAnimation;
    public static bool checkpointtaken;
    public static bool stopcamera;
    /// <summary>
    /// These three start true, while every other bool here starts false.
    /// </summary>
    public static bool crashonce = true;
    public static bool cycleonce = true;
    public static bool seaonce = true;
    public static Vector3 biketransform;
    /// <summary>
    /// The coin sound stays null until a script assigns it.
    /// </summary>
    public static AudioSource coinsound;

    // Vehicle and controls
    public static float speed;
    public static float bikespeed;
    public static float mydrag;
    public static float steeringInput;
    public static float accelInput;
    public static float reverseInput;
    public static int gearInput;
    public static bool Grounded;
    public static bool accelerate;
    public static bool brake;
    public static bool left;
    public static bool right;
    public static bool leftORright;
    public static bool leftSteer;
    public static bool rightSteer;
    public static bool accelPress;
    public static bool brakePress;

    // Play Games ids
    public static string LeaderBoard_Key = "leaderboard_best_score";
    /// <summary>
    /// These ids are static fields rather than constants, so an assignment anywhere changes them
    /// for every later reader.
    /// </summary>
    public static string Achievment_JhonyUnlocked = "achievement_jhony_unlocked";
    public static string Achievment_AshleyUnlock = "achievement_ashley_unlocked";
    public static string Achievment_SkyModeUnlocked = "achievement_sky_mode_unlocked";
    public static string Achievment_ContainerModeUnlocked = "achievement_container_mode_unlocked";
    public static string Achievment_WaterModeUnlocked = "achievement_water_mode_unlocked";
    public static string Achievment_AdventureModeUnlocked = "achievement_adventure_mode_unlocked";
    public static string Achievment_ClassicModeChampion = "achievement_classic_mode_champion";
    public static string Achievment_SkyModeChampion = "achievement_sky_mode_champion";
    public static string Achievment_ContainerModeChampion = "achievement_container_mode_champion";
    public static string Achievment_WaterModeChampion = "achievement_water_mode_champion";
    public static string Achievment_AdventureModeChampion = "achievement_adventure_mode_champion";
}
