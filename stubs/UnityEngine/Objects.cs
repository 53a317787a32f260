// Stand-in for the Unity engine: objects, components and the frame loop that src/ runs on.
// Written from what src/ and example/ call; it is not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// Only null tests false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) {
            return (object)o != null;
        }
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.transform.position = position;
            foreach (Component c in original.components) {
                // A shallow copy: reference fields such as lists are shared with the original,
                // whereas Unity's Instantiate gives the clone its own copies of serialized fields.
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }
        public static void Destroy(GameObject obj) {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        // A prefab stays out of the scene: Find does not see it and its behaviours never run.
        public GameObject(string name, bool prefab = false) {
            this.name = name;
            if (!prefab) {
                Engine.objects.Add(this);
            }
        }
        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }
        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public static GameObject Find(string name) {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.objects.Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        public bool started;

        public void StartCoroutine(string methodName) {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null);
            Engine.Resume(new Engine.Coroutine { owner = gameObject, routine = routine });
        }
    }

    public class Transform {
        public Vector3 position;

        // The stand-in has no rotation, so relativeTo changes nothing.
        public void Translate(Vector3 translation, Transform relativeTo) {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    // The frame loop: what the engine does each frame, called by the host and the tests.
    public static class Engine {
        public class Coroutine {
            public GameObject owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static List<GameObject> destroyed = new List<GameObject>();
        public static List<Coroutine> coroutines = new List<Coroutine>();
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static string activeScene;
        public static string pendingScene;
        public static float time;
        public static bool quit;

        static void Call(MonoBehaviour b, string method) {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) {
                m.Invoke(b, null);
            }
        }
        public static void Resume(Coroutine c) {
            coroutines.Remove(c);
            if (c.routine.MoveNext()) {
                WaitForSeconds wait = c.routine.Current as WaitForSeconds;
                // A routine that yields null gets resumeAt equal to the current time, so one
                // started in Start or Update resumes again in that same Step, whereas Unity
                // resumes it the next frame.
                c.resumeAt = time + (wait == null ? 0f : wait.seconds);
                coroutines.Add(c);
            }
        }

        public static void Step(float deltaTime, KeyCode key) {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.key = key;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
                b.started = true;
                Call(b, "Start");
            }
            UI.InputField.Type(key);
            foreach (MonoBehaviour b in behaviours) {
                Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= time).ToList()) {
                Resume(c);
            }
            foreach (GameObject o in destroyed) {
                objects.Remove(o);
                coroutines.RemoveAll(c => c.owner == o);
            }
            destroyed.Clear();
            if (pendingScene != null) {
                objects.Clear();
                coroutines.Clear();
                activeScene = pendingScene;
                pendingScene = null;
                scenes[activeScene]();
            }
        }
    }
}
