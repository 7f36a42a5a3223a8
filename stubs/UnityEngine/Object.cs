// The engine's plain stand-in (the engine itself is not on these machines): objects, components
// and behaviours, with only the members that the game's scripts and host/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        internal virtual bool gone => destroyed;

        static bool IsNull(Object o) => (object)o == null || o.gone;

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, whose Instantiate also takes a component and clones that component's whole
        /// GameObject, this stub casts the argument to GameObject, so any other Object throws an
        /// InvalidCastException.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy((GameObject)original, null, "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, string suffix)
        {
            GameObject go = new GameObject(original.name + suffix);
            go.tag = original.tag;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.rotation = original.transform.rotation;
            go.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform)) go.components.Add(c.Copy(go));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, go.transform, "");
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool gone => destroyed || gameObject.gone;

        internal virtual Component Copy(GameObject to)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = to;
            return c;
        }

        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override Component Copy(GameObject to)
        {
            MonoBehaviour b = (MonoBehaviour)base.Copy(to);
            b.started = false;
            b.coroutines = new List<Coroutine>();
            return b;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
        int resumeFrame;
        float resumeTime;

        internal bool Ready
        {
            get
            {
                if (routine.Current is WWW www) return www.isDone;
                if (routine.Current is WaitForSeconds) return Time.time >= resumeTime;
                return Time.frameCount >= resumeFrame;
            }
        }

        internal void Step()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Engine.Report(e);
            }
            if (routine.Current is WaitForSeconds w) resumeTime = Time.time + w.seconds;
            resumeFrame = Time.frameCount + 1;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped: unlike Unity, adding a script that carries this attribute adds none
        /// of the required components.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));

        public Component GetComponentInChildren(Type type)
        {
            Component c = components.FirstOrDefault(type.IsInstanceOfType);
            foreach (Transform child in transform.children)
                c = c ?? child.gameObject.GetComponentInChildren(type);
            return c;
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();

        public void SendMessage(string methodName) => Engine.Send(this, methodName);

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(o => o.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        /// <summary>
        /// Each transform keeps its own rotation, which is not combined with the parent's, unlike
        /// Unity, where a child's world rotation follows its parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Position here is only the parent's position plus localPosition, unlike Unity, which
            // also applies the parent's rotation and scale to a child's position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    }
}
