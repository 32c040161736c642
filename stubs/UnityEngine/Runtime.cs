// Stand-in for the Unity engine: time, input axes, saved prefs, logging, application calls,
// animator parameters with their clips' events, and audio sources that make no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Stays 0.02 unless set, where Unity gives each frame its measured time.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis never set reads 0 here, where Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        /// <summary>
        /// Held by the start for a keyboard axis.
        /// </summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void Reset() { axes.Clear(); }
    }

    /// <summary>
    /// Saved values, one "key=value" a line in a plain file, so they outlast a run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string file = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        public static string FilePath
        {
            get { return file; }
            set { file = value; values = null; }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq >= 0 && int.TryParse(line.Substring(eq + 1), out int v))
                            values[line.Substring(0, eq)] = v;
                    }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static IEnumerable<KeyValuePair<string, int>> All => Values.OrderBy(kv => kv.Key, StringComparer.Ordinal);
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only prints and flags the request, where a Unity player closes.
            Engine.Out.WriteLine("Application.Quit");
            Engine.quitRequested = true;
        }

        /// <summary>
        /// No browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out.WriteLine("OpenURL " + url); }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, int> ints = new Dictionary<string, int>();
        private List<Event> events = new List<Event>();
        private List<KeyValuePair<Event, float>> playing = new List<KeyValuePair<Event, float>>();

        private class Event
        {
            public string parameter, function;
            public int value;
            public float time;
        }

        /// <summary>
        /// A clip's event, as the scene gives it: the function is called on the object's scripts
        /// time seconds after the parameter takes the value, or after the object is enabled when
        /// the parameter is null.
        /// </summary>
        public void AddEvent(string parameter, int value, float time, string function)
        {
            events.Add(new Event { parameter = parameter, value = value, time = time, function = function });
        }

        public void SetInteger(string name, int value)
        {
            if (ints.TryGetValue(name, out int old) && old == value) return;
            ints[name] = value;
            if (isActiveAndEnabled) Play(name, value);
        }

        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;

        internal void Play(string parameter, int value)
        {
            foreach (Event e in events.Where(e => e.parameter == parameter && (parameter == null || e.value == value)))
                playing.Add(new KeyValuePair<Event, float>(e, 0));
        }

        internal void Stop() { playing.Clear(); }

        internal void Advance(float dt)
        {
            var due = new List<Event>();
            for (int i = 0; i < playing.Count; i++)
            {
                float t = playing[i].Value + dt;
                playing[i] = new KeyValuePair<Event, float>(playing[i].Key, t);
                if (t >= playing[i].Key.time - 1e-4f) due.Add(playing[i].Key);
            }
            playing.RemoveAll(p => due.Contains(p.Key));
            foreach (Event e in due)
                if (!destroyed && owner.activeInHierarchy) owner.SendMessage(e.function);
        }

        internal override Component CloneFor(GameObject go)
        {
            var copy = (Animator)base.CloneFor(go);
            copy.ints = new Dictionary<string, int>(ints);
            copy.events = new List<Event>(events);
            copy.playing = new List<KeyValuePair<Event, float>>();
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// The flag stays true until Stop, where Unity's isPlaying turns false once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Canvas : Behaviour
    {
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// UI positions are screen units, so the local point is the offset from the rect's
        /// position, unscaled.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.position;
            Vector3 s = rect.lossyScale;
            localPoint = new Vector2(s.x == 0 ? 0 : (screenPoint.x - p.x) / s.x, s.y == 0 ? 0 : (screenPoint.y - p.y) / s.y);
            // Always true and the camera is ignored, where Unity returns false when the point
            // cannot be projected onto the rectangle's plane.
            return true;
        }
    }
}
