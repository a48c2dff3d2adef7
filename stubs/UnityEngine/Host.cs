// Stand-in for the Unity engine's player loop, not Unity's code: what a host program (example/) needs
// to drive the stand-in engine. The frame step, scene builders, prefab registration, touches, the GUI
// slider, trigger delivery and button taps. Rules: ../shared/DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        const double Eps = 1e-6;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Queue<Touch[]> touches = new Queue<Touch[]>();
        internal static bool buildingAsset;
        internal static int deferred;
        internal static string pendingScene;
        internal static float? slider;
        static int frame;

        internal class Timer
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public readonly float rate;
            public double due;
            public Timer(MonoBehaviour owner, string method, float time, float rate)
            {
                this.owner = owner; this.method = method; this.rate = rate; due = Time.now + time;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
            public int frame;
        }

        /// <summary>The live objects of the loaded scene, in creation order.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToList();
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values.ToList();
        public static bool HasScene(string name) => scenes.ContainsKey(name);

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Builds an asset: an object outside the scene that only Instantiate brings in.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            buildingAsset = true;
            try { return build(); }
            finally { buildingAsset = false; }
        }

        public static void AddPrefab(string path, Func<GameObject> build) => prefabs[path] = Asset(build);

        /// <summary>One frame of 0.02 s: Start, FixedUpdate, Update, Invokes, coroutines, OnGUI, then
        /// due destroys and a requested scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.current = touches.Count > 0 ? touches.Dequeue() : new Touch[0];
            foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>())
                if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
            // One FixedUpdate runs per frame, since the fixed step equals the frame step, whereas
            // Unity may run it zero or more times per frame; LateUpdate is never sent, though
            // Unity sends it after Update.
            foreach (string message in new[] { "FixedUpdate", "Update" }) Each(message);
            foreach (Timer t in timers.ToList())
                while (timers.Contains(t) && t.due <= Time.now + Eps)
                {
                    if (t.rate > 0f) t.due += t.rate; else timers.Remove(t);
                    Send(t.owner, t.method);
                }
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.frame != frame && r.due <= Time.now + Eps) Advance(r);
            Each("OnGUI");
            foreach (var d in doomed.ToList())
                if (d.due <= Time.now + Eps) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) LoadScene();
        }

        public static bool Tap(Button button)
        {
            if (!button || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable) return false;
            for (Transform t = button.transform; !(t is null); t = t.up)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group && (!group.interactable || !group.blocksRaycasts)) return false;
            }
            try { button.onTap?.Invoke(new EventSystems.BaseEventData { selectedObject = button.gameObject }); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        /// <summary>The object touches the first active collider tagged tag; its scripts get OnTriggerEnter.</summary>
        public static bool Trigger(GameObject obj, string tag)
        {
            Collider other = objects.Where(g => g.tag == tag && g.activeInHierarchy)
                .Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c && c.enabled);
            if (!other || !obj.activeInHierarchy) return false;
            // Only obj's scripts receive the message; Unity also sends OnTriggerEnter to the other
            // collider's scripts, with obj's collider as the argument.
            foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", other);
            return true;
        }

        /// <summary>A one-finger swipe: down at x0 in the next frame, up at x1 in the one after.</summary>
        public static void Swipe(float x0, float x1)
        {
            touches.Enqueue(new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x0, 0f) } });
            touches.Enqueue(new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(x1, 0f) } });
        }

        /// <summary>The value the next GUI slider takes, as a drag of its thumb would set it.</summary>
        public static void Drag(float value) => slider = value;

        static List<Component> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(Alive).ToList();

        static bool Alive(Component c) =>
            c.awake && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        static void Each(string message)
        {
            foreach (Component c in Live())
                if (Alive(c) && (!(c is MonoBehaviour b) || b.started)) Send(c, message);
        }

        internal static object Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, message, args.Length), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(type, message, args.Length)] = m;
            }
            if (m == null) return null;
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator steps && c is MonoBehaviour b) b.StartCoroutine(steps);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Wake(Component c)
        {
            c.awake = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed) Send(c, "OnEnable");
        }

        /// <summary>The object has just become active (on) or inactive in the hierarchy, with those of
        /// its children that are active themselves.</summary>
        internal static void Activate(GameObject g, bool on)
        {
            if (g.asset || (on && deferred > 0)) return;
            foreach (Component c in g.components.ToList())
            {
                // Deactivation stops the owner's coroutines, as in Unity, but sends no OnDisable,
                // which Unity sends to each enabled script.
                if (!on) routines.RemoveAll(r => r.owner == c);
                else if (!c.awake) Wake(c);
                else if (c is Behaviour b && b.enabled) Send(c, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.active) Activate(child.gameObject, on);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Debug.LogException(e);
                return;
            }
            r.frame = frame;
            // Every yielded value other than WaitForSeconds, a nested Coroutine included, resumes
            // the routine on the next frame; Unity would wait for a nested coroutine to finish.
            r.due = r.steps.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add((obj, Time.now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject g = obj as GameObject;
            if (!(g is null))
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.up?.children.Remove(g.transform);
                objects.Remove(g);
                g.destroyed = true;
            }
            foreach (Component c in g?.components.ToList() ?? new List<Component> { (Component)obj })
            {
                // Neither OnDisable nor OnDestroy is sent to the destroyed components, whereas
                // Unity sends OnDestroy to each script that has woken, and OnDisable to enabled
                // ones.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                timers.RemoveAll(t => t.owner == c);
                routines.RemoveAll(r => r.owner == c);
            }
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject g in objects.Where(g => g.transform.up is null).ToList()) DestroyNow(g);
            timers.Clear();
            routines.Clear();
            doomed.Clear();
            Application.loadedLevelName = name;
            int first = objects.Count;
            deferred++;
            try { build(); }
            finally { deferred--; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (!c.awake) Wake(c);
        }

        internal static Object Clone(Object original, Action<Transform> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root;
            deferred++;
            try
            {
                root = Copy(source, null, map);
                root.name = source.name + "(Clone)";
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
                place?.Invoke(root.transform);
            }
            finally { deferred--; }
            if (root.activeInHierarchy) Activate(root, true);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, active = source.active };
            map[source] = g;
            g.transform.Hang(parent);
            List<(Component, Component)> pairs = new List<(Component, Component)> { (source.transform, g.transform) };
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component copy = g.Attach((Component)Activator.CreateInstance(c.GetType()));
                if (c is Behaviour b) ((Behaviour)copy).on = b.on;
                pairs.Add((c, copy));
            }
            foreach ((Component from, Component to) in pairs) map[from] = to;
            foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform, map);
            if (parent is null) CopyFields(map);
            return g;
        }

        /// <summary>Copies what Unity serializes: public and [SerializeField] fields that are not
        /// multidimensional or jagged arrays; references into the copied objects point at the copies.</summary>
        static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Serialized(f)) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
        }

        /// <summary>
        /// Unlike Unity's serializer, this test still counts a public field marked [NonSerialized]
        /// as serialized, so Instantiate copies it.
        /// </summary>
        public static bool Serialized(FieldInfo f) =>
            !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
            && !(f.FieldType.IsArray && (f.FieldType.GetArrayRank() > 1 || f.FieldType.GetElementType().IsArray))
            && !typeof(Delegate).IsAssignableFrom(f.FieldType);

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            // Values that are not Objects or arrays are copied by reference, so a List or a
            // [Serializable] class instance ends up shared by original and clone, where Unity's
            // Instantiate gives the clone its own copy; only arrays are duplicated, each element
            // remapped.
            if (!(value is Array a)) return value;
            Array result = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) result.SetValue(Remap(a.GetValue(i), map), i);
            return result;
        }
    }
}
