/*
 * Holds inspector-assigned SoundButtonBind entries and has no behaviour of its own.
 */
using UnityEngine;

namespace Common.Component
{
    public class SoundManagerScript : MonoBehaviour
    {
        public SoundButtonBind[] SfxBindings;
    }
}
