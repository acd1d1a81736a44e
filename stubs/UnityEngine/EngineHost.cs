// Stand-in for Unity's player loop: scenes built by the host, fixed frames, lifecycle messages by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame here lasts exactly this long times timeScale, unlike Unity's measured frame
        /// times, so Run(1f) is always 30 Steps.
        /// </summary>
        public const float frameTime = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();
        internal static string pendingLoad;
        internal static AsyncOperation pendingAsync;
        internal static int frame;
        static bool building;

        public static string currentScene { get; private set; }

        public static bool quitRequested { get; internal set; }

        public static List<GameObject> allGameObjects
        {
            get { return new List<GameObject>(objects); }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Drops the scene (all but DontDestroyOnLoad roots), runs the builder, then Awake / OnEnable in creation order.
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
                throw new InvalidOperationException("No builder registered for scene '" + name + "'");
            pendingLoad = null;
            pendingAsync = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.m_Parent is null && !go.dontDestroy)
                    DestroyNow(go);
            currentScene = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
                Sync(go);
        }

        public static void Step()
        {
            frame++;
            if (pendingLoad != null)
                LoadScene(pendingLoad);
            else if (pendingAsync != null)
            {
                AsyncOperation op = pendingAsync;
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (++op.frames > 3)
                {
                    LoadScene(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            Time.deltaTime = frameTime * Time.timeScale;
            Time.now += Time.deltaTime;

            for (int i = 0; i < pendingStarts.Count; i++)
            {
                MonoBehaviour b = pendingStarts[i];
                if (b.live && !b.started && !b.destroyed && !b.dying && !b.gameObject.dying)
                {
                    b.started = true;
                    Send(b, Message.Start);
                }
            }
            pendingStarts.Clear();

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.live && b.started && !b.destroyed)
                    Send(b, Message.Update);

            // DOTween advances in an Update of its own; coroutines resume after every Update, as in Unity.
            DG.Tweening.DOTween.Update(Time.deltaTime);

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.lastFrame != frame && c.ready)
                    c.Advance();
            coroutines.RemoveAll(c => c.done);

            for (int i = 0; i < pendingDestroys.Count; i++)
                DestroyNow(pendingDestroys[i]);
            pendingDestroys.Clear();
            Input.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
                Step();
        }

        public static void Reset()
        {
            // The objects go as when the app closes (OnDisable, OnDestroy): nothing they subscribed to stays behind.
            foreach (GameObject go in objects.ToArray())
                if (go.transform.m_Parent is null)
                    DestroyNow(go);
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            foreach (Coroutine c in coroutines)
                c.done = true;
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            pendingStarts.Clear();
            pendingLoad = null;
            pendingAsync = null;
            building = false;
            frame = 0;
            currentScene = null;
            quitRequested = false;
            Time.now = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            DG.Tweening.DOTween.Clear();
            PlayerPrefs.DeleteAll();
            PlayerPrefs.path = null;
            Input.Clear();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.live)
                    Send(b, Message.OnApplicationPause, true);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.live)
                    Send(b, Message.OnApplicationQuit);
        }

        internal static void SyncTree(GameObject go)
        {
            Sync(go);
            foreach (Transform child in go.transform.children.ToArray())
                SyncTree(child.gameObject);
        }

        static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b)
                    Sync(b);
        }

        // Brings a behaviour's messages in line with its object's active state and its enabled flag.
        internal static void Sync(MonoBehaviour b)
        {
            if (building || b.destroyed)
                return;
            if (!b.gameObject.activeInHierarchy)
            {
                if (b.live)
                {
                    b.live = false;
                    Send(b, Message.OnDisable);
                }
                b.StopAllCoroutines();
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, Message.Awake);
            }
            bool live = b.enabled && b.gameObject.activeInHierarchy && !b.destroyed;
            if (live && !b.live)
            {
                b.live = true;
                if (!b.started)
                    pendingStarts.Add(b);
                Send(b, Message.OnEnable);
            }
            else if (!live && b.live)
            {
                b.live = false;
                Send(b, Message.OnDisable);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                var all = new List<MonoBehaviour>();
                foreach (GameObject g in tree)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour b)
                            all.Add(b);
                foreach (MonoBehaviour b in all)
                    Disable(b);
                foreach (MonoBehaviour b in all)
                    if (b.awoken)
                        Send(b, Message.OnDestroy);
                go.transform.m_Parent?.children.Remove(go.transform);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component c in g.components)
                        Drop(c);
                }
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour b)
                {
                    Disable(b);
                    if (b.awoken)
                        Send(b, Message.OnDestroy);
                }
                component.gameObject.components.Remove(component);
                Drop(component);
            }
            else
                obj.destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, tree);
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.live)
                return;
            b.live = false;
            Send(b, Message.OnDisable);
        }

        static void Drop(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                b.StopAllCoroutines();
            }
        }

        enum Message { Awake, OnEnable, Start, Update, OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit }

        // Calls a lifecycle message (any visibility, inherited too); an exception is printed, as Unity logs it.
        static void Send(MonoBehaviour b, Message message, params object[] args)
        {
            if (b.messages == null && !messages.TryGetValue(b.GetType(), out b.messages))
                messages[b.GetType()] = b.messages = Find(b.GetType());
            MethodInfo method = b.messages[(int)message];
            if (method == null)
                return;
            try
            {
                // The return value is dropped, so a message declared as IEnumerator, such as an
                // IEnumerator Start, is only called here and its routine never runs, unlike Unity,
                // which starts it as a coroutine.
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        static MethodInfo[] Find(Type type)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var found = new MethodInfo[8];
            for (int i = 0; i < found.Length; i++)
                for (Type t = type; found[i] == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(flags))
                        if (m.Name == ((Message)i).ToString() && m.GetParameters().Length == (i == (int)Message.OnApplicationPause ? 1 : 0))
                            found[i] = m;
            return found;
        }

        internal static void LogException(Exception e)
        {
            Console.Error.WriteLine(e);
        }
    }
}
