/*
 * Asks the engine for a 60 frames-per-second target when the component starts.
 */
using UnityEngine;

namespace Common.Component
{
    public class FpsScript : MonoBehaviour
    {
        private void Start()
        {
            Application.targetFrameRate = 60;
        }
    }
}
