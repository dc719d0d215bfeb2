// Stand-in for UnityEngine (the Unity engine): MonoBehaviour, its messages (Awake, OnEnable, Start, Update...
// found by name on the script's own methods, private ones included) and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal override void OnEngineAwake() => Messages.Send(this, "Awake");

        internal override void OnEngineEnable() => Messages.Send(this, "OnEnable");

        internal override void OnEngineDisable() => Messages.Send(this, "OnDisable");

        internal override void OnEngineDestroy()
        {
            Coroutines.StopAll(this);
            Messages.Send(this, "OnDestroy");
        }

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = Messages.Call(this, methodName, value == null ? new object[0] : new[] { value }) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return null;
            }

            return StartCoroutine(routine, methodName);
        }

        private Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }

            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }

            return Coroutines.Start(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, c => c == routine);

        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c.Root == routine);

        public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.MethodName == methodName);

        public void StopAllCoroutines() => Coroutines.StopAll(this);
    }

    // Unity's messages: the most derived method of that name (any visibility, not inherited privates twice),
    // called with the given arguments; an exception is logged, as Unity does, and the loop goes on.
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> Cache = new Dictionary<(Type, string, int), MethodInfo>();

        public static object Send(object target, string name, params object[] args) => Call(target, name, args);

        public static object Call(object target, string name, object[] args)
        {
            var method = Find(target.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }

            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target as Object);
                return null;
            }
        }

        private static MethodInfo Find(Type type, string name, int argCount)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue((type, name, argCount), out var method))
                {
                    for (var t = type; method == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    {
                        method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount);
                    }

                    Cache[(type, name, argCount)] = method;
                }

                return method;
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    // Yielded: waits while keepWaiting is true (checked once a frame).
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// In this stub isDone is fixed at true unless a subclass overrides it, so a coroutine that
        /// yields a plain AsyncOperation resumes at the next Update coroutine step. Progress here
        /// only jumps from 0 to 1, whereas Unity reports intermediate values while the operation
        /// runs.
        /// </summary>
        public virtual bool isDone => true;

        public float progress => isDone ? 1f : 0f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        internal readonly string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object WaitFor;
        internal int StepFrame;
        internal long StepPhase;
        internal long StepFixed;
        internal double ResumeTime;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
        {
            Owner = owner;
            Root = root;
            MethodName = methodName;
            Stack.Push(root);
        }
    }

    // The running coroutines. A yielded IEnumerator (a CustomYieldInstruction, a WWW...) runs nested in place;
    // null and other values wait for the next frame's coroutine step (after Update), WaitForSeconds for scaled
    // time, WaitForFixedUpdate for the next fixed step, WaitForEndOfFrame for the end of the frame, a Coroutine
    // until it is done, an AsyncOperation until isDone.
    internal static class Coroutines
    {
        internal enum Phase
        {
            Fixed,
            Update,
            EndOfFrame
        }

        private static readonly List<Coroutine> Running = new List<Coroutine>();
        private static long phaseCount;
        private static long fixedCount;

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine(owner, routine, methodName);
            Running.Add(c);
            Step(c);
            return c;
        }

        public static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var c in Running.Where(c => ReferenceEquals(c.Owner, owner) && match(c)).ToArray())
            {
                Finish(c);
            }
        }

        public static void StopAll(MonoBehaviour owner) => Stop(owner, _ => true);

        public static void Clear()
        {
            Running.Clear();
            phaseCount = 0;
            fixedCount = 0;
        }

        public static void RunPhase(Phase phase)
        {
            phaseCount++;
            if (phase == Phase.Fixed)
            {
                fixedCount++;
            }

            foreach (var c in Running.ToArray())
            {
                if (!c.Done && Ready(c, phase))
                {
                    Step(c);
                }
            }
        }

        private static bool Ready(Coroutine c, Phase phase)
        {
            switch (c.WaitFor)
            {
                case WaitForFixedUpdate _:
                    return phase == Phase.Fixed && fixedCount > c.StepFixed;
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame && phaseCount > c.StepPhase;
                case WaitForSeconds _:
                    return phase == Phase.Update && Time.frameCount > c.StepFrame && Time.timeAsDouble >= c.ResumeTime;
                case Coroutine other:
                    return phase == Phase.Update && other.Done;
                case AsyncOperation op:
                    return phase == Phase.Update && op.isDone;
                default:
                    return phase == Phase.Update && Time.frameCount > c.StepFrame;
            }
        }

        private static void Step(Coroutine c)
        {
            while (!c.Done)
            {
                var top = c.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.Owner);
                    Finish(c);
                    return;
                }

                if (c.Done)
                {
                    return;
                }

                if (!more)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }

                    continue;
                }

                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.Stack.Push(nested);
                    continue;
                }

                c.WaitFor = current;
                c.StepFrame = Time.frameCount;
                c.StepPhase = phaseCount;
                c.StepFixed = fixedCount;
                if (current is WaitForSeconds w)
                {
                    c.ResumeTime = Time.timeAsDouble + w.Seconds;
                }

                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            c.Done = true;
            Running.Remove(c);
        }
    }
}
