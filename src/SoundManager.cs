/*
 * Publishes itself as Instance on Awake, so the last one awakened wins; PlayClick plays the Click
 * clip once.
 */
using UnityEngine;

namespace MoreGamers.SampleClassLibrary
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;

        public AudioClip Click;

        void Awake()
        {
            Instance = this;
        }

        // Plays through the AudioSource on the same object.
        public void PlayClick()
        {
            GetComponent<AudioSource>().PlayOneShot(Click);
        }
    }
}
