// Stands in for the Unity player loop: scenes, frames, life-cycle messages, input and app events.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static int frame;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Object> doomed = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingScene;
        private static AsyncOperation pendingOperation;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                throw new ArgumentException("Scene not registered: " + name);
            }
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.kept)
                {
                    DestroyNow(root);
                }
            }
            build();
        }

        internal static AsyncOperation QueueLoad(string name)
        {
            pendingScene = name;
            return pendingOperation = new AsyncOperation();
        }

        /// <summary>
        /// Only Start and Update are sent each frame; FixedUpdate and LateUpdate are never called
        /// here, while Unity's player loop calls both.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = Math.Min(deltaTime, Time.maximumDeltaTime);
            frame++;
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in all)
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in all)
            {
                if (behaviour.live && behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (coroutine.startFrame < frame && behaviour.coroutines.Contains(coroutine) && !coroutine.routine.MoveNext())
                    {
                        behaviour.coroutines.Remove(coroutine);
                    }
                }
            }
            while (doomed.Count > 0)
            {
                Object obj = doomed[0];
                doomed.RemoveAt(0);
                DestroyNow(obj);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation operation = pendingOperation;
                pendingScene = null;
                LoadScene(name);
                operation.isDone = true;
            }
            Input.down.Clear();
        }

        public static void PressKey(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Pause()
        {
            Broadcast("OnApplicationPause", true);
        }

        public static void Resume()
        {
            Broadcast("OnApplicationPause", false);
        }

        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetPlatform(RuntimePlatform platform)
        {
            Application.platform = platform;
        }

        public static void SetPersistentDataPath(string path)
        {
            Application.dataPath = path;
            PlayerPrefs.values = null;
        }

        public static void Reset()
        {
            MarkDestroyed(Objects());
            roots.Clear();
            behaviours.Clear();
            scenes.Clear();
            doomed.Clear();
            pendingScene = null;
            Input.down.Clear();
            PlayerPrefs.values = null;
            Time.deltaTime = 0;
            Time.maximumDeltaTime = Time.DefaultMaximumDeltaTime;
            frame = 0;
            Random.generator = new System.Random(0);
            SetScreenSize(Screen.DefaultWidth, Screen.DefaultHeight);
            SetPlatform(RuntimePlatform.Android);
            Purchasing.StoreStandIn.paying = false;
        }

        public static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                Tree(root, all);
            }
            return all;
        }

        internal static List<GameObject> Tree(GameObject gameObject, List<GameObject> into)
        {
            into.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Tree(child.gameObject, into);
            }
            return into;
        }

        internal static void ActiveChanged(GameObject gameObject, bool wasActive)
        {
            if (wasActive != gameObject.activeInHierarchy)
            {
                Activate(gameObject, !wasActive);
            }
        }

        private static void Activate(GameObject gameObject, bool on)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed && gameObject.activeInHierarchy == on)
                {
                    if (on)
                    {
                        Wake(behaviour);
                    }
                    else
                    {
                        Disable(behaviour);
                        behaviour.coroutines.Clear();
                    }
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeFlag && gameObject.activeInHierarchy == on)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabledFlag && !behaviour.live && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.live)
            {
                behaviour.live = false;
                Send(behaviour, "OnDisable");
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                List<GameObject> tree = Tree(gameObject, new List<GameObject>());
                MonoBehaviour[] scripts = gameObject.GetComponentsInChildren<MonoBehaviour>(true);
                Array.ForEach(scripts, Disable);
                Array.ForEach(scripts, End);
                gameObject.transform.Detach();
                MarkDestroyed(tree);
            }
            else
            {
                Component component = (Component)obj;
                if (component is MonoBehaviour behaviour)
                {
                    Disable(behaviour);
                    End(behaviour);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        private static void MarkDestroyed(List<GameObject> objects)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        private static void End(MonoBehaviour behaviour)
        {
            behaviour.coroutines.Clear();
            behaviours.Remove(behaviour);
            if (behaviour.awoken)
            {
                Send(behaviour, "OnDestroy");
            }
        }

        private static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        private static void Send(MonoBehaviour target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                Type[] types = Array.ConvertAll(args, a => a.GetType());
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
                }
                methods[(type, message)] = method;
            }
            if (method != null)
            {
                // An exception thrown by a message leaves RunFrame or Broadcast at once, so later
                // scripts miss that message; Unity logs the exception and goes on to the next
                // script.
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
