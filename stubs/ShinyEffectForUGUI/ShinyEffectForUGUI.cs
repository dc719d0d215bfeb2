// Stand-in for ShinyEffectForUGUI (a UI shine effect): only whether its shine loop plays.
using UnityEngine;

namespace Plugins.ShinyEffectForUGUI
{
    public class ShinyEffectForUGUI : MonoBehaviour
    {
        // For tests: a loop started by PlayLoop and not stopped since.
        public bool IsPlaying { get; private set; }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void PlayLoop(float duration, float loopDelay, float delay, AnimatorUpdateMode updateMode)
        {
            IsPlaying = true;
        }
    }
}
