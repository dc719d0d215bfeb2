/*
 * Sets Unity's target frame rate to 60 when the component's Start runs.
 */
using UnityEngine;

namespace Common.Framerate
{
    public class SixtyFpsScript : MonoBehaviour
    {
        private void Start()
        {
            Application.targetFrameRate = 60;
        }
    }
}
