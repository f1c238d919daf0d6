// The start: does the engine's part. It builds each scene's objects in code when the scene loads,
// as the scene files would hold them, and plays the first level as a player would. Every value it
// prints is computed by the game's scripts.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The SaveGame on the current scene's Canvas. Each scene build replaces it, so the button
    /// calls below always reach the newest scene's copy.
    /// </summary>
    static SaveGame canvas;
    /// <summary>
    /// Set only by BuildTutorial. ScreenPointOver reads it, so it is usable only after the tutorial
    /// has been built.
    /// </summary>
    static Camera mainCamera;

    static void Main()
    {
        Host.Reset();
        Console.WriteLine($"Saves in {Application.persistentDataPath}");
        // The scene name picks the build, so only "Main Menu" and "Tutorial" get objects. The
        // handler is hooked before the boot frame so that it also catches the menu load triggered
        // from the boot scene.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine($"Scene loaded: {scene.name}");
            if (scene.name == "Main Menu") BuildMainMenu();
            else if (scene.name == "Tutorial") BuildTutorial();
        };

        // Boot scene: it loads the main menu on the first physics step.
        var bootManager = BuildManager(true);
        // Only the boot scene's manager gets a SteamManager. bootManager is kept so its counter
        // can be printed after the first frame.
        Add<StartUpScript>(new GameObject("StartUpScript"));
        Host.Frame();
        // Shows what this manager loaded from PlayerPrefs in its Awake, so after an earlier run
        // that finished the tutorial it shows that run's saved count.
        Console.WriteLine($"At boot the save holds: completed levels {bootManager.GetCompletedLevelCounter()}");

        // Main menu: the new game button, then the transition's animation event.
        Host.Frame();
        canvas.ButtonStartNewGame();
        Console.WriteLine($"New game pressed: Animator NewGame = {canvas.GetComponent<Animator>().GetBool("NewGame")}");
        // The transition's event is sent only after the button press has set NewGame, matching the
        // order a played animation would give.
        canvas.SendMessage("StartNewGame");
        Host.Frame();

        PlayTutorial();
    }

    static void BuildMainMenu()
    {
        // Every scene gets its own GameManager, without Steam here, because the scripts look it up
        // by tag.
        BuildManager(false);
        canvas = BuildCanvas(true);
    }

    /// <summary>
    /// The tutorial's ScaleObjects in build order, for PlayTutorial. It is replaced on every
    /// Tutorial load.
    /// </summary>
    static ScaleObject[] monuments;

    static void BuildTutorial()
    {
        BuildManager(false);
        new GameObject("Objects");
        var circle = new GameObject("TargetCirkle") { tag = "TargetCirkle" };
        // The MeshRenderer has to exist before TargetCirkle is added, because TargetCirkle's Start
        // fetches a Renderer to hide.
        circle.AddComponent<MeshRenderer>();
        Add<TargetCirkle>(circle);
        var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.transform.position = new Vector3(0, 20, 0);
        // Raised 20 units and turned 90 degrees about x, the camera looks straight down with
        // screen x along world x and screen y along world z, which ScreenPointOver relies on.
        cameraObject.transform.rotation = Quaternion.Euler(90, 0, 0);
        mainCamera = cameraObject.AddComponent<Camera>();
        var ground = new GameObject("Ground") { tag = "Ground" };
        Add<BoxCollider>(ground, "size", new Vector3(100, 0.1f, 100));
        canvas = BuildCanvas(false);

        monuments = new ScaleObject[3];
        for (int i = 0; i < 3; i++)
        {
            var monument = new GameObject($"Monument{i + 1}") { tag = "Monument" };
            monument.transform.position = new Vector3(-6 + 6 * i, 1, -5);
            monument.AddComponent<Rigidbody>();
            monument.AddComponent<BoxCollider>();
            monument.AddComponent<AudioSource>();
            // The hitLayers mask of 1 covers only layer 0, where the ground and monuments sit. The
            // targets, on layer 2, fall outside it.
            monuments[i] = Add<ScaleObject>(monument, "size", 1, "objectSmallSize", 0.5f, "objectNormalSize", 1f, "objectBigSize", 2f,
                "hitLayers", (LayerMask)1, "growSound", new AudioClip("grow"), "pickUpSound", new AudioClip("pickUp"), "putDownSound", new AudioClip("putDown"));
            var target = new GameObject($"MonumentTarget{i + 1}") { layer = 2 };
            // Monument i sits at x = -6 + 6i, z = -5 and its target at the same x, z = 5. For i =
            // 2 that is x = 6, so each drag moves a monument 10 units along z.
            target.transform.position = new Vector3(-6 + 6 * i, 0, 5);
            Add<BoxCollider>(target, "isTrigger", true);
            target.AddComponent<monumentTargets>();
        }
    }

    static void PlayTutorial()
    {
        Host.Frame();

        foreach (var monument in monuments)
        {
            var go = monument.gameObject;
            // Hover and scroll the wheel up one notch.
            Host.SetAxis("Mouse ScrollWheel", 0.1f);
            go.SendMessage("OnMouseOver");
            // The axis is zeroed right after the hover message, so no later frame sees the scroll
            // again.
            Host.SetAxis("Mouse ScrollWheel", 0);
            Host.Run(0.5f);
            Console.WriteLine($"{go.name}: scrolled up, size {monument.GetSize()}, scale {go.transform.localScale}");

            // Drag it over its target and let go.
            var target = GameObject.Find(go.name.Replace("Monument", "MonumentTarget"));
            Host.MousePosition = ScreenPointOver(target.transform.position);
            go.SendMessage("OnMouseDrag");
            Host.Frame();
            go.SendMessage("OnMouseUp");
            Console.WriteLine($"{go.name}: dropped at {go.transform.position}, layer {go.layer}");

            // The physics reports the contact to both colliders.
            target.SendMessage("OnTriggerEnter", go.GetComponent<Collider>());
            // Both sides get the contact, the target's first, each passing the other's collider,
            // as a physics contact would report it.
            go.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
            Host.Frame();
            Console.WriteLine($"{target.name}: trigger on = {target.GetComponent<Collider>().enabled}, victory screen shown = {GameObject.Find("VictoryScreen") != null}");
        }

        // Same pattern as the new game button: the press, then the event by hand.
        canvas.ButtonNextLevel();
        canvas.SendMessage("NextLevel");
        Host.Frame();
        // Read straight from PlayerPrefs, not through a manager, to show what was written to disk.
        Console.WriteLine($"Saved: completed levels {PlayerPrefs.GetInt("CompletedLevelCounter")}; run again to see it at boot");
    }

    static GameManagerWorld BuildManager(bool withSteam)
    {
        var go = new GameObject("GameManager") { tag = "GameManager" };
        go.AddComponent<AudioSource>();
        go.AddComponent<SteamAchievements>();
        if (withSteam) go.AddComponent<SteamManager>();
        // The field values are given as name and value pairs, as Add expects.
        return Add<GameManagerWorld>(go, "cursorTexture", new Texture2D("cursor"), "movingTexture", new Texture2D("moving"), "handTexture", new Texture2D("hand"));
    }

    static SaveGame BuildCanvas(bool isMainMenu)
    {
        var go = new GameObject("Canvas") { tag = "Canvas" };
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        var hints = new GameObject[3];
        // Each hint object also gets an Image through WithUI.
        for (int i = 0; i < 3; i++) hints[i] = WithUI<Image>($"Hint{i + 1}");
        var pippinHint = WithUI<RawImage>("PippinHint");
        return Add<SaveGame>(go, "isMainMenu", isMainMenu, "levelNumber", 1, "clickSound", new AudioClip("click"),
            "victoryScreen", new GameObject("VictoryScreen"), "inGameMenu", new GameObject("InGameMenu"), "inGameMenuCamera", new GameObject("InGameMenuCamera"),
            "hints1", hints[0], "hints2", hints[1], "hints3", hints[2], "pippinHint", pippinHint,
            "hintsButton", WithUI<Button>("HintsButton").GetComponent<Button>(), "musicButton", WithUI<Button>("MusicButton").GetComponent<Button>());
    }

    /// <summary>
    /// Adds T, then adds an Image unless the object already has one. So when T is Image there is
    /// one Image, and otherwise the object gets an Image next to T.
    /// </summary>
    static GameObject WithUI<T>(string name) where T : Component, new()
    {
        var go = new GameObject(name);
        go.AddComponent<T>();
        if (go.GetComponent<Image>() == null) go.AddComponent<Image>();
        return go;
    }

    /// <summary>
    /// fields must alternate a string name with its value. An odd count indexes past the end, and a
    /// non-string name fails the cast.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) Host.Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    // The screen point whose ray from the main camera (straight down) meets the ground at p.
    static Vector3 ScreenPointOver(Vector3 p)
    {
        // h is tan of half the vertical field of view, and height is the camera's height above p.
        // With a field of view of 60, h is about 0.577, and for p = (6, 0, 5) height is 20, so y =
        // 5 / 11.55 ≈ 0.433.
        float h = (float)Math.Tan(mainCamera.fieldOfView * Mathf.Deg2Rad / 2), height = mainCamera.transform.position.y - p.y;
        float x = p.x / (height * h * Screen.width / Screen.height), y = p.z / (height * h);
        // The result maps -1..1 onto pixels. For y ≈ 0.433 it gives about 0.717 of Screen.height.
        // p.x and p.z are used as offsets from the camera, which is right only because it sits at
        // x = z = 0.
        return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, 0);
    }
}
