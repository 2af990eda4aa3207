// Stand-in of Unity's objects, components and scripts (UnityEngine): not the engine, only what the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        /// <summary>
        /// Stub: only the object's own components are copied, shallowly and without children,
        /// whereas Unity clones the whole hierarchy and points references inside it at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components)
            {
                copy.components.Add(c.Clone(copy));
            }
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Stub: the cast makes destroying a component throw, where Unity removes just that
            // component; destroying a GameObject queues it and its children for the end of the
            // frame.
            Engine.Destroy((GameObject)obj, t);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        // Stand-in: a prefab is kept out of play.
        public bool prefab;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !prefab && !destroyed && activeInHierarchy;

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.live);

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string value) => tag == value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // Stub: a method that no component has is silently skipped, whereas Unity's default
            // SendMessage logs an error when nothing receives it.
            foreach (var c in components.ToArray())
            {
                (c as MonoBehaviour)?.Send(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                (this as MonoBehaviour)?.Ready(false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken, enableSeen, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        // Awake once, OnEnable whenever it becomes enabled, and with start, Start once.
        internal void Ready(bool start)
        {
            if (!gameObject.live)
            {
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            // Stub: switching off only records the state; OnDisable, like OnDestroy, is never
            // sent, unlike in Unity.
            if (enableSeen != enabled)
            {
                enableSeen = enabled;
                if (enabled)
                {
                    Send("OnEnable");
                }
            }
            if (start && enabled && !started)
            {
                started = true;
                Send("Start");
            }
        }

        internal void Send(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var args = m == null || m.GetParameters().Length == 0 ? null : new[] { value };
            if (m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }

        internal override Component Clone(GameObject owner)
        {
            var c = (MonoBehaviour)base.Clone(owner);
            c.awoken = c.enableSeen = c.started = false;
            return c;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Positions and rotations in the plane: rotation is about z only.
    public class Transform : Component
    {
        Vector3 local;
        float angle;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        float worldAngle => angle + (parent?.worldAngle ?? 0f);

        public void SetParent(Transform p)
        {
            var at = position;
            var turn = worldAngle;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = at;
            angle = turn - (p?.worldAngle ?? 0f);
        }

        public Vector3 position
        {
            get => parent == null ? local : parent.position + Turn(local, parent.worldAngle);
            set => local = parent == null ? value : Turn(value - parent.position, -parent.worldAngle);
        }

        public Quaternion rotation
        {
            set => angle = value.zAngle - (parent?.worldAngle ?? 0f);
        }

        public Quaternion localRotation
        {
            set => angle = value.zAngle;
        }

        public Vector3 right
        {
            get => Turn(Vector3.right, worldAngle);
            set => rotation = Quaternion.AngleAxis(Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg, Vector3.forward);
        }

        public Vector3 forward => Vector3.forward;

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = System.MathF.Cos(r), s = System.MathF.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }
}
