// Stand-in for UnityEngine (the Unity engine): Animator driven by a small controller table that the host
// gives (RuntimeAnimatorController: states, their StateMachineBehaviours, trigger and timed transitions).
// Nothing is animated: the state machine runs once a frame (after Update) and calls the behaviours.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(string name, float time, float length)
        {
            shortNameHash = Animator.StringToHash(name);
            fullPathHash = Animator.StringToHash("Base Layer." + name);
            this.length = length;
            normalizedTime = length > 0f ? time / length : 0f;
        }

        public int shortNameHash { get; }

        public int fullPathHash { get; }

        public float length { get; }

        public float normalizedTime { get; }

        public bool IsName(string name) => Animator.StringToHash(name) == shortNameHash || Animator.StringToHash(name) == fullPathHash;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    // Stand-in table (Unity builds it in the editor). The first state added is the default one. Transitions
    // from "any state" are checked first, then the current state's in the order added; one fires per frame.
    //   var c = new RuntimeAnimatorController("ShowHideAC");
    //   c.AddState("HiddenStart", new BaseLayerHiddenStartSB()).On("Show", "Show");
    //   c.AddState("Show", new BaseLayerShowSB()).After(0.3f, "Shown");
    //   c.AddAnyStateTransition("HideInstant", "Hidden");
    public class RuntimeAnimatorController : Object
    {
        [NonSerialized] internal readonly List<AnimatorControllerState> States = new List<AnimatorControllerState>();
        [NonSerialized] internal readonly List<AnimatorControllerTransition> AnyState = new List<AnimatorControllerTransition>();

        public RuntimeAnimatorController(string name)
        {
            this.name = name;
        }

        // The behaviours given are templates: each Animator plays its own copies, as in Unity.
        public AnimatorControllerState AddState(string stateName, params StateMachineBehaviour[] behaviours)
        {
            var state = new AnimatorControllerState(stateName, behaviours);
            States.Add(state);
            return state;
        }

        public RuntimeAnimatorController AddAnyStateTransition(string trigger, string target)
        {
            AnyState.Add(new AnimatorControllerTransition(Animator.StringToHash(trigger), 0f, target));
            return this;
        }

        internal AnimatorControllerState Find(string stateName) => States.FirstOrDefault(s => s.Name == stateName);
    }

    public sealed class AnimatorControllerState
    {
        internal readonly List<AnimatorControllerTransition> Transitions = new List<AnimatorControllerTransition>();
        internal readonly StateMachineBehaviour[] Behaviours;
        internal AnimatorControllerState(string name, StateMachineBehaviour[] behaviours)
        {
            Name = name;
            Behaviours = behaviours;
        }

        public string Name { get; }

        // To target when the trigger is set (the trigger is used up).
        public AnimatorControllerState On(string trigger, string target)
        {
            Transitions.Add(new AnimatorControllerTransition(Animator.StringToHash(trigger), 0f, target));
            return this;
        }

        // To target once seconds have passed in this state (also the state's length).
        public AnimatorControllerState After(float seconds, string target)
        {
            Transitions.Add(new AnimatorControllerTransition(null, seconds, target));
            return this;
        }

        internal float Length => Transitions.Where(t => t.Trigger == null).Select(t => t.Seconds).DefaultIfEmpty(1f).First();
    }

    internal sealed class AnimatorControllerTransition
    {
        public readonly int? Trigger;
        public readonly float Seconds;
        public readonly string Target;

        public AnimatorControllerTransition(int? trigger, float seconds, string target)
        {
            Trigger = trigger;
            Seconds = seconds;
            Target = target;
        }
    }

    // Triggers stay set until a transition uses them or they are reset. While the Animator is not active and
    // enabled, triggers are ignored (with Unity's warning); when it gets disabled it drops its state and
    // triggers, and starts again from the default state.
    public class Animator : Behaviour
    {
        private static readonly uint[] CrcTable = Enumerable.Range(0, 256).Select(n =>
        {
            var c = (uint)n;
            for (var k = 0; k < 8; k++)
            {
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }

            return c;
        }).ToArray();

        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private AnimatorUpdateMode m_UpdateMode;
        [NonSerialized] private readonly HashSet<int> triggers = new HashSet<int>();
        [NonSerialized] private readonly Dictionary<AnimatorControllerState, StateMachineBehaviour[]> behaviours =
            new Dictionary<AnimatorControllerState, StateMachineBehaviour[]>();
        [NonSerialized] private AnimatorControllerState current;
        [NonSerialized] private float timeInState;

        // Unity's parameter ids: the CRC32 of the name.
        public static int StringToHash(string name)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in Encoding.UTF8.GetBytes(name))
            {
                crc = CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }

            return unchecked((int)~crc);
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                current = null;
                triggers.Clear();
                behaviours.Clear();
            }
        }

        public AnimatorUpdateMode updateMode
        {
            get => m_UpdateMode;
            set => m_UpdateMode = value;
        }

        // Host/tests: the state the machine is in (null before its first frame).
        public string CurrentStateName => current?.Name;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id)
        {
            if (Playing())
            {
                triggers.Add(id);
            }
        }

        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void ResetTrigger(int id)
        {
            if (Playing())
            {
                triggers.Remove(id);
            }
        }

        public bool GetBool(string name) => GetBool(StringToHash(name));

        public bool GetBool(int id) => Playing() && triggers.Contains(id);

        private bool Playing()
        {
            if (isActiveAndEnabled && m_Controller != null)
            {
                return true;
            }

            Debug.LogWarning("Animator is not playing an AnimatorController");
            return false;
        }

        internal override void OnEngineDisable()
        {
            current = null;
            triggers.Clear();
        }

        // One frame of the state machine: enter the default state, or take one transition, or update the state.
        internal void Step()
        {
            if (m_Controller == null || m_Controller.States.Count == 0)
            {
                return;
            }

            if (current == null)
            {
                Enter(m_Controller.States[0]);
                return;
            }

            timeInState += m_UpdateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            var transition = m_Controller.AnyState.Concat(current.Transitions).FirstOrDefault(t =>
                t.Trigger.HasValue ? triggers.Contains(t.Trigger.Value) : timeInState >= t.Seconds);
            if (transition == null)
            {
                Call(current, (b, info) => b.OnStateUpdate(this, info, 0));
                return;
            }

            var target = m_Controller.Find(transition.Target);
            if (target == null)
            {
                Debug.LogError($"Animator {name}: no state '{transition.Target}' in {m_Controller.name}");
                return;
            }

            if (transition.Trigger.HasValue)
            {
                triggers.Remove(transition.Trigger.Value);
            }

            Call(current, (b, info) => b.OnStateExit(this, info, 0));
            Enter(target);
        }

        private void Enter(AnimatorControllerState state)
        {
            current = state;
            timeInState = 0f;
            Call(state, (b, info) => b.OnStateEnter(this, info, 0));
        }

        private void Call(AnimatorControllerState state, Action<StateMachineBehaviour, AnimatorStateInfo> callback)
        {
            if (!behaviours.TryGetValue(state, out var own))
            {
                own = behaviours[state] = state.Behaviours.Select(b => Instantiate(b)).ToArray();
            }

            var info = new AnimatorStateInfo(state.Name, timeInState, state.Length);
            foreach (var b in own)
            {
                try
                {
                    callback(b, info);
                }
                catch (Exception e)
                {
                    Debug.LogException(e, this);
                }
            }
        }
    }
}
