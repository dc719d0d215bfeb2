// Stand-in only (no Unity counterpart): the player loop, the host's handle on the engine. Each frame (Tick)
// and each Run(...) is a task run on the caller's thread by a one-thread TaskScheduler of the loop's own, so
// task continuations the game queues there (TaskScheduler.Current) run on a later Tick, on the same thread.
// Frame order: time, input, root canvases fitted to the screen, pending Start, fixed steps (FixedUpdate and
// WaitForFixedUpdate coroutines), Update, coroutines, animators, LateUpdate, end-of-frame coroutines,
// Destroy calls of the frame, queued task continuations, input released.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Behaviour> Behaviours = new List<Behaviour>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static FrameScheduler scheduler = new FrameScheduler();

        // The scheduler frames run on (TaskScheduler.Current inside Tick and Run).
        public static TaskScheduler Scheduler => scheduler;

        // Destroys every object (OnDisable/OnDestroy as usual), drops coroutines, pending continuations and the
        // PlayerPrefs cache, and sets time and input back to the start: ready for the next run or test.
        public static void Reset()
        {
            // A script's OnDestroy may make new objects (UniRx's dispatcher): those go too.
            Run(() =>
            {
                for (var pass = 0; pass < 10 && Objects.Count > 0; pass++)
                {
                    foreach (var go in Objects.Where(go => go.transform.parent == null).ToArray())
                    {
                        DestroyNow(go);
                    }
                }
            });
            Objects.Clear();
            Behaviours.Clear();
            DestroyQueue.Clear();
            Coroutines.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.ClearCache();
            Resources.Clear();
            Application.Reset();
            scheduler = new FrameScheduler();
        }

        // One frame of deltaTime seconds (unscaled).
        public static void Tick(float deltaTime = 1f / 60f) => Run(() => Frame(deltaTime));

        // Frames of deltaTime until seconds have passed.
        public static void TickFor(float seconds, float deltaTime = 1f / 60f)
        {
            for (var t = 0f; t < seconds - 1e-4f; t += deltaTime)
            {
                Tick(deltaTime);
            }
        }

        // Runs host code on the engine's context (as a task on the loop's scheduler); its exception is rethrown.
        public static void Run(Action action)
        {
            var task = new Task(action);
            scheduler.Owner = Thread.CurrentThread;
            task.RunSynchronously(scheduler);
            if (task.IsFaulted)
            {
                ExceptionDispatchInfo.Capture(task.Exception.InnerException ?? task.Exception).Throw();
            }
        }

        // A prefab asset: never active, not found, no life cycle; Instantiate gives live copies. Mark it before
        // adding scripts to it (a script added while the object is live is awake already).
        public static GameObject MarkAsPrefab(GameObject go)
        {
            bool was = go.activeInHierarchy;
            go.prefab = true;
            go.ActiveMaybeChanged(was);
            return go;
        }

        // OnApplicationPause(paused) to every awake script on an active object (UniRx's EveryApplicationPause).
        public static void SendApplicationPause(bool paused)
        {
            Run(() =>
            {
                foreach (var mb in Scripts().Where(mb => mb.awakened && mb.gameObject.activeInHierarchy))
                {
                    Messages.Send(mb, "OnApplicationPause", paused);
                }
            });
        }

        private static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (var canvas in Behaviours.OfType<Canvas>().ToArray())
            {
                canvas.FitScreen();
            }

            RunStarts();
            while (Time.BeginFixedStep())
            {
                RunStarts();
                Send("FixedUpdate");
                Coroutines.RunPhase(Coroutines.Phase.Fixed);
                Time.EndFixedStep();
            }

            RunStarts();
            Send("Update");
            Coroutines.RunPhase(Coroutines.Phase.Update);
            foreach (var animator in Behaviours.OfType<Animator>().ToArray())
            {
                if (animator.isActiveAndEnabled)
                {
                    animator.Step();
                }
            }

            Send("LateUpdate");
            Coroutines.RunPhase(Coroutines.Phase.EndOfFrame);
            ProcessDestroyQueue();
            scheduler.RunPending();
            Input.EndFrame();
        }

        private static IEnumerable<MonoBehaviour> Scripts() => Behaviours.OfType<MonoBehaviour>().ToArray();

        private static void Send(string message)
        {
            foreach (var mb in Scripts())
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        // Start runs before a script's first Update; scripts added by a Start get theirs in the same pass.
        private static void RunStarts()
        {
            for (var pass = 0; pass < 100; pass++)
            {
                var pending = Scripts().Where(mb => !mb.started && mb.isActiveAndEnabled).ToArray();
                if (pending.Length == 0)
                {
                    return;
                }

                foreach (var mb in pending)
                {
                    if (!mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        if (Messages.Send(mb, "Start") is System.Collections.IEnumerator routine)
                        {
                            mb.StartCoroutine(routine);
                        }
                    }
                }
            }
        }

        internal static void Register(GameObject go) => Objects.Add(go);

        internal static void Register(Behaviour b) => Behaviours.Add(b);

        internal static IEnumerable<GameObject> SceneObjects() => Objects.ToArray();

        internal static void QueueDestroy(Object obj)
        {
            if (!obj.pendingDestroy)
            {
                obj.pendingDestroy = true;
                DestroyQueue.Add(obj);
            }
        }

        private static void ProcessDestroyQueue()
        {
            while (DestroyQueue.Count > 0)
            {
                var obj = DestroyQueue[0];
                DestroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }

            switch (obj)
            {
                case GameObject go:
                {
                    bool was = go.activeInHierarchy;
                    go.dying = true;
                    if (was)
                    {
                        go.PropagateActive(false);
                    }

                    var tree = go.Tree(true).ToArray();
                    foreach (var c in tree.SelectMany(g => g.Components.ToArray()))
                    {
                        DestroyComponent(c);
                    }

                    go.transform.SetParentSilently(null);
                    foreach (var g in tree)
                    {
                        g.destroyed = true;
                        g.transform.destroyed = true;
                        Objects.Remove(g);
                    }

                    break;
                }
                case Transform t:
                    Debug.LogError($"Destroying the transform component of {t.name} is not permitted.");
                    break;
                case Component c:
                    c.Deactivate();
                    if (c is MonoBehaviour mb)
                    {
                        Coroutines.StopAll(mb);
                    }

                    DestroyComponent(c);
                    c.gameObject.Components.Remove(c);
                    break;
                case ScriptableObject so:
                    Messages.Send(so, "OnDisable");
                    Messages.Send(so, "OnDestroy");
                    so.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed || c is Transform)
            {
                return;
            }

            if (c.awakened)
            {
                c.OnEngineDestroy();
            }

            c.destroyed = true;
            if (c is Behaviour b)
            {
                Behaviours.Remove(b);
            }
        }

        // Runs queued tasks on the thread that runs the frames; inline only there.
        private sealed class FrameScheduler : TaskScheduler
        {
            private readonly ConcurrentQueue<Task> queue = new ConcurrentQueue<Task>();

            public Thread Owner;

            public override int MaximumConcurrencyLevel => 1;

            public void RunPending()
            {
                for (var n = queue.Count; n > 0 && queue.TryDequeue(out var task); n--)
                {
                    TryExecuteTask(task);
                }
            }

            protected override void QueueTask(Task task) => queue.Enqueue(task);

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                return !taskWasPreviouslyQueued && Thread.CurrentThread == Owner && TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks() => queue.ToArray();
        }
    }
}
