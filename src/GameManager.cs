/*
 * Sets up and runs one play session for whichever game mode Constants.CurrentMode selects, with
 * the static Constants class as shared state that other scripts read and write. Awake loads the
 * level prefab for the mode and level and, in mode 3, caches and hides both tagged HUD groups.
 * Start then picks the active vehicle from the per-level starting tables, shows it, picks the
 * camera script and HUD group, resets the session flags, keeps one character, applies stats-bar
 * performance and places the player. During play, Update feeds Constants.speed, while SwapVehical,
 * ReSpawn and LateRespawn replace the player through delayed Invoke steps (ActivePlayer,
 * LateRespawn, ChangeTag) that read Constants.activePlayer and Constants.CurrentCharacter only
 * when they run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Per-scene controller; its public methods (HUD show/hide, camera toggles, ChangeChrachter,
/// UpdateBikePerformance) act on references that Start fills, so calling them before Start has run
/// finds null fields.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no check for an existing value, so the GameManager that wakes last is
    /// the one other scripts reach through Instance.
    /// </summary>
    public static GameManager Instance;

    /// <summary>
    /// Found by tag in Start and used by SwapVehical, OnSmoothFollow and OnFollowtarget; it stays
    /// null until Start runs.
    /// </summary>
    GameObject mainCamera;
    /// <summary>
    /// Cached in Start and toggled by HideHudMenu and ShowHudMenu.
    /// </summary>
    GameObject hudMenu;

    /// <summary>
    /// Snapshot of the outgoing vehicle's position, taken in SwapVehical before that vehicle is
    /// deactivated and then copied onto the incoming one.
    /// </summary>
    private Vector3 vehicalPosition;
    /// <summary>
    /// Velocity of the outgoing vehicle, captured in SwapVehical and added onto the incoming
    /// vehicle's rigidbody so the swap keeps its momentum.
    /// </summary>
    private Vector3 vehicalSpeed;

    /// <summary>
    /// Inspector-filled list indexed by Constants.activePlayer. In mode 3, indices 0 and 2 are
    /// driven through BikeControl with the FollowTarget camera and boat HUD, and index 1 has
    /// per-character variants as its children 0, 1 and 2.
    /// </summary>
    public GameObject[] Players;

    /// <summary>
    /// Prefab loaded from Resources in Start and spawned at the outgoing vehicle's position on
    /// every swap.
    /// </summary>
    GameObject Effect;

    private GameObject biker1, biker2, biker3;

    private Vector3 bikePos, bikebody, distance;

    /// <summary>
    /// The two HUD arrays are filled only in Awake when the mode is 3; in every other mode they
    /// stay null, so Start's mode 3 branch and HudmenuCheck are the only code that walks them.
    /// </summary>
    private GameObject[] biker, hudmenubike, hudmenuboat;

    /// <summary>
    /// Three heart icons; LateRespawn hides them from index 2 down to index 0 as
    /// Constants.heartcount falls from 3 to 1.
    /// </summary>
    public GameObject[] Heart;

    /// <summary>
    /// Awake runs before any Start in the scene, so the level prefab spawned here is already
    /// present when Start and other scripts run their tag searches.
    /// </summary>
    void Awake()
    {
        Instance = this;
        // Both HUD groups must be collected while still active, because FindGameObjectsWithTag
        // only returns active objects; once hidden they could not be found again, so the arrays
        // are kept and Start re-shows the group matching the chosen vehicle.
        if (Constants.CurrentMode == 3)
        {
            hudmenubike = GameObject.FindGameObjectsWithTag("bikehandle"); // all the hud for mode3 is denoted by tag name

            foreach (GameObject obj in hudmenubike) // hud for only bike mode should only actiated and the rest should be deactivated
            {
                obj.SetActive(false);
            }

            hudmenuboat = GameObject.FindGameObjectsWithTag("boathandle");// all the hud for mode3 is denoted by tag boathandle

            foreach (GameObject obj in hudmenuboat)// hud for only bike mode should only actiated and the rest should be deactivated
            {
                obj.SetActive(false);
            }
        }
        // Runs after the HUD search, so only HUD objects already in the scene, not ones inside the
        // level prefab, end up in the two arrays.
        InitializeLevel();


    }

    /// <summary>
    /// Order matters here: activePlayer must be chosen before the camera and HUD choice, before
    /// ChangeChrachter and UpdateBikePerformance index Players with it, and before
    /// SetTractorPosition moves the now-active player.
    /// </summary>
    void Start()
    {

        // FindGameObjectWithTag returns the first active match, or null if none exists.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if (Constants.CurrentMode == 4)
        {
            // Stored in a static so other scripts can play the coin sound without their own
            // lookup; only mode 4 does this, so the field keeps its earlier value in other modes.
            Constants.coinsound = GameObject.FindGameObjectWithTag("coinSound").GetComponent<AudioSource>();  // to play coin sound from script Triggercoinmovement

        }

        // Calling .gameObject on a GameObject returns the same object; the HUD root must be active
        // at this point to be found.
        hudMenu = GameObject.FindGameObjectWithTag("HudMenu").gameObject;
        // Resources.Load returns null for a missing asset and the as-cast keeps it null, so a
        // missing FXIce prefab only shows up when a swap tries to instantiate it.
        Effect = Resources.Load("FXIce") as GameObject;



        // Example: mode 1 with CurrentLevel 2 sets activePlayer to startingCarPerLevel3[2]. Modes
        // 2 and 4 have no case, so activePlayer keeps whatever value it held before this scene.
        switch (Constants.CurrentMode)  // to get particular players list as per the mode
        {
            case 0:
                Constants.activePlayer = Constants.startingCarPerLevel[Constants.CurrentLevel];

                break;

            case 1:
                Constants.activePlayer = Constants.startingCarPerLevel3[Constants.CurrentLevel];

                break;

            case 3:

                Constants.activePlayer = Constants.startingCarPerLevelboat[Constants.CurrentLevel];
                break;

        }

        // Activating the root brings up the whole vehicle hierarchy; modes 2 and 4 never touch the
        // Players array here or in Update.
        if (Constants.CurrentMode != 4 && Constants.CurrentMode != 2)
        {
            Players[Constants.activePlayer].transform.root.gameObject.SetActive(true);
        }

        if (Constants.CurrentMode == 3)
        {
            // Index 0 or 2 turns off SmooothFollow and shows the boat HUD group; any other index
            // turns off FollowTarget and shows the bike HUD group. The other camera script is left
            // as the scene set it.
            if (Constants.activePlayer == 0 || Constants.activePlayer == 2)  // player list is combination of cars and bikes so to handle camera must have differnet logic , this is for leftside first and third car only
            {

                mainCamera.GetComponent<SmooothFollow>().enabled = false;
                foreach (GameObject obj in hudmenuboat)
                {
                    obj.SetActive(true);
                }



            }
            else
            {

                mainCamera.GetComponent<FollowTarget>().enabled = false;
                foreach (GameObject obj in hudmenubike)
                {
                    obj.SetActive(true);
                }
            }


        }






        // Starts at 3 to match the three Heart icons; LateRespawn hides one and decrements this on
        // each respawn.
        Constants.heartcount = 3;
        Constants.isParkingComplete = false;  // to check if parking compeletd or not
        Constants.isGameOver = false;       // to check if gameover
        Constants.isGamePause = false;      // to check if pause of game or not
        Constants.isCameraAnimation = true; // to check if camera animation showing on first play
        Constants.checkpointtaken = false;  // to check if checkpointtaken or not
        Constants.steeringInput = 0;    // to get the value of steering for player control
        Constants.reverseInput = 0;   // to get the value of reverse for player control
        Constants.stopcamera = false;   // to lock the camera if dashing  
        Constants.Score = 0;               // actual score of game
        Constants.accelerate = false;
        Constants.brake = false;
        Constants.left = false;
        Constants.right = false;
        Constants.leftORright = false;
        // crashonce, cycleonce and seaonce start true here and LateRespawn sets them true again
        // after every respawn.
        Constants.crashonce = true;
        Constants.cycleonce = true;
        Constants.seaonce = true;

        // for joystic testing

        Constants.leftSteer = false;
        Constants.rightSteer = false;
        Constants.accelPress = false;
        Constants.brakePress = false;
        Constants.accelInput = 0;
        // Gear input starts at 1, not 0, while the other joystick inputs start at 0 or false.
        Constants.gearInput = 1;

        // for joystic testing





        Constants.accelInput = 0;


        // Reset to 0 at the start of every session.
        Constants.GameStartTime = 0;
        // A fresh array is created each Start, so edits made to it during an earlier session do
        // not carry over.
        Constants.healthStatus = new int[] { 3, 4, 6, 7 }; // to show cars health in status as bar
        // AudioListener.volume is global and survives scene loads, so it is reset to 1 first;
        // otherwise a mute from an earlier scene would persist.
        AudioListener.volume = 1;
        // Only a stored MusicStatus of 1 mutes; a missing key reads as 0 and any other value
        // leaves full volume.
        if (PlayerPrefs.GetInt("MusicStatus", 0) == 1)
        {

            AudioListener.volume = 0;
        }

        // Depends on AdsManager.Instance already existing when this Start runs.
        LoadAds();


        // Mode 2 is the only mode left out, so its scene keeps all three biker objects active.
        if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1 || Constants.CurrentMode == 3 || Constants.CurrentMode == 4)
        {
            ChangeChrachter(); // Change Character skin and function is done here
        }

        // Called for every mode, but UpdateBikePerformance only acts in modes 0, 1, 3 and 4.
        UpdateBikePerformance(); // update Bike Performance skin and function is done here
        // Runs after the active vehicle was switched on above, since the move searches for an
        // active object tagged Player.
        SetTractorPosition(); // tractor is used in mode 0 only and the position is set here


        LoadAds();
    }


    /// <summary>
    /// Each frame, modes other than 2 and 4 publish the active vehicle's speed; example: a
    /// rigidbody moving at 10 units per second gives Constants.speed 27.
    /// </summary>
    private void Update()
    {
        if (Constants.CurrentMode != 4 && Constants.CurrentMode != 2)
        {
            // getting actual speed of the vehicle
            Constants.speed = Players[Constants.activePlayer].GetComponentInChildren<Rigidbody>().velocity.magnitude * 2.7f;

        }

    }

    void InitializeCar()
    {

    }

    // initialtiazing the level based on Currentlevel

    void InitializeLevel()
    {
        // The path appends CurrentLevel + 1 after a literal "Level0": CurrentLevel 0 loads
        // Level01, while CurrentLevel 11 loads Level012. Instantiate throws if Resources.Load
        // finds nothing, and an unlisted mode loads no level at all.
        switch (Constants.CurrentMode)
        {
            case 0: Instantiate(Resources.Load("Levels2.5D/Level0" + (Constants.CurrentLevel + 1))); break;
            case 1: Instantiate(Resources.Load("Levels3D/Level0" + (Constants.CurrentLevel + 1))); break;
            case 2: Instantiate(Resources.Load("containerLevels/Level0" + (Constants.CurrentLevel + 1))); break;
            case 3: Instantiate(Resources.Load("BoatLevels/Level0" + (Constants.CurrentLevel + 1))); break;
            case 4: Instantiate(Resources.Load("Levels/Level0" + (Constants.CurrentLevel + 1))); break;


        }


    }

    // Set the position of Tractor as per level

    void SetTractorPosition()
    {

        // Mode 0 levels 1 to 30 each put the first active Player at a fixed world position with
        // zero rotation; a level number outside that range leaves the player where the prefab
        // placed it.
        if (Constants.CurrentMode == 0)
        {
            switch (Constants.CurrentLevel + 1)
            {
                case 1:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(112.53f, 39.77f, -126);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 2:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(111.909f, 41.97f, -115.41f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;

                case 3:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(121f, 39.33f, 28.13f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 4:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(120.58f, 50.2f, 151.5f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;

                case 5:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(116.88f, 39.5f, -57);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 6:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(125.54f, 31.34f, -230);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 7:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(115.68f, 37.48f, -240);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 8:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(116.233f, 33.35f, -159.58f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 9:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(123.75f, 46.66f, -161.42f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 10:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.565f, 44.188f, -195.628f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 11:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(115.249f, 34.22f, -23.77f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);


                    break;
                case 12:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(112.93f, 44.635f, 94.25f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 13:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(111.15f, 34.5f, -14f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 14:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(112.96f, 34.023f, -174f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 15:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(115.25f, 39.5f, -199.52f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 16:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.62f, 31.67f, -170.52f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 17:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(111.95f, 33.81f, -146.6f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 18:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(110.52f, 34.14f, -16.57f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 19:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.52f, 45.63f, -158.25f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 20:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(113.94f, 42.34f, -139.25f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 21:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(115.07f, 48.23f, -37.09f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 22:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(123.02f, 47.16f, -162.05f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                case 23:


                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.8f, 32.17f, -100.86f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 24:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(115.14f, 38.88f, -172.37f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 25:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(110.71f, 34.44f, -191.57f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 26:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.32f, 40.9f, -198.03f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 27:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(112.04f, 34.03f, -175.56f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 28:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(112.72f, 44.39f, 96.73f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 29:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(114.8f, 34.5f, -18.6f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
                case 30:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(123.02f, 46.9f, -161.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);

                    break;
            }
        }
        else if (Constants.CurrentMode == 1)
        {
            // Mode 1 uses the same spawn point and a 90 degree yaw for all fifteen levels except
            // level 11, which uses a slightly different x and z.
            switch (Constants.CurrentLevel + 1)
            {
                case 1:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 2:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;

                case 3:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;
                case 4:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;

                case 5:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;
                case 6:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 7:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 8:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 9:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;
                case 10:
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 11:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.4f, 10.75f, 4.21f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);


                    break;
                case 12:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;
                case 13:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);

                    break;
                case 14:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;
                case 15:

                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(4.5f, 10.75f, 5.3f);
                    GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                    break;

            }
        }
        else if (Constants.CurrentMode == 2)
        {
        }
        else if (Constants.CurrentMode == 3)
        {
            // Mode 3 levels 1 to 15 all move the Player to the first active object tagged
            // startpos; rotation is not changed. Both lookups must succeed or the position access
            // throws.
            switch (Constants.CurrentLevel + 1)
            {

                case 1:
                    Debug.Log("case1");
                    // player and startpos are declared in case 1 but a switch's sections share one
                    // scope in C#, so the later cases assign these same locals without declaring
                    // them.
                    GameObject player = GameObject.FindGameObjectWithTag("Player");
                    GameObject startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;
                case 2:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;

                case 3:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;
                case 4:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;

                case 5:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;
                case 6:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;
                case 7:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;
                case 8:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;

                    break;
                case 9:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;
                case 10:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;

                    break;
                case 11:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;
                    break;
                case 12:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;
                case 13:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;
                case 14:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;
                case 15:
                    player = GameObject.FindGameObjectWithTag("Player");
                    startpos = GameObject.FindGameObjectWithTag("startpos");
                    player.transform.position = startpos.transform.position;


                    break;

            }
        }





    }

    //This Method is used to show the rate us menu on every second level played

    void CheckForRateUs()
    {
        // A missing GameMode key reads as 0 and takes this first branch, so the else-if with
        // default 1 runs only when a non-zero GameMode is stored, and only the value 1 shows
        // anything there.
        if (PlayerPrefs.GetInt("GameMode", 0) == 0)
        {
            // Shows the menu when no RateUsStatus is stored as non-zero and the stored level count
            // is even; example: CurrentLevelGM0 4 shows it, 3 does not, and a missing key reads as
            // 0 and counts as even.
            if (PlayerPrefs.GetInt("RateUsStatus", 0) == 0 && PlayerPrefs.GetInt("CurrentLevelGM0", 0) % 2 == 0)
            {
                Instantiate(Resources.Load("Menu/RateUsMenu"));
            }

        }



        else if (PlayerPrefs.GetInt("GameMode", 1) == 1)
        {
            if (PlayerPrefs.GetInt("RateUsStatus", 0) == 0 && PlayerPrefs.GetInt("CurrentLevelGM1", 0) % 2 == 0)
            {
                Instantiate(Resources.Load("Menu/RateUsMenu"));
            }

        }

    }

    // This method is to hide HudMenu and used after PauseMenu

    public void HideHudMenu()
    {
        // Checks activeSelf first so repeated calls leave the HUD as it is.
        if (hudMenu.activeSelf)
        {
            hudMenu.SetActive(false);
        }
    }

    // This method is to Show HudMenu and used after PauseMenu

    public void ShowHudMenu()
    {
        // Mirror of HideHudMenu; calling it while the HUD is already shown does nothing.
        if (!hudMenu.activeSelf)
        {
            hudMenu.SetActive(true);

        }

    }

    void InstanstiateDescriptionPopup()
    {
        // Spawns a new instance on every call, so calling it twice leaves two popups in the scene.
        Instantiate(Resources.Load("Description"));

    }

    //SwapVehical to other car

    private void SwapVehical(int carToSwap)
    {
        // carToSwap arrives 1-based and is decremented to an index; example: carToSwap 2 selects
        // Players[1]. Modes other than 0, 1 and 3 do nothing.
        if (Constants.CurrentMode == 0)
        {
            carToSwap--;

            // Position and velocity are read before the outgoing root is deactivated below, and
            // SpeedCheck is sent while it is still active.
            vehicalPosition = Players[Constants.activePlayer].transform.position;
            vehicalSpeed = Players[Constants.activePlayer].GetComponent<Rigidbody>().velocity;
            Players[Constants.activePlayer].SendMessage("SpeedCheck");
            Players[Constants.activePlayer].transform.root.gameObject.SetActive(false);

            Instantiate(Effect, vehicalPosition, transform.rotation);
            // The FollowTarget camera is stopped before the new vehicle appears; mode 1 stops
            // SmoothFollow instead.
            mainCamera.GetComponent<FollowTarget>().StopCamera();
            Players[carToSwap].transform.root.gameObject.SetActive(true);
            // activePlayer is updated before GearCheck, so Players[Constants.activePlayer] on the
            // next lines is the incoming vehicle.
            Constants.activePlayer = carToSwap;

            Players[carToSwap].transform.position = vehicalPosition; //position setttings

            Players[Constants.activePlayer].SendMessage("GearCheck");

            // The captured velocity is added to, not put in place of, whatever velocity the
            // incoming rigidbody already has.
            Players[carToSwap].GetComponent<Rigidbody>().velocity += vehicalSpeed; //speed setting 
        }

        else if (Constants.CurrentMode == 1)
        {
            // Same sequence as mode 0, differing only in which camera script is stopped.
            carToSwap--;

            vehicalPosition = Players[Constants.activePlayer].transform.position;
            vehicalSpeed = Players[Constants.activePlayer].GetComponent<Rigidbody>().velocity;
            Players[Constants.activePlayer].SendMessage("SpeedCheck");
            Players[Constants.activePlayer].transform.root.gameObject.SetActive(false);

            Instantiate(Effect, vehicalPosition, transform.rotation);

            mainCamera.GetComponent<SmoothFollow>().StopCamera();
            Players[carToSwap].transform.root.gameObject.SetActive(true);
            Constants.activePlayer = carToSwap;

            Players[carToSwap].transform.position = vehicalPosition; //position setttings

            Players[Constants.activePlayer].SendMessage("GearCheck");


            Players[carToSwap].GetComponent<Rigidbody>().velocity += vehicalSpeed; //speed setting 
        }

        else if (Constants.CurrentMode == 3)
        {
            carToSwap--;

            // When the outgoing vehicle is index 1, its position comes from the first object
            // tagged BikeBody instead of from Players[1]'s own transform.
            if (Constants.activePlayer == 1)  // if car is selected the position is taken from vehicalPosition from car and when bike is spanwed the position for spanwing is different from body.
            {

                vehicalPosition = GameObject.FindGameObjectWithTag("BikeBody").transform.position; // position of gameobject baseplate childcar's bike body
            }
            else
            {
                vehicalPosition = Players[Constants.activePlayer].transform.position;

            }

            // acceleration of car or bike
            vehicalSpeed = Players[Constants.activePlayer].GetComponentInChildren<Rigidbody>().velocity;

            if (Constants.activePlayer == 0 || Constants.activePlayer == 2) // to select another car for left side car
            {
                Players[Constants.activePlayer].SendMessage("SpeedCheck");
            }
            else // to select another bike
            {
                // For index 1 the SpeedCheck message goes to child 5 of the first active
                // Player-tagged object, not to the Players entry.
                GameObject.FindGameObjectWithTag("Player").transform.GetChild(5).SendMessage("SpeedCheck");
            }

            Players[Constants.activePlayer].transform.root.gameObject.SetActive(false);

            Instantiate(Effect, vehicalPosition, transform.rotation);

            // The invoke is scheduled before activePlayer changes, but ActivePlayer reads
            // Constants.activePlayer only when it runs half a second later, so it activates the
            // incoming vehicle's root.
            Invoke("ActivePlayer", 0.5f); // to activate player after 0.5 seconds yield that is equal to arrow delay
            Constants.activePlayer = carToSwap;

            Debug.Log(carToSwap);
            // For incoming index 1 the captured position goes onto the child matching
            // CurrentCharacter 0, 1 or 2; any other CurrentCharacter value leaves the position
            // unchanged.
            if (Constants.activePlayer == 1)  // if car is selected the position is taken from vehicalPosition from car and when bike is spanwed the position for spanwing is different from body.
            {

                if (Constants.CurrentCharacter == 0)
                {

                    Players[carToSwap].transform.GetChild(0).transform.position = vehicalPosition; //position of a bike is taken in the relevance of their position
                }
                else if (Constants.CurrentCharacter == 1)
                {

                    Players[carToSwap].transform.GetChild(1).transform.position = vehicalPosition;  //position of a bike is taken in the relevance of their position
                }
                else if (Constants.CurrentCharacter == 2)
                {

                    Players[carToSwap].transform.GetChild(2).transform.position = vehicalPosition; //position of a bike is taken in the relevance of their position
                }

            }
            else
            {
                Players[carToSwap].transform.position = vehicalPosition;

            }
            // Only the Players entry itself is activated here; if its root is still inactive it
            // stays hidden until ActivePlayer activates the root.
            Players[carToSwap].gameObject.SetActive(true);
            if (carToSwap == 1)  // for selected bike to start
            {

                // Sends a plain Start message to child 5 of the first active Player-tagged object,
                // running that method again as an ordinary call.
                GameObject.FindGameObjectWithTag("Player").transform.GetChild(5).SendMessage("Start");
            }

            if (Constants.activePlayer == 0 || Constants.activePlayer == 2) // to select another car for left side car
            {
                Debug.Log("gear");
                // GearCheck goes only to vehicles 0 and 2; the incoming index 1 gets the Start
                // message above instead.
                Players[Constants.activePlayer].SendMessage("GearCheck");
            }

            // As in the other modes, the saved velocity is added onto the incoming vehicle's first
            // rigidbody found in its hierarchy.
            Players[carToSwap].GetComponentInChildren<Rigidbody>().velocity += vehicalSpeed; //speed setting 
        }
    }

    // To show particular hudmenu as per mode for left side car and bike

    private void HudmenuCheck()
    {
        // Leaves exactly one of the two HUD groups visible, keyed the same way as Start: indices 0
        // and 2 get the boat group, any other index the bike group.
        if (Constants.activePlayer == 0 || Constants.activePlayer == 2)
        {
            Debug.Log("Constants.activePlayer");
            foreach (GameObject obj in hudmenuboat)
            {
                obj.SetActive(true);
            }

            foreach (GameObject obj in hudmenubike)
            {
                obj.SetActive(false);
            }
        }
        else
        {

            foreach (GameObject obj in hudmenubike)
            {
                obj.SetActive(true);
            }

            foreach (GameObject obj in hudmenuboat)
            {
                obj.SetActive(false);
            }
        }
    }

    //Character ChangeCharacter  by activating one for others
    public void ChangeChrachter()
    {

        // Keeps the biker matching CurrentCharacter and deactivates the other two; in modes 0 and
        // 1 this only happens when the active vehicle is index 0 or 1. A CurrentCharacter outside
        // 0 to 2 leaves all three active.
        if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1)
        {

            if (Constants.activePlayer == 0 || Constants.activePlayer == 1)
            {

                // All three lookups are done before any SetActive(false), because
                // FindGameObjectWithTag skips inactive objects; finding them after the switch
                // would miss ones already hidden.
                GameObject story1biker = GameObject.FindGameObjectWithTag("biker1"); // tag of enable object is changed when bike is parked to false
                GameObject story2biker = GameObject.FindGameObjectWithTag("biker2"); // tag of enable object is changed when bike is parked to false
                GameObject story3biker = GameObject.FindGameObjectWithTag("biker3"); // tag of enable object is changed when bike is parked to false


                switch (Constants.CurrentCharacter)
                {
                    case 0:
                        story2biker.SetActive(false);
                        story3biker.SetActive(false);

                        break;
                    case 1:
                        story1biker.SetActive(false);
                        story3biker.SetActive(false);

                        break;
                    case 2:
                        story1biker.SetActive(false);
                        story2biker.SetActive(false);

                        break;

                    default:
                        break;

                }
            }
        }

        if (Constants.CurrentMode == 3)
        {
            // Logged through LogError, so it appears as an error entry in the console on every
            // mode 3 call.
            Debug.LogError("mode3" + Constants.activePlayer);

            if (Constants.activePlayer == 0 || Constants.activePlayer == 2)
            {

                GameObject story1biker = GameObject.FindGameObjectWithTag("biker1");// tag of enable object is changed when bike is parked to false
                GameObject story2biker = GameObject.FindGameObjectWithTag("biker2");// tag of enable object is changed when bike is parked to false
                GameObject story3biker = GameObject.FindGameObjectWithTag("biker3");// tag of enable object is changed when bike is parked to false


                switch (Constants.CurrentCharacter)
                {
                    case 0:
                        story2biker.SetActive(false);
                        story3biker.SetActive(false);

                        break;
                    case 1:
                        story1biker.SetActive(false);
                        story3biker.SetActive(false);

                        break;
                    case 2:
                        story1biker.SetActive(false);
                        story2biker.SetActive(false);

                        break;

                    default:
                        break;

                }

            }
            else if (Constants.activePlayer == 1)
            {
                // For vehicle index 1 the character variants are its children 0, 1 and 2, so the
                // choice is made by child index rather than by tag.
                switch (Constants.CurrentCharacter)
                {
                    case 0:
                        Players[Constants.activePlayer].transform.GetChild(1).gameObject.SetActive(false);
                        Players[Constants.activePlayer].transform.GetChild(2).gameObject.SetActive(false);

                        break;
                    case 1:
                        Players[Constants.activePlayer].transform.GetChild(0).gameObject.SetActive(false);
                        Players[Constants.activePlayer].transform.GetChild(2).gameObject.SetActive(false);

                        break;
                    case 2:
                        Players[Constants.activePlayer].transform.GetChild(0).gameObject.SetActive(false);
                        Players[Constants.activePlayer].transform.GetChild(1).gameObject.SetActive(false);

                        break;

                    default:
                        break;

                }
            }
        }

        // Mode 4 also retags the kept biker as Player, so later Player lookups
        // (UpdateBikePerformance, SetTractorPosition, LateRespawn) find it; the search again works
        // because the kept biker is still active.
        if (Constants.CurrentMode == 4)
        {
            GameObject story1biker = GameObject.FindGameObjectWithTag("biker1");// tag of enable object is changed when bike is parked to false
            GameObject story2biker = GameObject.FindGameObjectWithTag("biker2");// tag of enable object is changed when bike is parked to false
            GameObject story3biker = GameObject.FindGameObjectWithTag("biker3");// tag of enable object is changed when bike is parked to false


            switch (Constants.CurrentCharacter)
            {
                case 0:
                    story2biker.SetActive(false);
                    story3biker.SetActive(false);
                    GameObject.FindGameObjectWithTag("biker1").gameObject.tag = "Player";
                    break;
                case 1:
                    story1biker.SetActive(false);
                    story3biker.SetActive(false);
                    GameObject.FindGameObjectWithTag("biker2").gameObject.tag = "Player";
                    break;
                case 2:
                    story1biker.SetActive(false);
                    story2biker.SetActive(false);
                    GameObject.FindGameObjectWithTag("biker3").gameObject.tag = "Player";
                    break;

                default:
                    break;

            }
        }

    }

    //Perfromance update of bike based on statsbar values

    public void UpdateBikePerformance()
    {
        // Each stat is the current character's stats-bar value times a fixed factor; example:
        // Acceleration 2, Brake 2 and Speed 2 give bikePower 1000, brakePower 24000 and
        // LimitForwardSpeed 280.
        if (Constants.CurrentMode == 0 || Constants.CurrentMode == 1)
        {

            if (Constants.activePlayer == 0 || Constants.activePlayer == 1)
            {

                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.bikePower = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Acceleration") * 500;
                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.brakePower = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Brake") * 12000;
                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Speed") * 140;
            }
            else // for rcc car when bike and car are swapping for mode 1
            {


                // Vehicles other than 0 and 1 in modes 0 and 1 use RCC_CarControllerV3 instead;
                // example: Acceleration 2 gives engineTorque 9000 and Speed 2 gives maxspeed 480.
                Players[Constants.activePlayer].GetComponent<RCC_CarControllerV3>().engineTorque = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Acceleration") * 4500;
                Players[Constants.activePlayer].GetComponent<RCC_CarControllerV3>().brake = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Brake") * 2500;
                Players[Constants.activePlayer].GetComponent<RCC_CarControllerV3>().maxspeed = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Speed") * 240;

            }
        }

        // In mode 3, indices 0 and 2 get the same BikeControl scaling as modes 0 and 1, and any
        // other index is tuned through the Motorcycle_Controller on the first active Player.
        if (Constants.CurrentMode == 3)
        {

            if (Constants.activePlayer == 0 || Constants.activePlayer == 2) // for car
            {


                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.bikePower = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Acceleration") * 500;
                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.brakePower = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Brake") * 12000;
                Players[Constants.activePlayer].GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Speed") * 140;
            }
            else
            {
                // for active player is bike
                GameObject.FindGameObjectWithTag("Player").GetComponent<Motorcycle_Controller>().speed = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Speed") * 100;
                // The Brake value is multiplied by 10 before dividing by 4; example: Brake 4 gives
                // mydrag 10.
                Constants.mydrag = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Brake") * 10 / 4;
            }
        }
        // Mode 4 has no Players lookup; it tunes the Player-tagged biker that ChangeChrachter or
        // ChangeTag retagged, so it must run after that retag.
        if (Constants.CurrentMode == 4)
        {
            // for active player is bike
            GameObject.FindGameObjectWithTag("Player").GetComponent<Motorcycle_Controller>().speed = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Speed") * 100;
            // Same drag formula as mode 3, published through Constants for other scripts to read.
            Constants.mydrag = PlayerPrefsManager.GetCurrentCharacterStatsBarValue("Brake") * 10 / 4;
        }


    }

    //To attach camera to smooth camera

    public void OnSmoothFollow()
    {
        // Exactly one of the two follow scripts is left enabled after this call; OnFollowtarget
        // does the reverse.
        mainCamera.GetComponent<FollowTarget>().enabled = false;
        mainCamera.GetComponent<SmooothFollow>().enabled = true;
    }

    //To attach camera to Followtarget

    public void OnFollowtarget()
    {
        mainCamera.GetComponent<SmooothFollow>().enabled = false;
        // Leaves FollowTarget as the only enabled follow script of the two.
        mainCamera.GetComponent<FollowTarget>().enabled = true;
    }

    private void LoadAds()
    {
        // Assumes the AdsManager singleton already exists in the scene.
        AdsManager.Instance.LoadAllAds();
    }

    // Shows the vehicle SwapVehical chose in mode 3, half a second after the swap.

    private void ActivePlayer()
    {
        // Activating the root brings up the whole hierarchy of whichever vehicle activePlayer
        // names at the moment the invoke fires.
        Players[Constants.activePlayer].transform.root.gameObject.SetActive(true);
    }

    // reset the plank and the door and respawn the rider after 2 seconds

    private void ReSpawn()
    {
        // LateRespawn is scheduled first, so it still runs two seconds later even if a missing
        // plank or door makes the reset lines below throw.
        Invoke("LateRespawn", 2);

        // Needs an active object tagged plank with moveplank and an object named door with
        // triggerRotation; either missing throws here.
        GameObject plank = GameObject.FindGameObjectWithTag("plank");
        plank.GetComponent<moveplank>().ResetPos();

        GameObject door = GameObject.Find("door");

        door.GetComponent<triggerRotation>().ResetPosDoor();

    }

    //respond to the car damage when car jump to sea and above the steep blocks shapes

    private void LateRespawn()
    {

        // The current Player is destroyed only while hearts remain; with heartcount at 0 it stays
        // in place, yet a new biker is still spawned below.
        if (Constants.heartcount > 0)
        {
            Destroy(GameObject.FindGameObjectWithTag("Player").gameObject);
        }




        // The heart hidden matches the count before it drops; example: the first respawn sees 3,
        // hides Heart[2], and heartcount becomes 2.
        if (Constants.heartcount == 3)
        {
            Heart[2].SetActive(false);
        }
        else if (Constants.heartcount == 2)
        {
            Heart[1].SetActive(false);
        }
        else if (Constants.heartcount == 1)
        {
            Heart[0].SetActive(false);
        }

        // With a checkpoint, the new biker appears at Constants.biketransform raised 2 units on y;
        // without one it appears at a fixed start point. The prefab path uses CurrentCharacter +
        // 1, so character 0 loads Bike/biker1.
        if (Constants.checkpointtaken)
        {
            Instantiate(Resources.Load("Bike/biker" + (Constants.CurrentCharacter + 1)), new Vector3(Constants.biketransform.x, Constants.biketransform.y + 2.0f, Constants.biketransform.z), Quaternion.identity);



        }
        else if (!Constants.checkpointtaken)
        {


            Instantiate(Resources.Load("Bike/biker" + (Constants.CurrentCharacter + 1)), new Vector3(-129.6248f, 42.53866f, -112.2500f), Quaternion.identity);

        }


        // Decremented after the heart and spawn logic, so both use the count as it was before this
        // respawn.
        Constants.heartcount--;
        // Clears the once flags and unlocks the camera so the next crash, sea or cycle event can
        // fire again.
        Constants.cycleonce = true;
        Constants.seaonce = true;
        Constants.crashonce = true;
        Constants.stopcamera = false;



        // The retag waits one more second, so the respawned biker becomes the Player three seconds
        // after ReSpawn was called.
        Invoke("ChangeTag", 1);


    }

    /// <summary>
    /// Turns the respawned biker into the Player by finding the first active object with the
    /// character's biker tag; a CurrentCharacter outside 0 to 2 retags nothing.
    /// </summary>
    private void ChangeTag()
    {

        if (Constants.CurrentCharacter == 0)
        {
            GameObject.FindGameObjectWithTag("biker1").gameObject.tag = "Player";
        }
        else if (Constants.CurrentCharacter == 1)
        {
            GameObject.FindGameObjectWithTag("biker2").gameObject.tag = "Player";
        }
        else if (Constants.CurrentCharacter == 2)
        {
            GameObject.FindGameObjectWithTag("biker3").gameObject.tag = "Player";
        }

        // Re-applies the stats-bar tuning now that the new biker carries the Player tag, since the
        // mode 3 and mode 4 branches find their controller through that tag.
        UpdateBikePerformance();
    }
}
