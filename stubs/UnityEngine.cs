// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// these machines lack. It keeps the live objects of the scene and runs frames on simulated time for
// a host program (Engine), with only the members that the game's scripts and the host use. No
// physics or rendering runs: the host moves the ball and sends the messages that they would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public virtual string name { get; set; }

    public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation, Transform parent = null) {
        GameObject clone = Clone (original, parent);
        clone.name = original.name + "(Clone)";
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        Engine.Wake ();
        return clone;
    }

    // Copies the object, its components' fields and its children, none of them awake yet.
    static GameObject Clone (GameObject original, Transform parent) {
        GameObject clone = new GameObject (original.name) { tag = original.tag };
        clone.transform.parent = parent;
        // Each copy is shallow: a field that points at an object of the original keeps pointing
        // there, whereas Unity's Instantiate redirects references inside the copied hierarchy to
        // the clone's own objects.
        foreach (Component component in original.components.Skip (1)) {
            Component copy = (Component)component.MemberwiseClone ();
            copy.gameObject = clone;
            if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
            clone.components.Add (copy);
        }
        foreach (Transform child in original.transform.children.ToList ()) {
            Clone (child.gameObject, clone.transform).transform.localPosition = child.localPosition;
        }
        return clone;
    }

    /// <summary>
    /// Unity destroys at the end of the frame and calls OnDestroy; here the object and its children
    /// leave the scene at once, so a Find later in the same frame no longer sees them, and no
    /// OnDestroy runs.
    /// </summary>
    public static void Destroy (GameObject obj) {
        Engine.Remove (obj);
    }

    public static void DontDestroyOnLoad (GameObject target) {
        target.kept = true;
    }
}

public class GameObject : Object {
    internal readonly List<Component> components = new List<Component> ();
    internal bool live = true, kept;
    public string tag = "Untagged";

    public GameObject (string name) {
        this.name = name;
        components.Add (new Transform { gameObject = this });
        Engine.objects.Add (this);
    }

    public Transform transform { get { return (Transform)components[0]; } }

    public T GetComponent<T> () {
        return components.OfType<T> ().FirstOrDefault ();
    }

    // Awake runs at once, but for a scene being built (after its layout) and a prefab (when cloned).
    public T AddComponent<T> () where T : Component, new () {
        T component = new T { gameObject = this };
        components.Add (component);
        if (!Engine.loading) Engine.Wake ();
        return component;
    }

    public static GameObject Find (string name) {
        return Engine.objects.FirstOrDefault (o => o.name == name);
    }

    /// <summary>
    /// Unity throws for a tag that is not defined; here any tag is accepted, and an unknown one
    /// gives an empty array.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag (string tag) {
        return Engine.objects.Where (o => o.tag == tag).ToArray ();
    }

    /// <summary>
    /// A method that no behaviour has is skipped silently, where Unity's default SendMessage logs
    /// an error for having no receiver.
    /// </summary>
    public void SendMessage (string methodName, object value = null) {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
            Engine.Call (behaviour, methodName, value);
        }
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

    public T GetComponent<T> () {
        return gameObject.GetComponent<T> ();
    }
}

public enum Space { World, Self }

// Nothing here rotates, so Self and World moves are the same.
public class Transform : Component {
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform> ();
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position {
        get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
    }

    // Keeps the world position, as Unity does.
    public Transform parent {
        get { return parentTransform; }
        set {
            Vector3 world = position;
            parentTransform?.children.Remove (this);
            parentTransform = value;
            value?.children.Add (this);
            position = world;
        }
    }

    public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
        position = position + translation;
    }
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool awoken, started;

    public void Invoke (string methodName, float time) {
        Engine.invokes.Add ((this, methodName, Engine.scaledTime + time));
    }

    public Coroutine StartCoroutine (IEnumerator routine) {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        Engine.routines.Add (coroutine);
        Engine.Step (coroutine);
        return coroutine;
    }
}

public class Coroutine {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal double wakeAt;
}

public class WaitForSecondsRealtime {
    internal readonly float waitTime;

    public WaitForSecondsRealtime (float time) {
        waitTime = time;
    }
}

