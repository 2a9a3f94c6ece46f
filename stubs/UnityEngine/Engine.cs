/*
 * Stand-in for the Unity engine's player loop (not the engine itself): scene loading by name
 * through builders that the host registers, Awake and Start in creation order, frames that end
 * with the destroys and the scene load asked for during them, copies of objects, the pause
 * message and the log. Only the host and the tests call it; src/ reaches it through the Unity API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<Component> toAwake = new List<Component>();
        private static readonly List<Component> toStart = new List<Component>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static string sceneToLoad;
        private static bool building;
        private static int depth;

        /// <summary>Every line logged, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Called with each line as it is logged.</summary>
        public static Action<string> LogWritten;

        public static string ActiveScene { get; private set; } = string.Empty;

        /// <summary>How many scenes have been loaded, reloads of the same one included.</summary>
        public static int SceneLoads { get; private set; }

        /// <summary>The objects of the scene and those kept from earlier ones, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>An asset such as a prefab: not in the scene, never found and never woken.</summary>
        public static GameObject NewAsset(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>Forgets every object, kept ones too, and the log: a new start of the program.</summary>
        public static void Reset()
        {
            objects.Clear();
            toAwake.Clear();
            toStart.Clear();
            toDestroy.Clear();
            Log.Clear();
            sceneToLoad = null;
            ActiveScene = string.Empty;
            depth = 0;
        }

        /// <summary>Runs one frame: the action (a click), then what it left for the frame's end.</summary>
        public static void Frame(Action action)
        {
            depth++;
            try
            {
                action();
            }
            finally
            {
                depth--;
                if (depth == 0) EndFrame();
            }
        }

        public static void LoadScene(string name)
        {
            Frame(() => sceneToLoad = name);
        }

        /// <summary>The application going to the background or coming back.</summary>
        public static void Pause(bool pause)
        {
            Frame(() =>
            {
                foreach (Component c in objects.SelectMany(go => go.Components).ToList())
                {
                    Call(c, "OnApplicationPause", pause);
                }
            });
        }

        public static void Write(string line)
        {
            Log.Add(line);
            LogWritten?.Invoke(line);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Added(Component component)
        {
            // Components of inactive objects still get Awake here and Start at the frame's end,
            // unlike Unity, which waits until the object is active in the hierarchy.
            if (component.gameObject.IsAsset || !(component is MonoBehaviour)) return;
            toStart.Add(component);
            if (building) toAwake.Add(component);
            else Call(component, "Awake");
        }

        internal static void Destroy(Object obj)
        {
            // Outside a frame the object goes at once; Unity always delays Object.Destroy until
            // the end of the current frame.
            if (depth == 0) Remove(obj);
            else toDestroy.Add(obj);
        }

        internal static void RequestScene(string name)
        {
            // Outside a frame the scene loads at once through its own frame, and inside one it is
            // built at that frame's end; Unity's SceneManager.LoadScene completes in the next
            // frame.
            if (depth == 0) LoadScene(name);
            else sceneToLoad = name;
        }

        private static void EndFrame()
        {
            depth++;
            try
            {
                while (toDestroy.Count > 0 || sceneToLoad != null || toStart.Count > 0)
                {
                    List<Object> destroyed = toDestroy.ToList();
                    toDestroy.Clear();
                    destroyed.ForEach(Remove);
                    if (sceneToLoad != null)
                    {
                        string name = sceneToLoad;
                        sceneToLoad = null;
                        Build(name);
                    }
                    List<Component> started = toStart.ToList();
                    toStart.Clear();
                    foreach (Component c in started)
                    {
                        if (!c.gameObject.Destroyed) Call(c, "Start");
                    }
                }
            }
            finally
            {
                depth--;
            }
        }

        private static void Build(string name)
        {
            foreach (GameObject go in objects.Where(go => !Root(go).KeptOnLoad).ToList())
            {
                go.Destroyed = true;
                objects.Remove(go);
            }
            toStart.RemoveAll(c => c.gameObject.Destroyed);
            ActiveScene = name;
            SceneLoads++;
            if (!builders.TryGetValue(name, out Action build))
            {
                Write("Scene '" + name + "' couldn't be loaded: it has no builder.");
                return;
            }
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            List<Component> awoken = toAwake.ToList();
            toAwake.Clear();
            foreach (Component c in awoken) Call(c, "Awake");
        }

        internal static GameObject Root(GameObject go)
        {
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            return go;
        }

        private static void Remove(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.gameObject.Components.Remove(c);
                return;
            }
            go.Destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.Children.ToList()) Remove(child.gameObject);
            if (go.transform.parent != null) go.transform.parent = null;
        }

        private static void Call(Component c, string method, params object[] args)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, args.Select(a => a.GetType()).ToArray(), null);
                if (m == null) continue;
                try
                {
                    m.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    Write(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
                }
                return;
            }
        }

        /// <summary>Copies an object with its components and children under a parent, as Instantiate does.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original, parent, original.name + "(Clone)", map);
            building = wasBuilding;
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                // Every instance field is copied, private and non-serialized ones too, with
                // references into the copied tree pointing to the copies; Unity's Instantiate
                // copies only serialized fields.
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            List<Component> awoken = toAwake.Where(c => map.ContainsValue(c)).ToList();
            toAwake.RemoveAll(awoken.Contains);
            foreach (Component c in awoken) Call(c, "Awake");
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, string name, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.Components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                copy.Components.Add(made);
                map[c] = made;
                Added(made);
            }
            foreach (Transform child in original.transform.Children.ToList())
            {
                CopyTree(child.gameObject, copy.transform, child.gameObject.name, map);
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
