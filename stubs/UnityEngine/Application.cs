// Stand-in for the Unity engine: the application-level services - Application, Debug (to the
// console), PlayerPrefs (a JSON file), Resources (files beside the program), Input (set by the
// host), Handheld, Social, the Android bridge (inert here) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        /// <summary>
        /// Unity's enum also has ReachableViaCarrierDataNetwork (value 1) between these two; this
        /// stub leaves it out, so reachability over mobile data cannot be set here.
        /// </summary>
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        static string s_LoadedLevelName = "";

        /// <summary>
        /// Always false here, whereas Unity returns true while the game runs inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        /// <summary>The scene last loaded through SceneManager.LoadScene.</summary>
        public static string loadedLevelName
        {
            get { return s_LoadedLevelName; }
            internal set { s_LoadedLevelName = value; }
        }

        /// <summary>ReachableViaLocalAreaNetwork unless the host or a test sets it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Prints "[OpenURL] url".</summary>
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("[OpenURL] " + url);
        }
    }

    /// <summary>Prints each message as one line: "[Log] ...", "[Warning] ...", "[Error] ...".</summary>
    public static class Debug
    {
        public static void Log(object message) { Write("[Log] ", message); }
        /// <summary>
        /// The context object is ignored here; in Unity it ties the console message to that object
        /// so the editor can highlight it.
        /// </summary>
        public static void Log(object message, Object context) { Write("[Log] ", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }

        /// <summary>
        /// Writes one line with only the exception's type name, message and the first line of its
        /// stack trace, whereas Unity logs the exception with its full stack trace.
        /// </summary>
        public static void LogException(Exception exception)
        {
            string where = "";
            if (exception.StackTrace != null)
            {
                string[] lines = exception.StackTrace.Split('\n');
                if (lines.Length > 0)
                    where = " (" + lines[0].Trim() + ")";
            }
            Write("[Error] ", exception.GetType().Name + ": " + exception.Message + where);
        }

        static void Write(string prefix, object message)
        {
            Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }

    /// <summary>
    /// Kept in a JSON file: the path in environment variable PLAYERPREFS_PATH, else playerprefs.json
    /// in the current directory. Read on first use (and again when the path changes), written on
    /// every change.
    /// </summary>
    public static class PlayerPrefs
    {
        static string s_LoadedPath;
        static Dictionary<string, int> s_Ints = new Dictionary<string, int>();
        static Dictionary<string, float> s_Floats = new Dictionary<string, float>();
        static Dictionary<string, string> s_Strings = new Dictionary<string, string>();

        static string CurrentPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(p) ? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json") : p;
            }
        }

        static void Load()
        {
            string path = CurrentPath;
            if (path == s_LoadedPath)
                return;
            s_LoadedPath = path;
            s_Ints.Clear();
            s_Floats.Clear();
            s_Strings.Clear();
            if (!File.Exists(path))
                return;
            string json = File.ReadAllText(path);
            if (json.Trim().Length == 0)
                return;
            JsonNode root = JsonNode.Parse(json);
            if (root == null)
                return;
            JsonObject ints = root["ints"] as JsonObject;
            JsonObject floats = root["floats"] as JsonObject;
            JsonObject strings = root["strings"] as JsonObject;
            if (ints != null)
                foreach (KeyValuePair<string, JsonNode> kv in ints)
                    s_Ints[kv.Key] = kv.Value.GetValue<int>();
            if (floats != null)
                foreach (KeyValuePair<string, JsonNode> kv in floats)
                    s_Floats[kv.Key] = kv.Value.GetValue<float>();
            if (strings != null)
                foreach (KeyValuePair<string, JsonNode> kv in strings)
                    s_Strings[kv.Key] = kv.Value.GetValue<string>();
        }

        static void Write()
        {
            JsonObject ints = new JsonObject();
            foreach (KeyValuePair<string, int> kv in s_Ints)
                ints[kv.Key] = kv.Value;
            JsonObject floats = new JsonObject();
            foreach (KeyValuePair<string, float> kv in s_Floats)
                floats[kv.Key] = kv.Value;
            JsonObject strings = new JsonObject();
            foreach (KeyValuePair<string, string> kv in s_Strings)
                strings[kv.Key] = kv.Value;
            JsonObject root = new JsonObject();
            root["ints"] = ints;
            root["floats"] = floats;
            root["strings"] = strings;
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_LoadedPath));
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(s_LoadedPath, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Remove(string key)
        {
            s_Ints.Remove(key);
            s_Floats.Remove(key);
            s_Strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Load();
            Remove(key);
            s_Ints[key] = value;
            Write();
        }

        public static void SetFloat(string key, float value)
        {
            Load();
            Remove(key);
            s_Floats[key] = value;
            Write();
        }

        public static void SetString(string key, string value)
        {
            Load();
            Remove(key);
            s_Strings[key] = value;
            Write();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            Load();
            int v;
            return s_Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            Load();
            float v;
            return s_Floats.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            Load();
            string v;
            return s_Strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            Load();
            return s_Ints.ContainsKey(key) || s_Floats.ContainsKey(key) || s_Strings.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Load();
            s_Ints.Clear();
            s_Floats.Clear();
            s_Strings.Clear();
            Write();
        }

        /// <summary>Every change is already on disk; this writes the file once more.</summary>
        public static void Save()
        {
            Load();
            Write();
        }
    }

    /// <summary>
    /// Loads from the Resources folder beside the program (AppContext.BaseDirectory/Resources), after
    /// the objects the host registered with EngineHost.RegisterResource. Text files (.json .txt .xml
    /// .bytes) load as TextAsset; a prefab, texture or sprite that is not there is a blank placeholder.
    /// </summary>
    public static class Resources
    {
        static readonly string[] textExtensions = { ".json", ".txt", ".xml", ".bytes" };
        static Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object registered;
            if (Engine.resources.TryGetValue(path, out registered) && registered && systemTypeInstance.IsInstanceOfType(registered))
                return registered;

            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string ext in textExtensions)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file))
                    {
                        TextAsset asset = new TextAsset(File.ReadAllBytes(file));
                        asset.name = Path.GetFileName(path);
                        return asset;
                    }
                }
                if (systemTypeInstance == typeof(TextAsset))
                    return null;
            }

            if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Texture2D)
                || systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Sprite))
            {
                string key = systemTypeInstance.Name + ":" + path;
                Object placeholder;
                if (!s_Placeholders.TryGetValue(key, out placeholder) || !placeholder)
                {
                    string name = Path.GetFileName(path);
                    if (systemTypeInstance == typeof(GameObject))
                        placeholder = EngineHost.CreatePrefab(name);
                    else if (systemTypeInstance == typeof(Sprite))
                        placeholder = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
                    else
                        placeholder = new Texture2D(1, 1);
                    placeholder.name = name;
                    s_Placeholders[key] = placeholder;
                }
                return placeholder;
            }
            return null;
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>Keys and mouse buttons as the host sets them (EngineHost.SetKey / SetMouseButton).
    /// "Down" and "Up" hold for the next frame after the change.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static bool[] buttonHeld = new bool[3];
        internal static bool[] buttonDown = new bool[3];
        internal static bool[] buttonUp = new bool[3];

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }

        internal static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key))
                down.Add(key);
            else if (!pressed)
                held.Remove(key);
        }

        internal static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !buttonHeld[button])
                buttonDown[button] = true;
            else if (!pressed && buttonHeld[button])
                buttonUp[button] = true;
            buttonHeld[button] = pressed;
        }

        /// <summary>Called after each frame: the down and up edges last one frame.</summary>
        internal static void EndFrame()
        {
            down.Clear();
            for (int i = 0; i < buttonDown.Length; i++)
            {
                buttonDown[i] = false;
                buttonUp[i] = false;
            }
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            for (int i = 0; i < buttonHeld.Length; i++)
                buttonHeld[i] = false;
        }
    }

    public static class Handheld
    {
        /// <summary>Prints "[Vibrate]".</summary>
        public static void Vibrate()
        {
            Console.Out.WriteLine("[Vibrate]");
        }
    }

    public static class Social
    {
        static SocialPlatforms.ILocalUser s_LocalUser = new LocalUser();

        /// <summary>The machine's user: userName is Environment.UserName.</summary>
        public static SocialPlatforms.ILocalUser localUser { get { return s_LocalUser; } }

        class LocalUser : SocialPlatforms.ILocalUser
        {
            public string userName { get { return Environment.UserName; } }
        }
    }

    /// <summary>The Java bridge does nothing on this machine. Calls returning a Java object return a
    /// new inert one; "getPath" returns the temporary directory (where an Android files dir would be);
    /// other calls return the type's default.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(fieldName);
        }

        static T Result<T>(string member)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(member);
            if (typeof(T) == typeof(string) && member == "getPath")
                return (T)(object)Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    // ---------------------------------------------------------------- attributes

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
    }
}
