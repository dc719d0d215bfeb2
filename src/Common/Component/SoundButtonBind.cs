/*
 * Serializable pairing of one audio clip with the buttons it is bound to, editable in the Unity
 * inspector.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Common.Component
{
    [Serializable]
    public struct SoundButtonBind
    {
        public AudioClip AudioSource;
        public Button[]  Buttons;
    }
}
