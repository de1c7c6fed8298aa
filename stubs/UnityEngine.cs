// Stand-in for the Unity engine: a plain, small replacement with only the members that src/ and
// the example call. Objects form a tree, messages are sent by name, and Engine (the stand-in's
// own, not Unity API) runs frames and delivers clicks. It renders nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine {
    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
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
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            // t is not clamped in this stub, unlike Unity's Vector3.Lerp, which clamps it to 0..1.
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {
        public static float Abs(float f) {
            return Math.Abs(f);
        }
    }

    public static class Time {
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public class GameObject {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }
        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) {
                    // This stub sends no Awake, unlike Unity, which calls Awake before OnEnable on
                    // a new component.
                    Engine.Send(b, "OnEnable");
                }
            }
            return c;
        }
        public T GetComponent<T>() where T : class {
            foreach (Component c in components) {
                if (c is T) {
                    return c as T;
                }
            }
            return null;
        }
        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            // Deactivating sends no OnDisable in this stub, unlike Unity, which sends it to the
            // scripts that leave the active hierarchy.
            activeSelf = value;
            if (!was && activeInHierarchy) {
                Enable(transform);
            }
        }
        static void Enable(Transform t) {
            if (!t.gameObject.activeSelf) {
                return;
            }
            foreach (Component c in t.gameObject.components.ToArray()) {
                if (c is MonoBehaviour) {
                    Engine.Send((MonoBehaviour)c, "OnEnable");
                }
            }
            foreach (Transform child in t.children.ToArray()) {
                Enable(child);
            }
        }
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        // The stand-in keeps no world rotation: DORotate and DOLocalRotate both turn this.
        public Vector3 localEulerAngles;

        public string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) {
            return children[index];
        }
        /// <summary>
        /// Local position, scale and angles are kept in this stub, unlike Unity's SetParent(p),
        /// which keeps world values and so changes the local ones under a moved, scaled or rotated
        /// parent.
        /// </summary>
        public void SetParent(Transform p) {
            if (parent != null) {
                parent.children.Remove(this);
            }
            parent = p;
            if (p != null) {
                p.children.Add(this);
            }
        }
        public Transform Find(string path) {
            Transform t = this;
            foreach (string part in path.Split('/')) {
                t = t.children.Find(c => c.name == part);
                if (t == null) {
                    return null;
                }
            }
            return t;
        }
    }

    public class MonoBehaviour : Component {
        internal bool started, destroyed;

        public static void print(object message) {
            Console.WriteLine(message);
        }
        public void Invoke(string methodName, float time) {
            Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
        }
        public void CancelInvoke(string methodName) {
            Engine.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
        }
        public static void Destroy(GameObject obj) {
            // The object is detached and marked at once, with no OnDisable or OnDestroy, unlike
            // Unity, which destroys it after the current Update loop and sends both.
            obj.transform.SetParent(null);
            foreach (Component c in obj.components) {
                if (c is MonoBehaviour) {
                    ((MonoBehaviour)c).destroyed = true;
                }
            }
            foreach (Transform child in obj.transform.children.ToArray()) {
                Destroy(child.gameObject);
            }
        }
    }

    public class AudioClip {
        public string name;
    }

    public class AudioSource : Component {
        public void PlayOneShot(AudioClip clip) {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Resources {
        public static T Load<T>(string path) where T : AudioClip, new() {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0) {
                return null;
            }
            T asset = new T();
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    /// <summary>
    /// The stand-in's own host calls, not Unity API: Run plays frames of game time at a fixed
    /// step, and Click delivers a click as the EventSystem does.
    /// </summary>
    public static class Engine {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

        // Runs at least one frame, then frames until the given seconds have passed.
        public static void Run(float seconds) {
            float end = Time.time + seconds;
            do {
                Frame();
            } while (Time.time < end - 0.001f);
        }
        static void Frame() {
            Time.time += Time.deltaTime;
            behaviours.RemoveAll(b => b.destroyed);
            foreach (MonoBehaviour b in behaviours.ToArray()) {
                if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray()) {
                if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) {
                    Send(b, "Update");
                }
            }
            foreach (Tuple<MonoBehaviour, string, float> i in invokes.ToArray()) {
                if (i.Item3 <= Time.time + 0.001f) {
                    invokes.Remove(i);
                    if (!i.Item1.destroyed) {
                        Send(i.Item1, i.Item2);
                    }
                }
            }
        }
        public static void Click(GameObject go) {
            if (!go.activeInHierarchy) {
                return;
            }
            // Only the clicked object's own handlers run in this stub; Unity's EventSystem,
            // finding no handler there, sends the click to the nearest parent that has one.
            foreach (Component c in go.components.ToArray()) {
                if (c is IPointerClickHandler) {
                    Catch(() => ((IPointerClickHandler)c).OnPointerClick(new PointerEventData()));
                }
            }
        }
        // Calls the message on the most-derived class that declares it, private ones included.
        internal static void Send(MonoBehaviour b, string message) {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) {
                    Catch(() => m.Invoke(b, null));
                    return;
                }
            }
        }
        static void Catch(Action action) {
            try {
                action();
            } catch (Exception e) {
                Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }
}

namespace UnityEngine.UI {
    public class Image : Component {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
    }

    public interface IPointerClickHandler {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex;
    }

    public static class SceneManager {
        static Scene active;

        // Scenes are not written: loading one only records it as the active scene.
        public static void LoadScene(int sceneBuildIndex) {
            active.buildIndex = sceneBuildIndex;
        }
        public static Scene GetActiveScene() {
            return active;
        }
    }
}
