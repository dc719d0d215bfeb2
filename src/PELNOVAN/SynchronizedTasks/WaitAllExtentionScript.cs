/*
 * Counts the outstanding listeners of evt: each calls the first callback to join and the second
 * when done, and OnFinished fires when the count falls back to zero.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PELNOVAN.SynchronizedTasks
{
    public class WaitAllExtentionScript : MonoBehaviour
    {
        [SerializeField]
        private UnityEventInitAndFinish evt;

        [SerializeField]
        private UnityEvent OnFinished;


        private int counter;

        public void WaitAll()
        {
            evt.Invoke(
                () => { counter++; },
                () =>
                {
                    counter--;
                    // For example, two joins make the count 2, and the second finish brings it to
                    // 0 and fires OnFinished.
                    if (counter == 0)
                    {
                        OnFinished.Invoke();
                    }
                }
            );
        }
    }
}