/// <summary>
/// The host's side: runs frames of 1/64 s of simulated time (Start, Update, due Invokes and
/// coroutines, OnGUI, then a scene load asked for in the frame) and builds loaded scenes.
/// </summary>
public static class Engine {
    public const float frameTime = 1f / 64;
    internal static readonly List<GameObject> objects = new List<GameObject> ();
    internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
    internal static readonly List<Coroutine> routines = new List<Coroutine> ();
    internal static double scaledTime, unscaledTime;
    internal static bool loading;
    internal static string activeScene = "", pendingScene;

    public static void Reset () {
        objects.Clear ();
        invokes.Clear ();
        routines.Clear ();
        scaledTime = unscaledTime = 0;
        activeScene = "";
        pendingScene = null;
        Time.timeScale = 1f;
        Input.down = Input.held = false;
    }

    public static void Run (float seconds) {
        for (int frame = 0; frame < Math.Round (seconds / frameTime); frame++) Frame ();
    }

    public static void Frame () {
        unscaledTime += frameTime;
        Time.deltaTime = frameTime * Time.timeScale;
        scaledTime += Time.deltaTime;
        List<MonoBehaviour> behaviours = Behaviours ();
        foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
            behaviour.started = true;
            if (behaviour.gameObject.live) Call (behaviour, "Start");
        }
        // Start and Update run whatever enabled says, unlike Unity, which skips both for a
        // disabled behaviour.
        foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.live)) Call (behaviour, "Update");
        foreach (var invoke in invokes.Where (i => i.due <= scaledTime).ToList ()) {
            invokes.Remove (invoke);
            if (invoke.owner.gameObject.live) Call (invoke.owner, invoke.method);
        }
        // Anything yielded other than WaitForSecondsRealtime, null included, resumes on the next
        // frame, after that frame's Update and Invokes.
        foreach (Coroutine coroutine in routines.Where (r => r.wakeAt <= unscaledTime).ToList ()) Step (coroutine);
        GUI.drawn.Clear ();
        // OnGUI runs once a frame here, where Unity calls it for each GUI event, at least once for
        // layout and once for repaint.
        foreach (MonoBehaviour behaviour in Behaviours ()) Call (behaviour, "OnGUI");
        if (pendingScene != null) Load ();
        Input.down = false;
    }

    static void Load () {
        foreach (GameObject o in objects.Where (o => !o.kept).ToList ()) Remove (o);
        activeScene = pendingScene;
        pendingScene = null;
        Console.WriteLine ("scene: " + activeScene);
        loading = true;
        Scenes.Build (activeScene);
        loading = false;
        Wake ();
    }

    static List<MonoBehaviour> Behaviours () {
        return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
    }

    internal static void Wake () {
        foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.awoken)) {
            behaviour.awoken = true;
            Call (behaviour, "Awake");
        }
    }

    internal static void Remove (GameObject o) {
        o.live = false;
        objects.Remove (o);
        foreach (Transform child in o.transform.children.ToList ()) Remove (child.gameObject);
    }

    internal static void Step (Coroutine coroutine) {
        if (!coroutine.owner.gameObject.live || !coroutine.routine.MoveNext ()) {
            routines.Remove (coroutine);
            return;
        }
        coroutine.wakeAt = unscaledTime + ((coroutine.routine.Current as WaitForSecondsRealtime)?.waitTime ?? 0);
    }

    // Calls a message method, private too; one that returns IEnumerator runs as a coroutine.
    internal static void Call (MonoBehaviour behaviour, string method, object value = null) {
        MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null) return;
        object[] arguments = info.GetParameters ().Length == 0 ? null : new[] { value };
        if (info.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine) {
            behaviour.StartCoroutine (routine);
        }
    }
}

public static class Time {
    public static float deltaTime;
    public static float timeScale = 1f;
}

/// <summary>
/// Set by the host between frames: down lasts one frame, held until the host clears it.
/// </summary>
public static class Input {
    public static Vector3 mousePosition;
    public static bool down, held;

    public static bool GetMouseButtonDown (int button) {
        return button == 0 && down;
    }

    public static bool GetMouseButton (int button) {
        return button == 0 && held;
    }
}

// A phone held upright.
public static class Screen {
    public static int width = 750;
    public static int height = 1334;
}

public class Camera : Behaviour {
    public float orthographicSize = 5f;

    /// <summary>
    /// The first object with a Camera, in creation order, wins; Unity instead takes an enabled
    /// camera tagged MainCamera, a tag nothing here checks.
    /// </summary>
    public static Camera main { get { return Engine.objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }

    public float aspect { get { return (float)Screen.width / Screen.height; } }

    public Vector3 ScreenToViewportPoint (Vector3 position) {
        return new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z);
    }

