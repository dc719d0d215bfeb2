/*
 * Applies the MultiTouchEnabled flag to Unity's global multi-touch setting once, at Start.
 */
using UnityEngine;

namespace Common.Component
{
    public class MultiTouchScript : MonoBehaviour
    {
        public bool MultiTouchEnabled;

        private void Start()
        {
            Input.multiTouchEnabled = MultiTouchEnabled;
        }
    }
}
