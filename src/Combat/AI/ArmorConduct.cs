/*
 * Editor-created asset holding one value, clamped to 0–1 in the inspector: the largest armor-based
 * cut to an action's weight, exposed read-only to AI code.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(
            fileName = "ArmorConduct",
            menuName = "Dorvevan/Combat/AI/ArmorConduct")
    ]
    public class ArmorConduct : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The weight of an action will be reduced, at most, by this amount multiplied by itself if the target is fully protected by armor")]
        [Range(0f, 1f)]
        float maxArmorReduction = default;

        public float MaxArmorReduction { get => maxArmorReduction; }
    }
}
