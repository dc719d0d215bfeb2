/*
 * Plays one of ten inspector-assigned clips through a single AudioSource, with one parameterless
 * public method per slot. PlayOneShot lets several clips overlap on the same source.
 */
using UnityEngine;
using Zenject;

namespace Common.Component
{
    public class PlayAudioScript : MonoInstaller
    {
        private const int AudioClipCount = 10;

        [SerializeField]
        private AudioSource audioSource;

        /// <summary>
        /// Defaults to AudioClipCount slots. PlaySound1 to PlaySound10 read indices 0 to 9, so a
        /// shorter array assigned in the inspector makes the later methods throw
        /// IndexOutOfRangeException.
        /// </summary>
        [SerializeField]
        private AudioClip[] AudioClips = new AudioClip[AudioClipCount];

        public void PlaySound1()
        {
            this.audioSource.PlayOneShot(this.AudioClips[0]);
        }
        public void PlaySound2()
        {
            this.audioSource.PlayOneShot(this.AudioClips[1]);
        }
        public void PlaySound3()
        {
            this.audioSource.PlayOneShot(this.AudioClips[2]);
        }
        public void PlaySound4()
        {
            this.audioSource.PlayOneShot(this.AudioClips[3]);
        }
        public void PlaySound5()
        {
            this.audioSource.PlayOneShot(this.AudioClips[4]);
        }
        public void PlaySound6()
        {
            this.audioSource.PlayOneShot(this.AudioClips[5]);
        }
        public void PlaySound7()
        {
            this.audioSource.PlayOneShot(this.AudioClips[6]);
        }
        public void PlaySound8()
        {
            this.audioSource.PlayOneShot(this.AudioClips[7]);
        }
        public void PlaySound9()
        {
            this.audioSource.PlayOneShot(this.AudioClips[8]);
        }
        public void PlaySound10()
        {
            this.audioSource.PlayOneShot(this.AudioClips[9]);
        }
    }
}
