// Stand-in for the engine's player loop, scene loading and serialisation; not part of the real
// engine's API. The host (example/) registers scenes and prefabs here and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances the clock by exactly this times Time.timeScale, unlike Unity, where
        /// deltaTime follows the real frame time; at timeScale 0.5 a frame adds 1/60 s, so a 1 s
        /// Invoke needs 60 frames.
        /// </summary>
        public const float FrameSeconds = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> buildOrder = new List<string>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string pendingScene;
        internal static AsyncOperation pendingAsync;
        internal static double clock;
        static int frame;

        /// <summary>The name of the scene loaded last.</summary>
        public static string ActiveScene { get; private set; }
        /// <summary>What the last frame's OnGUI drew, one line an item.</summary>
        public static readonly List<string> Drawn = new List<string>();
        /// <summary>Exceptions thrown by the game's scripts; the loop logs them and goes on, as the engine does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        sealed class Invocation { public MonoBehaviour target; public string method; public double at; }
        sealed class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; public int frame; public AsyncOperation wait; }

        /// <summary>Forgets every object, scene, key and timer: a new start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            destroys.Clear(); invocations.Clear(); routines.Clear(); later.Clear(); builders.Clear(); buildOrder.Clear();
            resources.Clear(); pressed.Clear(); axes.Clear(); Drawn.Clear(); Errors.Clear();
            pendingScene = null; pendingAsync = null; ActiveScene = null;
            clock = 0; frame = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            // Seeding with 0 makes every run after Reset draw the same random numbers, whereas
            // Unity seeds its generator differently on each start.
            Random.state = new System.Random(0);
            PlayerPrefs.Reload();
            Prime31.GoogleIAB.Reset();
            Prime31.FacebookAndroid.Reset();
            Prime31.PlayGameServices.Reset();
            GUI.skin = null;
            AudioListener.volume = 1; AudioListener.pause = false;
        }

        public static void RegisterScene(string name, Action build) { builders[name] = build; buildOrder.Add(name); }
        internal static string SceneAt(int index) { return buildOrder[index]; }

        /// <summary>Resources.Load(path) gives this object.</summary>
        public static void RegisterResource(string path, Object obj) { resources[path] = obj; }

        /// <summary>Takes a built object out of the scene: it becomes an asset that only Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Component c in go.components) if (c is MonoBehaviour b) scripts.Remove(b);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Runs a plug-in's callback at the start of the next frame.</summary>
        public static void Later(Action action) { later.Add(action); }

        public static void Press(string name) { pressed.Add(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void Tap(float x, float y) { GUI.tap = new Vector2(x, y); }

        /// <summary>One frame of 1/30 s: load, Awake and Start, plug-in callbacks, Update, Invoke and
        /// coroutines, LateUpdate, OnGUI, then the destroys that are due.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;

            if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                pendingScene = pendingAsync.sceneName;
                pendingAsync.isDone = true;
                pendingAsync = null;
            }
            if (pendingScene != null) Load();
            Awaken();

            Action[] callbacks = later.ToArray();
            later.Clear();
            foreach (Action callback in callbacks) Guard(callback);

            Broadcast("Update");
            RunInvocations();
            RunRoutines();
            Broadcast("LateUpdate");

            // Unity calls OnGUI once for each GUI event of a frame; here a pending tap gets one
            // extra pass, and GUI.tap is cleared before the pass that records Drawn, so the tap is
            // never seen in a recorded pass.
            if (GUI.tap != null) Broadcast("OnGUI");
            GUI.tap = null;
            Drawn.Clear();
            GUI.recording = true;
            Broadcast("OnGUI");
            GUI.recording = false;

            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= clock + 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            pressed.Clear();
            axes.Clear();
        }

        public static void Frames(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--) Frame();
        }

        /// <summary>Sends OnApplicationQuit to every script and writes the preferences, as the engine does on exit.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in scripts.ToArray())
                if (!b.destroyed) Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        internal static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) yield return go;
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.kept) DestroyNow(go);
            ActiveScene = name;
            build();
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy && !Dying(b.gameObject);
        }
        static bool Dying(GameObject go)
        {
            foreach (KeyValuePair<Object, double> d in destroys)
                if (d.Value <= clock + FrameSeconds / 2 && ReferenceEquals(d.Key, go)) return true;
            return false;
        }

        /// <summary>Awake for scripts on active objects, then Start for the enabled ones, until no new script appears.</summary>
        static void Awaken()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour b in scripts.ToArray())
                    if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                        again = true;
                    }
                foreach (MonoBehaviour b in scripts.ToArray())
                    if (b.awoken && !b.started && b.enabled && Running(b))
                    {
                        b.started = true;
                        Call(b, "Start");
                        again = true;
                    }
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in scripts.ToArray())
                if (b.started && b.enabled && Running(b)) Call(b, message);
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
                if (i.at <= clock + 1e-6)
                {
                    invocations.Remove(i);
                    if (!i.target.destroyed) Call(i.target, i.method);
                }
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && r.at <= clock + 1e-6 && (r.wait == null || r.wait.isDone)) Step(r);
            }
        }

        static void Step(Routine r)
        {
            bool more = false;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { Log(e); }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            // Only AsyncOperation and WaitForSeconds yields are honoured; any other yielded value,
            // a nested coroutine included, resumes on the next frame, whereas Unity waits for a
            // yielded coroutine to finish.
            r.wait = r.steps.Current as AsyncOperation;
            WaitForSeconds w = r.steps.Current as WaitForSeconds;
            r.at = w == null ? 0 : clock + w.seconds;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invocations.Add(new Invocation { target = target, method = method, at = clock + delay });
        }

        internal static void Destroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, clock + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            Component component = obj as Component;
            if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour b) Gone(b);
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) Gone(b);
            }
            objects.Remove(go);
            invocations.RemoveAll(i => ReferenceEquals(i.target.gameObject, go));
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
        }

        /// <summary>A destroyed script leaves the frame loop; one that woke gets OnDestroy.</summary>
        static void Gone(MonoBehaviour b)
        {
            scripts.Remove(b);
            if (b.awoken) Call(b, "OnDestroy");
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour b && !go.asset) scripts.Add(b);
            return c;
        }

        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false))
                        yield return f;
        }

        /// <summary>The defaults the engine's serialisation gives a new script: empty arrays, lists and
        /// strings, and new serialisable class values; object references stay null.</summary>
        internal static void SetDefaults(Component c)
        {
            foreach (FieldInfo f in Serialized(c.GetType()))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) continue;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        /// <summary>Copies a hierarchy with every component's serialised fields; references that lead
        /// inside the copied hierarchy point at the copy's own objects.</summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneObjects(original, null, map);
            clone.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                GameObject source = pair.Key as GameObject;
                if (source == null) continue;
                GameObject copy = (GameObject)pair.Value;
                for (int i = 1; i < source.components.Count; i++)
                {
                    Component from = source.components[i], to = copy.components[i];
                    if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
                    foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            return clone;
        }

        static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
                map[source.components[i]] = Attach(copy, source.components[i].GetType());
            foreach (Transform child in source.transform.children) CloneObjects(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            Object mapped;
            if (!ReferenceEquals(obj, null)) return map.TryGetValue(obj, out mapped) ? mapped : value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            Dictionary<string, MethodInfo> known;
            if (!methods.TryGetValue(type, out known)) methods[type] = known = new Dictionary<string, MethodInfo>();
            string key = name + "/" + parameters;
            MethodInfo found;
            if (known.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            return known[key] = found;
        }

        /// <summary>Calls a message method by name, with the argument when the method takes one.</summary>
        internal static void Call(MonoBehaviour target, string name, object argument = null)
        {
            MethodInfo m = Method(target.GetType(), name, 1);
            object[] args = new[] { argument };
            if (m == null || argument == null)
            {
                m = Method(target.GetType(), name, 0) ?? m;
                if (m != null && m.GetParameters().Length == 0) args = null;
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Log(e); }
        }

        static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }
    }
}
