/*
 * Asset holding the minimum, average and maximum values used for both character attributes and
 * skills, set in the inspector and exposed read-only through ICharacterLimitsSettings.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "CharacterLimitsSettings", menuName = "Dorvevan/Combat/Settings/CharacterLimits")]
    public class CharacterLimitsSettings : ScriptableObject, ICharacterLimitsSettings
    {
        [SerializeField, Header("Attributes and Skills")] private int minValue;
        [SerializeField] private int averageValue;
        [SerializeField] private int maxValue;

        public int MinValue => minValue;
        public int AverageValue => averageValue;
        public int MaxValue => maxValue;
    }
}
