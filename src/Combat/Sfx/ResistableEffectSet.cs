/*
 * Adds a third audio event, for a resisted outcome, to the basic success and failure sounds; its
 * OnValidate override defers to the base.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sfx
{
    [CreateAssetMenu(fileName = "ResistableSoundEffects", menuName = "Dorvevan/Audio/EffectSet/Resistable")]
    public class ResistableEffectSet : BasicEffectSet
    {
        [SerializeField] private AudioEvent resisted;

        public AudioEvent Resisted => resisted;

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
