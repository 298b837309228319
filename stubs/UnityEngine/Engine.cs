// Stands in for Unity's player loop and services: frames, SceneManager, Time, Input, Cursor, AudioSource and Debug.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        static void Send(Component target, string message, params object[] args) {
            if (target.gameObject.activeInHierarchy) {
                target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, args);
            }
        }
        public static void Frame() {
            foreach (var script in Active<MonoBehaviour>().Where(s => !s.started)) {
                script.started = true;
                Send(script, "Start");
            }
            Active<MonoBehaviour>().ForEach(s => Send(s, "FixedUpdate"));
            foreach (var body in Active<Rigidbody>()) {
                body.transform.position += body.velocity * Time.deltaTime;
                body.velocity *= Math.Max(0, 1 - body.drag * Time.deltaTime);
                var now = Active<Collider>().Where(c => c.isTrigger && c.Contains(body.transform.position)).ToList();
                var entered = now.Except(body.inside).ToList();
                var left = body.inside.Except(now).ToList();
                body.inside = new HashSet<Collider>(now);
                foreach (var script in body.gameObject.components.OfType<MonoBehaviour>()) {
                    entered.ForEach(c => Send(script, "OnTriggerEnter", c));
                    left.ForEach(c => Send(script, "OnTriggerExit", c));
                }
            }
            Active<MonoBehaviour>().ForEach(s => Send(s, "Update"));
            Input.buttonBefore = Input.button;
        }
    }

    public static class Time {
        /// <summary>
        /// The step is fixed at 0.02 seconds here. Unity's deltaTime varies with the frame rate.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool button;
        internal static bool buttonBefore;
        /// <summary>
        /// An unknown axis gives 0 in this stub. Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        /// <summary>
        /// The button index is ignored here. Unity reports each mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int index) => button;
        public static bool GetMouseButtonDown(int index) => button && !buttonBefore;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor {
        public static CursorLockMode lockState;
    }

    public class AudioSource : Component {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static void LoadScene(string sceneName) {
            var build = scenes[sceneName];
            Engine.objects.Clear();
            build();
        }
    }
}
