// Stand-in for the Unity player's core loop (no Unity API of its own): the scene list, scene
// loading, lifecycle messages by name, Invoke, coroutines, deferred Destroy, and one frame at a
// time for the host in example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public float until; public int frame; }
        class Pending { public MonoBehaviour owner; public string method; public float at; }

        /// <summary>The build list: a scene's index is its place here.</summary>
        public static string[] BuildList = new string[0];
        /// <summary>Builds the named scene's objects; called by a load, before any Awake.</summary>
        public static Action<string> BuildScene;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool Quit;
        public static int Frame, Loads;
        internal static AsyncOperation Loading;
        internal static readonly Dictionary<GameObject, List<string>> GuiText = new Dictionary<GameObject, List<string>>();

        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static string sceneToLoad;
        static bool building;
        static Component current;

        static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
                .Where(c => !c.destroyed && c.enabled).ToList();
        }

        /// <summary>Calls a method by name, private ones too, as Unity sends its messages; an
        /// exception is logged and play goes on.</summary>
        public static object Call(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return null;
            var previous = current;
            current = target;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + method);
                return null;
            }
            finally { current = previous; }
        }

        public static void Load(string name)
        {
            int index = Array.FindIndex(BuildList, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var go in Objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) DestroyNow(go);
            Loads++;
            Application.loadedLevelName = BuildList[index];
            Application.loadedLevel = index;
            building = true;
            BuildScene(BuildList[index]);
            building = false;
            foreach (var go in Objects.ToList()) Activated(go);
        }

        internal static void LoadAtEndOfFrame(string name) { sceneToLoad = name; }

        internal static void Added(Component c)
        {
            if (!building && c.gameObject.activeInHierarchy) Awake(c);
        }

        internal static void Activated(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Awake(c);
            foreach (var child in go.transform.children.ToList()) Activated(child.gameObject);
        }

        static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            var c = obj as Component;
            if (c != null) { c.gameObject.components.Remove(c); return; }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (var comp in go.components) comp.destroyed = true;
            go.transform.parent = null;
            Objects.Remove(go);
            kept.Remove(go);
        }

        internal static void KeepOnLoad(Object target)
        {
            var c = target as Component;
            kept.Add(c != null ? c.gameObject : (GameObject)target);
        }

        internal static Object Find(Type type)
        {
            return Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Pending { owner = owner, method = method, at = Time.time + delay });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (Advance(r)) routines.Add(r);
            // The handle returned here is a fresh object not linked to the routine, unlike Unity,
            // where the returned Coroutine refers to the running coroutine.
            return new Coroutine();
        }

        static bool Advance(Routine r)
        {
            var previous = current;
            current = r.owner;
            try
            {
                if (!r.it.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " in " + r.owner.GetType().Name + " coroutine");
                return false;
            }
            finally { current = previous; }
            r.wait = r.it.Current;
            r.frame = Frame;
            var seconds = r.wait as WaitForSeconds;
            if (seconds != null) r.until = Time.time + seconds.seconds;
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                var op = r.wait as AsyncOperation;
                bool ready = endOfFrame ? r.wait is WaitForEndOfFrame
                    : r.wait is WaitForSeconds ? Time.time >= r.until - 1e-4f
                    : op != null ? op.isDone
                    : !(r.wait is WaitForEndOfFrame) && r.frame < Frame;
                if (ready && !Advance(r)) routines.Remove(r);
            }
        }

        public static IEnumerable<string> GuiTexts(GameObject go)
        {
            List<string> list;
            return GuiText.TryGetValue(go, out list) ? list : Enumerable.Empty<string>();
        }

        internal static void Gui(string text)
        {
            List<string> list;
            if (!GuiText.TryGetValue(current.gameObject, out list)) GuiText[current.gameObject] = list = new List<string>();
            list.Add(text);
        }

        /// <summary>Runs one frame of dt real seconds, scaled by Time.timeScale.</summary>
        public static void Step(float dt)
        {
            Frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var c in Live()) if (!c.started) { c.started = true; Call(c, "Start"); }
            foreach (var c in Live()) if (c.started) Call(c, "Update");
            foreach (var p in invokes.Where(p => p.at <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(p);
                if (p.owner) Call(p.owner, p.method);
            }
            DG.Tweening.DOTween.Step(Time.deltaTime);
            Resume(false);
            foreach (var c in Live()) if (c.started) Call(c, "LateUpdate");
            GuiText.Clear();
            // OnGUI runs once per frame in this stub, unlike Unity, which calls it once for each
            // GUI event and so usually several times a frame.
            foreach (var c in Live()) if (c.started) Call(c, "OnGUI");
            Resume(true);
            EndOfFrame();
        }

        /// <summary>Deferred destroys, the background load and a requested scene load.</summary>
        public static void EndOfFrame()
        {
            foreach (var obj in toDestroy.ToList()) DestroyNow(obj);
            toDestroy.Clear();
            Input.down = false;
            if (Loading != null)
            {
                // Progress rises by a fixed 0.1 each frame in this stub, whereas Unity's progress
                // follows the actual loading work. Both hold at 0.9 while scene activation is not
                // allowed.
                Loading.progress = Math.Min(Loading.progress + 0.1f, Loading.allowSceneActivation ? 1 : 0.9f);
                if (Loading.allowSceneActivation && Loading.progress >= 0.9f)
                {
                    Loading.progress = 1;
                    Loading.isDone = true;
                    sceneToLoad = Loading.scene;
                    Loading = null;
                }
            }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// <summary>Sends a message to every component of the object that has the method.</summary>
        public static void Send(GameObject go, string method, object arg)
        {
            foreach (var c in go.components.ToList()) Call(c, method, arg);
        }

        public static void Hold(string key, bool firstFrame)
        {
            Input.held = key;
            Input.down = firstFrame;
        }
    }
}
