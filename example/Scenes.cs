// The host's scenes: the build list, and each scene built as the editor would have it: objects
// carrying the game's scripts, their public fields filled as the inspector would.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A scene's index here is what Application.loadedLevel reports, and Program loads entry 0
    /// first.
    /// </summary>
    public static readonly string[] BuildList = { "splash", "startMenu", "SceneMode", "levelSelection", "DriftMode", "FunMode",
        "ChallengeMode", "SimulationMode", "loading", "gamePlay", "shop", "pathDemo" };

    public static void Build(string scene)
    {
        // Scenes without a case of their own fall to the default and all get the same level
        // selection screen: levelSelection and the four mode scenes DriftMode, FunMode,
        // ChallengeMode and SimulationMode.
        switch (scene)
        {
            case "splash": Add<SplashManager>("SplashManager"); break;
            case "startMenu": StartMenu(); break;
            case "SceneMode": SceneMode(); break;
            case "loading": Loading(); break;
            case "gamePlay": GamePlay(); break;
            case "shop": Shop(); break;
            case "pathDemo": PathDemo(); break;
            default: LevelSelection(); break;
        }
    }

    /// <summary>
    /// These objects are made while Engine builds a scene, so their Awake waits until the whole
    /// scene is built. An object made inactive gets no Awake until something activates it.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // A null parent leaves the object a root.
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets a fresh object of its own with the given name.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>A button with its image; a locked one has its lock icon as child 0.</summary>
    static Button UiButton(string name, GameObject parent, bool withLock = false, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        button.gameObject.AddComponent<Image>();
        // The lock is the button's only child, which is why it is child 0.
        if (withLock) Go("Lock", button.gameObject);
        return button;
    }

    /// <summary>
    /// This makes Star1 to Star3 under the parent, hidden unless active is true.
    /// </summary>
    static GameObject[] Stars(GameObject parent, bool active = false)
    {
        return Enumerable.Range(1, 3).Select(i => Go("Star" + i, parent, active)).ToArray();
    }

    static void StartMenu()
    {
        Add<SocailManager>("Menu");
        Add<MusicManager>("Music");
        Add<Kaizen>("Kaizen");
    }

    static void SceneMode()
    {
        var manager = Add<SceneModeManager>("SceneModeManager");
        var canvas = Go("Canvas");
        // Career is a plain button outside manager.buttons, while the four mode buttons each carry
        // a lock.
        manager.SceneMode = Go("Modes", canvas);
        UiButton("Career", manager.SceneMode);
        manager.buttons = new[] { "Drift", "Fun", "Challenge", "Simulation" }.Select(n => UiButton(n, manager.SceneMode, true).gameObject).ToArray();
        manager.WatchVideo = Go("WatchVideo", canvas);
        manager.noNetwork = Go("NoNetwork", canvas);
        Add<Kaizen>("Kaizen");
    }

    /// <summary>One screen for each mode: ten level buttons with three stars each.</summary>
    static void LevelSelection()
    {
        var manager = Add<LevelLockManager>("LevelLockManager");
        var canvas = Go("Canvas");
        manager.SceneMode = Go("SceneMode", canvas);
        var levels = Go("Levels", canvas);
        // Ten buttons are made, Level1 to Level10, and only Level1 has no lock.
        var buttons = Enumerable.Range(1, 10).Select(i => UiButton("Level" + i, levels, i > 1).gameObject).ToArray();
        // manager.buttons holds the nine locked buttons, so its index 0 is Level2. The star arrays
        // below follow level numbers starting from Level1.
        manager.buttons = buttons.Skip(1).ToArray();
        manager.OnStarsLevelOne = Stars(buttons[0]);
        manager.OnStarsLevelTwo = Stars(buttons[1]);
        manager.OnStarsLevelThree = Stars(buttons[2]);
        manager.OnStarsLevelFour = Stars(buttons[3]);
        manager.OnStarsLevelFive = Stars(buttons[4]);
        manager.OnStarsLevelSix = Stars(buttons[5]);
        manager.OnStarsLevelSeven = Stars(buttons[6]);
        manager.OnStarsLevelEight = Stars(buttons[7]);
        manager.OnStarsLevelNine = Stars(buttons[8]);
        manager.OnStarsLevelTen = Stars(buttons[9]);
        // Level buttons lead to the loading scene, and that scene in turn names gamePlay as the
        // next one.
        manager.LevelName = "loading";
        Add<Kaizen>("Kaizen");
    }

    static void Loading()
    {
        var manager = Add<LoadingManager>("LoadingManager");
        var canvas = Go("Canvas");
        manager.loadingText = Label("LoadingText", canvas, "Loading");
        manager.loadingSlider = Add<Slider>("Slider", canvas);
        manager.LevelName = "gamePlay";
    }

    static void Shop()
    {
        var locks = Add<vehicleLockManager>("VehicleLockManager");
        var canvas = Go("Canvas");
        locks.plyerCash = Label("Cash", canvas, "0");
        locks.truckHolder = Go("Trucks", canvas);
        locks.outOfCash = Go("OutOfCash", canvas, false);
        // Each truck panel holds Buy (shown), Play (hidden) and a Price label with the price as
        // text. The array order Buy, Play, Price is what t[0], t[1] and t[2] take below.
        Func<int, int, GameObject[]> truck = (i, price) =>
        {
            var panel = Go("Truck" + i, locks.truckHolder);
            return new[] { UiButton("Buy", panel).gameObject, UiButton("Play", panel, false, false).gameObject, Label("Price", panel, price.ToString()).gameObject };
        };
        var t = truck(1, 5000);
        locks.buyBTN1 = t[0]; locks.playBTN1 = t[1]; locks.priceBTN1 = t[2];
        t = truck(2, 10000);
        locks.buyBTN2 = t[0]; locks.playBTN2 = t[1]; locks.priceBTN2 = t[2];
        t = truck(3, 15000);
        locks.buyBTN3 = t[0]; locks.playBTN3 = t[1]; locks.priceBTN3 = t[2];
        t = truck(4, 25000);
        locks.buyBTN4 = t[0]; locks.playBTN4 = t[1]; locks.priceBTN4 = t[2];

        var selection = Add<SelectionManager>("SelectionManager");
        var vehicles = Go("Vehicles", canvas);
        string[] about = { "Light truck: quick and easy to park", "Heavy truck: strong and steady", "Trailer truck: long and hard to turn" };
        // The three vehicles and three descriptions pair up by index. Only the first of each
        // starts active, so vehicle 1 and its text show first.
        selection.vehicles = Enumerable.Range(0, 3).Select(i => Go("Vehicle" + (i + 1), vehicles, i == 0)).ToArray();
        selection.descriptions = Enumerable.Range(0, 3).Select(i => Label("Description" + (i + 1), vehicles, about[i], i == 0).gameObject).ToArray();
        selection.levelName = "levelSelection";
    }

    /// <summary>The level data asset, read from the data file that ships beside the game's code.</summary>
    static ZenviNia LevelData()
    {
        // The file must sit in the program's base directory; without it the load of gamePlay
        // throws while the scene is being built.
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ZenviNia.json"));
        // IncludeFields makes System.Text.Json read public fields, which it skips by default, so
        // field-style data gets filled.
        return JsonSerializer.Deserialize<ZenviNia>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    static void GamePlay()
    {
        var data = LevelData();
        var canvas = Go("Canvas");
        var game = Add<GameManager>("GameManager");
        var time = Add<TimeManager>("TimeManager");
        // GameManager and TimeManager share one deserialized instance, so a change made through
        // one is seen by the other.
        game.mCymeVo = time.mCymeVo = data;
        // The two managers point at each other, as PlayerPositionManager and GameManager do below.
        game.mTimeManager = time;
        time.mGameManager = game;
        time.timeText = Label("TimeText", canvas, "00:00:00");
        game.mAudioSource = game.gameObject.AddComponent<AudioSource>();
        game.bgMusic = new AudioClip { name = "bgMusic" };
        game.levelCompleteSound = new AudioClip { name = "levelCompleteSound" };
        game.pauseMenu = Go("PauseMenu", canvas);
        game.levelFailedMenu = Go("LevelFailedMenu", canvas);
        game.levelCompleteMenu = Go("LevelCompleteMenu", canvas);
        // The cash label and the three stars, made active, sit under the level complete menu and
        // appear with it.
        game.cashEarn = Label("CashEarned", game.levelCompleteMenu, "");
        game.onStars = Stars(game.levelCompleteMenu, true);
        game.timesUp = Go("TimesUp", canvas);
        game.objectiveMenu = Go("ObjectiveMenu", canvas);
        game.objText = Label("Objective", game.objectiveMenu, "");
        // The settings panel starts hidden. Within it the on buttons are active and the off
        // buttons inactive.
        game.SettingManu = Go("Settings", canvas, false);
        game.MusicOnBtn = UiButton("MusicOn", game.SettingManu).gameObject;
        game.MusicOffBtn = UiButton("MusicOff", game.SettingManu, false, false).gameObject;
        game.SoundOnBtn = UiButton("SoundOn", game.SettingManu).gameObject;
        game.SoundOffBtn = UiButton("SoundOff", game.SettingManu, false, false).gameObject;
        game.Low = UiButton("Low", game.SettingManu);
        game.Medium = UiButton("Medium", game.SettingManu);
        game.High = UiButton("High", game.SettingManu);
        game.backgroundMusic = Go("BackgroundMusic");

        var rccCamera = Add<RCC_Camera>("RCCCamera");
        var map = Add<MapCanvasController>("Map");
        var holder = Add<CarHolderSwitch>("CarHolder");
        // Five cars, Car1 to Car5, sit under the holder, all inactive and tagged Player, the same
        // tag given to park.Tag below.
        var cars = Enumerable.Range(1, 5).Select(i => Go("Car" + i, holder.gameObject, false, "Player")).ToArray();
        holder.Player1 = cars[0]; holder.Player2 = cars[1]; holder.Player3 = cars[2]; holder.Player4 = cars[3]; holder.Player5 = cars[4];
        holder.RccCamera = rccCamera;
        holder.Map = map;
        var hits = holder.gameObject.AddComponent<CollisionManager>();
        hits.Max = 3;
        hits.counterText = Label("HitCounter", canvas, "");

        var positions = Add<PlayerPositionManager>("PlayerPositionManager");
        game.mPlayerPosManager = positions;
        positions.mGameManager = game;
        positions.playerHolder = holder.gameObject;
        positions.blockOut = Go("BlockOut", canvas, false);
        var environments = Go("Environments");
        // There are ten hidden environments and ten start points, both in arrays indexed from 0.
        positions.levelItems = Enumerable.Range(1, 10).Select(i => Go("Environment" + i, environments, false)).ToArray();
        var startPoints = Go("StartPoints");
        // Start point n (1 to 10) has local position (10n, 0, 5) and is turned 30n degrees about
        // y. For example, StartPoint3 is at (30, 0, 5), turned 90 degrees.
        positions.playerPositions = Enumerable.Range(0, 10).Select(i =>
        {
            var start = Go("StartPoint" + (i + 1), startPoints);
            start.transform.localPosition = new Vector3(10 * (i + 1), 0, 5);
            start.transform.localEulerAngles = new Vector3(0, 30 * (i + 1), 0);
            return start;
        }).ToArray();

        var trucks = Add<TruckSwitchManager>("Trucks");
        // Truck1, Truck2 and Truck3 go into p1, p3 and p4, all inactive.
        trucks.p1 = Go("Truck1", trucks.gameObject, false);
        trucks.p3 = Go("Truck2", trucks.gameObject, false);
        trucks.p4 = Go("Truck3", trucks.gameObject, false);
        trucks.CarCam = rccCamera.gameObject;
        var controls = Go("Controls", canvas);
        trucks.btn6x = UiButton("6x", controls).gameObject;
        trucks.btn4x = UiButton("4x", controls).gameObject;
        trucks.streeing = UiButton("Steering", controls).gameObject;
        trucks.btns = UiButton("Buttons", controls).gameObject;
        // Of the control buttons only Tilt starts hidden.
        trucks.tlit = UiButton("Tilt", controls, false, false).gameObject;

        Add<ParkingManager>("ParkingManager");
        var park = Add<DestinationManager>("Park");
        park.Tag = "Player";
        park.ParkingImageObject = Add<Image>("ParkingImage", canvas).gameObject;
        park.carCamra = rccCamera.gameObject;
        park.DestinationCamra = Go("DestinationCamera");
        park.car = holder.gameObject;

        var arrow = Add<DirectionManager>("Direction1");
        // The direction object serves as its own DirectionCube, and the next one, Direction2, is
        // an inactive root.
        arrow.DirectionCube = arrow.gameObject;
        arrow.NextDirection = Go("Direction2", null, false);
        // The door's Animator lives on a separate root object, DoorHinge, not on the Door object.
        Add<DoorController>("Door").door = Add<Animator>("DoorHinge");

        var cameras = Add<CameraController>("CameraController");
        cameras.RccCamera = rccCamera.gameObject;
        // The three cameras carry only a tag, Camera1 to Camera3, and no field here refers to
        // them.
        Go("LeftCamera", null, true, "Camera1");
        Go("RightCamera", null, true, "Camera2");
        Go("FrontCamera", null, true, "Camera3");

        var panel = Add<ControlChangeAnim>("ControlPanel");
        panel.mAnimator = panel.gameObject.AddComponent<Animator>();
        panel.showBTN = UiButton("ShowControls", canvas).gameObject;
        // Show is visible and Hide hidden at start.
        panel.hideBTN = UiButton("HideControls", canvas, false, false).gameObject;

        var windmill = Add<RotationHelper>("Windmill");
        windmill.duration = 2;
        windmill.rotation = 90;
        var axle = Go("Axle");
        // Wheel and Spring are both children of Axle. The wheel sits 0.1 below it and the spring
        // at (1, 0, 2) in Axle's frame.
        var wheel = Go("Wheel", axle);
        wheel.transform.localPosition = new Vector3(0, -0.1f, 0);
        var spring = Add<CymeVoeSuspension>("Spring", axle);
        spring.wheel = wheel;
        spring.transform.localPosition = new Vector3(1, 0, 2);
        Add<Kaizen>("Kaizen");
    }

    /// <summary>
    /// xz holds x and z pairs, one pair per waypoint with y at 0, and an odd last value is ignored.
    /// The waypoints are children of a separate root named after the mover plus "Path".
    /// </summary>
    static splineMove Mover(string name, params float[] xz)
    {
        var mover = Add<splineMove>(name);
        var path = Go(name + "Path");
        // For 0, 0, 0, 10, 10, 10 this makes three waypoints at (0, 0, 0), (0, 0, 10) and (10, 0,
        // 10).
        mover.waypoints = Enumerable.Range(0, xz.Length / 2).Select(i =>
        {
            var point = Go("Waypoint" + (i + 1), path).transform;
            point.localPosition = new Vector3(xz[2 * i], 0, xz[2 * i + 1]);
            return point;
        }).ToArray();
        return mover;
    }

    static void PathDemo()
    {
        // The camera mover follows three points, the scrubbed mover three more and the indicator
        // two. Each mover carries its demo script on itself.
        Mover("CameraInputMover", 0, 0, 0, 10, 10, 10).gameObject.AddComponent<CameraInputDemo>();
        var scrubbed = Mover("PathInputMover", 0, 20, 10, 20, 10, 30);
        scrubbed.gameObject.AddComponent<Animator>();
        scrubbed.gameObject.AddComponent<PathInputDemo>();
        var indicator = Mover("IndicatorMover", 20, 0, 30, 0);
        // The indicator mover is turned 90 degrees about y, and its PathIndicator gets modRotation
        // 45.
        indicator.transform.localEulerAngles = new Vector3(0, 90, 0);
        indicator.gameObject.AddComponent<PathIndicator>().modRotation = 45;
        // The particle system is a child of the indicator mover, so it moves with it.
        Add<ParticleSystem>("Particles", indicator.gameObject);
    }
}
