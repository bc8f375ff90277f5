/*
 * Holds the tunable combat AI parameters as one editor-created asset. It bundles references to
 * separate conduct assets with a single discard threshold, and exposes each serialized field
 * through a read-only property, so AI code reads the configuration but cannot reassign it at run
 * time.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(
            fileName = "AISettings",
            menuName = "Dorvevan/Combat/AI/Settings")
    ]
    public class AISettings : ScriptableObject
    {
        /// <summary>
        /// The conduct fields start as null and stay null until an asset is assigned in the
        /// inspector; each getter returns whatever reference is stored.
        /// </summary>
        [SerializeField]
        [Tooltip("AI configuration relative to Recover actions")]
        RecoverConduct recoverConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to respite conduct")]
        RespiteConduct respiteConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to regenerate action actions. These actions are not for humans. For example, a phalanx can regenerate (rally).")]
        RouletteConduct regenerateConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to low risk actions")]
        SimpleConduct cautiousConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to normal actions")]
        ComplexConduct normalConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to high risk actions")]
        ComplexConduct dangerousConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to armor protected opponents")]
        ArmorConduct armorConduct = default;

        [SerializeField]
        [Tooltip("AI configuration relative to the selection of a target among multiple opponents")]
        OpponentChoiceConduct opponentChoiceConduct = default;

        /// <summary>
        /// Space only adds a ten-pixel gap in the inspector, separating the threshold from the
        /// conduct references.
        /// </summary>
        [Space(10)]
        [SerializeField]
        [Tooltip("Any potential action whose weight is less than this proportion of the highest weight, will be discarded")]
        float discardProportionThreshold = default;

        public RecoverConduct RecoverConduct { get => recoverConduct; }

        public RespiteConduct RespiteConduct { get => respiteConduct; }

        public RouletteConduct RegenerateConduct { get => regenerateConduct; }

        public SimpleConduct CautiousConduct { get => cautiousConduct; }

        public ComplexConduct NormalConduct { get => normalConduct; }

        public ComplexConduct DangerousConduct { get => dangerousConduct; }

        public ArmorConduct ArmorConduct { get => armorConduct; }

        public OpponentChoiceConduct OpponentChoiceConduct { get => opponentChoiceConduct; }

        /// <summary>
        /// The threshold is a proportion, not an absolute weight: with a highest weight of 2 and a
        /// threshold of 0.25, weights below 0.5 fall under it.
        /// </summary>
        public float DiscardProportionThreshold { get => discardProportionThreshold; }

        private void OnValidate()
        {
        }
    }
}
