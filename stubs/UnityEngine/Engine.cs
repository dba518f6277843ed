// Stand-in for the Unity engine's player loop: the frame clock, the MonoBehaviour messages found by
// name in Unity's order, coroutines, Invoke, Destroy at the end of the frame, scene loading and
// quitting. Not a rebuild of the engine: nothing is rendered, no physics runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        /// <summary>Counts the Resets, so that work a request of an earlier start hands in is dropped.</summary>
        internal static int Generation { get; private set; }

        /// <summary>Hands work from another thread (a finished web request) to the main thread, which runs it after the next Update.</summary>
        internal static void Post(Action work) { Post(work, Generation); }

        /// <summary>As Post, for work begun in the given generation: dropped if the player started afresh since.</summary>
        internal static void Post(Action work, int from) { posted.Enqueue(() => { if (from == Generation) work(); }); }

        /// <summary>The length of one frame in seconds of game time at timeScale 1.</summary>
        public const float FrameStep = 0.02f;

        /// <summary>Set by Application.Quit; the host stops when it sees it.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Exceptions that game code threw inside a message, logged and passed over as Unity does.</summary>
        public static int ExceptionCount { get; internal set; }

        internal static IEnumerable<GameObject> Objects(bool activeOnly)
        {
            return objects.Where(g => !g.destroyed && (!activeOnly || g.activeInHierarchy)).ToList();
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject root, bool activeSelfOnly = false)
        {
            yield return root;
            foreach (Transform child in root.transform)
                if (!activeSelfOnly || child.gameObject.activeSelf)
                    foreach (GameObject g in Hierarchy(child.gameObject, activeSelfOnly)) yield return g;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Sends a message by name as Unity does: an exception is logged and the game goes on.</summary>
        internal static object Send(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // Awake once, then OnEnable, for a behaviour on an active object.
        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake", null);
            }
            if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Send(m, "OnEnable", null);
        }

        internal static void Activated(GameObject root)
        {
            foreach (GameObject g in Hierarchy(root, true).ToList())
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                    if (g.activeInHierarchy && !m.destroyed && (m.enabled || !m.awoken)) Wake(m);
        }

        internal static void Deactivated(GameObject root)
        {
            foreach (GameObject g in Hierarchy(root, true).ToList())
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    StopCoroutines(m);
                    if (m.enabled && m.awoken) Send(m, "OnDisable", null);
                }
        }

        internal static void StopCoroutines(MonoBehaviour m)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == m)) c.done = true;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivated(go);
                foreach (GameObject g in Hierarchy(go).Reverse().ToList())
                {
                    foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                        if (m.awoken && !m.destroyed) Send(m, "OnDestroy", null);
                    foreach (Component c in g.components) Forget(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnDisable", null);
                    Send(m, "OnDestroy", null);
                }
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m);
                invokes.RemoveAll(i => i.owner == m);
            }
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Objects(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
        }

        static void SendAll(string message, Func<MonoBehaviour, bool> filter = null)
        {
            foreach (MonoBehaviour m in Running())
                if (!m.destroyed && m.isActiveAndEnabled && (filter == null || filter(m))) Send(m, message, null);
        }

        /// <summary>Runs one frame of FrameStep seconds: Unity's FixedUpdate, Start, Update, Invoke,
        /// coroutines, LateUpdate and end-of-frame work, then destroys and scene loading.
        /// Destroys made between frames, by a click, key or trigger of the host, are applied first.</summary>
        public static void Frame()
        {
            DestroyDue();
            Time.Advance(FrameStep);
            if (Time.timeScale > 0) SendAll("FixedUpdate");
            foreach (MonoBehaviour m in Running())
                if (!m.started && !m.destroyed && m.isActiveAndEnabled)
                {
                    m.started = true;
                    Send(m, "Start", null);
                }
            SendAll("Update", m => m.started);
            while (posted.TryDequeue(out Action work))
                try { work(); } catch (Exception e) { Debug.LogException(e); }
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                if (i.owner) Send(i.owner, i.method, null);
            }
            RunCoroutines(false);
            SendAll("LateUpdate", m => m.started);
            RunCoroutines(true);
            DestroyDue();
            SceneManagement.SceneManager.LoadPending();
            Input.EndFrame();
        }

        /// <summary>Applies the destroys that are due; a click's Destroy is done before the next coroutine resumes.</summary>
        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
                if (c.Ready(endOfFrame)) c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Destroys every object that is not kept with DontDestroyOnLoad, as loading a scene does.</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject g in Objects(false).Where(g => g.transform.parent == null && !g.kept)) DestroyNow(g);
        }

        /// <summary>Quits as Unity does: OnApplicationQuit, then every object destroyed, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            SendAll("OnApplicationQuit");
            foreach (GameObject g in Objects(false).Where(g => g.transform.parent == null)) DestroyNow(g);
            destroys.Clear();
            PlayerPrefs.Save();
        }

        /// <summary>Forgets every object, timer and stored value, as a new start of the player does.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            posted.Clear();
            Generation++;
            QuitRequested = false;
            ExceptionCount = 0;
            Time.Reset();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
        }
    }
}
