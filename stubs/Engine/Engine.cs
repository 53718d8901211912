// Stands in for the Unity engine (no renderer, no physics): the frame loop, message dispatch,
// Instantiate/Destroy, scene loading, Time, Debug, Application and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // their scripts, creation order
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool holding;   // a scene builder is running: messages wait until it returns
        internal static int frame;

        // One frame: Start, Update, coroutines, LateUpdate, deferred destroys, pending scene load.
        public static void RunFrame()
        {
            // This loop never sends FixedUpdate or any physics message, unlike Unity, which calls
            // FixedUpdate on its fixed timestep.
            frame++;
            Time.Advance();
            foreach (var mb in behaviours.ToArray())
                if (mb.isOn && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.isOn) continue;
                if (!mb.started) { mb.started = true; Send(mb, "Start"); if (!mb.isOn) continue; }
                Send(mb, "Update");
            }
            foreach (var mb in behaviours.ToArray())
                if (mb.coroutines.Count > 0 && !mb.destroyed && mb.go.activeInHierarchy) Coroutine.Resume(mb);
            foreach (var mb in behaviours.ToArray())
                if (mb.isOn && mb.started) Send(mb, "LateUpdate");
            while (toDestroy.Count > 0)
            {
                var batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            if (SceneManager.pending != null)
            {
                var name = SceneManager.pending;
                SceneManager.pending = null;
                LoadScene(name);
            }
        }

        // OnApplicationQuit to every live script of the scene.
        public static void Quit()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationQuit");
        }

        static void LoadScene(string name)
        {
            foreach (var g in objects.ToArray())
                if (!g.destroyed && g.transform.parentT is null) DestroyNow(g);
            toDestroy.Clear();
            objects.Clear();
            behaviours.Clear();
            holding = true;
            try { SceneManager.scenes[name](); }
            finally { holding = false; }
            Wake(behaviours.ToList());
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Send(object target, string name, object arg = null)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
        }

        internal static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);

        // Brings a script in line with its object's state: Awake once when first active,
        // OnEnable/OnDisable on changes; coroutines stop when the object is inactive.
        internal static void Sync(MonoBehaviour mb)
        {
            if (holding || mb.destroyed || mb.go.isAsset) return;
            bool act = mb.go.activeInHierarchy;
            if (act && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                if (mb.destroyed) return;
                act = mb.go.activeInHierarchy;
            }
            if (!act && mb.coroutines.Count > 0) mb.StopAllCoroutines();
            bool on = act && mb._enabled;
            if (on == mb.isOn) return;
            mb.isOn = on;
            Send(mb, on ? "OnEnable" : "OnDisable");
        }

        // Awake for every script not yet awake on an active object, then OnEnable/OnDisable.
        internal static void Wake(List<MonoBehaviour> list)
        {
            if (holding) return;
            foreach (var mb in list)
                if (!mb.awoken && !mb.destroyed && !mb.go.isAsset && mb.go.activeInHierarchy) { mb.awoken = true; Send(mb, "Awake"); }
            foreach (var mb in list) Sync(mb);
        }

        internal static List<GameObject> Tree(GameObject root, bool activeOnly)
        {
            var list = new List<GameObject>();
            if (!activeOnly || root.activeInHierarchy) Collect(root, list, activeOnly);
            return list;
        }
        static void Collect(GameObject g, List<GameObject> list, bool activeOnly)
        {
            list.Add(g);
            foreach (var c in g.transform.children)
                if (!activeOnly || c.go.active) Collect(c.go, list, activeOnly);
        }
        internal static List<MonoBehaviour> Behaviours(GameObject root)
            => Tree(root, false).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        internal static Component NewComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb && !go.isAsset) behaviours.Add(mb);
            return c;
        }

        // ---- destroy ----
        internal static void DestroyLater(Object o)
        {
            if (!(o is null) && !o.destroyed && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            // A Transform is ignored without a word here, whereas Unity logs an error that a
            // Transform component cannot be destroyed.
            if (o is null || o.destroyed || o is Transform) return;
            if (o is GameObject root)
            {
                var tree = Tree(root, false);
                var scripts = tree.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
                foreach (var mb in scripts) Disable(mb);
                foreach (var mb in scripts) if (mb.awoken) Send(mb, "OnDestroy");
                root.transform.parentT?.children.Remove(root.transform);
                root.transform.parentT = null;
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }
        static void Disable(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            if (!mb.isOn) return;
            mb.isOn = false;
            Send(mb, "OnDisable");
        }

        // ---- instantiate ----
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            if (src is null)
            {
                var copy = original.CloneShallow();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(src, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            root.name = src.name + "(Clone)";
            var t = root.transform;
            t.localPosition = pos ?? src.transform.position;
            t.localRotation = rot ?? src.transform.rotation;
            if (!root.isAsset) Wake(Behaviours(root));
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { active = src.active };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = NewComponent(g, c.GetType());
            foreach (var child in src.transform.children)
            {
                var cg = CopyTree(child.go, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        // References into the copied tree point to the copies; lists and arrays become new ones.
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case UnityEventBase e: return e.CopyForInstantiate();
                case Array a:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                default: return v;
            }
        }
    }

    public static class Time
    {
        internal static double scaled;
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame counts as exactly frameStep seconds, so deltaTime changes only with
        /// timeScale, whereas Unity measures the real time between frames.
        /// </summary>
        public static float deltaTime => Engine.frameStep * timeScale;
        public static float unscaledDeltaTime => Engine.frameStep;
        internal static void Advance() => scaled += Engine.frameStep * timeScale;
    }

    public static class Debug
    {
        /// <summary>
        /// Always false here, while Unity gives true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // GAME_DATA_DIR if set, else ~/.local/share/seagame; created on first use.
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "seagame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// Only prints the URL here, while Unity hands it to the system, which opens it, for
        /// example in a browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are gone when the process ends, unlike Unity, which
        /// writes PlayerPrefs to disk so they last between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;

        // The host's scene builders: code that creates the scene's objects.
        public static void RegisterScene(string sceneName, Action build) => scenes[sceneName] = build;

        // Takes effect at the end of the current (or next) Engine.RunFrame.
        public static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName)) pending = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
        }
    }
}
