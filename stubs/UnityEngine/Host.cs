// Stand-in for the Unity engine, not the engine: what the engine does around the scripts, run by a host program.
// The host registers a builder for each scene, loads one, then runs frames, says which keys are held and
// which objects start or stop touching. What a player would see or hear is written to `log`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter log;
        public static bool quit;
        public static string scene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string loading;
        internal static int frame;

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float at;
        }

        class Contact
        {
            public GameObject a, b;
            public bool entered, leaving;
        }

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        // The host's start: the clock at 0, no keys held, and the named scene.
        public static void Load(string sceneName)
        {
            frame = 0;
            quit = false;
            Input.Next(new string[0]);
            Build(sceneName);
        }

        // Removes every scene object and builds the named scene.
        static void Build(string sceneName)
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            contacts.Clear();
            loading = null;
            scene = sceneName;
            Log($"load {sceneName}");
            builders[sceneName]();
        }

        // An object kept out of the scene: its components never run, Instantiate copies it.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>
        /// In this stub the match is on the exact name only; Unity's GameObject.Find also accepts a
        /// path with slashes.
        /// </summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.live && o.name == name);

        public static void Touch(GameObject a, GameObject b)
        {
            if (!contacts.Any(c => c.a == a && c.b == b))
                contacts.Add(new Contact { a = a, b = b });
        }

        public static void Part(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts.Where(c => c.a == a && c.b == b))
                c.leaving = true;
        }

        // One frame of 0.02 s with these keys held.
        public static void Frame(params string[] keys)
        {
            Input.Next(keys);
            foreach (MonoBehaviour b in Behaviours(false))
            {
                if (!b.awoken)
                    b.Wake();
                b.started = true;
                Call(b, "Start");
            }
            Each("FixedUpdate");
            PhysicsStep();
            Each("Update");
            foreach (Routine r in routines.ToList())
                if (r.owner.gameObject.destroyed)
                    routines.Remove(r);
                else if (frame > r.frame && Time.time >= r.at - 1e-4f)
                    Resume(r);
            Each("LateUpdate");
            foreach (AudioSource source in Live<AudioSource>())
                source.Tick();
            foreach (Object o in doomed.ToList())
                if (o is GameObject go)
                    Remove(go, true);
                else if (o is Component c)
                    c.gameObject.components.Remove(c);
            doomed.Clear();
            if (loading != null)
                Build(loading);
            frame++;
        }

        static void Remove(GameObject go, bool logged)
        {
            if (go.destroyed)
                return;
            if (logged)
                Log($"destroy {go.name}");
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject, false);
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static List<T> Live<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static List<MonoBehaviour> Behaviours(bool started) =>
            Live<MonoBehaviour>().Where(b => b.enabled && b.started == started).ToList();

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, method);
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
                methods[(type, name, parameters)] = found = type
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && !m.IsGenericMethod && m.GetParameters().Length == parameters);
            return found;
        }

        // Calls the method of that name, public or private, if the behaviour has one.
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null)
                return false;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                // A script's exception is rethrown with its own stack trace and ends the host
                // program, whereas Unity logs such an exception and carries on running.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static void Send(IEnumerable<GameObject> targets, string method)
        {
            bool received = false;
            foreach (GameObject go in targets.ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                    received |= Call(b, method);
            if (!received)
                Log($"SendMessage {method} has no receiver!");
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext())
                return;
            r.frame = frame;
            r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(r);
        }

        // Moves each rigidbody by its velocity, then tells touching objects so, as the engine would.
        static void PhysicsStep()
        {
            foreach (Rigidbody body in Live<Rigidbody>())
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            foreach (Contact c in contacts.ToList())
            {
                if (c.a.destroyed || c.b.destroyed)
                {
                    contacts.Remove(c);
                    continue;
                }
                Collider ca = c.a.GetComponent<Collider>(), cb = c.b.GetComponent<Collider>();
                bool on = ca != null && cb != null && ca.enabled && cb.enabled && c.a.activeInHierarchy && c.b.activeInHierarchy;
                string kind = ca?.isTrigger == true || cb?.isTrigger == true ? "OnTrigger" : "OnCollision";
                if (c.leaving)
                    contacts.Remove(c);
                if (!on || c.leaving && !c.entered)
                    continue;
                if (c.leaving || !c.entered)
                    Touching(c.a, c.b, ca, cb, kind + (c.leaving ? "Exit" : "Enter"));
                if (!c.leaving)
                    Touching(c.a, c.b, ca, cb, kind + "Stay");
                c.entered = true;
            }
        }

        static void Touching(GameObject a, GameObject b, Collider ca, Collider cb, string method)
        {
            Tell(a, method, b, cb);
            Tell(b, method, a, ca);
        }

        static void Tell(GameObject go, string method, GameObject other, Collider otherCollider)
        {
            // The contact normal is the direction from the other object to this one, falling back
            // to the other's up when the two positions coincide. Unity takes the normal from the
            // colliding surfaces.
            Vector3 normal = (go.transform.position - other.transform.position).normalized;
            object arg = method.StartsWith("OnTrigger") ? otherCollider : new Collision
            {
                gameObject = other,
                contacts = new[] { new ContactPoint { normal = normal.magnitude > 0 ? normal : other.transform.up } }
            };
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Call(b, method, arg);
        }

        // Sets the field, and logs the line when that changes it.
        internal static void Set<T>(ref T field, T value, FormattableString line)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
                Log(line);
            field = value;
        }

        internal static void Log(FormattableString line) =>
            log?.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line.ToString(CultureInfo.InvariantCulture));
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => (float)(Host.frame * 0.02);
    }

    public static class Application
    {
        public static void Quit()
        {
            if (!Host.quit)
                Host.Log($"quit");
            Host.quit = true;
        }
    }

    public enum KeyCode
    {
        Minus = 45,
        Equals = 61
    }

    // Keys by the engine's names: "up", "space", "z", "=", ...
    public static class Input
    {
        static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();

        internal static void Next(IEnumerable<string> keys)
        {
            before = now;
            now = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => now.Contains(name);
        public static bool GetKeyDown(string name) => now.Contains(name) && !before.Contains(name);
        public static bool GetKeyUp(string name) => before.Contains(name) && !now.Contains(name);
        /// <summary>
        /// Any key code other than Equals reads as "-" in this stub, whereas Unity's overload reads
        /// the key it is given.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key == KeyCode.Equals ? "=" : "-");
    }

    public static class Random
    {
        static System.Random numbers = new System.Random();

        public static void InitState(int seed) => numbers = new System.Random(seed);

        // The maximum is excluded.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? numbers.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)numbers.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class QualitySettings
    {
        /// <summary>
        /// This stub has six fixed names, whereas Unity reads its quality levels and their names
        /// from the project settings.
        /// </summary>
        public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level;

        public static int GetQualityLevel() => level;

        // Stays within the names.
        public static void SetQualityLevel(int index)
        {
            int next = Math.Clamp(index, 0, names.Length - 1);
            Host.Set(ref level, next, $"quality {names[next]}");
        }

        public static void IncreaseLevel() => SetQualityLevel(level + 1);
        public static void DecreaseLevel() => SetQualityLevel(level - 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        // At the end of the frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Host.loading = sceneName;
    }
}
