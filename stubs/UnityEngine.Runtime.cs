// Stand-in for Unity's UnityEngine runtime services: time, input, screen, application, system info, logging, PlayerPrefs, resources, coroutine yields, WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.TimeStep;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetMouseButton(int button) => Engine.held[button];
        public static bool GetMouseButtonDown(int button) => Engine.down[button];
        public static bool GetMouseButtonUp(int button) => Engine.up[button];
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(Engine.Axis(axisName), out float v) ? v : 0;
        public static int touchCount => Engine.Touches.Length;
        public static Touch[] touches => (Touch[])Engine.Touches.Clone();
        public static Touch GetTouch(int index) => Engine.Touches[index];
    }

    public static class Screen
    {
        internal static int w = 1280, h = 720;   // Engine.Reset / SetScreen set these
        internal static float dots;
        internal static bool full;
        internal static Resolution res = new Resolution(1280, 720);
        public static int width => w;
        public static int height => h;
        public static float dpi => dots;
        public static bool fullScreen => full;
        public static Resolution currentResolution => res;
        public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; full = fullscreen; }
    }

    public static class Application
    {
        public static RuntimePlatform platform => Engine.Platform;
        /// <summary>
        /// Returns a fixed identifier whatever the build, whereas Unity reports the one set in the
        /// player settings.
        /// </summary>
        public static string bundleIdentifier => "com.publisher.MuscularSystemLite";
        public static string dataPath => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Languages not listed here give Unknown, while Unity reports many more, such as
                // Dutch or Polish; any Chinese locale gives ChineseSimplified here.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "it": return SystemLanguage.Italian;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Opens nothing: the URL is only recorded and logged, whereas Unity hands it to the system
        /// browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Debug.Write("OpenURL: " + url);
        }

        // The scene the host registered under this name is built at the start of the next frame.
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            var op = new AsyncOperation();
            Engine.sceneOps.Add(new KeyValuePair<string, AsyncOperation>(levelName, op));
            return op;
        }
    }

    public static class SystemInfo
    {
        static readonly int memory = Memory();
        public static int systemMemorySize => memory;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static string deviceModel => Environment.MachineName;
        /// <summary>
        /// Unity reports the device's own value; this stub always gives zero.
        /// </summary>
        public static int graphicsMemorySize => 0;              // no GPU here
        public static int maxTextureSize => 8192;               // no renderer: a common desktop GPU limit
        public static bool supportsImageEffects => false;
        public static bool supportsRenderTextures => false;

        // MB of physical memory: /proc/meminfo, else .NET Framework's ComputerInfo, else 0.
        static int Memory()
        {
            try
            {
                if (File.Exists("/proc/meminfo"))
                    foreach (var line in File.ReadAllLines("/proc/meminfo"))
                        if (line.StartsWith("MemTotal:")) return (int)(long.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) / 1024);
                var t = Type.GetType("Microsoft.VisualBasic.Devices.ComputerInfo, Microsoft.VisualBasic");
                if (t != null) return (int)((ulong)t.GetProperty("TotalPhysicalMemory").GetValue(Activator.CreateInstance(t)) >> 20);
            }
            catch (Exception) { }
            return 0;
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(Text(message));
        /// <summary>
        /// The context argument is ignored; in Unity it selects the object in the editor when the
        /// message is clicked.
        /// </summary>
        public static void LogError(object message, Object context) => Write("Error: " + Text(message));
        public static void LogWarning(object message) => Write("Warning: " + Text(message));
        static string Text(object m) => m == null ? "Null" : m.ToString();

        internal static void Write(string line)
        {
            Console.WriteLine(line);
            Engine.Log.Add(line);
        }
    }

    // Kept in PlayerPrefs.txt in Engine.PrefsFolder (one "kind<TAB>key<TAB>value" line each, escaped), or in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string File => Engine.PrefsFolder == null ? null : Path.Combine(Engine.PrefsFolder, "PlayerPrefs.txt");

        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        /// <summary>
        /// Each set writes the whole file at once, whereas Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { prefs[key] = value; Save(); }
        public static void SetString(string key, string value) { prefs[key] = value ?? ""; Save(); }

        public static void Save()
        {
            if (File == null) return;
            var lines = new List<string>();
            foreach (var p in prefs) lines.Add((p.Value is int ? "i\t" : "s\t") + Esc(p.Key) + "\t" + Esc(p.Value.ToString()));
            System.IO.File.WriteAllLines(File, lines.ToArray(), Encoding.UTF8);
        }

        internal static void Load()
        {
            prefs.Clear();
            if (File == null || !System.IO.File.Exists(File)) return;
            foreach (var line in System.IO.File.ReadAllLines(File, Encoding.UTF8))
            {
                var f = line.Split('\t');
                if (f.Length != 3) continue;
                string k = Unesc(f[1]), v = Unesc(f[2]);
                if (f[0] == "i") prefs[k] = int.Parse(v, CultureInfo.InvariantCulture); else prefs[k] = v;
            }
        }

        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unesc(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
    }

    // There is no art: nothing is ever found.
    public static class Resources
    {
        public static Object Load(string path) => null;
        public static Object Load(string path, Type systemTypeInstance) => null;
        /// <summary>
        /// Finished on return, while Unity's unload runs over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object wait;           // what it last yielded
        internal int yieldFrame;
        internal double until;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal AsyncOperation() { }
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 here; Unity reports intermediate values while the operation runs.
        /// </summary>
        public float progress => isDone ? 1 : 0;
    }

    // A real HTTP GET in the background, through the proxy that http_proxy names when the request starts.
    public class WWW
    {
        volatile bool done;
        volatile string err;

        public WWW(string url)
        {
            string p = Environment.GetEnvironmentVariable("http_proxy");
            IWebProxy proxy = string.IsNullOrEmpty(p) ? null : new WebProxy(p.Contains("://") ? p : "http://" + p);
            Interlocked.Increment(ref Engine.pendingWww);
            ThreadPool.QueueUserWorkItem(_ => Fetch(url, proxy));
        }

        void Fetch(string url, IWebProxy proxy)
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Proxy = proxy;
                req.Timeout = 30000;
                // The body is read and thrown away, so only completion and the error are
                // available, unlike Unity's WWW, which keeps the downloaded text and bytes.
                using (var resp = (HttpWebResponse)req.GetResponse())
                using (var s = resp.GetResponseStream()) s.CopyTo(Stream.Null);
            }
            catch (WebException e) when (e.Response is HttpWebResponse r) { err = (int)r.StatusCode + " " + r.StatusDescription; }
            catch (Exception e) { err = e.Message; }
            finally { done = true; Interlocked.Decrement(ref Engine.pendingWww); }
        }

        public bool isDone => done;
        public string error => done ? err : null;

        // Form-style: space → '+', other bytes but letters, digits and -_. → %XX (UTF-8).
        public static string EscapeURL(string s)
        {
            var b = new StringBuilder();
            foreach (byte c in Encoding.UTF8.GetBytes(s))
                if (c < 128 && (char.IsLetterOrDigit((char)c) || c == '-' || c == '_' || c == '.')) b.Append((char)c);
                else if (c == ' ') b.Append('+');
                else b.Append('%').Append(c.ToString("X2"));
            return b.ToString();
        }
    }
}
