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

    protected GameTest()
    {
        Application.persistentDataPath = saveFolder;
        Host.Reset();
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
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
            Obj("Objects");
            var circle = Obj("TargetCirkle", "TargetCirkle");
            circle.AddComponent<MeshRenderer>();
            Add<TargetCirkle>(circle);
        }
        return Add<GameManagerWorld>(go, fields);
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

    protected static string[] Played(Component c) =>
        c.GetComponent<AudioSource>().played.ConvertAll(clip => clip?.name).ToArray();
}
