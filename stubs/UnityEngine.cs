// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls. The engine's
// own part (scene, frames, build settings) is in Engine.cs.
using System;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public static T FindObjectOfType<T>() where T : Object {
            return Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Copies only the name, tag, active flag, position and rotation, unlike Unity, which also
        /// clones the components; the constructor puts the clone in the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.activeSelf = original.activeSelf;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// Removes at once, unlike Unity, which destroys the object after the current frame's
        /// updates.
        /// </summary>
        public static void Destroy(Object obj) {
            Component component = obj as Component;
            if (component != null) {
                component.gameObject.components.Remove(component);
            } else {
                Engine.scene.Remove((GameObject)obj);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.invocations.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; internal set; }
        internal readonly System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// Awake waits for the next Engine.Frame here, unlike Unity, which calls it during
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return Engine.Active().FirstOrDefault(g => g.tag == tag);
        }
    }

    public class Transform {
        public Vector3 position;
        public Quaternion rotation;
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Quaternion {
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Mathf {
        public static int CeilToInt(float f) {
            return (int)Math.Ceiling(f);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        // max is exclusive.
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Input {
        // Set by the host for one frame: the button released in it, and the pointer.
        public static string buttonUp;
        public static Vector3 mousePosition;

        public static bool GetButtonUp(string buttonName) {
            return buttonName == buttonUp;
        }
    }

    public static class Screen {
        public static int width = 1280, height = 720;
    }

    public class SerializeField : Attribute {
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text;
    }

    public class Button : MonoBehaviour {
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(int sceneBuildIndex) {
            Engine.Load(sceneBuildIndex);
        }
    }
}
