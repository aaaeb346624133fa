// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the members the game's scripts call. StandIn runs it in place of the
// Unity player.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Unity's "fake null": a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj) StandIn.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            ((obj as GameObject) ?? ((Component)obj).gameObject).keep = true;
        }

        public static Object Instantiate(Object original)
        {
            GameObject go = ((GameObject)original).CloneTree(null);
            go.name = original.name + "(Clone)";
            StandIn.Wake(go);
            return go;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool scene, placeholder, keep;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return scene && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool scene)
        {
            this.name = name;
            this.scene = scene;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (scene) StandIn.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            StandIn.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Attach((Component)Activator.CreateInstance(typeof(T)));
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            StandIn.Wake(this);
            return c;
        }

        // The component lookup without a placeholder's art components.
        internal T Peek<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            Type type = typeof(T);
            if (placeholder && type.Assembly == typeof(Object).Assembly && type.IsSubclassOf(typeof(Component))
                && !type.IsAbstract && type != typeof(UIEventListener))
                return (T)(object)Attach((Component)Activator.CreateInstance(type));
            return default(T);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) StandIn.Call(c, methodName, value);
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject root in StandIn.objects.ToArray())
            {
                if (root.transform.parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
                Transform t = root.transform;
                for (int i = 1; t != null && i < parts.Length; i++) t = t.Child(parts[i]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return StandIn.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject go = new GameObject(name, true);
            go.tag = tag;
            go.placeholder = placeholder;
            go.active = active;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.localRotation = transform.localRotation;
            go.transform.SetParent(parent, false);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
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
            StandIn.StartCoroutine(this, routine);
        }
    }

    // Positions and scales combine per axis; rotation is about z only.
    public class Transform : Component
    {
        Transform m_parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_parent == null ? Vector3.one : m_parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 up
        {
            get
            {
                double angle = 0;
                for (Transform t = this; t != null; t = t.m_parent) angle += t.localRotation.z;
                angle *= Math.PI / 180;
                return new Vector3((float)-Math.Sin(angle), (float)Math.Cos(angle), 0);
            }
        }

        internal void SetParent(Transform value, bool wake)
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = value;
            if (value != null) value.children.Add(this);
            if (wake) StandIn.Wake(gameObject);
        }

        internal Transform Child(string childName)
        {
            foreach (Transform c in children)
                if (c.name == childName) return c;
            return null;
        }

        public Transform FindChild(string path) { return Find(path); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform c = t.Child(part);
                if (c == null)
                {
                    if (!t.gameObject.placeholder) return null;
                    GameObject go = new GameObject(part, t.gameObject.scene);
                    go.placeholder = true;
                    c = go.transform;
                    c.SetParent(t, true);
                }
                t = c;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 o = position, s = lossyScale;
            return new Vector3(o.x + s.x * p.x, o.y + s.y * p.y, o.z + s.z * p.z);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 o = position, s = lossyScale;
            return new Vector3(Div(p.x - o.x, s.x), Div(p.y - o.y, s.y), Div(p.z - o.z, s.z));
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
    }
}
