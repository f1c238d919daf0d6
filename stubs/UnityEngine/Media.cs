// Stand-in for the engine's (Unity's) audio, particles, animation, lights, rendering, input,
// cursor, debug log and application: plain state that the host and tests can read back. The
// engine itself is not to be had here; nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name = "clip") { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip this source was asked to play, in order (stand-in only).</summary>
        public List<AudioClip> played { get; } = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop is called; in the engine it turns false once the clip
        /// has finished.
        /// </summary>
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
        /// <summary>
        /// volumeScale is ignored.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed { get; set; } = 1;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Animation : Behaviour { }

    public class Light : Behaviour
    {
        public float range { get; set; } = 10;
    }

    public class Material : Object
    {
        public Material(string name = "material") { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Texture2D : Object
    {
        public Texture2D(string name = "texture") { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name = "sprite") { this.name = name; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Canvas : Behaviour { }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        /// <summary>The texture last set (stand-in only).</summary>
        public static Texture2D texture { get; internal set; }
        /// <summary>
        /// The hotspot and mode are ignored; only the texture is kept.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public enum KeyCode { None, Space, Escape, R, S, G, F1, F2, F3, F4, RightArrow, LeftArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// An axis that was never set reads 0, whereas the engine throws for an axis name its input
        /// settings don't define.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame(); held.Clear(); buttons.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public enum LogType { Exception, Log }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
            Application.RaiseLog(message?.ToString(), "", LogType.Log);
        }

        public static void LogException(Exception e)
        {
            Console.Error.WriteLine(e);
            Application.RaiseLog(e.Message, e.StackTrace, LogType.Exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        /// <summary>The folder of the saved PlayerPrefs; a test points it elsewhere.</summary>
        public static string persistentDataPath { get; set; } =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "size-puzzle");
        /// <summary>Whether Quit was called (stand-in only).</summary>
        public static bool quitRequested { get; internal set; }
        /// <summary>
        /// This only sets the flag and nothing shuts down, unlike a built player of the engine.
        /// </summary>
        public static void Quit() => quitRequested = true;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }
}
