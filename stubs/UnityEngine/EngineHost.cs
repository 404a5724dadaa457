// The host's control of the Unity engine's stand-in, for the start and the tests; not a Unity API.
// It keeps the one scene, calls the behaviours' lifecycle methods by name and runs the frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public object waitingOn;
            public double wakeTime;
            public int yieldFrame;
            public bool stopped;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static double now;
        static int frame;

        /// <summary>Empties the scene and starts the clock again.</summary>
        public static void NewScene()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            now = 0;
            frame = 0;
            Time.time = 0;
            Input.pressed.Clear();
            Input.down.Clear();
        }

        /// <summary>The key counts as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        /// <summary>Runs frames for the given simulated seconds, framesPerSecond of them a second.</summary>
        public static void Run(float seconds, int framesPerSecond = 30)
        {
            int count = (int)Math.Round(seconds * framesPerSecond);
            for (int i = 0; i < count; i++) RunFrame(1f / framesPerSecond);
        }

        /// <summary>One frame: Start where due, Update, then the coroutines, then the deferred destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)now;
            Input.down.Clear();
            Input.down.AddRange(Input.pressed);
            Input.pressed.Clear();
            foreach (MonoBehaviour b in ActiveBehaviours().Where(b => !b.started))
            {
                if (!b.gameObject.activeInHierarchy) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in ActiveBehaviours().Where(b => b.started))
            {
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (Routine r in routines.ToList())
            {
                if (!r.stopped && Ready(r)) Step(r);
            }
            routines.RemoveAll(r => r.stopped);
            foreach (Object o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            Input.down.Clear();
        }

        internal static IEnumerable<GameObject> Objects() { return objects.ToList(); }

        internal static void Register(GameObject go) { objects.Add(go); }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Awake once, when first active in the hierarchy, then OnEnable at each activation.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Activated(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (go.activeInHierarchy) Wake(b);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy) Activated(child.gameObject);
            }
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (Routine r in routines.Where(r => r.owner.gameObjectField == go)) r.stopped = true;
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Deactivated(child.gameObject);
            }
        }

        internal static void DestroyLater(Object obj) { toDestroy.Add(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                foreach (Routine r in routines.Where(r => r.owner == c)) r.stopped = true;
                return;
            }
            var go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Routine r in routines.Where(r => r.owner.gameObjectField == go)) r.stopped = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (Component component in go.components) component.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        /// <summary>Runs the coroutine to its next yield; a step that deactivates its own object still runs to that yield.</summary>
        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                r.stopped = true;
                return;
            }
            r.waitingOn = r.steps.Current;
            r.yieldFrame = frame;
            if (r.waitingOn is WaitForSeconds wait) r.wakeTime = now + wait.seconds;
        }

        static bool Ready(Routine r)
        {
            if (r.waitingOn is WaitForSeconds) return now + 1e-6 >= r.wakeTime;
            if (r.waitingOn is CustomYieldInstruction custom) return !custom.keepWaiting;
            // Any other yielded value, including null and the Coroutine that StartCoroutine
            // returns, resumes on the next frame; Unity waits for a yielded Coroutine to finish
            // before resuming.
            return frame > r.yieldFrame;
        }

        static void Call(MonoBehaviour b, string method)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue(type, out Dictionary<string, MethodInfo> found))
            {
                found = new Dictionary<string, MethodInfo>();
                // Only these four messages are ever looked up, so OnDisable, OnDestroy, LateUpdate
                // and the other messages Unity sends are never called in this stub.
                foreach (string name in new[] { "Awake", "OnEnable", "Start", "Update" })
                {
                    for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    {
                        MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                        if (m != null)
                        {
                            found[name] = m;
                            break;
                        }
                    }
                }
                methods[type] = found;
            }
            if (!found.TryGetValue(method, out MethodInfo info)) return;
            try
            {
                // The return value is dropped, so a Start declared as an IEnumerator never runs as
                // a coroutine here, unlike in Unity.
                info.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception escapes RunFrame and ends the frame, whereas Unity
                // logs it and goes on with the other scripts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
