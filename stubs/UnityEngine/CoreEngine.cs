// Stand-in for the Unity engine: the frame loop, lifecycle messages, scenes, prefabs, Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static float FixedStep = 0.02f;
        public static TextWriter Output = Console.Out;
        public static event Action Resetting;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<KeyValuePair<string, Action>> s_Scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<int, string> s_Layers = new Dictionary<int, string>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Tuple<MonoBehaviour, string, float>> s_Invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly List<Tuple<Object, float>> s_Destroys = new List<Tuple<Object, float>>();
        static readonly HashSet<Tuple<Collider, Collider>> s_Touching = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static AsyncOperation s_PendingLoad;
        static int s_Deferring;
        static List<GameObject> s_Deferred;
        internal static bool BuildingAsset;

        public static string ActiveSceneName { get; private set; } = "";
        public static int ActiveSceneIndex { get; private set; } = -1;

        public static void Reset()
        {
            foreach (GameObject go in s_Objects) go.m_Destroyed = true;
            foreach (GameObject go in s_Prefabs.Values) go.m_Destroyed = true;
            s_Objects.Clear(); s_Scenes.Clear(); s_PrefabBuilders.Clear(); s_Prefabs.Clear(); s_Layers.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_Destroys.Clear(); s_Touching.Clear();
            s_PendingLoad = null; s_Deferring = 0; s_Deferred = null; BuildingAsset = false;
            ActiveSceneName = ""; ActiveSceneIndex = -1;
            Time.Reset();
            Debug.Lines.Clear();
            Resetting?.Invoke();
        }

        public static void RegisterScene(string name, Action build) { s_Scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static void RegisterPrefab(string name, Func<GameObject> build) { s_PrefabBuilders[name] = build; }
        public static void SetLayerName(int layer, string name) { s_Layers[layer] = name; }

        public static GameObject GetPrefab(string name)
        {
            GameObject prefab;
            if (s_Prefabs.TryGetValue(name, out prefab)) return prefab;
            Func<GameObject> build;
            if (!s_PrefabBuilders.TryGetValue(name, out build)) return null;
            bool outer = BuildingAsset;
            BuildingAsset = true;
            try { prefab = build(); }
            finally { BuildingAsset = outer; }
            s_Prefabs[name] = prefab;
            return prefab;
        }

        internal static IEnumerable<GameObject> SceneObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }

        internal static void Register(GameObject go)
        {
            if (go.m_IsAsset) return;
            s_Objects.Add(go);
            if (s_Deferring > 0) s_Deferred.Add(go);
        }

        internal static int SceneIndex(string name) { return s_Scenes.FindIndex(s => s.Key == name); }
        internal static string SceneName(int index) { return index >= 0 && index < s_Scenes.Count ? s_Scenes[index].Key : null; }

        // ---- lifecycle ----

        static bool Live(GameObject go) { return !go.m_IsAsset && !go.m_Destroyed && s_Deferring == 0; }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && Live(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.m_Enabled && !b.m_EnabledState && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_EnabledState = true;
                Send(b, "OnEnable");
            }
        }

        static void Sleep(Behaviour b)
        {
            if (!b.m_EnabledState) return;
            b.m_EnabledState = false;
            Send(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!Live(b.gameObject) || !b.gameObject.activeInHierarchy || !b.m_Awoken) return;
            if (b.m_Enabled) Wake(b); else Sleep(b);
        }

        internal static void ActivationChanged(GameObject go, bool before)
        {
            if (!Live(go)) return;
            bool now = go.activeInHierarchy;
            if (now == before) return;
            foreach (Behaviour b in Subtree(go).SelectMany(g => g.m_Components).OfType<Behaviour>().ToArray())
            {
                if (now) { if (b.gameObject.activeInHierarchy) Wake(b); }
                else
                {
                    Sleep(b);
                    StopCoroutines(b as MonoBehaviour);
                }
            }
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.m_Children.ToArray())
                foreach (GameObject g in Subtree(c.gameObject)) yield return g;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            s_Methods[key] = m;
            return m;
        }

        // Calls a message by reflection; an exception is logged and the frame goes on.
        internal static void Send(Behaviour b, string message, object arg = null)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            try
            {
                object r = m.Invoke(b, args);
                IEnumerator routine = r as IEnumerator;
                if (routine != null && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static Behaviour[] Running()
        {
            return s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components)
                .OfType<Behaviour>().Where(b => b.m_Awoken).ToArray();
        }

        static void Pass(string message)
        {
            foreach (Behaviour b in Running())
                if (b.m_Started && b.m_EnabledState && !b.m_Destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        // ---- the frame ----

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            Time.frameCount++;
            if (s_PendingLoad != null && s_PendingLoad.allowSceneActivation) ApplyLoad();
            // Each frame advances time by exactly FixedStep, scaled by timeScale, so deltaTime is
            // the same every frame here, whereas in Unity it follows the real time that has
            // passed.
            Time.Advance(FixedStep);

            foreach (Behaviour b in Running())
                if (!b.m_Started && b.m_EnabledState && !b.m_Destroyed && b.gameObject.activeInHierarchy)
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }

            // FixedUpdate runs once per frame here. Unity runs it zero or more times per frame to
            // keep pace with fixedDeltaTime.
            Pass("FixedUpdate");
            foreach (Rigidbody rb in s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components).OfType<Rigidbody>().ToArray())
                if (!rb.isKinematic) rb.transform.position += rb.velocity * Time.deltaTime;
            Triggers();

            Pass("Update");
            RunCoroutines();
            RunInvokes();
            Pass("LateUpdate");
            // OnAnimatorIK is sent after LateUpdate, for layer 0, whenever an enabled Animator is
            // present. Unity sends it during the animation update, before LateUpdate, and only for
            // layers with IK Pass turned on.
            foreach (Behaviour b in Running())
                if (b.m_Started && b.m_EnabledState && b.gameObject.GetComponent<Animator>() != null && b.gameObject.GetComponent<Animator>().isActiveAndEnabled)
                    Send(b, "OnAnimatorIK", 0);

            foreach (var d in s_Destroys.Where(d => d.Item2 <= Time.time).ToArray())
            {
                s_Destroys.Remove(d);
                DestroyNow(d.Item1);
            }

            if (s_PendingLoad != null)
            {
                if (s_PendingLoad.m_Frames++ > 0) s_PendingLoad.progress = 0.9f;
                if (s_PendingLoad.allowSceneActivation && s_PendingLoad.m_Frames > 1) ApplyLoad();
            }
        }

        // ---- scenes ----

        internal static AsyncOperation RequestLoad(string name, bool immediate)
        {
            int index = SceneIndex(name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            s_PendingLoad = new AsyncOperation { m_Scene = name };
            if (immediate) s_PendingLoad.m_Frames = 2;
            return s_PendingLoad;
        }

        static void ApplyLoad()
        {
            AsyncOperation op = s_PendingLoad;
            s_PendingLoad = null;
            foreach (GameObject go in s_Objects.Where(g => !g.m_Destroyed && g.transform.m_Parent == null && !g.m_DontDestroy).ToArray())
                DestroyNow(go);
            int index = SceneIndex(op.m_Scene);
            ActiveSceneName = op.m_Scene;
            ActiveSceneIndex = index;
            s_Touching.Clear();
            s_Deferring++;
            s_Deferred = new List<GameObject>();
            try { s_Scenes[index].Value(); }
            finally { s_Deferring--; }
            List<GameObject> created = s_Deferred;
            s_Deferred = null;
            foreach (GameObject go in created)
                foreach (Behaviour b in go.m_Components.OfType<Behaviour>().ToArray())
                    if (!go.m_Destroyed && go.activeInHierarchy) Wake(b);
            op.progress = 1f;
            op.isDone = true;
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float t) { s_Destroys.Add(Tuple.Create(obj, Time.time + t)); }

        /// <summary>
        /// A Transform given here is only marked destroyed and stays attached to its object. Unity
        /// refuses to destroy a Transform and logs an error instead.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                // Every OnDisable runs while all components still exist, then every OnDestroy.
                GameObject[] tree = Subtree(go).ToArray();
                Behaviour[] all = tree.SelectMany(g => g.m_Components).OfType<Behaviour>().Where(b => !IsAsset(b)).ToArray();
                foreach (Behaviour b in all) Sleep(b);
                foreach (Behaviour b in all) Forget(b);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components) c.m_Destroyed = true;
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
            }
            else if (obj is Component && !(obj is Transform)) RemoveComponent((Component)obj);
            else obj.m_Destroyed = true;
        }

        static bool IsAsset(Component c) { return c.gameObject.m_IsAsset; }

        static void Forget(Behaviour b)
        {
            if (b.m_Awoken) Send(b, "OnDestroy");
            StopCoroutines(b as MonoBehaviour);
            s_Invokes.RemoveAll(i => i.Item1 == b);
        }

        static void RemoveComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && !IsAsset(c))
            {
                Sleep(b);
                Forget(b);
            }
            c.m_Destroyed = true;
            c.gameObject.m_Components.Remove(c);
        }

        // ---- invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(Tuple.Create(owner, method, Time.time + time));
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.Item1 == owner && (method == null || i.Item2 == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Any(i => i.Item1 == owner && i.Item2 == method);
        }

        static void RunInvokes()
        {
            foreach (var i in s_Invokes.Where(i => i.Item3 <= Time.time).ToArray())
            {
                if (!s_Invokes.Remove(i) || i.Item1 == null) continue;
                Send(i.Item1, i.Item2);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            if (owner == null) return;
            foreach (Coroutine co in s_Coroutines) if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
        }

        static bool Waiting(Coroutine co)
        {
            object w = co.m_WaitFor;
            if (w is WaitForSeconds) return Time.time < co.m_ResumeTime;
            if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
            if (w is Coroutine) return !((Coroutine)w).m_Done;
            return false;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                co.m_WaitFor = y;
                if (y is WaitForSeconds) co.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
                else if (y is IEnumerator && !(y is CustomYieldInstruction && !((CustomYieldInstruction)y).keepWaiting))
                {
                    co.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Owner == null || co.m_Owner.m_Destroyed) co.m_Done = true;
                if (!co.m_Done && !Waiting(co)) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- physics triggers ----

        static void Triggers()
        {
            Collider[] all = s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components)
                .OfType<Collider>().Where(c => c.enabled).ToArray();
            var now = new HashSet<Tuple<Collider, Collider>>();
            // Any enabled pair where one collider is a trigger counts once the two overlap. Unity
            // also needs a Rigidbody on at least one of the two colliders before it reports
            // trigger events.
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
                        now.Add(Tuple.Create(all[i], all[j]));
            foreach (var pair in now)
            {
                string msg = s_Touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                Notify(pair.Item1, pair.Item2, msg);
                Notify(pair.Item2, pair.Item1, msg);
            }
            foreach (var pair in s_Touching.Where(p => !now.Contains(p)).ToArray())
            {
                if (pair.Item1 && pair.Item2)
                {
                    Notify(pair.Item1, pair.Item2, "OnTriggerExit");
                    Notify(pair.Item2, pair.Item1, "OnTriggerExit");
                }
            }
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }

        static void Notify(Collider self, Collider other, string message)
        {
            if (!self || !other || !self.gameObject.activeInHierarchy) return;
            foreach (Behaviour b in self.gameObject.m_Components.OfType<Behaviour>().ToArray())
                if (b.m_EnabledState && b.m_Awoken && !b.m_Destroyed) Send(b, message, other);
        }

        // ---- instantiate ----

        internal static T Clone<T>(T original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            // Every instance field below the engine base classes is copied, private and
            // non-serialized ones included. Unity's Instantiate copies only serialized fields and
            // leaves the others at their initial values.
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);

            Transform t = copy.transform;
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (worldPositionStays && position == null)
                {
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            if (position != null) t.position = position.Value;
            if (rotation != null) t.rotation = rotation.Value;
            copy.name = source.name + "(Clone)";
            copy.m_ActiveSelf = false;
            copy.SetActive(source.m_ActiveSelf);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            if (src.transform.m_Parent == null || !map.ContainsKey(src.transform.m_Parent)) dst.m_ActiveSelf = false;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.m_LocalPosition = src.transform.m_LocalPosition;
            dst.transform.m_LocalRotation = src.transform.m_LocalRotation;
            dst.transform.m_LocalScale = src.transform.m_LocalScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = dst;
                if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
                dst.m_Components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.m_ActiveSelf = child.gameObject.m_ActiveSelf;
                cc.transform.m_Parent = dst.transform;
                dst.transform.m_Children.Add(cc.transform);
            }
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || v is string || v is Delegate || depth > 8) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)v) list.Add(CopyValue(e, map, depth + 1));
                return list;
            }
            if (!type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(type);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// fixedDeltaTime and the per-frame step are one value here, so setting one changes the
        /// other. In Unity they are separate settings.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineHost.FixedStep; } set { EngineHost.FixedStep = value; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)(DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime).TotalSeconds; } }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0; deltaTime = 0; unscaledDeltaTime = 0; timeScale = 1f; frameCount = 0;
        }
    }

    public static class Debug
    {
        public static readonly List<Tuple<Vector3, Vector3, Color>> Lines = new List<Tuple<Vector3, Vector3, Color>>();
        static void Write(string line) { EngineHost.Output.WriteLine(line); }

        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// The context object is ignored. Unity uses it only to link the message to that object in
        /// the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e)
        {
            string where = e.TargetSite != null ? " (at " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name + ")" : "";
            Write(e.GetType().Name + ": " + e.Message + where);
        }

        public static void DrawLine(Vector3 start, Vector3 end) { DrawLine(start, end, Color.white); }
        /// <summary>
        /// Lines are only recorded in Lines; nothing is drawn. The duration and depth-test options
        /// of Unity's overloads are absent.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { Lines.Add(Tuple.Create(start, end, color)); }
        public static void DrawRay(Vector3 start, Vector3 dir) { DrawRay(start, dir, Color.white); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Lines.Add(Tuple.Create(start, start + dir, color)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName, true); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(EngineHost.SceneName(sceneBuildIndex) ?? ("#" + sceneBuildIndex)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineHost.RequestLoad(sceneName, false); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(EngineHost.SceneName(sceneBuildIndex) ?? ("#" + sceneBuildIndex)); }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.ActiveSceneName, buildIndex = EngineHost.ActiveSceneIndex }; }
    }
}
