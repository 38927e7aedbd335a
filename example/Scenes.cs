// The host's part, as the Unity player does it: each scene is built in code (objects, components
// and the inspector's field values) and registered under its name; Click and MoveAnimal feed the
// pointer and the animal's position. The screen's pixels are world units on the plane z = 0 in
// front of the camera; the game's world lies at x 5000 and beyond, out of the pointer's way.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        LayerMask.names[8] = "ShipsLayer_Hunter";
        Application.bundleIdentifier = "com.example.sharkgame";
        Engine.RegisterScene("GamePlay", GamePlay);
        Engine.RegisterScene("Game Over", GameOver);
        Engine.RegisterScene("Soldier", Soldier);
        Engine.RegisterScene("Intro", Intro);
        Engine.RegisterScene("Paths", Paths);
        Engine.RegisterScene("Spawner", Spawner);
        Engine.RegisterScene("Drag", Drag);
    }

    public static GameObject Make(string name, float x, float y, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>A pressable object: a collider 60 x 40 pixels, with a DialogButton when asked.</summary>
    public static GameObject Button(string name, float x, float y, GameObject parent, bool dialogButton)
    {
        GameObject go = Make(name, x, y, parent);
        go.transform.localScale = new Vector3(60f, 40f, 1f);
        go.AddComponent<BoxCollider>();
        if (dialogButton)
        {
            go.AddComponent<DialogButton>();
        }
        return go;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Make(name, 0f, 0f, parent);
        go.SetActive(false);
        return go;
    }

    static GameObject Text(string name, GameObject parent)
    {
        GameObject go = Make(name, 0f, 0f, parent);
        go.AddComponent<TextMesh>();
        return go;
    }

    static GameObject MainCamera()
    {
        GameObject go = Make("Main Camera", 0f, 0f, null);
        go.transform.position = new Vector3(0f, 0f, -10f);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>A press and release of the pointer on the object, two frames.</summary>
    public static void Click(GameObject target)
    {
        Input.mousePosition = target.transform.position;
        Input.mouseHeld = true;
        Engine.Frame();
        Input.mouseHeld = false;
        Engine.Frame();
    }

    /// <summary>Puts the player's animal (it follows "Player") on the target and runs one frame.</summary>
    public static void MoveAnimal(GameObject target)
    {
        GameObject.Find("Player").transform.position = target.transform.position;
        Engine.Frame();
    }

    public static string Texts(GameObject root)
    {
        string texts = "";
        foreach (TextMesh t in root.GetComponentsInChildren<TextMesh>())
        {
            if (t.gameObject.activeInHierarchy)
            {
                texts += (texts == "" ? "" : ", ") + t.name + " " + t.text;
            }
        }
        return texts;
    }

    public static void GamePlay()
    {
        GameObject camera = MainCamera();
        GameObject cam2 = Make("Camera2", 5000f, 20f, null);
        cam2.AddComponent<Camera>().enabled = false;
        GameObject mapCamera = Hidden("MapCamera", null);

        // The player's animal, on the layer that the hunters look for.
        GameObject player = Make("Player", 5000f, 0f, null);
        player.AddComponent<CharacterController>();
        GameObject shark = Make("PA_Shark", 5000f, 0f, player);
        shark.layer = LayerMask.NameToLayer("ShipsLayer_Hunter");
        shark.transform.localScale = new Vector3(4f, 2f, 2f);
        shark.AddComponent<BoxCollider>();
        Rigidbody body = shark.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezeAll;
        shark.AddComponent<Gorrila>();
        shark.AddComponent<GorrilaCollisionScript>();
        Animation sharkClips = shark.AddComponent<Animation>();
        sharkClips.AddClip("PA_SharkSnapClip", 0.5f);
        sharkClips.AddClip("PA_SharkBiteClip", 1f);
        sharkClips.AddClip("PA_SharkKnockBackClip", 1f);
        shark.AddComponent<AudioSource>();

        // Buttons and panels.
        GameObject upButton = Button("UpButton", 740f, 200f, null, true);
        GameObject downButton = Button("DownButton", 740f, 100f, null, true);
        GameObject jumpButton = Button("JumpButton", 640f, 100f, null, true);
        GameObject pauseButton = Button("PauseButton", 760f, 440f, null, true);
        GameObject pauseDialog = Make("PauseDialog", 400f, 240f, null);
        GameObject resumeButton = Button("ResumeButton", 400f, 300f, pauseDialog, true);
        GameObject restartButton = Button("RestartButton", 400f, 240f, pauseDialog, true);
        GameObject mainMenuButton = Button("MainMenuButton", 400f, 180f, pauseDialog, true);
        pauseDialog.SetActive(false);
        GameObject tutorial = Hidden("Tutorial", null);
        GameObject joyStick = Make("JoyStick", 80f, 80f, null);
        joyStick.AddComponent<JoyStick>();
        GameObject helpButton = Button("HelpButton", 40f, 440f, null, true);
        GameObject gameTimer = Hidden("GameTimer", null);

        GameObject panel = Make("ObjectivesDialog", 400f, 240f, null);
        GameObject playButton = Button("PlayButton", 400f, 100f, panel, true);
        GameObject[] places = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            places[i] = Make("place" + (i + 1), 130f + 80f * i, 300f, panel);
        }
        string[] creatures = { "Wale", "Cat", "Fish", "Deer", "Goat", "Snake", "Hunter", "Fox" };
        GameObject[] icons = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            icons[i] = Make(creatures[i] + "Objective", 400f, 400f, panel);
            Text(creatures[i] + " count", icons[i]);
            icons[i].SetActive(false);
        }

        GameObject lifeAndTime = Make("life and time", 400f, 460f, null);
        GameObject bar2 = Make("Bar2", 400f, 460f, lifeAndTime);
        GameObject bar1 = Make("Bar1", 400f, 460f, lifeAndTime);
        GameObject lifeImage = Make("LifeImage", 300f, 460f, lifeAndTime);
        GameObject blinking = Make("BlinkingButton", 400f, 380f, null);
        GameObject blinkText = Text("BlinkText", blinking);
        Make("Icon", 400f, 380f, blinkText).AddComponent<SpriteRenderer>().enabled = false;
        blinking.SetActive(false);
        HealthBar healthBar = bar2.AddComponent<HealthBar>();
        healthBar.enabled = false;
        healthBar.Blinking_Button = blinking;
        healthBar.Blink = blinkText.GetComponent<TextMesh>();
        Make("Turtle", 5400f, 30f, null).tag = "dil";
        Make("Life", 5400f, 60f, null);

        // The ground and the water, at the root as the scene's terrain.
        GameObject earth = Make("Earth", 5000f, -30f, null);
        earth.transform.localScale = new Vector3(40f, 2f, 40f);
        earth.tag = "Earth";
        earth.AddComponent<BoxCollider>();
        GameObject water = Make("Water", 4950f, 0f, null);
        water.transform.localScale = new Vector3(20f, 20f, 20f);
        water.tag = "water";
        water.AddComponent<BoxCollider>();

        GameObject flash = Text("FlashText", null);
        flash.AddComponent<FlashText>();
        GameObject score = Make("Score", 0f, 0f, null);
        score.AddComponent<ScoreScript>();

        // Catchable animals, under parents tagged with the targets' tags.
        GameObject fishes = Make("Fishes", 5050f, 0f, null);
        fishes.tag = "fish";
        GameObject wales = Make("Wales", 5100f, 0f, null);
        wales.tag = "wale";
        for (int i = 0; i < 3; i++)
        {
            Catchable("Fish" + (i + 1), 5050f + 10f * i, fishes);
        }
        for (int i = 0; i < 2; i++)
        {
            Catchable("Wale" + (i + 1), 5100f + 10f * i, wales);
        }
        GameObject hunters = Make("Hunters", 5300f, 0f, null);
        hunters.tag = "hunter_parent";
        GameObject blood = Make("Blood", 0f, 0f, null);
        Engine.MakePrefab(blood);
        for (int i = 0; i < 2; i++)
        {
            GameObject hunter = Button("Hunter", 5300f + 300f * i, 0f, hunters, false);
            hunter.transform.localScale = new Vector3(1f, 2f, 1f);
            hunter.tag = "hunt";
            hunter.AddComponent<AudioSource>().enabled = false;
            Animation hunterClips = hunter.AddComponent<Animation>();
            hunterClips.AddClip("FireGun", 1f);
            hunterClips.AddClip("IdleAim", 1f);
            Make("AimMarker", 5300f + 300f * i, 2f, hunter).AddComponent<SpriteRenderer>();
            HunterScript hunterScript = hunter.AddComponent<HunterScript>();
            hunterScript.Gorrila_Object = shark;
            hunterScript.CamMain = camera.GetComponent<Camera>();
            hunterScript.Cam2 = cam2.GetComponent<Camera>();
            hunterScript.fireSound = new AudioClip("fireSound");
            hunterScript.Blood = blood;
        }

        UP_Down_Button upDown = shark.AddComponent<UP_Down_Button>();
        upDown.Eagle = shark;
        upDown.upbutton = upButton;
        upDown.DownButton = downButton;
        upDown.jumpButton = jumpButton;

        GameObject controller = Make("GameController", 0f, 0f, null);
        GamePlay gamePlay = controller.AddComponent<GamePlay>();
        gamePlay.goat = shark;
        gamePlay.scoreObject = score;
        gamePlay.timeObject = gameTimer;
        gamePlay.joyStick = joyStick;
        gamePlay.pauseButton = pauseButton;
        gamePlay.pauseDialouge = pauseDialog;
        gamePlay.tutorialDialouge = tutorial;
        gamePlay.camera = camera;
        gamePlay.MapCamera = mapCamera;
        gamePlay.restartButton = restartButton;
        gamePlay.resumeButton = resumeButton;
        gamePlay.mainMenuButton = mainMenuButton;
        gamePlay.MainCam = camera.GetComponent<Camera>();
        gamePlay.cam2 = cam2.GetComponent<Camera>();
        gamePlay.EagleAttackSound = new AudioClip("EagleAttackSound");
        gamePlay.HunterSound = new AudioClip("HunterSound");
        gamePlay.goatSound = new AudioClip("goatSound");
        gamePlay.snakeSound = new AudioClip("snakeSound");
        gamePlay.deerSound = new AudioClip("deerSound");
        gamePlay.woodHit = new AudioClip("woodHit");
        gamePlay.catSound = new AudioClip("catSound");
        gamePlay.rabbitSound = new AudioClip("rabbitSound");
        gamePlay.zebraSound = new AudioClip("zebraSound");

        Objectives objectives = controller.AddComponent<Objectives>();
        objectives.objectivesDialouge = panel;
        objectives.MapCamera = mapCamera;
        objectives.waleObjective = icons[0];
        objectives.catObjective = icons[1];
        objectives.fishObjective = icons[2];
        objectives.deerObjective = icons[3];
        objectives.goatObjective = icons[4];
        objectives.snakeObjective = icons[5];
        objectives.HunterObjective = icons[6];
        objectives.FoxObjective = icons[7];
        objectives.playButton = playButton;
        objectives.helpButton = helpButton;
        objectives.gameTimer = gameTimer;
        objectives.place1 = places[0];
        objectives.place2 = places[1];
        objectives.place3 = places[2];
        objectives.place4 = places[3];
        objectives.place5 = places[4];
        objectives.place6 = places[5];
        objectives.place7 = places[6];
        objectives.place8 = places[7];
        objectives.pause_Dialog = pauseDialog;
        objectives.BAr_Life = bar2;
        objectives.BAr_Life1 = bar1;
        objectives.LifeImage = lifeImage;
    }

    static void Catchable(string name, float x, GameObject parent)
    {
        GameObject go = Make(name, x, 0f, parent);
        go.tag = parent.tag;
        go.AddComponent<BoxCollider>();
    }

    public static void GameOver()
    {
        MainCamera();
        GameObject screen = Make("GameOverScreen", 400f, 240f, null);
        GameOverScript gameOver = screen.AddComponent<GameOverScript>();
        gameOver.crash = Hidden("Crash", screen);
        gameOver.timeUp = Hidden("TimeUp", screen);
        gameOver.levelComplete = Hidden("LevelCompletePanel", screen);
        Make("LevelComplete", 400f, 400f, screen);
        gameOver.buttons = Make("Buttons", 400f, 60f, screen);
        gameOver.mainMenuButton = Button("MainMenuButton", 100f, 60f, gameOver.buttons, false);
        gameOver.restartButton = Button("RestartButton", 300f, 60f, gameOver.buttons, false);
        gameOver.nextButton = Button("NextButton", 500f, 60f, gameOver.buttons, false);
        gameOver.removeAds_Button = Button("RemoveAdsButton", 700f, 420f, screen, true);
        gameOver.loading = Hidden("Loading", screen);
        gameOver.levelTxt = Text("LevelText", screen);
        gameOver.timeTxt = Text("TimeText", screen);
        gameOver.earningTxt = Text("EarningText", screen);
        gameOver.totalEarningTxt = Text("TotalEarningText", screen);
        gameOver.scoreFinal = Text("ScoreText", screen).GetComponent<TextMesh>();
        gameOver.scoreFinal_total = Text("ScoreTotalText", screen).GetComponent<TextMesh>();
        gameOver.dialog = Make("RateDialog", 400f, 240f, screen);
        gameOver.dialogYesButton = Button("YesButton", 300f, 240f, gameOver.dialog, false);
        gameOver.dialogNoButton = Button("NoButton", 400f, 240f, gameOver.dialog, false);
        gameOver.dialogFeedbackButton = Button("FeedbackButton", 500f, 240f, gameOver.dialog, false);
        gameOver.dialog.SetActive(false);
        gameOver.levelCompleteClip = new AudioClip("levelCompleteClip");
        gameOver.gameOverClip = new AudioClip("gameOverClip");
        gameOver.clciksound = new AudioClip("clciksound");
        gameOver.purchaseHandler = Make("PurchaseHandler", 0f, 0f, null).AddComponent<PurchaseHandler>();
    }

    static Camera SceneCamera(string name, bool main)
    {
        GameObject go = main ? MainCamera() : Make(name, 0f, 20f, null);
        Camera camera = main ? go.GetComponent<Camera>() : go.AddComponent<Camera>();
        camera.enabled = main;
        return camera;
    }

    /// <summary>A soldier at the origin and the wolf, the player's animal, 10 units away.</summary>
    public static void Soldier()
    {
        GameObject wolf = Make("Wolf", 10f, 0f, null);
        wolf.tag = "Goat";
        wolf.AddComponent<BoxCollider>();
        Rigidbody body = wolf.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezeAll;
        wolf.AddComponent<Gorrila>();
        Animation wolfClips = wolf.AddComponent<Animation>();
        wolfClips.AddClip("Run", 1f);
        wolfClips["Run"].wrapMode = WrapMode.Loop;
        wolfClips.AddClip("2LegsDeath", 1f);
        GameObject soldier = Make("Soldier", 0f, 0f, null);
        soldier.AddComponent<BoxCollider>();
        soldier.AddComponent<AudioSource>().clip = new AudioClip("fire");
        soldier.AddComponent<Animation>().AddClip("FireReady_squat", 1f);
        GameObject bullet = Make("Bullet", 0f, 0f, null);
        bullet.AddComponent<Renderer>().enabled = false;
        Engine.MakePrefab(bullet);
        Soldier_Fire fire = soldier.AddComponent<Soldier_Fire>();
        fire.Wolf_ = wolf;
        fire.Wolf_Player = wolf.transform;
        fire.wolf_mesh = Make("WolfMesh", 10f, 0f, wolf).transform;
        fire.player = wolf;
        fire.cube = Make("Muzzle", 0.5f, 1f, soldier);
        fire.actual_Bulet = bullet;
        fire.bulet_move_to = Make("BulletTarget", 10f, 1f, wolf).transform;
        fire.cam1 = SceneCamera("Main Camera", true);
        fire.cam2 = SceneCamera("Camera2", false);
    }

    /// <summary>
    /// The intro: the Eagle's clips, 2 s each, and a path that its Way_Points follows from 7.6 s.
    /// </summary>
    public static void Intro()
    {
        MainCamera();
        GameObject path = Path("EaglePath", false, new Vector3(0f, 10f, 20f), new Vector3(20f, 10f, 20f));
        GameObject eagle = Make("Eagle", 0f, 10f, null);
        Animation clips = eagle.AddComponent<Animation>();
        foreach (string clip in new[] { "idleBranch3", "idleBranch2", "idleBranch1", "goToFlyFloor", "flyPrey" })
        {
            clips.AddClip(clip, 2f);
        }
        Follower(eagle, path).enabled = false;
        Make("Intro", 0f, 0f, null).AddComponent<ViewScene>().Eagle = eagle;
    }

    /// <summary>
    /// A deer on a circular path of four nodes and a fox on an open path of three, from its second
    /// node. Each path is built before its follower, so its nodes are read before the follower starts.
    /// </summary>
    public static void Paths()
    {
        Vector3[] square = { new Vector3(0f, 0f, 20f), new Vector3(20f, 0f, 20f), new Vector3(20f, 0f, 0f), new Vector3(0f, 0f, 0f) };
        GameObject loop = Path("Loop", true, square);
        GameObject deer = Make("Deer", 0f, 0f, null);
        deer.AddComponent<Animation>().AddClip("RunLoop", 1f);
        Follower(deer, loop);
        GameObject trail = Path("Trail", false, new Vector3(100f, 0f, 20f), new Vector3(120f, 0f, 20f), new Vector3(120f, 0f, 40f));
        GameObject fox = Make("Fox", 100f, 0f, null);
        fox.AddComponent<Animation>().AddClip("run_fast", 1f);
        Follower(fox, trail).objectToMoveTowards = trail.transform.GetChild(1);
    }

    static GameObject Path(string name, bool circular, params Vector3[] nodes)
    {
        GameObject path = Make(name, 0f, 0f, null);
        path.AddComponent<PathWay>().isCircular = circular;
        for (int i = 0; i < nodes.Length; i++)
        {
            Make(name + "Node" + i, 0f, 0f, path).transform.position = nodes[i];
        }
        return path;
    }

    static Way_Points Follower(GameObject go, GameObject path)
    {
        Way_Points follower = go.AddComponent<Way_Points>();
        follower.path = path.GetComponent<PathWay>();
        follower.objectToMoveTowards = path.transform.GetChild(0);
        follower.isCustomStart = true;
        follower.speed = 30f;
        follower.turnSpeed = 10f;
        return follower;
    }

    /// <summary>A spawner at height 50 that throws two kinds of stone.</summary>
    public static void Spawner()
    {
        GameObject[] stones = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            stones[i] = Make("Stone" + i, 0f, 0f, null);
            stones[i].tag = "stone";
            stones[i].AddComponent<BoxCollider>();
            stones[i].AddComponent<Rigidbody>();
            Engine.MakePrefab(stones[i]);
        }
        Make("Spawner", 0f, 50f, null).AddComponent<spawner>().SpawnerObj = stones;
    }

    /// <summary>A cube to drag; the middle of an 800 x 480 screen looks at the origin.</summary>
    public static void Drag()
    {
        MainCamera().transform.position = new Vector3(-400f, -240f, -10f);
        GameObject cube = Make("Cube", 50f, 50f, null);
        Make("TouchTesting", 0f, 0f, null).AddComponent<TouchTesing>().cube = cube;
    }
}
