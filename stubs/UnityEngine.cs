// Stand-in for the Unity engine: the members the scripts call, and PlayerLoop, a small player
// loop that does the engine's frame, level and coroutine work for the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Component {
        public GameObject gameObject;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void StartCoroutine(IEnumerator routine) {
            PlayerLoop.Resume(routine);
        }
    }

    public class Transform : Component {
        public Vector3 position;

        public void Translate(Vector3 by) {
            position = new Vector3(position.x + by.x, position.y + by.y, position.z + by.z);
        }
    }

    public class AudioSource : Component {
        public bool enabled = true;
    }

    public class Animation : Component {
        public string playing;

        public void Play(string clip) {
            playing = clip;
        }
    }

    public class GameObject {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();

        // Like the engine, a new object belongs to the scene being laid out.
        public GameObject(string name) {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method on each script of this object.
        public void SendMessage(string method) {
            foreach (Component component in components.ToList()) {
                PlayerLoop.Call(component, method);
            }
        }

        public static GameObject Find(string name) {
            return PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public static Vector3 operator *(Vector3 v, float f) {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    public class WaitForSeconds {
        public readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Time {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) {
            ints[key] = value;
        }
    }

    public enum KeyCode { Escape }

    public static class Input {
        internal static KeyCode? down;

        // True only in the frame of the press.
        public static bool GetKeyDown(KeyCode key) {
            return down == key;
        }
    }

    public static class Application {
        public static int loadedLevel;

        public static void LoadLevel(string name) {
            int index = PlayerLoop.levels.FindIndex(level => level.name == name);
            if (index < 0) {
                Console.WriteLine("Level '" + name + "' couldn't be loaded");
                return;
            }
            LoadLevel(index);
        }

        // The load happens at the start of the next frame.
        public static void LoadLevel(int index) {
            PlayerLoop.pending = index;
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        // The upper bound is exclusive.
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Mathf {
        public static float Ceil(float f) {
            return (float)Math.Ceiling(f);
        }
    }

    /// <summary>
    /// The engine's frame, run by the example: a pending level load, then Start, the player's
    /// input, Update, due coroutines and OnGUI.
    /// </summary>
    public static class PlayerLoop {
        // Levels by index, each with the code that lays out its scene.
        public static readonly List<(string name, Action layout)> levels = new List<(string name, Action layout)>();
        // The loaded scene's objects.
        public static readonly List<GameObject> objects = new List<GameObject>();
        // A click or other input, delivered in the next frame once new scripts have started.
        public static Action input;

        internal static int pending = -1;
        static KeyCode? pressed;
        // Each waiting coroutine with the scaled time at which it resumes.
        static readonly Dictionary<IEnumerator, float> waiting = new Dictionary<IEnumerator, float>();

        public static void Press(KeyCode key) {
            pressed = key;
        }

        public static void Step(float seconds) {
            // Time and timeScale carry over a load; the old scene and its coroutines go.
            if (pending >= 0) {
                objects.Clear();
                waiting.Clear();
                Application.loadedLevel = pending;
                pending = -1;
                levels[Application.loadedLevel].layout();
            }
            Input.down = pressed;
            pressed = null;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour script in Scripts()) {
                if (script.gameObject.activeSelf && !script.started) {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            Action delivered = input;
            input = null;
            delivered?.Invoke();
            Each("Update");
            foreach (IEnumerator routine in waiting.Where(w => w.Value <= Time.time).Select(w => w.Key).ToList()) {
                waiting.Remove(routine);
                Resume(routine);
            }
            Each("OnGUI");
        }

        // Runs a coroutine to its next yield; WaitForSeconds waits on scaled time.
        internal static void Resume(IEnumerator routine) {
            if (routine.MoveNext()) {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting[routine] = Time.time + (wait == null ? 0 : wait.seconds);
            }
        }

        static List<MonoBehaviour> Scripts() {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Skips scripts whose object was hidden earlier in this frame or that have not started.
        static void Each(string method) {
            foreach (MonoBehaviour script in Scripts()) {
                if (script.gameObject.activeSelf && script.started) {
                    Call(script, method);
                }
            }
        }

        // Calls a script's own method by name, private too, as the engine and SendMessage do.
        internal static void Call(Component script, string method) {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}
