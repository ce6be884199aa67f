// Stand-in for the engine's player loop and scene manager: Host keeps the scene (objects and
// components in creation order), runs the life-cycle messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy, trigger messages) by name through reflection, copies
// hierarchies for Instantiate, destroys at the end of the frame and loads the levels that the
// host registered. Time and Application are here as well.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Component> sceneComponents = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static List<Component> pendingAwake = new List<Component>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static int loadingDepth;
        static int? pendingLevel;
        static bool inFrame;
        internal static int dispatchDepth;
        static string resourcesRoot;

        /// <summary>The scene's objects (children and inactive ones too), in creation order.</summary>
        public static IReadOnlyList<GameObject> AllObjects => sceneObjects.ToArray();

        /// <summary>The game's Resources folder; by default the nearest "src/Resources" above
        /// the program's folder or the current directory.</summary>
        public static string ResourcesRoot
        {
            get => resourcesRoot ??= FindResources(AppContext.BaseDirectory) ?? FindResources(Directory.GetCurrentDirectory()) ?? "Resources";
            set => resourcesRoot = value;
        }
        static string FindResources(string from)
        {
            for (var d = new DirectoryInfo(from); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "src", "Resources");
                if (Directory.Exists(p)) return p;
            }
            return null;
        }

        // ---------------------------------------------------------------- host API

        /// <summary>Empties the scene without messages; time, input, screen, platform, fog,
        /// quality and the stand-ins' histories go back to their start. Levels, prefabs,
        /// PlayerPrefs and Random stay.</summary>
        public static void Reset()
        {
            foreach (GameObject go in sceneObjects) { go.destroyed = true; go.inScene = false; foreach (Component c in go.components) c.destroyed = true; }
            sceneObjects.Clear(); sceneComponents.Clear(); coroutines.Clear();
            pendingDestroys.Clear(); pendingAwake.Clear();
            loadingDepth = 0; dispatchDepth = 0; pendingLevel = null; inFrame = false;
            Time.ResetState(); Input.Clear(); Application.ResetState(); Physics.ResetState(); Screen.ResetState();
            GUI.color = Color.white; RenderSettings.fog = false; QualitySettings.ResetState();
            AudioSource.History.Clear(); AndroidJavaClass.Calls.Clear();
        }

        public static void ClearRegistrations() { levels.Clear(); Resources.ClearRegistry(); }

        public static void RegisterLevel(int index, string name, Action build) => levels[index] = new KeyValuePair<string, Action>(name, build);

        /// <summary>Loads a registered level now: the scene is destroyed, the builder runs, then
        /// the objects built get Awake (and OnEnable) in creation order.</summary>
        public static void LoadLevel(int index) => LoadLevelNow(index);

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, trigger messages,
        /// destruction, a level load asked for in the frame, then input roll-over.</summary>
        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            if (inFrame) throw new InvalidOperationException("RunFrame called inside a frame");
            inFrame = true;
            try
            {
                Time.Advance(deltaTime);
                bool any;
                do
                {
                    any = false;
                    foreach (Component c in sceneComponents.ToArray())
                    {
                        if (c is MonoBehaviour mb && !mb.started && mb.live && !mb.destroyed && mb.owner.activeInHierarchy)
                        {
                            mb.started = any = true;
                            if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
                        }
                    }
                } while (any);

                Each("Update");

                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (co.done) continue;
                    if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
                    if (co.Ready) co.Step();
                }
                coroutines.RemoveAll(c => c.done);

                Each("LateUpdate");
                // Trigger messages run here once per frame, after LateUpdate. In Unity they come
                // from the physics step, which runs before Update.
                Physics.CheckTriggers();

                var due = new List<Object>();
                pendingDestroys.RemoveAll(d => { if (d.Value > Time.time) return false; due.Add(d.Key); return true; });
                foreach (Object o in due) DestroyNow(o);

                if (pendingLevel is int level) { pendingLevel = null; LoadLevelNow(level); }
            }
            finally
            {
                Input.EndFrame();
                inFrame = false;
            }
        }

        static void Each(string message)
        {
            foreach (Component c in sceneComponents.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.live && !mb.destroyed) Call(mb, message);
        }

        // ---------------------------------------------------------------- levels

        internal static int LevelIndex(string name)
        {
            foreach (var l in levels) if (l.Value.Key == name) return l.Key;
            return -1;
        }

        // From game code the load waits for the end of the frame.
        internal static void RequestLoad(int index)
        {
            if (inFrame || dispatchDepth > 0) pendingLevel = index;
            else LoadLevelNow(index);
        }

        static void LoadLevelNow(int index)
        {
            if (!levels.TryGetValue(index, out var level))
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (GameObject go in sceneObjects.ToArray())
                if (go.transform.parent == null && !go.destroyed) DestroyNow(go);
            Application.loadedLevel = index;
            Application.loadedLevelName = level.Key;
            BeginLoading();
            try { level.Value(); }
            catch (Exception e) { Report(e); }
            finally { EndLoading(); }
        }

        // While loading, Awake and OnEnable wait until the outermost load ends.
        internal static void BeginLoading() => loadingDepth++;
        internal static void EndLoading()
        {
            if (--loadingDepth > 0) return;
            List<Component> list = pendingAwake;
            pendingAwake = new List<Component>();
            foreach (Component c in list) c.queued = false;
            foreach (Component c in list) Activate(c);
        }

        // ---------------------------------------------------------------- life cycle

        internal static void AddToScene(GameObject go) { go.inScene = true; sceneObjects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            if (!c.owner.inScene) return;
            sceneComponents.Add(c);
            Activate(c);
        }

        internal static void Activate(Component c)
        {
            if (c.destroyed || !c.owner.inScene || !c.owner.activeInHierarchy) return;
            if (loadingDepth > 0)
            {
                if (!c.queued) { c.queued = true; pendingAwake.Add(c); }
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour) Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabledFlag && !b.live && !b.destroyed && b.owner.activeInHierarchy)
            {
                b.live = true;
                if (b is MonoBehaviour) Call(b, "OnEnable");
            }
        }

        static void Deactivate(Component c)
        {
            if (c is Behaviour b && b.live)
            {
                b.live = false;
                if (b is MonoBehaviour) Call(b, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.owner == null || !b.owner.inScene || !b.owner.activeInHierarchy) return;
            if (b.enabledFlag) Activate(b); else Deactivate(b);
        }

        internal static void HierarchyActivityChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (!go.inScene || now == wasActive) return;
            if (now) ActivateTree(go); else DeactivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Activate(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivateTree(child.gameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Deactivate(c);
                foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, c)) co.done = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
        }

        // ---------------------------------------------------------------- messages

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == paramCount && !m.ContainsGenericParameters) { found = m; break; }
                if (found != null) break;
            }
            methodCache[key] = found;
            return found;
        }

        internal static object Call(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message, 0);
            return m == null ? null : Invoke(m, c, null);
        }

        internal static bool CallWith(Component c, string message, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), message, 1);
            if (m == null) return false;
            Invoke(m, c, new[] { arg });
            return true;
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            dispatchDepth++;
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); return null; }
            finally { dispatchDepth--; }
        }

        // Removes this very object (Equals treats all destroyed objects alike).
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static void Report(Exception e)
        {
            Debug.LogException(e);
        }

        // SendMessage: every script on an active object with a method of that name, private
        // ones too; a method without parameters is called without the value.
        internal static bool Deliver(GameObject go, string methodName, object value)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo none = FindMethod(c.GetType(), methodName, 0), one = FindMethod(c.GetType(), methodName, 1);
                if (value == null && none != null) { any = true; Invoke(none, c, null); }
                else if (one != null && TryConvert(value, one.GetParameters()[0].ParameterType, out object arg)) { any = true; Invoke(one, c, new[] { arg }); }
                else if (none != null) { any = true; Invoke(none, c, null); }
            }
            return any;
        }

        static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null) { result = type.IsValueType ? Activator.CreateInstance(type) : null; return true; }
            if (type.IsInstanceOfType(value)) return true;
            try
            {
                // A host may pass text ("2") for a number or an enum.
                if (type.IsEnum) { result = value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value); return true; }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    result = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObject(source, null, map, pairs);
            foreach (var p in pairs)
            {
                CopyFields(p.Key, p.Value, map);
                if (p.Key is Behaviour b) ((Behaviour)p.Value).enabledFlag = b.enabledFlag;
                p.Value.AfterCopy();
            }
            root.name = source.name + "(Clone)";
            root.transform.position = position ?? source.transform.position;
            root.transform.rotation = rotation ?? source.transform.rotation;
            Enter(root);
            if (root.activeSelf) ActivateTree(root);
            return map[original];
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.transform.CopyLocalFrom(src.transform);
            if (parent != null) dst.transform.AttachTo(parent);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = dst;
                dst.components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.transform.children) CopyObject(child.gameObject, dst.transform, map, pairs);
            return dst;
        }

        // Every instance field below the engine's base classes; references into the copied
        // hierarchy are pointed at the copy, lists and arrays get new containers.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // Instantiate in this stub copies every instance field, private and non-serialized
            // ones included, and shares dictionaries and other plain objects with the source.
            // Unity copies only serialized fields, so the others keep their initial values.
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object e in l) list.Add(Remap(e, map));
                    return list;
                default: return value;
            }
        }

        static void Enter(GameObject go)
        {
            AddToScene(go);
            foreach (Component c in go.components) sceneComponents.Add(c);
            foreach (Transform child in go.transform.children) Enter(child.gameObject);
        }

        // Resources.Register: the object and its children leave the scene.
        internal static void TakeOutOfScene(GameObject go)
        {
            if (go.transform.parent != null) go.transform.Unlink();
            Leave(go);
        }
        static void Leave(GameObject go)
        {
            go.inScene = false;
            RemoveRef(sceneObjects, go);
            foreach (Component c in go.components) RemoveRef(sceneComponents, c);
            foreach (Transform child in go.transform.children) Leave(child.gameObject);
        }

        // ---------------------------------------------------------------- Destroy

        internal static void ScheduleDestroy(Object obj, float delay) =>
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                DestroyTree(go);
                go.transform.Unlink();
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                RemoveRef(c.owner.components, c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            if (go.inScene) { go.inScene = false; RemoveRef(sceneObjects, go); }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.owner.inScene)
            {
                Deactivate(c);
                if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
            }
            c.destroyed = true;
            RemoveRef(sceneComponents, c);
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, c)) co.done = true;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>Scales each frame's length (0 stops time).</summary>
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void ResetState() { time = deltaTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public const RuntimePlatform DefaultPlatform = RuntimePlatform.WindowsPlayer;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get; set; } = DefaultPlatform;

        // From game code the load happens at the end of the frame.
        public static void LoadLevel(string name)
        {
            int index = Host.LevelIndex(name);
            if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
            else Host.RequestLoad(index);
        }

        internal static void ResetState() { loadedLevel = 0; loadedLevelName = ""; platform = DefaultPlatform; }
    }
}
