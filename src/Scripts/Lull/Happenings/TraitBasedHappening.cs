/*
 * Happening whose outcome comes from a Lua snippet run through the Dialogue System. The integer
 * the snippet returns is cast to EventOutcome, and RiskHappening maps Bad to the negative
 * narration, Good to the positive one, and anything else to null. The rank requirement and the
 * identifier are exposed so a selector can filter candidates and track which ones were already
 * picked.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Rng;
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "TraitBasedHappening", menuName = "Dorvevan/Happenings/TraitBased")]
    public class TraitBasedHappening : ScriptableObject
    {
        [SerializeField, Tooltip("LUA function that will retrieve the score to evaluate")] [TextArea(2, 10)]
        private string luaEvaluator;
        [Space(10)]
        [SerializeField, Tooltip("Identifier of this trait based happening")] private string tbhId;

        [Space(10)]
        [SerializeField]
        private RankRequirement rank;

        [Space(10)]
        [SerializeField] private Narration positiveNarration;
        [SerializeField] private Narration negativeNarration;

        public RankRequirement Rank => rank;
        public string TbhId => tbhId;

        /// <summary>
        /// Checks luaEvaluator to determine which narration to start by.
        /// </summary>
        /// <returns>The narration based on the outcome of the LUA evaluation. NULL if nothing happened and no narration should take place.</returns>
        public Narration RiskHappening()
        {
            Debug.Log("Evaluating trait based happening...");
            var outcome = EvaluateLua();
            switch (outcome)
            {
                case EventOutcome.Bad:
                    return negativeNarration;
                case EventOutcome.Good:
                    return positiveNarration;
                // Any value that matches neither Bad nor Good, including integers outside the
                // enum, ends here and means that no narration plays.
                default:
                    return null;
            }
        }

        private EventOutcome EvaluateLua()
        {
            // The script's result is read with AsInt and cast straight to the enum, with no range
            // check.
            return (EventOutcome)Lua.Run(luaEvaluator).AsInt;
        }

        private void OnValidate()
        {
        }
    }
}
