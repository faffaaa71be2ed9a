// Stand-in for the Unity engine (UnityEngine, .UI, .SceneManagement, .AI): not Unity, only the
// members the scripts call and the least a host needs to run them. scene_host is the host's side:
// it holds the loaded scene, steps frames and declares contacts in place of a physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string object_name;

        public virtual string name
        {
            get { return object_name; }
            set { object_name = value; }
        }

        internal virtual bool alive
        {
            get { return !destroyed; }
        }

        // A destroyed object tests false, as in Unity
        public static implicit operator bool(Object obj)
        {
            return obj != null && obj.alive;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// Unlike Unity, which removes only a component when given one, this marks the component's
        /// whole GameObject; as in Unity the removal happens at the end of the frame whose clock
        /// reaches the delay.
        /// </summary>
        public static void Destroy(Object obj, float seconds)
        {
            GameObject target = obj as GameObject ?? ((Component)obj).gameObject;
            target.destroy_at = Math.Min(target.destroy_at, scene_host.clock + seconds);
        }

        // Copies the object with its children and components; references inside the copy point
        // to the copy's own parts
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = scene_host.copy(source, copies);
            foreach (Component part in copies.Values.OfType<MonoBehaviour>())
            {
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.GetValue(part) is Object value && copies.TryGetValue(value, out Object own))
                    {
                        field.SetValue(part, own);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            scene_host.add(copy);
            return (T)copies[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal double destroy_at = double.PositiveInfinity;
        internal List<Component> components = new List<Component>();

        /// <summary>
        /// Unlike Unity, where a new GameObject joins the active scene at once, one made here stays
        /// outside the scene, with no Start, Update or contacts and not found by name, until
        /// scene_host.add takes it or its root.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal override bool alive
        {
            get { return !destroyed && (transform.parent == null || transform.parent.gameObject.alive); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        /// <summary>
        /// Unlike Unity, which runs Awake and OnEnable on the new component at once, this sends no
        /// message; Start waits for the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool alive
        {
            get { return gameObject.alive; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component copy()
        {
            Component part = (Component)MemberwiseClone();
            part.started = false;
            return part;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Only direct children by exact name; Unity also follows paths such as a/b.
        /// </summary>
        public Transform Find(string child_name)
        {
            return children.FirstOrDefault(child => child.name == child_name);
        }

        /// <summary>
        /// Unlike Unity, the transform stays in an earlier parent's children list, and a null
        /// parent throws here, where Unity makes the object a root.
        /// </summary>
        public void SetParent(Transform new_parent)
        {
            new_parent.children.Add(this);
            parent = new_parent;
        }

        internal override Component copy()
        {
            Transform part = (Transform)base.copy();
            part.children = new List<Transform>();
            part.parent = null;
            return part;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            scene_host.start_coroutine(this, routine);
        }
    }

    public class Animator : Behaviour
    {
        // The flags as set, for the host to read back
        public Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string flag, bool value)
        {
            flags[flag] = value;
        }

        internal override Component copy()
        {
            Animator part = (Animator)base.copy();
            part.flags = new Dictionary<string, bool>(flags);
            return part;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity
        {
            get { return new Quaternion { w = 1 }; }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        static HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

        public static bool GetButtonDown(string button)
        {
            return down.Contains(button);
        }

        public static bool GetButtonUp(string button)
        {
            return up.Contains(button);
        }

        // Host: the button goes down or up on the next frame
        public static void press(string button)
        {
            pressed.Add(button);
        }

        public static void release(string button)
        {
            released.Add(button);
        }

        internal static void next_frame()
        {
            (down, pressed) = (pressed, down);
            (up, released) = (released, up);
            pressed.Clear();
            released.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf
    {
        // Halves go to the even neighbour, as in Unity
        public static float Round(float value)
        {
            return MathF.Round(value);
        }

        public static float Abs(float value)
        {
            return Math.Abs(value);
        }
    }

    public static class Random
    {
        static System.Random numbers = new System.Random();

        /// <summary>
        /// Unity's float Range can return max; here the draw is scaled by a double below 1.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)numbers.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        // Host: true once Quit was called
        public static bool quit_called;

        public static void Quit()
        {
            quit_called = true;
        }
    }

    // The host's side: the loaded scene, the frame step and the contacts
    public static class scene_host
    {
        class contact
        {
            public GameObject a, b;
            public bool touching = true, entered;
        }

        class coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resume_at;
        }

        // Builds scene i into the loaded scene, as its scene file would
        public static Action<int> build_scene;
        public static int scene = -1;
        internal static double clock;
        static int pending_scene = -1;
        static List<GameObject> roots = new List<GameObject>();
        static List<contact> contacts = new List<contact>();
        static List<coroutine> coroutines = new List<coroutine>();

        public static void add(GameObject root)
        {
            roots.Add(root);
        }

        public static void load(int index)
        {
            foreach (GameObject root in roots)
            {
                root.destroyed = true;
            }
            roots.Clear();
            contacts.Clear();
            coroutines.Clear();
            pending_scene = -1;
            scene = index;
            build_scene(index);
        }

        internal static void load_later(int index)
        {
            pending_scene = index;
        }

        // Every live object of the scene, parents before their children
        public static List<GameObject> objects()
        {
            List<GameObject> found = new List<GameObject>();
            Stack<Transform> open = new Stack<Transform>(roots.Select(root => root.transform).Where(root => root.parent == null).Reverse());
            while (open.Count > 0)
            {
                Transform next = open.Pop();
                found.Add(next.gameObject);
                for (int i = next.childCount - 1; i >= 0; i--)
                {
                    open.Push(next.GetChild(i));
                }
            }
            return found;
        }

        public static GameObject find(string name)
        {
            return objects().FirstOrDefault(obj => obj.name == name);
        }

        public static void touch(GameObject a, GameObject b)
        {
            contact pair = contacts.FirstOrDefault(c => (c.a == a && c.b == b) || (c.a == b && c.b == a));
            if (pair == null)
            {
                contacts.Add(new contact { a = a, b = b });
            }
            else
            {
                pair.touching = true;
            }
        }

        public static void part(GameObject a, GameObject b)
        {
            foreach (contact pair in contacts.Where(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)))
            {
                pair.touching = false;
            }
        }

        public static void frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Input.next_frame();
            foreach (MonoBehaviour part in behaviours().Where(part => !part.started))
            {
                if (part && part.gameObject.activeInHierarchy)
                {
                    part.started = true;
                    send(part, "Start", null);
                }
            }
            contacts.RemoveAll(pair => !pair.a || !pair.b);
            List<(contact, bool)> judged = contacts.Select(pair => (pair, pair.a.activeInHierarchy && pair.b.activeInHierarchy)).ToList();
            foreach ((contact pair, bool both_active) in judged)
            {
                if (!both_active)
                {
                    pair.entered = false;
                }
                else if (pair.touching)
                {
                    meet(pair, pair.entered ? "Stay" : "Enter");
                    pair.entered = true;
                }
                else if (pair.entered)
                {
                    meet(pair, "Exit");
                }
            }
            contacts.RemoveAll(pair => !pair.touching);
            foreach (MonoBehaviour part in behaviours())
            {
                if (part && part.gameObject.activeInHierarchy && part.started)
                {
                    send(part, "Update", null);
                }
            }
            foreach (coroutine routine in coroutines.ToList())
            {
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(routine);
                }
                else if (clock >= routine.resume_at)
                {
                    step(routine);
                }
            }
            foreach (GameObject obj in objects().Where(obj => obj.destroy_at <= clock))
            {
                obj.destroyed = true;
                obj.transform.parent?.children.Remove(obj.transform);
                roots.Remove(obj);
            }
            if (pending_scene >= 0)
            {
                load(pending_scene);
            }
        }

        internal static void start_coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            coroutine started = new coroutine { owner = owner, routine = routine };
            coroutines.Add(started);
            step(started);
        }

        // Runs the coroutine to its next yield; WaitForSeconds counts scaled time
        static void step(coroutine routine)
        {
            if (!routine.routine.MoveNext())
            {
                coroutines.Remove(routine);
            }
            else
            {
                // Unlike Unity, where a yield of null or a zero wait resumes on the next frame,
                // resume_at equals the clock here, so a coroutine started during Start or Update
                // steps again in the same frame.
                routine.resume_at = clock + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }

        static List<MonoBehaviour> behaviours()
        {
            return objects().SelectMany(obj => obj.GetComponents<MonoBehaviour>()).ToList();
        }

        static void meet(contact pair, string phase)
        {
            foreach ((GameObject self, GameObject other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
            {
                foreach (MonoBehaviour part in self.GetComponents<MonoBehaviour>())
                {
                    // Unlike Unity, which sends either trigger or collision messages by the
                    // colliders' settings, every contact here sends both, and the Collider or
                    // Collision passed only carries the other object.
                    send(part, "OnTrigger" + phase, new Collider { gameObject = other });
                    send(part, "OnCollision" + phase, new Collision { gameObject = other });
                }
            }
        }

        // Calls a script's message by name, as SendMessage does; an error is logged and the frame
        // goes on, as in Unity
        static void send(MonoBehaviour part, string message, object argument)
        {
            MethodInfo method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                // Unlike Unity, which also calls a message method declared without its parameter,
                // the argument is always passed here, and a count mismatch throws
                // TargetParameterCountException, which the catch below doesn't take.
                method.Invoke(part, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException error)
            {
                Debug.Log(error.InnerException);
            }
        }

        internal static GameObject copy(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(source.name) { tag = source.tag, active = source.active };
            clone.components.Clear();
            foreach (Component part in source.components)
            {
                Component own = part.copy();
                own.gameObject = clone;
                clone.components.Add(own);
                copies[part] = own;
            }
            copies[source] = clone;
            foreach (Transform child in source.transform.children)
            {
                copy(child.gameObject, copies).transform.SetParent(clone.transform);
            }
            return clone;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is replaced at the end of the frame
        public static void LoadScene(int index)
        {
            scene_host.load_later(index);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public bool isStopped;
    }
}
