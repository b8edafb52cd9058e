// Stand-in for the Unity engine: the scene registry, the frame loop (OnGUI once a frame), messages, coroutines, Invoke, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Core
    {
        /// <summary>
        /// Each frame advances game time by this fixed step times timeScale, so simulated time runs
        /// at a steady 30 frames a second; Unity instead measures the real length of every frame.
        /// </summary>
        internal const float Step = 1f / 30f;
        internal static double time, realTime, levelTime;
        internal static int frame;
        internal static float timeScale = 1f, deltaTime;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<WeakReference<Object>> assets = new List<WeakReference<Object>>();
        internal static string pendingLevel;
        static bool dirty;

        class Invocation { public MonoBehaviour mb; public string name; public double due; public float rate; public bool off; }

        // ---- registry ----
        internal static void Register(GameObject g) { objects.Add(g); Index(g.name).Add(g); }
        static List<GameObject> Index(string n) { if (!byName.TryGetValue(n, out var l)) byName[n] = l = new List<GameObject>(); return l; }
        internal static void Rename(GameObject g, string old, string now) { if (byName.TryGetValue(old, out var l)) l.Remove(g); Index(now ?? "").Add(g); }
        internal static void TrackAsset(Object o)
        {
            if (assets.Count > 1024 && assets.Count % 1024 == 0) assets.RemoveAll(w => !w.TryGetTarget(out var t) || t.destroyed);
            assets.Add(new WeakReference<Object>(o));
        }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.prefab).ToList(); }
        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            var list = new List<GameObject>();
            void Walk(Transform t) { list.Add(t.go); foreach (var c in t.children) Walk(c); }
            Walk(g.transform);
            return list;
        }
        internal static IEnumerable<Object> FindObjects(Type type, bool all)
        {
            foreach (var g in objects.ToList())
            {
                if (g.destroyed || (!all && !g.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.comps.ToList()) if (type.IsInstanceOfType(c)) yield return c;
            }
            if (all) foreach (var w in assets.ToList()) if (w.TryGetTarget(out var o) && !o.destroyed && type.IsInstanceOfType(o)) yield return o;
        }
        internal static Type FindType(string name)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in a.GetTypes()) if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
            return null;
        }

        internal static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool rooted = path[0] == '/';
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || !byName.TryGetValue(parts[parts.Length - 1], out var l)) return null;
            foreach (var g in l.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                var t = g.transform;
                int i = parts.Length - 2;
                for (; i >= 0; i--) { t = t.parentTr; if (t == null || t.go.name != parts[i]) break; }
                if (i < 0 && (!rooted || t.parentTr == null)) return g;
            }
            return null;
        }

        // ---- components and activation ----
        internal static Component AddComponent(GameObject g, Type type)
        {
            if (type == typeof(Transform)) return g.transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 }) if (req != null && g.GetComponent(req) == null) AddComponent(g, req);
            var c = (Component)Activator.CreateInstance(type, true);
            // As Unity's serializer does, a public field of a game's [Serializable] class is never null.
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.Assembly != typeof(object).Assembly
                    && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (g.activeInHierarchy) Wake(mb);
            }
            return c;
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
        }
        internal static void ChangeActive(GameObject root, Action change)
        {
            var nodes = Subtree(root).ToList();
            var was = nodes.Select(n => n.activeInHierarchy).ToList();
            change();
            for (int i = 0; i < nodes.Count; i++)
            {
                var g = nodes[i];
                bool now = g.activeInHierarchy;
                if (now == was[i]) continue;
                foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(mb);
                    else if (mb.awoken) { mb.StopAllCoroutines(); if (mb.enabled) Call(mb, "OnDisable"); }
                }
            }
        }

        // ---- messages ----
        sealed class Msg { public MethodInfo none; public MethodInfo[] one; public Type[] oneType; }
        static readonly Dictionary<(Type, string), Msg> methodCache = new Dictionary<(Type, string), Msg>();
        static Msg Methods(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var m)) return m;
            var list = new List<MethodInfo>();
            for (var b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                list.AddRange(b.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.Name == name));
            var one = list.Where(x => x.GetParameters().Length == 1).ToArray();
            return methodCache[(t, name)] = new Msg { none = list.FirstOrDefault(x => x.GetParameters().Length == 0), one = one, oneType = one.Select(x => x.GetParameters()[0].ParameterType).ToArray() };
        }
        internal static MethodInfo FindMethod(Type t, string name, bool hasArg, object arg = null)
        {
            var m = Methods(t, name);
            if (hasArg)
                for (int i = 0; i < m.one.Length; i++)
                    if (arg == null ? !m.oneType[i].IsValueType : m.oneType[i].IsInstanceOfType(arg)) return m.one[i];
            return m.none;
        }
        internal static bool Call(MonoBehaviour mb, string name) { return Call(mb, name, null, false); }
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            var m = FindMethod(mb.GetType(), name, hasArg, arg);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, m == Methods(mb.GetType(), name).none ? null : new[] { arg });
                if (r is IEnumerator e && !mb.destroyed) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return true;
        }
        static bool Deliver(GameObject g, string name, object arg, bool hasArg)
        {
            bool any = false;
            foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) any |= Call(mb, name, arg, hasArg);
            return any;
        }
        static void NoReceiver(bool any, string name, SendMessageOptions o, GameObject g)
        {
            if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + g.name + ")");
        }
        internal static void Send(GameObject g, string name, object arg, bool hasArg, SendMessageOptions o)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            NoReceiver(Deliver(g, name, arg, hasArg), name, o, g);
        }
        internal static void Broadcast(GameObject g, string name, object arg, bool hasArg, SendMessageOptions o)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            bool any = false;
            foreach (var x in Subtree(g)) if (x.activeInHierarchy) any |= Deliver(x, name, arg, hasArg);
            NoReceiver(any, name, o, g);
        }
        internal static void Upwards(GameObject g, string name, object arg, bool hasArg, SendMessageOptions o)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            bool any = false;
            for (var t = g.transform; t != null; t = t.parentTr) any |= Deliver(t.go, name, arg, hasArg);
            NoReceiver(any, name, o, g);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (mb.destroyed || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, routine = e, method = method };
            mb.routines.Add(c);
            coroutines.Add(c);
            Resume(c);
            return c;
        }
        static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (c.done) return;
            if (!more) { c.Stop(); return; }
            var y = c.routine.Current;
            c.waitFor = null; c.endOfFrame = false; c.resumeTime = 0; c.resumeFrame = frame + 1;
            // Only WaitForSeconds, WaitForEndOfFrame, a Coroutine and a nested IEnumerator are
            // understood; any other yielded value resumes on the next frame, so a
            // WaitForFixedUpdate, which in Unity waits for the physics step, acts here like null.
            if (y is WaitForSeconds w) c.resumeTime = time + w.seconds;
            else if (y is WaitForEndOfFrame) { c.endOfFrame = true; c.resumeFrame = frame; }
            else if (y is Coroutine other) c.waitFor = other;
            else if (y is IEnumerator nested) c.waitFor = StartCoroutine(c.owner, nested, null);
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.endOfFrame != endOfFrame || frame < c.resumeFrame || time < c.resumeTime) continue;
                if (c.waitFor != null && !c.waitFor.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                Resume(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
        {
            invokes.Add(new Invocation { mb = mb, name = name, due = time + delay, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (var i in invokes) if (i.mb == (object)mb && (name == null || i.name == name)) i.off = true;
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            return invokes.Any(i => !i.off && i.mb == (object)mb && (name == null || i.name == name));
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToList())
            {
                if (i.off || time < i.due) continue;
                if (i.mb.destroyed) { i.off = true; continue; }
                if (i.rate < 0) i.off = true; else i.due = i.rate > 0 ? i.due + i.rate : time + Step;
                if (!Call(i.mb, i.name)) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.off);
        }

        // ---- the frame ----
        internal static void Frame()
        {
            frame++;
            deltaTime = Step * timeScale;
            time += deltaTime;
            levelTime += deltaTime;
            // Real time also moves by the fixed step each frame rather than by the wall clock, as
            // Unity's real time does.
            realTime += Step;
            var snap = behaviours.ToArray();
            foreach (var mb in snap)
                if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in snap) if (mb.started && Live(mb)) Call(mb, "Update");
            RunCoroutines(false);
            RunInvokes();
            Physics.Step();
            foreach (var mb in snap) if (mb.started && Live(mb)) Call(mb, "LateUpdate");
            // OnGUI runs once a frame here, while Unity calls it once for each GUI event, often
            // several times a frame for layout and repaint.
            foreach (var mb in snap) if (mb.started && Live(mb)) Call(mb, "OnGUI");
            RunCoroutines(true);
            Input.EndFrame();
            for (int i = 0; i < doomed.Count; i++)
                if (doomed[i].Value <= time) { var o = doomed[i].Key; doomed.RemoveAt(i--); DestroyNow(o); }
            Compact();
            if (pendingLevel != null) LoadLevel(pendingLevel);
        }
        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

        // ---- destroy, levels ----
        internal static void QueueDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, double>(o, time + t)); }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var nodes = Subtree(g).ToList();
                bool silent = g.prefab;
                foreach (var n in nodes)
                {
                    bool act = n.activeInHierarchy;
                    foreach (var mb in n.comps.OfType<MonoBehaviour>().ToList())
                        if (!silent && mb.awoken) { if (act && mb.enabled) Call(mb, "OnDisable"); Call(mb, "OnDestroy"); }
                }
                g.transform.SetParentRaw(null);
                foreach (var n in nodes) { n.destroyed = true; foreach (var c in n.comps) Kill(c); }
                dirty = true;
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken && !c.go.prefab)
                {
                    if (mb.enabled && c.go.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.go.comps.Remove(c);
                Kill(c);
                dirty = true;
            }
            else o.destroyed = true;
        }
        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); CancelInvoke(mb, null); }
        }
        internal static void Compact()
        {
            if (!dirty) return;
            dirty = false;
            foreach (var g in objects) if (g.destroyed && byName.TryGetValue(g.name, out var l)) l.Remove(g);
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            invokes.RemoveAll(i => i.off || i.mb.destroyed);
            doomed.RemoveAll(d => d.Key.destroyed);
        }
        internal static void LoadLevel(string name)
        {
            pendingLevel = null;
            foreach (var g in objects.ToList()) if (!g.destroyed && !g.prefab && g.transform.parentTr == null && !g.kept) DestroyNow(g);
            Compact();
            Application.loadedLevelName = name;
            Application.loadedLevel = Application.LevelIndex(name);
            levelTime = 0;
            EngineHost.SceneLoading?.Invoke(name);
            foreach (var mb in behaviours.ToArray()) if (Live(mb) && Methods(mb.GetType(), "OnLevelWasLoaded").one.Length > 0) Call(mb, "OnLevelWasLoaded", Application.loadedLevel, true);
        }
        internal static void MakePrefab(GameObject g)
        {
            g.transform.SetParentRaw(null);
            foreach (var n in Subtree(g)) { n.prefab = true; foreach (var mb in n.comps.OfType<MonoBehaviour>()) mb.StopAllCoroutines(); }
        }
        internal static void Reset()
        {
            foreach (var g in objects.ToList()) if (!g.destroyed && g.transform.parentTr == null) DestroyNow(g);
            objects.Clear(); byName.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); assets.Clear();
            dirty = false; pendingLevel = null;
            time = realTime = levelTime = 0; frame = 0; timeScale = 1f; deltaTime = 0;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original.CloneAsset();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var copy = CopyTree(src.transform, null, map, pairs);
            foreach (var (a, b) in pairs) CopyFields(a, b, a.GetType(), map);
            copy.name = src.name + "(Clone)";
            if (pos.HasValue) { copy.transform.localPosition = pos.Value; copy.transform.localRotation = rot.Value; }
            foreach (var g in Subtree(copy))
                if (g.activeInHierarchy) foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) Wake(mb);
            return (Object)map[original];
        }
        static GameObject CopyTree(Transform st, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var s = st.go;
            var g = new GameObject(s.name, true) { layer = s.layer, tag = s.tag };
            g.activeFlag = s.activeFlag;
            var t = g.transform;
            t.SetParentRaw(parent);
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[s] = g; map[st] = t;
            foreach (var c in s.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.comps.Add(n);
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                if (n is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var ch in st.children) CopyTree(ch, t, map, pairs);
            return g;
        }
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var f)) return f;
            var list = new List<FieldInfo>();
            // Every instance field of the game's own classes is copied, private and non-serialized
            // ones included, so a clone keeps state that Unity's Instantiate, which copies only
            // serialized fields, would reset to defaults.
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            return fieldCache[type] = list.ToArray();
        }
        static void CopyFields(object a, object b, Type type, Dictionary<object, object> map, int depth = 0)
        {
            foreach (var f in Fields(type)) f.SetValue(b, Convert(f.GetValue(a), f.GetValue(b), map, depth));
        }
        static object Convert(object v, object own, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array arr)
            {
                var n = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) n.SetValue(Convert(arr.GetValue(i), null, map, depth), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) n.Add(Convert(x, null, map, depth));
                return n;
            }
            if (v is Delegate || t.Assembly == typeof(object).Assembly || !t.IsSerializable || depth > 8) return own;
            var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, t, map, depth + 1);
            return copy;
        }
    }
}