    // Orthographic: the view spans 2 * orthographicSize units in height.
    public Vector3 WorldToScreenPoint (Vector3 position) {
        Vector3 offset = position - transform.position;
        return new Vector3 ((offset.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (offset.y / orthographicSize + 1) / 2 * Screen.height, offset.z);
    }
}

// Kept in memory only; a missing key reads 0.
public static class PlayerPrefs {
    static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

    public static int GetInt (string key) {
        return ints.TryGetValue (key, out int value) ? value : 0;
    }

    public static void SetInt (string key, int value) {
        ints[key] = value;
    }

    public static void DeleteAll () {
        ints.Clear ();
    }
}

// The developer's log, not the player's screen: it goes to standard error.
public static class Debug {
    public static void Log (object message) {
        Console.Error.WriteLine (message);
    }

    public static void LogError (object message) {
        Console.Error.WriteLine (message);
    }
}

public static class Random {
    static readonly System.Random random = new System.Random ();

    public static int Range (int min, int max) {
        return random.Next (min, max);
    }
}

public static class Mathf {
    public static int FloorToInt (float f) {
        return (int)Math.Floor (f);
    }
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application {
    public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
}

public struct Vector2 {
    public float x, y;
    public static readonly Vector2 up = new Vector2 (0, 1);

    public Vector2 (float x, float y) {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
    public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
    public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
}

public struct Vector3 {
    public float x, y, z;
    public static readonly Vector3 zero = new Vector3 (0, 0, 0);

    public Vector3 (float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
}

public struct Quaternion {
    public static readonly Quaternion identity = new Quaternion ();
}

public struct Color {
    public float r, g, b, a;
}

public struct Rect {
    public float x, y, width, height;

    public Rect (float x, float y, float width, float height) {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }
}

// Blank named placeholders for the art and sound.
public class Sprite : Object { }
public class AudioClip : Object { }

public class Material {
    public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
}

public class Renderer : Component {
    public Material material = new Material ();
}

public class SpriteRenderer : Renderer {
    public Sprite sprite;
}

public class AudioSource : Behaviour {
    public void Play () {
        if (enabled) Console.WriteLine ("play: " + name);
    }

    public void Pause () {
        Console.WriteLine ("pause: " + name);
    }

    public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
        // The position and volume are ignored; only the clip's name is printed.
        Console.WriteLine ("play: " + clip.name);
    }
}

public static class AudioListener {
    public static bool pause;
}

public class Rigidbody2D : Component {
    public Vector2 velocity;
    public float gravityScale = 1f;
    public float angularVelocity;
}

public class Collider2D : Behaviour { }

public class Collision2D {
    public GameObject gameObject;
}

public enum TextAnchor { UpperLeft, UpperCenter }

public class GUIContent {
    internal readonly string text;

    public GUIContent (string text) {
        this.text = text;
    }
}

public class GUIStyle {
    public int fontSize = 12;
    public TextAnchor alignment;

    public GUIStyle () { }

    public GUIStyle (GUIStyle other) {
        fontSize = other.fontSize;
        alignment = other.alignment;
    }

    // A glyph is taken as 0.6 of the font size wide.
    public Vector2 CalcSize (GUIContent content) {
        return new Vector2 (content.text.Length * fontSize * 0.6f, fontSize * 1.2f);
    }
}

public class GUISkin : Object {
    public GUIStyle label = new GUIStyle ();
}

/// <summary>
/// Draws nothing; the labels of the last frame are kept in drawn for a host that asks.
/// </summary>
public static class GUI {
    public static GUISkin skin = new GUISkin ();
    public static readonly List<(Rect position, string text)> drawn = new List<(Rect, string)> ();

    public static void Label (Rect position, string text, GUIStyle style) {
        drawn.Add ((position, text));
    }
}
}

namespace UnityEngine.UI {
public class Text : Behaviour {
    public string text;
}

public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement {
public struct Scene {
    public string name;
}

// A load happens at the end of the frame that asks for it.
public static class SceneManager {
    public static void LoadScene (string sceneName) {
        Engine.pendingScene = sceneName;
    }

    public static Scene GetActiveScene () {
        return new Scene { name = Engine.activeScene };
    }
}
}
