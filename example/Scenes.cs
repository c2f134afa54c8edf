// The engine's part for the example and the tests: builds the game's assets and its two scenes in
// code, as Unity would load them from the project, with the listeners the scenes' buttons hold.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static CatInfo[] cats;
    public static AudioMixer mixer;
    static AudioMixerGroup mixerGroup;
    static GameObject obstacle, fishCookie, pickUpEffect, plus1, catIcon, priceTab, lockPart;
    static GameObject[] themes;
    static Sprite[] bonusIcons;

    /// <summary>Starts the game as a new run: builds the assets, gives the scenes and loads scene 0.</summary>
    public static void Open()
    {
        Engine.Reset();
        Random.InitState(1);
        BuildAssets();
        SceneManager.scenesInBuild = new[] { "scn_main", "scn_shop" };
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 0)
            {
                BuildMain();
            }
            else
            {
                BuildShop();
            }
        };
        SceneManager.LoadScene(0);
        Engine.Frame(0);
    }

    /// <summary>Runs frames of 1/50 s for the given real time.</summary>
    public static void Play(float seconds)
    {
        for (float time = 0; time < seconds - 0.001f; time += 0.02f)
        {
            Engine.Frame(0.02f);
        }
    }

    public static void Click(string button) => GameObject.Find(button).GetComponent<Button>().onClick.Invoke();

    static void BuildAssets()
    {
        Engine.buildingAssets = true;
        mixer = new AudioMixer { name = "Mixer" };
        mixerGroup = new AudioMixerGroup { name = "Master" };
        cats = new[] { Cat("Ginger", 0), Cat("Black", 50), Cat("White", 100) };

        obstacle = Obj("Obstacle");
        var throwObject = obstacle.AddComponent<ThrowObject>();
        throwObject.throwDirection = new Vector3(4, 0, 0);
        throwObject.lifeTime = 5;
        throwObject.scorePlusPosX = 1;
        throwObject.throwKoef = 1;
        throwObject.rotKoef = 30;
        obstacle.AddComponent<Rigidbody>();
        obstacle.AddComponent<AudioSource>();
        obstacle.AddComponent<Collider>();

        fishCookie = Obj("FishCookie");
        fishCookie.tag = "FishCookie";
        fishCookie.AddComponent<Collider>();
        fishCookie.AddComponent<FishCookieSettings>().lifeTime = 4;
        pickUpEffect = Obj("PickUpEffect");
        pickUpEffect.AddComponent<LimitLifeTime>().lifeTime = 1;

        plus1 = Obj("ScorePlus");
        plus1.AddComponent<Text>();
        var scorePlus = plus1.AddComponent<ScorePlus>();
        scorePlus.direction = new Vector2(0, 1);
        scorePlus.inviseSpeed = 2;
        plus1.AddComponent<LimitLifeTime>().lifeTime = 1;

        catIcon = Obj("CatIcon");
        catIcon.AddComponent<Button>().onClick.AddListener(catIcon.AddComponent<SelectToView>().Select);
        var icon = Obj("Icon", catIcon);
        icon.AddComponent<Image>();
        icon.AddComponent<Animation>();
        priceTab = Obj("PriceTab");
        priceTab.tag = "PriceTab";
        Label("Price", priceTab);
        lockPart = Obj("Lock");
        lockPart.AddComponent<Button>().onClick.AddListener(lockPart.AddComponent<Index>().ChoosePart);

        themes = new[] { Obj("ThemeDay"), Obj("ThemeNight") };
        bonusIcons = new[] { Art("SlowMotion"), Art("CoinsX2"), Art("ScoreX2") };
        Engine.buildingAssets = false;
    }

    static CatInfo Cat(string name, int price)
    {
        var cat = ScriptableObject.CreateInstance<CatInfo>();
        cat.name = name;
        cat.price = price;
        cat.icon = Art(name + "Icon");
        cat.Object = Obj(name + "Cat");
        var body = Obj("BodyMain", cat.Object);
        body.AddComponent<MainPartStats>().maxValue = new Vector3(0, 3, 0);
        var head = Part("Head", body, "Position", 0, 3);
        head.tag = "CatObject";
        head.AddComponent<Collider>();
        head.AddComponent<CoinPickUp>();
        Part("Neck", body, "Scale", 1, 4);
        Part("Tail", body, "ReverseScale", 0.5f, 1);
        return cat;
    }

    static GameObject Part(string name, GameObject body, string typeOfValue, float min, float max)
    {
        var part = Obj(name, body.transform.parent.gameObject);
        var transformation = part.AddComponent<BodyTransformation>();
        transformation.typeOfValue = typeOfValue;
        transformation.minValue = new Vector3(0, min, 0);
        transformation.maxValue = new Vector3(0, max, 0);
        transformation.mainTransform = body.transform;
        return part;
    }

    static void BuildMain()
    {
        var gameManager = Obj("GameManager");
        var game = gameManager.AddComponent<Game_Manager>();
        gameManager.AddComponent<EffectManager>().effects = new[] { pickUpEffect };
        game.tutorTime = 1;
        game.plus1 = plus1;
        var gameScene = Obj("GameScene");
        MainCamera(gameScene.transform);
        PlaceCats(gameScene.transform);
        var audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.audioMix = mixer;
        audio.audMixGroup = mixerGroup;
        audio.sounds = new[] { Sound("Theme", true), Sound("GameProcess", true), Sound("FishCookiePickUp", false), Sound("Lose", false) };
        Obj("ScoreUpAudioSource").AddComponent<AudioSource>();
        var background = Obj("Background").AddComponent<BackGroundManager>();
        background.themes = themes;
        background.spawnParent = background.transform;

        var scrollScreen = Obj("ScrollScreen", null, false);
        scrollScreen.AddComponent<Collider>();
        scrollScreen.AddComponent<DragCat>();
        var obstacles = Spawner("ObstacleSpawner", "ObstacleSpawn", obstacle, new Vector3(-6, 0, 0));
        var cookies = Spawner("FishCookieSpawner", "FishCookieSpawn", fishCookie, new Vector3(0, 0, 0));
        cookies.GetComponent<SpawnSystem>().spawnValuesMin = new Vector3(-3, -1, 0);
        cookies.GetComponent<SpawnSystem>().spawnValuesMax = new Vector3(3, 5, 0);
        game.spawners = new[] { obstacles, cookies };
        game.GameProcessObjects = new[] { scrollScreen, obstacles, cookies };

        game.GameCanvas = Obj("GameCanvas", null, false);
        var scorePlusParent = Obj("ScorePlusParent", game.GameCanvas);
        Label("ScoreInGame", game.GameCanvas).gameObject.AddComponent<Score>();
        game.bonusPanel = Obj("BonusPanel", game.GameCanvas);
        var bonus = Obj("BonusManager").AddComponent<BonusManager>();
        bonus.bonusIcon = bonusIcons;
        bonus.slowMoSpeed = 0.5f;
        bonus.bonusEffectTime = 5;
        bonus.bonusPlace = Click("BonusIcon", game.bonusPanel, bonus.StartBonus).gameObject.AddComponent<Image>();
        bonus.bonusText = Label("BonusCount", game.bonusPanel);
        bonus.FreezeEffect = Obj("FreezeEffect", game.GameCanvas);
        game.tutorial = Obj("Tutorial", game.GameCanvas, false);
        var hand = Obj("TutorialHand", game.tutorial).AddComponent<MoveToPosition>();
        hand.startPos = new Vector3(0, -2, 0);
        hand.endPos = new Vector3(0.5f, 2, 0);
        hand.speed = 2;
        Label("TutorialText", game.tutorial, "Drag up").gameObject.AddComponent<UIFade>().fadeSpeed = 2;

        var pauseBut = Obj("PauseBut", game.GameCanvas);
        pauseBut.AddComponent<Collider>();
        var pause = pauseBut.AddComponent<PauseMenu>();
        pause.pauseMenuUI = Obj("PauseMenu", game.GameCanvas, false);
        pause.tapScreen = scrollScreen;
        pause.scorePlus = scorePlusParent;
        pause.bonusPanel = game.bonusPanel;
        Click("ResumeButton", pause.pauseMenuUI, pause.Resume);
        Click("RestartButton", pause.pauseMenuUI, pause.Restart);
        Click("HomeButton", pause.pauseMenuUI, pause.Home);
        game.loseTab = Obj("LoseTab", game.GameCanvas, false);
        var gameOver = Label("GameOver", game.loseTab, "Game over");
        gameOver.color = new Color(1, 1, 1, 0);
        gameOver.gameObject.AddComponent<InveaseEffect>().speed = 30;
        Label("ScoreInTab", game.loseTab).gameObject.AddComponent<ScoreInTab>();
        Label("HighScoreInTab", game.loseTab).gameObject.AddComponent<HighScoreInTab>();
        Click("LoseRestartButton", game.loseTab, pause.Restart);
        Click("LoseHomeButton", game.loseTab, pause.Home);
        Back(game.GameCanvas, 2, null, pause);

        game.MenuCanvas = Obj("MenuCanvas");
        var canvasMenu = Obj("CanvasMenu", game.MenuCanvas);
        Back(canvasMenu, 0, null, null);
        var loadScenes = Obj("LoadScenes").AddComponent<LoadScenes>();
        var gps = Obj("GPSManager").AddComponent<GPSManager>();
        var startButton = Click("StartButton", canvasMenu);
        startButton.onClick.AddListener(startButton.gameObject.AddComponent<Menu>().StartGame);
        startButton.onClick.AddListener(() => game.StartScene(true));
        startButton.onClick.AddListener(game.StartSpawning);
        Click("ShopButton", canvasMenu, () => loadScenes.Shop(0));
        Click("RateButton", canvasMenu, loadScenes.RateGame).gameObject.AddComponent<NetworkObject>();
        Click("LeaderboardButton", canvasMenu, gps.TopPlayers);
        Label("Coins", canvasMenu).gameObject.AddComponent<CountCoins>();
        var prizeText = Label("PrizeText", Obj("PrizePanel", game.MenuCanvas, false));
        var ads = Obj("AdsManager").AddComponent<AdsManager>();
        ads.isMenu = true;
        ads.prizeText = prizeText;
        Set(ads, "adButton", Click("AdButton", canvasMenu));

        var dailyPrize = Panel("CanvasDailyPrize", game.MenuCanvas, canvasMenu);
        var present = Click("InteractableDPButton", game.MenuCanvas, Open(dailyPrize, canvasMenu));
        present.gameObject.AddComponent<Outline>();
        var presentButton = present.gameObject.AddComponent<InteractableDPButton>();
        presentButton.ActivePresent = Art("ActivePresent");
        presentButton.NotActivePresent = Art("NotActivePresent");
        Obj("Present", present.gameObject).AddComponent<Image>();
        Timer("DPCount", present.gameObject, false);
        Label("DPTitle", present.gameObject, "Daily prize");
        Obj("Glow", present.gameObject);
        var wheel = Obj("Wheel", dailyPrize).AddComponent<SpinWheel>();
        wheel.prizes = new[] { "10", "Puzzle", "50", "Try", "20", "Puzzle", "100", "Try" };
        wheel.prizeText = prizeText;
        var spin = Timer("SpinButton", dailyPrize, true);
        spin.GetComponent<Button>().onClick.AddListener(spin.ClickToPrize);
        spin.GetComponent<Button>().onClick.AddListener(wheel.Spin);

        var settingsPanel = Panel("CanvasSettings", game.MenuCanvas, canvasMenu);
        Click("SettingsButton", canvasMenu, Open(settingsPanel, canvasMenu));
        var settings = settingsPanel.AddComponent<SettingsMenu>();
        settings.audioMixer = mixer;
        settings.onButton = Click("SoundOn", settingsPanel, () => settings.SetVolume(-80)).gameObject;
        settings.offButton = Click("SoundOff", settingsPanel, () => settings.SetVolume(0)).gameObject;
        settings.offButton.SetActive(false);

        var puzzlePanel = Panel("CanvasPuzzle", game.MenuCanvas, canvasMenu);
        Click("PuzzleButton", canvasMenu, Open(puzzlePanel, canvasMenu));
        var puzzleGroup = Obj("PuzzleGroup", puzzlePanel);
        var locks = puzzleGroup.AddComponent<LockInst>();
        locks.lockPart = lockPart;
        puzzlePanel.AddComponent<PuzzleManager>().puzzles = Enumerable.Range(0, 4).Select(i => Obj("Part" + i, puzzleGroup).AddComponent<Image>()).ToArray();
        var unlockButton = Click("UnlockButton", puzzlePanel);
        unlockButton.interactable = false;
        unlockButton.gameObject.AddComponent<Index>();
        var unlockPart = unlockButton.gameObject.AddComponent<UnlockPart>();
        unlockPart.puzzleGroup = puzzleGroup.transform;
        unlockButton.onClick.AddListener(unlockPart.Unlock);
        Set(locks, "shareBut", Obj("ShareButton", puzzlePanel, false));
        Label("Puzzles", puzzlePanel).gameObject.AddComponent<CountCoins>().keyType = "Puzzles";
    }

    static void BuildShop()
    {
        var shopScene = Obj("ShopScene");
        MainCamera(shopScene.transform);
        var canvas = Obj("ShopCanvas");
        Back(canvas, 3, null, null);
        var content = Obj("ContentCatIcons", canvas);
        content.AddComponent<forContent>().selectedIcon = Art("SelectedIcon");
        Click("BackButton", canvas, Obj("LoadScenes").AddComponent<LoadScenes>().Back);
        Label("Coins", canvas).gameObject.AddComponent<CountCoins>();
        var icons = PlaceCats(shopScene.transform).gameObject.AddComponent<IconInstatiate>();
        icons.backIcon = catIcon;
        icons.content = content.transform;
        icons.priceTab = priceTab;
    }

    static CatInstantiate PlaceCats(Transform scene)
    {
        var catManager = Obj("CatManager");
        catManager.AddComponent<CatManager>().cats = cats;
        var place = catManager.AddComponent<CatInstantiate>();
        place.gameScene = scene;
        place.instScale = new Vector3(1, 1, 1);
        return place;
    }

    static void MainCamera(Transform follow)
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var follower = camera.AddComponent<Follow_plr>();
        follower.player = follow;
        follower.offset = new Vector3(0, 0, -10);
    }

    static GameObject Spawner(string name, string tag, GameObject spawned, Vector3 position)
    {
        var go = Obj(name, null, false);
        go.tag = tag;
        go.transform.position = position;
        var spawner = go.AddComponent<SpawnSystem>();
        spawner.mainObject = go;
        spawner.enemies = new[] { spawned };
        spawner.strtWait = new[] { 1f, 2f };
        spawner.spawnMinWait = 1.5f;
        spawner.spawnMaxWait = 3;
        return go;
    }

    static PrizeScript Timer(string name, GameObject parent, bool isButton)
    {
        var go = Click(name, parent).gameObject;
        var scaling = go.AddComponent<Scaling>();
        scaling.scalingSpeed = 0.2f;
        scaling.minScale = 0.9f;
        scaling.maxScale = 1.1f;
        Label(name + "Text", go);
        var prize = go.AddComponent<PrizeScript>();
        prize.isButton = isButton;
        prize.msToWait = 24 * 3600 * 1000;
        return prize;
    }

    static GameObject Panel(string name, GameObject parent, GameObject canvasMenu)
    {
        var panel = Obj(name, parent, false);
        Back(panel, 1, canvasMenu, null);
        return panel;
    }

    static UnityAction Open(GameObject panel, GameObject canvasMenu) => () =>
    {
        canvasMenu.SetActive(false);
        panel.SetActive(true);
    };

    static void Back(GameObject screen, int typeOfScene, GameObject canvasMenu, PauseMenu pause)
    {
        var back = screen.AddComponent<BackButtonAndroid>();
        Set(back, "typeOfScene", typeOfScene);
        Set(back, "activeSceneName", screen.name);
        back.CanvasMenu = canvasMenu;
        back.pauseBut = pause;
    }

    static Sound Sound(string name, bool loop)
        => new Sound { name = name, clip = new AudioClip { name = name }, volume = 1, pitch = 1, loop = loop };

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Click(string name, GameObject parent, params UnityAction[] calls)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        foreach (var call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>Sets a private [SerializeField] field, as the Inspector does.</summary>
    static void Set(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
