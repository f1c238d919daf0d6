using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in anew, with its saves in a folder of its own, and builds the
/// scene's objects as the scene file would hold them.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    readonly System.Collections.Generic.List<string> scriptErrors = new System.Collections.Generic.List<string>();
    readonly Application.LogCallback onLog;

    protected GameTest()
    {
        Application.persistentDataPath = saveFolder;
        Host.Reset();
        onLog = (condition, stackTrace, type) => { if (type == LogType.Exception) scriptErrors.Add(condition + "\n" + stackTrace); };
        Application.logMessageReceived += onLog;
    }

    /// <summary>A script that threw during the test fails it, though the engine goes on.</summary>
    public void Dispose()
    {
        Application.logMessageReceived -= onLog;
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
        Assert.Empty(scriptErrors);
    }

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>Adds a component and sets its serialized fields from name, value pairs.</summary>
    protected static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) Host.Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    /// <summary>The objects every level holds: the GameManager, "Objects" and the drop marker.</summary>
    protected static GameManagerWorld Manager(params object[] fields)
    {
        var go = Obj("GameManager", "GameManager");
        go.AddComponent<AudioSource>();
        Add<SteamAchievements>(go);
        if (GameObject.Find("Objects") == null)
        {
            Obj("Objects", "Objects");
            var circle = Obj("TargetCirkle", "TargetCirkle");
            circle.AddComponent<MeshRenderer>();
            Add<TargetCirkle>(circle);
        }
        return Add<GameManagerWorld>(go, fields.Length > 0 ? fields : new object[]
            { "cursorTexture", new Texture2D("cursor"), "movingTexture", new Texture2D("moving"), "handTexture", new Texture2D("hand") });
    }

    /// <summary>The scene's canvas with its SaveGame, menus, hints and buttons.</summary>
    protected static SaveGame Canvas(params object[] fields)
    {
        var go = Obj("Canvas", "Canvas");
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        var ui = new object[] { "clickSound", new AudioClip("click"), "victoryScreen", Obj("VictoryScreen"),
            "inGameMenu", Obj("InGameMenu"), "inGameMenuCamera", Obj("InGameMenuCamera"),
            "hints1", UI<UnityEngine.UI.Image>("Hint1"), "hints2", UI<UnityEngine.UI.Image>("Hint2"), "hints3", UI<UnityEngine.UI.Image>("Hint3"),
            "pippinHint", UI<UnityEngine.UI.RawImage>("PippinHint"), "hintsButton", UI<UnityEngine.UI.Button>("HintsButton").GetComponent<UnityEngine.UI.Button>(),
            "musicButton", UI<UnityEngine.UI.Button>("MusicButton").GetComponent<UnityEngine.UI.Button>(),
            "hintsOn", new Sprite("hintsOn"), "hintsOff", new Sprite("hintsOff"), "musicOn", new Sprite("musicOn"), "musicOff", new Sprite("musicOff") };
        var canvas = Add<SaveGame>(go, ui);
        for (int i = 0; i < fields.Length; i += 2) Host.Set(canvas, (string)fields[i], fields[i + 1]);
        return canvas;
    }

    protected static GameObject UI<T>(string name) where T : Component, new()
    {
        var go = Obj(name);
        go.AddComponent<T>();
        if (go.GetComponent<UnityEngine.UI.Image>() == null) go.AddComponent<UnityEngine.UI.Image>();
        return go;
    }

    /// <summary>A main camera 20 above the ground, looking straight down, and a ground on layer 0.</summary>
    protected static Camera CameraAndGround()
    {
        var cameraObject = Obj("Main Camera", "MainCamera");
        cameraObject.transform.position = new Vector3(0, 20, 0);
        cameraObject.transform.rotation = Quaternion.Euler(90, 0, 0);
        Add<BoxCollider>(Obj("Ground", "Ground"), "size", new Vector3(100, 0, 100));
        return cameraObject.AddComponent<Camera>();
    }

    /// <summary>The mouse position whose ray from that camera meets the ground at p.</summary>
    protected static Vector3 ScreenPointOver(Vector3 p)
    {
        float h = (float)Math.Tan(30 * Mathf.Deg2Rad), height = Camera.main.transform.position.y;
        float x = p.x / (height * h * Screen.width / Screen.height), y = p.z / (height * h);
        return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, 0);
    }

    /// <summary>One notch of the mouse wheel over the object (up when positive).</summary>
    protected static void Scroll(Component c, float notch)
    {
        Host.SetAxis("Mouse ScrollWheel", notch);
        c.SendMessage("OnMouseOver");
        Host.SetAxis("Mouse ScrollWheel", 0);
    }

    /// <summary>Drags the object to the ground point p for a frame.</summary>
    protected static void Drag(Component c, Vector3 p)
    {
        Host.MousePosition = ScreenPointOver(p);
        c.SendMessage("OnMouseDrag");
        Host.Frame();
    }

    /// <summary>A resizable object with sizes 0.5, 1 and 2, its rigidbody, collider and sounds.</summary>
    protected static ScaleObject Scalable(string name, int size = 1, string tag = "Object", params object[] fields)
    {
        var go = Obj(name, tag);
        go.transform.localScale = Vector3.one * (size == 0 ? 0.5f : size);
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<AudioSource>();
        var s = Add<ScaleObject>(go, "size", size, "objectSmallSize", 0.5f, "objectNormalSize", 1f, "objectBigSize", 2f,
            "pickUpSound", new AudioClip("pickUp"), "putDownSound", new AudioClip("putDown"), "growSound", new AudioClip("grow"),
            "shrinkSound", new AudioClip("shrink"), "errorMaxSound", new AudioClip("error"));
        for (int i = 0; i < fields.Length; i += 2) Host.Set(s, (string)fields[i], fields[i + 1]);
        return s;
    }

    /// <summary>An object with an AudioSource, as most props have.</summary>
    protected static GameObject Sound(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = Obj(name, tag, parent);
        go.AddComponent<AudioSource>();
        return go;
    }

    protected static GameObject Hidden(string name)
    {
        var go = Obj(name);
        go.SetActive(false);
        return go;
    }

    protected static GameObject At(string name, float x, float y, float z)
    {
        var go = Obj(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>The object's collider, as a trigger or contact hands it on.</summary>
    protected static Collider Col(GameObject go) => go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();

    /// <summary>A child collider of the object, as a prop's trigger meets it.</summary>
    protected static Collider Part(Component owner, string name = "Col")
    {
        var part = Obj(name, "Untagged", owner.gameObject);
        return part.AddComponent<BoxCollider>();
    }

    /// <summary>A prop that locks an object takes away its scaling and pick-up.</summary>
    protected static void Locked(ScaleObject s, bool locked = true)
    {
        Assert.Equal(locked, s.GetCantScale());
        Assert.Equal(locked, s.IsObjectStatic());
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True((expected - actual).magnitude < within, $"expected {expected}, got {actual}");

    /// <summary>The names of the clips that the object's AudioSource was asked to play.</summary>
    protected static string[] Played(Component c) => Played(c.gameObject);
    protected static string[] Played(GameObject go) =>
        go.GetComponent<AudioSource>().played.ConvertAll(clip => clip?.name).ToArray();
}
