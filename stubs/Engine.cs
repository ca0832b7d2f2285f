// Stand-in for the Unity engine's own part, which no script calls: the scene, the build
// settings, the frame loop, app pause and the inspector. A host (example/, tests/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal class Invocation {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static float time;

        // The build settings: one scene builder an index.
        public static Action[] buildSettings;

        internal static List<GameObject> Active() {
            return scene.Where(g => g.activeSelf).ToList();
        }

        static List<MonoBehaviour> Behaviours() {
            return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        internal static void Load(int index) {
            scene.Clear();
            invocations.Clear();
            buildSettings[index]();
        }

        // A prefab: an object kept outside the scene, to be instantiated.
        public static GameObject Prefab(string name) {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Frame(float deltaTime) {
            foreach (MonoBehaviour b in Behaviours()) {
                if (!b.awoken) {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in Behaviours()) {
                if (!b.started) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> live = Behaviours();
            foreach (Invocation i in invocations.ToList()) {
                if (i.due <= time && live.Contains(i.target)) {
                    i.due += i.rate;
                    Send(i.target, i.method);
                }
            }
            foreach (MonoBehaviour b in live) {
                Send(b, "Update");
            }
            Input.buttonUp = null;
        }

        // The app goes to the background (true) or comes back (false).
        public static void Pause(bool paused) {
            foreach (MonoBehaviour b in Behaviours()) {
                Send(b, "OnApplicationPause", paused);
            }
        }

        // The inspector: sets a serialized field, a private one too.
        public static void SetField(Object target, string field, object value) {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }

        // Calls a message method by name, a private one too, as the engine does.
        static void Send(MonoBehaviour target, string method, params object[] args) {
            MethodInfo m = target.GetType().GetMethod(method, Members);
            if (m != null) {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
