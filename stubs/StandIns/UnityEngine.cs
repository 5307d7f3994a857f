// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members the game's
// scripts call, plus the few hooks the host (example/) uses to drive them. There is no rendering,
// physics or sound: positions add up without rotation or scale, a coroutine runs to its end at
// once, an AudioSource only notes what it plays, and the host delivers collisions itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Only a GameObject can be copied here: passing a component throws an invalid cast,
            // whereas Unity copies the component's whole object and returns the copied component.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.Wake();
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            // The rotation argument is ignored, whereas Unity applies it to the copy.
            copy.transform.position = position;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once, not at the end of the frame as in Unity. A component
            // passed in takes its whole GameObject with it, whereas Unity removes just that
            // component.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.Remove();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // The root of the hierarchy is marked, so passing a child keeps its whole tree. Unity
            // acts only on root objects and warns for others.
            go.transform.root.gameObject.keepOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        // Every object alive, scene objects and assets (prefabs) alike, in the order made.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad, isAsset, destroyed;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        // In the scene (not an asset and not destroyed), where Find, messages and frames reach it.
        public bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(go => go.name == name && go.inScene && go.activeInHierarchy);
        }

        // Scene objects alive now, for the host's frame.
        public static List<GameObject> Live()
        {
            return all.Where(go => go.inScene).ToList();
        }

        public void SetActive(bool value)
        {
            active = value;
            // Activation only runs pending Awake calls. The OnEnable and OnDisable messages that
            // Unity sends are never called here.
            if (value)
            {
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // Calls the method of that name, public or not, on every MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= behaviour.Call(methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Awake, once, for each MonoBehaviour of this object and its active children.
        internal void Wake()
        {
            if (!inScene || !activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    behaviour.Call("Awake", null);
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
            destroyed = true;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            {
                if (behaviour.awake)
                {
                    behaviour.Call("OnDestroy", null);
                }
            }
            transform.parent = null;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// This is read-only here, whereas Unity's Component.tag can also be set.
        /// </summary>
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            Component clone = (Component)MemberwiseClone();
            if (clone is MonoBehaviour behaviour)
            {
                behaviour.awake = false;
            }
            return clone;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;

        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner)
                {
                    StartCoroutine(inner);
                }
            }
        }

        public void StartCoroutine(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)Invoke(method, value));
        }

        // Calls a method of this script by name, as the engine does for Awake, Start, Update and
        // messages; false when the script has none.
        public bool Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            Invoke(method, value);
            return true;
        }

        object Invoke(MethodInfo method, object value)
        {
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        // Euler angles in degrees, for the iTween stand-in's turns.
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting it keeps the world position, as the engine does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only direct children with that exact name match. Unity's Find also takes a path with
            // slashes into deeper children.
            return children.FirstOrDefault(child => child.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        /// <summary>
        /// This prints full precision in the invariant culture, whereas Unity rounds to a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red { get { return new Color { r = 1, a = 1 }; } }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
        Unknown
    }

    public static class Application
    {
        static string pendingLevel;

        // A real writable folder, which the host sets before the scripts start.
        public static string persistentDataPath;
        // Set by the host: the scenes in build order, and what builds one by its name.
        public static string[] levels = new string[0];
        public static Action<string> buildLevel;

        public static int loadedLevel { get; private set; }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string culture = CultureInfo.CurrentUICulture.Name;
                if (culture.StartsWith("zh"))
                {
                    bool traditional = culture.Contains("Hant") || culture == "zh-TW" || culture == "zh-HK" || culture == "zh-MO";
                    return traditional ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }
                return culture.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        // Loads at the end of the frame, when the host calls LoadPendingLevel.
        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }

        public static void LoadLevel(int index)
        {
            pendingLevel = levels[index];
        }

        // For the host: drops every scene object not kept by DontDestroyOnLoad and has the host
        // build the level asked for. False when none was asked for.
        public static bool LoadPendingLevel()
        {
            if (pendingLevel == null)
            {
                return false;
            }
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in GameObject.Live())
            {
                if (go.transform.parent == null && !go.keepOnLoad)
                {
                    go.Remove();
                }
            }
            loadedLevel = Array.IndexOf(levels, name);
            buildLevel(name);
            return true;
        }

        public static void OpenURL(string url)
        {
            // The address is only printed, and no browser opens as it does in Unity.
            Console.WriteLine("[browser] open " + url);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // For the host: takes the object out of the scene as an asset (a prefab gets no Awake;
        // its copies do) and, with a path, lets Resources.Load find it there.
        public static T Add<T>(T asset, string path = null) where T : Object
        {
            if (asset is GameObject go)
            {
                go.isAsset = true;
            }
            if (path != null)
            {
                assets[path] = asset;
            }
            return asset;
        }

        // A registered asset, else a data file shipped beside the program under Resources/, else null.
        public static Object Load(string path)
        {
            if (assets.TryGetValue(path, out Object asset))
            {
                return asset;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            // The first file with that name and any extension is read as text, so an image or
            // sound comes back as a TextAsset. Unity gives the type the asset was imported as.
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        // A blank placeholder: there are no pixels to encode.
        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class AudioClip : Object
    {
    }

    public static class SystemInfo
    {
        // Stable for this machine. A host that keeps profiles in several folders stands for
        // several devices, so the folder is part of it.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(machine + "|" + Application.persistentDataPath));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Immediate-mode GUI: what one OnGUI call draws, and the button the host clicks in it.
    public static class GUILayout
    {
        public static readonly List<string> drawn = new List<string>();
        public static string clicked;

        public static void Label(string text)
        {
            drawn.Add(text);
        }

        public static bool Button(string text)
        {
            drawn.Add("[" + text + "]");
            return text == clicked;
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
        public Bounds bounds;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4
    }

    public class Rigidbody2D : Component
    {
        // The pushes it got, added up; the host's physics clears it when the body lands.
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force)
        {
            // The force goes straight into velocity, without the scaling by mass and time step
            // that Unity's default force mode applies. Nothing here moves the body by that
            // velocity.
            velocity = velocity + force;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // Any name is accepted and stored, whereas Unity warns when the Animator has no such
            // parameter.
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        // Clips that began to play since the host last read them.
        public static readonly List<string> began = new List<string>();

        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            began.Add(clip == null ? "(no clip)" : clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            // Pausing works the same as Stop here, whereas Unity keeps the play position so
            // UnPause can continue from it.
            isPlaying = false;
        }
    }

    // Mouse button 0 as the host sets it each frame.
    public static class Input
    {
        public static bool down, held, up;

        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button is modelled, so any other index always gives false.
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    public static class Time
    {
        static readonly DateTime start = DateTime.UtcNow;

        /// <summary>
        /// This gives wall-clock seconds since the class was first used, read afresh on every call.
        /// Unity's Time.time stays the same within a frame.
        /// </summary>
        public static float time { get { return (float)(DateTime.UtcNow - start).TotalSeconds; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max excluded; max <= min gives min
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // max is in effect excluded here, whereas Unity's float Range can return max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public sealed class WaitForSeconds
    {
        /// <summary>
        /// The seconds are dropped, so a coroutine that yields this goes on at once.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
        }
    }

    // A real HTTP POST of the form's fields, done by the time the constructor returns.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string text { get; private set; }
        public string error { get; private set; }

        public WWW(string url, WWWForm form)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
                using (HttpResponseMessage response = client.Send(request))
                using (StreamReader reader = new StreamReader(response.Content.ReadAsStream()))
                {
                    text = reader.ReadToEnd();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is System.Threading.Tasks.TaskCanceledException)
            {
                error = e.Message;
            }
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    // The platform before any other is activated: nobody signs in and nothing is reported.
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }

        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(false);
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }
    }
}
