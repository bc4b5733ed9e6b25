// Stand-in for the Unity player loop: the host (the example or a test) registers scene builders,
// runs frames with a time step and reads one log of what the engine and the services were asked to do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int? sceneToLoad;

        public static readonly List<string> Log = new List<string>();
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static int Frames { get; private set; }
        internal static float clock;
        // Unity refuses Random in a MonoBehaviour constructor or field initializer.
        internal static bool constructing;

        internal static Component Create(Type type)
        {
            constructing = true;
            try
            {
                return (Component)Activator.CreateInstance(type);
            }
            finally
            {
                constructing = false;
            }
        }

        public static void Write(string line) => Log.Add(line);

        // A prefab is kept outside the scene: it never ticks and is never found.
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.prefab = true;
            return gameObject;
        }

        public static void LoadScene(int index)
        {
            // Only Update is sent in this loop; FixedUpdate and LateUpdate, which Unity also calls
            // each frame, are never sent.
            foreach (GameObject gameObject in objects.Where(o => !o.transform.root.gameObject.keep).ToList())
            {
                Kill(gameObject);
            }
            Write("scene loaded: " + index);
            Scenes[index]();
        }

        public static void Reset(int seed = 1)
        {
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            touching.Clear();
            Log.Clear();
            Scenes.Clear();
            sceneToLoad = null;
            Frames = 0;
            Input.touchesFed.Clear();
            Input.keysFed.Clear();
            Input.deviceOrientation = DeviceOrientation.Unknown;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Screen.orientation = ScreenOrientation.Portrait;
            PlayerPrefs.values.Clear();
            Random.generator = new System.Random(seed);
            Social.Active = new GameCenterPlatform();
        }

        // The components of type T on the scene's objects, inactive ones included.
        internal static List<T> InScene<T>() =>
            objects.Where(o => o.inScene).SelectMany(o => o.components.OfType<T>()).ToList();

        // The components of type T on the scene's active objects.
        internal static List<T> Live<T>() =>
            objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Ticks(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> all = Live<MonoBehaviour>();
            foreach (MonoBehaviour b in all.Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            // A behaviour that does not tick, on an inactive object too, gets OnEnable again once it does.
            foreach (MonoBehaviour b in InScene<MonoBehaviour>().Where(b => !Ticks(b)))
            {
                b.onEnabled = false;
            }
            foreach (MonoBehaviour b in all.Where(b => Ticks(b) && !b.onEnabled))
            {
                b.onEnabled = true;
                Send(b, "OnEnable");
            }
            foreach (MonoBehaviour b in all.Where(b => Ticks(b) && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in all.Where(b => b.started))
            {
                if (Ticks(b))
                {
                    Send(b, "Update");
                }
            }
            Resume(false);
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                // Bodies move by their velocity alone, once per frame after Update; Unity steps
                // them in its fixed-timestep physics loop with gravity and collisions.
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            Triggers();
            // What was destroyed this frame is gone before OnGUI.
            foreach (Object obj in destroyQueue.ToList())
            {
                if (obj is GameObject gameObject)
                {
                    Kill(gameObject);
                }
                else if (obj is Component component)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            destroyQueue.Clear();
            List<MonoBehaviour> live = Live<MonoBehaviour>();
            // Only Layout and Repaint are sent; Unity also calls OnGUI for input events such as
            // mouse and key events.
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current.type = type;
                foreach (MonoBehaviour b in live.Where(b => Ticks(b) && b.started))
                {
                    Send(b, "OnGUI");
                }
            }
            Resume(true);
            Input.keysFed.Clear();
            Frames++;
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                LoadScene(index);
            }
        }

        static void Kill(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Kill(child.gameObject);
            }
            // No OnDisable or OnDestroy message is sent, unlike Unity, which sends both to the
            // scripts of a destroyed object.
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
        }

        // New overlaps send OnTriggerEnter2D to the scripts on both objects when one collider is a trigger
        // and one of the two has a Rigidbody2D on it or on a parent.
        static void Triggers()
        {
            List<Collider2D> colliders = Live<Collider2D>().FindAll(c => c.enabled);
            List<Rigidbody2D> bodies = colliders.ConvertAll(c => c.body);
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = bodies[i], bodyB = bodies[j];
                    if (!(a.isTrigger || b.isTrigger) || (bodyA is null && bodyB is null) || bodyA == bodyB || !a.Overlaps(b))
                    {
                        continue;
                    }
                    (int, int) key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(key);
                    if (!touching.Contains(key))
                    {
                        entered.Add((a, b));
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                // Only the enter message is sent; Unity also sends OnTriggerStay2D while a pair
                // overlaps and OnTriggerExit2D when it separates.
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                coroutine.wait = (coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0f;
                coroutine.endOfFrame = coroutine.routine.Current is WaitForEndOfFrame;
                coroutine.frame = Frames;
                coroutines.Add(coroutine);
            }
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.endOfFrame == endOfFrame && (endOfFrame || coroutine.frame != Frames))
                {
                    coroutine.wait -= Time.deltaTime;
                    if (coroutine.wait <= 0f)
                    {
                        Step(coroutine);
                    }
                }
            }
        }

        // Messages are found by name, private ones included; an exception is logged and the frame goes on, as in Unity.
        internal static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            (Type, string) key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method is null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Write("exception in " + key.Item1.Name + "." + name + ": " + e.InnerException);
            }
        }

        // Instantiate: copies the hierarchy with its components' fields; references into it point at the copy.
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = Clone(original, null, map);
            root.name = original.name + "(Clone)";
            // The copy is always made active; Unity keeps the original's active state, so an
            // inactive prefab gives an inactive instance.
            root.active = true;
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                // MonoBehaviour's own fields are the copy's lifecycle, which starts anew.
                for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType == typeof(MonoBehaviour) ? typeof(Behaviour) : type.BaseType)
                {
                    // Every instance field is copied, private non-serialized ones too; Unity
                    // copies only serialized fields and leaves the rest at their initial values.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            return root;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            bool rect = original.transform is RectTransform;
            GameObject copy = new GameObject(original.name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.active;
            copy.transform.parent = parent;
            copy.transform.local = original.transform.local;
            copy.transform.rotation = original.transform.rotation;
            if (rect)
            {
                ((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            }
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach(Create(component.GetType()));
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(1);

        static System.Random Generator => EngineHost.constructing
            ? throw new InvalidOperationException("Range is not allowed in a MonoBehaviour constructor or field initializer; call it in Awake or Start")
            : generator;

        public static int Range(int min, int max) => max <= min ? min : Generator.Next(min, max);
        /// <summary>
        /// NextDouble never returns 1, so max itself is never returned; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)Generator.NextDouble() * (max - min);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape, B, M, N, V }
    public enum DeviceOrientation { Unknown, Portrait, LandscapeLeft, LandscapeRight }
    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }
    public enum FullScreenMovieControlMode { CancelOnInput }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // Fed by the host: touches stay until it changes them, keys are down for one frame.
    public static class Input
    {
        public static readonly List<Touch> touchesFed = new List<Touch>();
        public static readonly HashSet<KeyCode> keysFed = new HashSet<KeyCode>();
        public static DeviceOrientation deviceOrientation { get; set; }

        public static int touchCount => touchesFed.Count;
        public static Touch GetTouch(int index) => touchesFed[index];
        public static bool GetKeyDown(KeyCode key) => keysFed.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size that the host may change; Unity reports the actual display or window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and Reset clears them; Unity keeps them on disk between
        /// sessions.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Application
    {
        // The host builds the scene at the end of the frame.
        public static void LoadLevel(int index) => EngineHost.sceneToLoad = index;

        public static void Quit()
        {
            // Nothing ends here and frames may still run afterwards; a Unity player closes after
            // Quit.
            EngineHost.Write("application quit");
            foreach (MonoBehaviour behaviour in EngineHost.InScene<MonoBehaviour>())
            {
                EngineHost.Send(behaviour, "OnApplicationQuit");
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Write("debug: " + message);
    }

    public static class Handheld
    {
        // No device here: the movie is logged and returns at once.
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            EngineHost.Write("movie played: " + path + " (" + controlMode + ")");
    }
}
