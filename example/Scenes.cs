/*
 * Builds in code the scene contents and prefabs that the game scripts look up, and registers them
 * with Host by path and by scene index. Register creates each prefab root once as an inactive
 * object, fills it through a builder, and hands it to Host. The scene builders run when a scene
 * loads and create their objects at top level. Small helpers create named, tagged children at
 * local positions, and shared pieces such as Playable, Checkpoint and Obstacles lay out level
 * objects along the x axis. Fields are set to the references and values the scripts read, such as
 * GameManager.Players and the menus' mode and level arrays.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The engine's part that its scene and prefab files play: builds scene 0 (menus), scenes 1-5 (one
/// per game mode) and the prefabs in code, with just the objects, tags, components and field values
/// the scripts look up.
/// </summary>
public static class Scenes
{
    /// <summary>Registers every prefab and scene builder; call after Host.Reset.</summary>
    public static void Register()
    {
        // The prefab paths are the strings the scripts load, so "Menu/MainMenu" here must match
        // the path Menus instantiates.
        Prefab("Menu/MainMenu", MainMenu);
        Prefab("Menu/ModeSelection", ModeSelectionMenu);
        Prefab("Menu/LevelSelection", LevelSelectionMenu);
        Prefab("Menu/Loading", LoadingMenu);
        // Levels per folder: 30 in Levels2.5D, 15 each in Levels3D and BoatLevels, and 5 each in
        // containerLevels and Levels. Each name is "Level0" plus n, so level 12 is Level012.
        for (int n = 1; n <= 30; n++)
        {
            Prefab("Levels2.5D/Level0" + n, RoadLevel);
            if (n <= 15)
            {
                Prefab("Levels3D/Level0" + n, RoadLevel);
                Prefab("BoatLevels/Level0" + n, BoatLevel);
            }
            if (n <= 5)
            {
                Prefab("containerLevels/Level0" + n, ContainerLevel);
                Prefab("Levels/Level0" + n, AdventureLevel);
            }
        }
        for (int n = 1; n <= 3; n++)
        {
            // The copy gives each lambda its own number; capturing n directly would make every
            // lambda see the value n has after the loop, 4.
            int rider = n;
            Prefab("Bike/biker" + n, root => Rider(root, rider));
        }
        // Scenes 1 and 2 share the Road builder.
        Host.RegisterScene(0, Menus);
        Host.RegisterScene(1, Road);
        Host.RegisterScene(2, Road);
        Host.RegisterScene(3, Container);
        Host.RegisterScene(4, Water);
        Host.RegisterScene(5, Adventure);
    }

    static void Prefab(string path, System.Action<GameObject> build)
    {
        // The root takes the last path segment as its name, so "Bike/biker2" becomes biker2.
        GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        root.SetActive(false);
        build(root);
        Host.RegisterPrefab(path, root);
    }

    /// <summary>
    /// With no parent the position is taken at top level; the tag defaults to Untagged.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0f, float y = 0f, float z = 0f)
    {
        return Place(new GameObject(name), parent, tag, new Vector3(x, y, z));
    }

    static GameObject Rect(string name, GameObject parent, float x = 0f)
    {
        // A RectTransform is added so that LevelSelectionMenu can cast the scroll content to one;
        // only x is offset.
        return Place(new GameObject(name, typeof(RectTransform)), parent, "Untagged", new Vector3(x, 0f, 0f));
    }

    static GameObject Place(GameObject go, GameObject parent, string tag, Vector3 position)
    {
        go.tag = tag;
        if (parent != null)
        {
            // Passing false keeps the local values instead of the world pose, and the position
            // assigned next is relative to the parent.
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = position;
        return go;
    }

    static T Part<T>(string name, GameObject parent, string tag = "Untagged") where T : Component
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    static Collider Box(string name, GameObject parent, string tag, float x, bool trigger = true)
    {
        // Trigger defaults to true, so only a caller that passes false, such as the Hurdle, gets a
        // solid box.
        Collider box = Make(name, parent, tag, x).AddComponent<Collider>();
        box.isTrigger = trigger;
        return box;
    }

    // Scene 0: the managers that live across scenes, the popup, the event system and the main menu.
    static void Menus()
    {
        // These managers are top-level objects of scene 0; AudioManager marks itself to survive
        // scene loads.
        Make("AudioManager").AddComponent<AudioManager>();
        Make("FirebaseManager").AddComponent<FirebaseManager>();
        Make("PlayGamesManager").AddComponent<PlayGamesManager>();
        Make("FacebookManager").AddComponent<FacebookManager>();
        Make("AdsManager").AddComponent<AdsManager>();
        GameObject popup = Make("InfoPopup");
        popup.AddComponent<InfoPopup>();
        // The Text is a child because InfoPopup finds it with GetComponentInChildren in Awake.
        Part<Text>("Message", popup);
        Make("EventSystem").AddComponent<EventSystem>();
        Object.Instantiate(Resources.Load("Menu/MainMenu"));
    }

    static void MainMenu(GameObject root)
    {
        MainMenuHandler menu = root.AddComponent<MainMenuHandler>();
        menu.musicButton = Part<Image>("musicButton", root).gameObject;
        menu.sfxButton = Part<Image>("sfxButton", root).gameObject;
        menu.GLoggedOutButton = Part<Image>("GLoggedOutButton", root).gameObject;
        menu.FLoggedOutButton = Part<Image>("FLoggedOutButton", root).gameObject;
        // The settings dropdown starts closed.
        foreach (GameObject button in new[] { menu.musicButton, menu.sfxButton, menu.GLoggedOutButton, menu.FLoggedOutButton })
        {
            button.SetActive(false);
        }
        // The sprites carry names only, which Show prints for an Image that uses them.
        menu.musicOnSprite = new Sprite { name = "musicOnSprite" };
        menu.musicOffSprite = new Sprite { name = "musicOffSprite" };
        menu.sfxOnSprite = new Sprite { name = "sfxOnSprite" };
        menu.sfxOffSprite = new Sprite { name = "sfxOffSprite" };
        // NextMenu and PreviousMenu name other menu prefabs registered in Register.
        menu.NextMenu = "ModeSelection";
    }

    // Five modes in five slots two units apart; the ray from RayCastPoint crosses the middle slot.
    static void ModeSelectionMenu(GameObject root)
    {
        ModeSelection menu = root.AddComponent<ModeSelection>();
        menu.ModesParent = Make("ModesParent", root);
        ListPositionCtrl list = menu.ModesParent.AddComponent<ListPositionCtrl>();
        list.listItems = new GameObject[5];
        menu.modesArray = new Modes[5];
        for (int i = 0; i < 5; i++)
        {
            // With x = 2i - 4 the slots sit at -4, -2, 0, 2 and 4, so Mode2 is the middle slot at
            // x = 0.
            list.listItems[i] = Box("Mode" + i, menu.ModesParent, "Untagged", 2f * i - 4f).gameObject;
            // Only Mode0 starts unlocked. Prices rise by 500 per index, so Mode3 costs 1500; even
            // indices pick Jhony and odd ones Ashley.
            menu.modesArray[i] = new Modes
            {
                ModeObject = list.listItems[i],
                Islocked = i > 0,
                PriceToUnlock = 500 * i,
                ModeSelectedCharacter = i % 2 == 0 ? "Jhony" : "Ashley",
                ModeNextMenu = "LevelSelection"
            };
        }
        menu.RayCastPoint = Make("RayCastPoint", root, z: -10f);
        menu.ModeHighlighter = Make("ModeHighlighter", root);
        menu.AvailableCredit = Part<Text>("AvailableCredit", root);
        menu.LockButton = Make("LockButton", root);
        // The Price text is a child of LockButton.
        Part<Text>("Price", menu.LockButton);
        menu.PreviousMenu = "MainMenu";
    }

    // Five level buttons three units apart on a scrolled content, each with a normal and a selected
    // look (number, lock, three stars) and a Magnifier seen by the menu's camera.
    static void LevelSelectionMenu(GameObject root)
    {
        LevelSelection menu = root.AddComponent<LevelSelection>();
        Camera camera = Make("MenuCamera", root).AddComponent<Camera>();
        menu.scroll = Make("Scroll", root).AddComponent<ScrollRect>();
        menu.LevelsParent = Rect("Content", menu.scroll.gameObject);
        // The cast holds because Content was made by Rect with a RectTransform.
        menu.scroll.content = (RectTransform)menu.LevelsParent.transform;
        menu.LevelHighlighter = Make("LevelHighlighter", root);
        menu.starOnSprite = new Sprite { name = "starOnSprite" };
        menu.AvailableCreditText = Part<Text>("AvailableCreditText", root);
        menu.NextMenu = "Loading";
        menu.PreviousMenu = "ModeSelection";
        menu.LevelsArray = new Level[5];
        for (int i = 0; i < 5; i++)
        {
            // The buttons are named 0 to 4 and stand at x = 0, 3, 6, 9 and 12.
            GameObject button = Rect(i.ToString(), menu.LevelsParent, 3f * i);
            button.AddComponent<Image>();
            Magnifier magnifier = button.AddComponent<Magnifier>();
            magnifier.cam = camera;
            magnifier.CenterScaling = true;
            // Both faces get the same children: a Number text, a Lock and the images Star1 to
            // Star3.
            foreach (string look in new[] { "Normal", "Selected" })
            {
                GameObject face = Make(look, button);
                Part<Text>("Number", face);
                Make("Lock", face);
                for (int s = 1; s <= 3; s++)
                {
                    Part<Image>("Star" + s, face);
                }
            }
            // Each level adds 30 seconds to the time limit: 60, 90, 120, 150 and 180.
            menu.LevelsArray[i] = new Level { LevelParentObj = button, levelTimeInSeconds = 60 + 30 * i };
        }
    }

    static void LoadingMenu(GameObject root)
    {
        Loading loading = root.AddComponent<Loading>();
        loading.loadingIconCircle = Make("LoadingIcon", root).transform;
        loading.loadingBar = Part<Image>("LoadingBar", root);
        loading.loadingProgress = Part<Text>("LoadingProgress", root);
    }

    // Scenes 1 and 2 (modes 0 and 1): two bikes and a police car.
    static void Road()
    {
        MainCamera(typeof(FollowTarget), typeof(SmoothFollow), typeof(SmooothFollow));
        GameObject car = Vehicle("PoliceCar");
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<PoliceLights>();
        // Players keeps this order, Motorbike1, Motorbike2 and then the car, so starting-vehicle
        // index 2 picks the car.
        Manager(Ridden("Motorbike1"), Ridden("Motorbike2"), car);
    }

    static void Container()
    {
        MainCamera();
        // Called with no arguments, Manager leaves Players as an empty array.
        Manager();
    }

    // Scene 4 (mode 3): two boats around the bike rig, and the bike and boat HUD groups.
    static void Water()
    {
        MainCamera(typeof(SmooothFollow), typeof(FollowTarget));
        foreach (string group in new[] { "bikehandle", "boathandle" })
        {
            // Each group gets a Throttle and a Brake object tagged with the group name, bikehandle
            // or boathandle.
            Make(group + "Throttle", null, group);
            Make(group + "Brake", null, group);
        }
        // The rig is tagged Player but inactive, with its skins and wheels as plain children.
        GameObject rig = Make("BikeRig", null, "Player");
        rig.SetActive(false);
        rig.AddComponent<Motorcycle_Controller>();
        foreach (string part in new[] { "Skin1", "Skin2", "Skin3", "FrontWheel", "RearWheel" })
        {
            Make(part, rig);
        }
        // The Rigidbody, collider and MyCarControl go on the BikeBody child, not on the rig
        // itself.
        Drivable(Make("MotorbikeBody", rig, "BikeBody"));
        // Here the order is Boat1, the bike rig and then Boat2, so index 1 is the bike.
        Manager(Ridden("Boat1"), rig, Ridden("Boat2"));
    }

    static void Adventure()
    {
        MainCamera(typeof(SmooothFollow));
        Manager();
    }

    static void MainCamera(params System.Type[] follow)
    {
        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        foreach (System.Type script in follow)
        {
            camera.AddComponent(script);
        }
    }

    static void Manager(params GameObject[] players)
    {
        GameObject go = Make("GameManager", null, "GameManager");
        GameManager manager = go.AddComponent<GameManager>();
        manager.Players = players;
        // The three hearts are children of the GameManager object.
        manager.Heart = new[] { Make("Heart1", go), Make("Heart2", go), Make("Heart3", go) };
    }

    // What the scripts need of anything that drives: a body, a box and MyCarControl.
    static GameObject Drivable(GameObject driver)
    {
        driver.AddComponent<Rigidbody>();
        driver.AddComponent<Collider>();
        // The as cast yields null when nothing loads or the asset is not a GameObject, and the
        // field is then left null.
        driver.AddComponent<MyCarControl>().WaterSplash = Resources.Load("WaterSplash") as GameObject;
        return driver;
    }

    // A vehicle hidden until GameManager chooses it.
    static GameObject Vehicle(string name)
    {
        // An inactive object is not returned by FindGameObjectWithTag, so this vehicle stays out
        // of the camera's search until it is activated.
        GameObject vehicle = Make(name, null, "Player");
        vehicle.SetActive(false);
        return Drivable(vehicle);
    }

    // A bike or boat with the three riders, one per character.
    static GameObject Ridden(string name)
    {
        GameObject vehicle = Vehicle(name);
        vehicle.AddComponent<BikeControl>();
        for (int k = 1; k <= 3; k++)
        {
            // The rider tags biker1 to biker3 match the tags that Rider gives the Bike/bikerN
            // prefabs.
            Make("Rider" + k, vehicle, "biker" + k);
        }
        return vehicle;
    }

    static void Rider(GameObject rider, int n)
    {
        rider.tag = "biker" + n;
        Drivable(rider).AddComponent<Motorcycle_Controller>();
    }

    // Levels of modes 0 and 1. The vehicle starts where GameManager puts it, away from the objects
    // below, which lie along x five units apart.
    static void RoadLevel(GameObject root)
    {
        // Layout along x: coins at 5 and 10, the checkpoint at 15, swap triggers from 20 to 30,
        // the plank trigger at 35, the plank at 37, the door at 39, the sea at 45, the water at
        // 50, the hurdle at 55, the parking lot at 60 and the obstacles from 70 to 85.
        Playable(root);
        Swaps(root);
        Checkpoint(root);
        PlankAndDoor(root);
        Box("Water", root, "water", 50f);
        Box("Hurdle", root, "Hurdle", 55f, false);
        Obstacles(root);
    }

    static void BoatLevel(GameObject root)
    {
        Playable(root);
        Swaps(root);
        // The start position lies 20 units back on z.
        Make("StartPos", root, "startpos", z: -20f);
    }

    static void ContainerLevel(GameObject root)
    {
        // Container levels get only a HUD with HudMenuHandler and a controls object.
        Make("HudMenu", root, "HudMenu").AddComponent<HudMenuHandler>();
        Make("Controls", root).AddComponent<mycontrols>();
    }

    static void AdventureLevel(GameObject root)
    {
        Playable(root);
        Checkpoint(root);
        PlankAndDoor(root);
        Obstacles(root);
        for (int n = 1; n <= 3; n++)
        {
            // The bikers start 20 units back on z, at the same offset as a boat level's StartPos.
            Rider(Make("Biker" + n, root, z: -20f), n);
        }
    }

    static void Playable(GameObject root)
    {
        GameObject hud = Make("HudMenu", root, "HudMenu");
        hud.AddComponent<HudMenuHandler>();
        InputControls controls = hud.AddComponent<InputControls>();
        controls.speedText = Part<Text>("Speed", hud);
        controls.tachometerNeedle = Make("Needle", hud);
        Part<Text>("Score", root, "ScoreText");
        // The coin sound's clip comes from the CoinSfx resource; the object is tagged coinSound.
        Part<AudioSource>("CoinSound", root, "coinSound").clip = Resources.Load<AudioClip>("CoinSfx");
        Box("Coin", root, "Coin", 5f);
        Box("Coin", root, "Coin", 10f);
        Box("Sea", root, "Sea", 45f);
        Box("ParkingLot", root, "Untagged", 60f);
    }

    static void Swaps(GameObject root)
    {
        Box("Bike2Trigger", root, "Bike2Trigger", 20f);
        Box("CarTrigger", root, "CarTrigger", 25f);
        Box("Bike1Trigger", root, "Bike1Trigger", 30f);
    }

    static void Checkpoint(GameObject root)
    {
        GameObject checkpoint = Box("Checkpoint", root, "Checkpoint", 15f).gameObject;
        // The Renderer sits two levels down, under Checkpoint, Flag and Mesh.
        Make("Mesh", Make("Flag", checkpoint)).AddComponent<Renderer>();
    }

    static void PlankAndDoor(GameObject root)
    {
        Box("PlankTrigger", root, "planktrigger", 35f);
        // The plank stands 3 units up at x = 37, just past its trigger at 35.
        moveplank plank = Make("Plank", root, "plank", 37f, 3f).AddComponent<moveplank>();
        plank.points = 0.25f;
        plank.time = 0.5f;
        plank.speed = 90f;
        Make("door", root, x: 39f, y: 3f).AddComponent<triggerRotation>();
    }

    static void Obstacles(GameObject root)
    {
        Make("Cylinder", root, x: 70f).AddComponent<MoveCylinder>();
        Make("Ring", root, x: 75f).AddComponent<MoveRing>();
        Hammer hammer = Make("Hammer", root, x: 80f).AddComponent<Hammer>();
        // The hammer head is a child 5 units above the hammer, and it carries a Renderer.
        hammer.CubeTrans3 = Make("HammerHead", hammer.gameObject, y: 5f).transform;
        hammer.CubeTrans3.gameObject.AddComponent<Renderer>();
        hammer.speed = 2f;
        hammer.timeMultiplier = 0.5f;
        hammer.timeDelay = 1f;
        hammer.y = -4;
        LightsOn lights = Make("Lights", root, x: 85f).AddComponent<LightsOn>();
        // Each light is a child of the Lights object, and the field holds its GameObject.
        lights.light1 = Part<Light>("Light1", lights.gameObject).gameObject;
        lights.light2 = Part<Light>("Light2", lights.gameObject).gameObject;
    }
}
