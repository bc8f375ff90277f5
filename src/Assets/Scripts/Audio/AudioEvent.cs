/*
 * Base asset for sounds that play on a given source with supplied randomness.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Audio
{
    public abstract class AudioEvent : ScriptableObject
    {
        public abstract void Play(AudioSource source, IRandom random);
    }
}
