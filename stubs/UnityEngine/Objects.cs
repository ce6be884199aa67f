// Stand-in for the engine's object model: Object (names, Instantiate, Destroy, the "fake null"
// of destroyed objects), GameObject (components, tags, activation, Find, SendMessage),
// Component, Behaviour and MonoBehaviour (coroutines), plus Debug, SerializeField and the
// yield instructions. The scene bookkeeping and the frame loop live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value ?? ""; }

        // A destroyed object compares equal to null and tests false, as in the engine.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// The type name is given without its namespace ("Player (GameObject)"), where Unity writes
        /// the full name ("Player (UnityEngine.GameObject)").
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";
        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        public static Object Instantiate(Object original) => Host.Instantiate(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);

        // Takes effect at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0f) { if (!IsNull(obj)) Host.ScheduleDestroy(obj, t); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool inScene;
        Transform ownTransform;
        string tagName = "Untagged";

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            ownTransform = new Transform { owner = this };
            components.Add(ownTransform);
            if (addToScene) Host.AddToScene(this);
        }

        public Transform transform => ownTransform;
        /// <summary>
        /// Any string is accepted as a tag here and null becomes "Untagged", where Unity throws for
        /// a tag that is not defined in the project.
        /// </summary>
        public string tag { get => tagName; set => tagName = value ?? "Untagged"; }
        /// <summary>Layer 2 ("Ignore Raycast") keeps the object's colliders out of raycasts.</summary>
        public int layer { get; set; }

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Host.HierarchyActivityChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(Transform)) return ownTransform as T;
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.owner = this;
            components.Add(c);
            Host.ComponentAdded(c);
            return c;
        }

        // A base type finds a derived component.
        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }

        // Depth first from this object; inactive objects only when asked.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            Collect(this, includeInactive, l);
            return l.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> into)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (c is T t) into.Add(t);
            foreach (Transform child in go.ownTransform.children) Collect(child.gameObject, includeInactive, into);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Host.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }
        // This object and all below it.
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Broadcast(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name + "!");
        }
        static bool Broadcast(GameObject go, string methodName, object value)
        {
            bool any = Host.Deliver(go, methodName, value);
            foreach (Transform child in go.ownTransform.children.ToArray())
                any |= Broadcast(child.gameObject, methodName, value);
            return any;
        }

        // Active objects only, in creation order.
        public static GameObject Find(string name)
        {
            // The name is matched whole: a name holding '/' is not read as a path from parent to
            // child, as Unity reads it.
            foreach (GameObject go in Host.sceneObjects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here and gives null, unlike Unity,
            // which throws.
            foreach (GameObject go in Host.sceneObjects)
                if (go.tagName == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            var l = new List<GameObject>();
            foreach (GameObject go in Host.sceneObjects)
                if (go.tagName == tag && go.activeInHierarchy) l.Add(go);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        // Life-cycle state kept by Host.
        internal bool awoken, started, live, queued;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner is null ? base.name : owner.name; set { if (owner is null) base.name = value; else owner.name = value; } }
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);

        // Called on a fresh copy made by Instantiate once its fields are copied.
        internal virtual void AfterCopy() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Host.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine at once up to its first yield; the frame loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }
        // Stops the running coroutine made from this very routine object.
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Host.coroutines) if (ReferenceEquals(c.owner, this) && c.root == routine) c.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine: a stack of routines (a yielded IEnumerator runs nested). "yield
    // return null" waits a frame, WaitForSeconds until Time.time has moved on that far.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float resumeAt;
        int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }

        internal bool Ready => !done && Time.frameCount >= resumeFrame && Time.time >= resumeAt;

        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                Host.dispatchDepth++;
                try { more = top.MoveNext(); }
                catch (Exception e) { Host.Report(e); done = true; return; }
                finally { Host.dispatchDepth--; }
                if (!more) { stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { stack.Push(nested); continue; }
                resumeFrame = Time.frameCount + 1;
                resumeAt = top.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
            done = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    // Log lines go to standard error (Output may be redirected).
    public static class Debug
    {
        public static TextWriter Output = Console.Error;
        public static void Log(object message) => Output.WriteLine(message);
        public static void LogError(object message) => Output.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Output.WriteLine("Exception: " + e);
    }
}
