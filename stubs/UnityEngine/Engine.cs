// Stand-in for the Unity engine's player loop: scenes, frames, messages, coroutines and a plain
// physics step. The host program registers the scenes, runs the frames and passes input on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        // A frame's length; physics keeps its fixed Step, so a frame runs the steps that are due.
        public static float FrameTime;
        internal static float DeltaTime;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
        }

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Rigidbody, Rigidbody)> touching = new HashSet<(Rigidbody, Rigidbody)>();
        static Action[] buildList;
        static double time, physicsTime;

        public static bool Quit { get; internal set; }
        public static IEnumerable<GameObject> Live => live;

        // A new run starts as a fresh player does: the scripts' static fields as at load, no
        // objects, and scene 0 of the build list loaded.
        public static void NewRun(Assembly scripts, params Action[] scenes)
        {
            foreach (var type in scripts.GetTypes().Where(t => typeof(Object).IsAssignableFrom(t)))
            {
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (type.TypeInitializer != null)
                {
                    // Reflection won't run a type initializer twice, so a small method calls it.
                    var init = new DynamicMethod("init", null, null, type, true);
                    var il = init.GetILGenerator();
                    il.Emit(OpCodes.Call, type.TypeInitializer);
                    il.Emit(OpCodes.Ret);
                    init.Invoke(null, null);
                }
            }
            live.Clear();
            started.Clear();
            routines.Clear();
            touching.Clear();
            time = physicsTime = 0;
            FrameTime = Step;
            Quit = false;
            buildList = scenes;
            LoadScene(0);
        }

        // Sets a field as scene loading does, a private [SerializeField] one included.
        public static T Set<T>(this T component, string field, object value) where T : Component
        {
            component.GetType().GetField(field, Members).SetValue(component, value);
            return component;
        }

        // One frame: FixedUpdate and the physics step as often as due, then Start for behaviours that
        // have not had it, in the order their objects were made, Update, and the coroutines.
        public static void Frame()
        {
            for (DeltaTime = Step; physicsTime <= time; physicsTime += Step)
            {
                Each("FixedUpdate");
                Physics();
            }
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !started.Contains(b)).ToList()).Count > 0)
                foreach (var b in fresh)
                    if (b.gameObject.live && started.Add(b)) Send(b, "Start");
            DeltaTime = FrameTime;
            Each("Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && time >= r.at) Resume(r);
            time += FrameTime;
            Array.Clear(Input.down);
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
        }

        // A mouse press at a screen pixel, seen by the frame that it runs.
        public static void Click(float x, float y, int button)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down[button] = true;
            Frame();
        }

        // A UI button's click: calls the public method of that name on a live behaviour, then runs
        // the frame. False when no live behaviour has it.
        public static bool Press(string method)
        {
            foreach (var b in Behaviours().ToList())
            {
                var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                m.Invoke(b, null);
                Frame();
                return true;
            }
            return false;
        }

        internal static void LoadScene(int index)
        {
            foreach (var go in live.Where(g => !g.kept).ToList()) Remove(go);
            buildList[index]();
        }

        internal static void Add(GameObject go)
        {
            go.live = true;
            live.Add(go);
        }

        internal static void Remove(GameObject go)
        {
            if (!live.Remove(go)) return;
            go.live = false;
            routines.RemoveAll(r => r.owner.gameObject == go);
            foreach (var b in go.components.OfType<MonoBehaviour>()) Send(b, "OnDestroy");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        internal static void StopCoroutine(IEnumerator steps) => routines.RemoveAll(r => r.steps == steps);

        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.at = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static void Each(string message)
        {
            foreach (var b in Behaviours().ToList())
                if (b.gameObject.live && started.Contains(b)) Send(b, message);
        }

        static IEnumerable<MonoBehaviour> Behaviours() => live.SelectMany(g => g.components.OfType<MonoBehaviour>());

        // Every body is a sphere of radius 0.5: two bodies touch within one unit of each other,
        // and on first touch each one's behaviours get OnCollisionEnter naming the other.
        static void Physics()
        {
            var bodies = live.Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList();
            foreach (var body in bodies) body.Step(Step);
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var pair = (bodies[i], bodies[j]);
                    if ((bodies[i].transform.position - bodies[j].transform.position).magnitude >= 1) touching.Remove(pair);
                    else if (touching.Add(pair))
                    {
                        Collide(bodies[i], bodies[j]);
                        Collide(bodies[j], bodies[i]);
                    }
                }
        }

        static void Collide(Rigidbody self, Rigidbody other)
        {
            if (!self.gameObject.live || !other.gameObject.live) return;
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>())
                Send(b, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }

        static void Send(MonoBehaviour b, string message, params object[] args) =>
            b.GetType().GetMethod(message, Members)?.Invoke(b, args);
    }
}
