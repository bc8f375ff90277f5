/*
 * Tracks a battle's score and hands out the post-battle rewards. Score added during the battle
 * goes into a total, and only non-hidden score also counts as credits. After the battle, the basic
 * skill increase, the bonus increase and the decoration award run strictly in that order. Each
 * step starts from the previous step's callback, which runs after its alerts finish, and the last
 * step raises Fullfilled. InitScoreMeter must be called before processing, and the meter registers
 * itself with the player for its lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Battle.Score
{
    public class ScoreMeter : MonoBehaviour
    {
        [SerializeField] 
        [Tooltip("Localization key for the text displayed when receiving the basic skill increase after a battle.")]
        private string basicSkillIncreaseText;

        [SerializeField] 
        [Tooltip("Localization key for the text displayed when receiving the bonus skill increase after a battle.")]
        private string bonusSkillIncreaseText;

        [SerializeField] 
        [Tooltip("Skill increase messages producer")]
        private SkillIncreaseMessage skillIncreaseMessage;

        [SerializeField] 
        [Tooltip("Used to select the best armilla for the current player rank")]
        private ArmillaConcession armillaConcession;

        public event EventHandler Fullfilled;

        /// <summary>
        /// Every increment counts toward this total, which is checked against the skill bonus goal.
        /// </summary>
        private int currentScore;

        private int basicSkillIncrease;
        private Goals.SkillBonusGoal skillBonusGoal;

        /// <summary>
        /// Only non-hidden increments count here, and these credits select the decoration.
        /// </summary>
        private int credits;
        private IEnumerable<Goals.DecorationGoal> decorationGoals;

        /// <summary>
        /// If true, the score doesn't count towards credits obtention.
        /// </summary>
        /// <param name="increment"></param>
        /// <param name="isHidden"></param>
        public void AddScore(int increment, bool isHidden)
        {
            // AddScore(10, false) then AddScore(5, true) leaves the score at 15 and credits at 10,
            // so a 15-point bonus goal is met but a 15-credit decoration goal is not.
            currentScore += increment;

            if (!isHidden) {
                credits += increment;
            }
        }

        public void InitScoreMeter(int basicSkillIncrease, Goals.SkillBonusGoal skillBonusGoal, 
            IEnumerable<Goals.DecorationGoal> decorationGoals)
        {
            this.basicSkillIncrease = basicSkillIncrease;
            this.skillBonusGoal = skillBonusGoal;
            this.decorationGoals = decorationGoals;
        }

        /// <summary>
        /// Returns a localized text showing the basic increase. It must have been awarded before.
        /// </summary>
        /// <param name="translator"></param>
        /// <returns></returns>
        public string BasicIncreaseLocalized(ILocalizer translator) => 
            translator.LocalizeKey(basicSkillIncreaseText);
        
        /// <summary>
        /// Returns a localized text showing the bonus increase. It must have been awarded before.
        /// </summary>
        /// <param name="translator"></param>
        /// <returns></returns>
        public string BonusIncreaseLocalized(ILocalizer translator) => 
            translator.LocalizeKey(bonusSkillIncreaseText);
        
        /// <summary>
        /// Processes a set of rewards if appliable, after a battle has ended.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="decorationFeedback"></param>
        public void ProcessAfterBattle(IPlayer player, IDecorationFeedback decorationFeedback,
            ILocalizer translator)
        {
            // Callbacks are built in reverse so each step receives the next one: the basic
            // increase calls the bonus, the bonus calls the decorations, and the decorations end
            // by raising Fullfilled.
            UnityAction processDecorationsCallback = () => 
                ProcessDecorations(player, decorationFeedback, translator);

            UnityAction processBonusIncreaseCallback = () =>
                ProcessBonusSkillIncrease(player, translator, processDecorationsCallback);

            ProcessBasicSkillIncrease(player, translator, processBonusIncreaseCallback);
        }

        public SavedScoreMeter GetSaveData()
        {
            return new SavedScoreMeter(currentScore, credits);
        }

        public void LoadData(SavedScoreMeter savedScoreMeter)
        {
            // A null save leaves the current values, which Awake set to zero.
            if (savedScoreMeter != null) {
                currentScore = savedScoreMeter.Score;
                credits = savedScoreMeter.Credits;
            }
        }
        private void Awake()
        {
            currentScore = 0;
            credits = 0;
            
            // The player is given this meter on Awake and it is cleared on destroy, so scoring is
            // only routed here while the battle object exists.
            PlayerLocator.GetPlayer().RegisterScoreMeter(this);
        }

        private void OnDestroy()
        {
            PlayerLocator.GetPlayer().ClearScoreMeter();
        }
        
        private void ProcessBasicSkillIncrease(IPlayer player, ILocalizer translator, UnityAction onFinishCallback)
        {
            // A zero or negative increase skips the alerts and goes straight to the next step.
            if (basicSkillIncrease > 0) {
                IncreaseSkillAndProduceFeedback(basicSkillIncreaseText, basicSkillIncrease, player, 
                    translator, onFinishCallback);
            } else {
                onFinishCallback();
            }
        }

        private void ProcessBonusSkillIncrease(IPlayer player, ILocalizer translator, UnityAction onFinishCallback)
        {
            Debug.Log($"Current score for this battle: {currentScore}");

            // Both conditions are needed: a goal with zero bonus is skipped even when the score is
            // reached.
            if (skillBonusGoal.SkillBonus > 0 && 
                currentScore >= skillBonusGoal.ScoreGoal) {
                IncreaseSkillAndProduceFeedback(bonusSkillIncreaseText, skillBonusGoal.SkillBonus, player,
                    translator, onFinishCallback);
            } else {
                onFinishCallback();
            }
        }

        private void ProcessDecorations(IPlayer player, IDecorationFeedback decorationFeedback, 
            ILocalizer translator)
        {
            //No assigned decoration means no need to report anything, and then we may just quit
            
            // Select the decoration with the greatest credit score the player meets
            Goals.DecorationGoal decorationGoal = decorationGoals
                .Where(d => d.CreditsGoal <= credits)
                .OrderByDescending(s => s.CreditsGoal).FirstOrDefault();

            if (decorationGoal != null) {

                // The decoration actually given is the one the concession picks for the player's
                // current rank, based on the goal's decoration, and its own Reason is used.
                Decoration armillaDecoration =
                    armillaConcession.PickArmilla(player.Rank.CurrentRank, decorationGoal.Decoration);

                DecorationAssigner assigner = new DecorationAssigner(decorationFeedback);
                assigner.AssignDecoration(player, armillaDecoration, armillaDecoration.Reason, 
                    () => EndOfProcessing());
            } else {
                EndOfProcessing();
            }
        }
        
        /// <summary>
        /// Increases the player's combat skills and dispatches the related alert messages
        /// </summary>
        /// <param name="headerLocKey"></param>
        /// <param name="increase"></param>
        /// <param name="player"></param>
        private void IncreaseSkillAndProduceFeedback(string headerLocKey, int increase, IPlayer player,
            ILocalizer translator, UnityAction onFinishCallback)
        {
            // The same amount is added to all three skills.
            player.Skills.ShortSword += increase;
            player.Skills.Shield += increase;
            player.Skills.Javelin += increase;

            // The localized header comes first, followed by one message per skill in the same
            // order as the increases.
            List<string> abilityMessages = new List<string>
            {
                translator.LocalizeKey(headerLocKey),
                skillIncreaseMessage.ComposeMessageShortSword(increase, translator),
                skillIncreaseMessage.ComposeMessageShield(increase, translator),
                skillIncreaseMessage.ComposeMessageJavelin(increase, translator)
            };

            // The callback runs once the dispatched alerts are done, which is what chains the next
            // reward step.
            AlertDispatcher.Dispatch(abilityMessages, onFinishCallback, 0f);
        }

        private void EndOfProcessing()
        {
            // Event args are passed as null, so handlers should not read them.
            Fullfilled?.Invoke(this, null);
        }

        private void OnValidate() {}
    }
}
