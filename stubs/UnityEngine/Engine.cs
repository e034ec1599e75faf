// A stand-in for the Unity engine: the host's frame step, clicks, input and restart, and the engine services that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>The host's part: runs frames, delivers clicks and input, and restarts the game.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static double now;
        const double Slack = 1e-6;

        /// <summary>The objects in the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// One frame: advances game time, sends Awake and OnEnable, then Start, to new scripts, then Update,
        /// then resumes the coroutines and runs the Invokes that are due.
        /// </summary>
        public static void Step(float seconds)
        {
            now += seconds;
            Time.deltaTime = seconds;
            Time.frameCount++;
            Each(s => !s.awoken, s =>
            {
                s.awoken = true;
                Send(s, "Awake");
                Send(s, "OnEnable");
            });
            Each(s => !s.started, s =>
            {
                s.started = true;
                Send(s, "Start");
            });
            Each(s => s.started, s => Send(s, "Update"));
            Each(s => s.started, s =>
            {
                foreach (var routine in s.routines.ToList())
                    if (routine.frame < Time.frameCount && now >= routine.at - Slack && s.routines.Contains(routine))
                        Resume(s, routine);
            });
            foreach (var due in invokes.Where(i => now >= i.at - Slack).ToList())
            {
                invokes.Remove(due);
                if (objects.Contains(due.script.gameObject)) Send(due.script, due.method);
            }
        }

        /// <summary>A user's click: runs onClick only while the button is interactable and its object active.</summary>
        public static void Click(Button button)
        {
            if (button.interactable && button.gameObject.activeSelf) button.onClick.Invoke();
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        public static void SetButton(string name, bool down) => Input.buttons[name] = down;

        /// <summary>Clears all objects, time, input and the requested scene; PlayerPrefs are kept.</summary>
        public static void Restart()
        {
            objects.Clear();
            invokes.Clear();
            now = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            Input.axes.Clear();
            Input.buttons.Clear();
            SceneManager.requested = new Scene { buildIndex = -1 };
        }

        static void Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> run)
        {
            foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (script.enabled && script.gameObject.activeSelf && objects.Contains(script.gameObject) && due(script))
                    run(script);
        }

        /// <summary>Calls a message on a script by name, public or private, as the engine does.</summary>
        internal static object Send(MonoBehaviour script, string message, object value = null)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(MonoBehaviour script, Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                script.routines.Remove(routine);
                return;
            }
            routine.frame = Time.frameCount;
            routine.at = now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    class Routine
    {
        public IEnumerator steps;
        public int frame;
        public double at;
    }

    class Invocation
    {
        public MonoBehaviour script;
        public string method;
        public double at;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.now;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.GetValueOrDefault(buttonName);
    }

    /// <summary>Kept in memory for the whole run, so a restart inside one run sees them.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        /// <summary>Nothing to write: the values live in memory.</summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Counts the vibrations asked of the device.</summary>
    public static class Handheld
    {
        public static int vibrations { get; private set; }

        public static void Vibrate() => vibrations++;
    }

    public struct Resolution
    {
        public int refreshRate;
    }

    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { refreshRate = 60 };
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
