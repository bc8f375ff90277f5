/*
 * Decides, from the character's Quickness, whether a fighter gets a second action in a round or
 * loses its action. The counters behind both rules are kept on the Fighter object. Both rolls go
 * through the in-combat checker against difficulties from Body.MultiActionSetup, and their chances
 * are also written to the debug log. The chance getters return probabilities without rolling or
 * touching counters. The message methods localize a key and insert the performer's name.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Checks
{
    public class MultiActionChecker : ScriptableObject, IMultiActionChecker
    {
        [SerializeField]
        private InCombatChecker checker;

        [Tooltip("Max number of consecutive missed actions, even when Stance is full")]
        [SerializeField]
        private int missedActionLimit;

        [SerializeField]
        private string multiActionSuccessfulMessage;

        [SerializeField]
        private string missedActionMessage;

        [SerializeField]
        private string performerNamePlaceholder;


        /// <summary>
        /// Only a fighter whose counter is 0 may roll, so extra actions can't chain. With counter 0
        /// and a passed check, the counter becomes 1 and the method returns true. The next call
        /// sees 1, resets the counter to 0 and returns false.
        /// </summary>
        public bool AttemptMultiAction(ICharacter character, IRandom random)
        {
            var multiActionSetup = character.Body.MultiActionSetup;

            if (character.Fighter.MultiAttacksInRound == 0)
            {
                Debug.Log("Multi action chance: " + checker.CheckProbability(
                    character.Attributes.Quickness, 
                    multiActionSetup.QuicknessSecondDifficulty, character.Stats));

                if (checker.Check(character.Attributes.Quickness,
                        multiActionSetup.QuicknessSecondDifficulty,
                        character.Stats, random))
                {
                    Debug.Log("Multi action succeeded");
                    ++character.Fighter.MultiAttacksInRound;
                    return true;
                }
            }
                        
            Debug.Log("Multi action failed");
            character.Fighter.MultiAttacksInRound = 0;
            return false;
        }

        /// <summary>
        /// A miss is a failed Quickness check. The roll happens if the fighter has no misses in a
        /// row yet, or if Stance is below its cap and the streak is under missedActionLimit. With
        /// Stance at its cap, only a first miss is possible.
        /// </summary>
        public bool MissesAction(ICharacter character, IRandom random, bool inMultiAction)
        {
            // During a multi action no miss occurs, and the streak counter is left unchanged.
            if (inMultiAction)
            {
                return false;
            }

            var fighter = character.Fighter;
            var multiActionSetup = character.Body.MultiActionSetup;

            if ((!character.Stats.IsAtCapStance() &&
                fighter.ConsecutiveMissedActions < missedActionLimit)
                || fighter.ConsecutiveMissedActions == 0)
            {
                // Each earlier miss lowers the difficulty, which makes another miss less likely:
                // base 12, decrease 3 and two misses in a row give 6.
                int decreasedCheck = fighter.ConsecutiveMissedActions * 
                    multiActionSetup.LessenedDifficultyDecrease;

                Debug.Log("Missing action chance: " +
                    (1 - checker.CheckProbability(character.Attributes.Quickness,
                         multiActionSetup.QuicknessMissActionDifficulty - decreasedCheck,
                        character.Stats)));

                if (!checker.Check(character.Attributes.Quickness,
                    multiActionSetup.QuicknessMissActionDifficulty - decreasedCheck,
                    character.Stats, random))
                {
                    Debug.Log("Action missed");
                    fighter.ConsecutiveMissedActions++;
                    return true;
                }
            }

            // Any action that isn't missed ends the streak, including one where no roll was made.
            fighter.ConsecutiveMissedActions = 0;
            return false;
        }

        public float SecondActionChance(ICharacter character)
        {
            var multiActionSetup = character.Body.MultiActionSetup;

            return checker.CheckProbability(character.Attributes.Quickness,
                    multiActionSetup.QuicknessSecondDifficulty, character.Stats);
        }

        public float MissesActionChance(ICharacter character)
        {
            var multiActionSetup = character.Body.MultiActionSetup;

            // Uses the base difficulty, without the per-streak reduction that MissesAction
            // applies.
            return 1 - checker.CheckProbability(character.Attributes.Quickness,
                    multiActionSetup.QuicknessMissActionDifficulty, character.Stats);
        }

        public string GetLocalizedSuccessfulMessage(string performerName, ILocalizer translator)
        {
            string localized = translator.LocalizeKey(
                multiActionSuccessfulMessage);
            return translator.SetParam(localized, performerNamePlaceholder,
                performerName);
        }

        public string GetLocalizedMissedMessage(string performerName, ILocalizer translator)
        {
            string localized = translator.LocalizeKey(
                missedActionMessage);
            return translator.SetParam(localized, performerNamePlaceholder,
                performerName);
        }

        private void OnValidate()
        {

        }
    }
}
