/*
 * Asset holding a success and a failure audio event; the fields are protected and OnValidate is
 * virtual so that subclasses can reach and extend them.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sfx
{
    [CreateAssetMenu(fileName = "BasicSoundEffects", menuName = "Dorvevan/Audio/EffectSet/Basic")]
    public class BasicEffectSet : ScriptableObject
    {
        [SerializeField] protected AudioEvent success;
        [SerializeField] protected AudioEvent failure;

        public AudioEvent Success => success;
        public AudioEvent Failure => failure;

        protected virtual void OnValidate()
        {
        }
    }
}
