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
}
