/*
 * Invoke runs the caller's initialize callback, then fires the inspector-wired OnInvoke, and keeps
 * finalize until Finish is called.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace PELNOVAN.SynchronizedTasks
{
    public class SynchronizedActionScript : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent OnInvoke;

        private Action finalizeAction;

        public void Invoke(Action initialize, Action finalize)
        {
            initialize.Invoke();
            OnInvoke.Invoke();
            finalizeAction = finalize;
        }

        public void Finish()
        {
            // Needs a prior Invoke, and runs only the finalize callback stored most recently.
            finalizeAction.Invoke();
        }
    }
}
