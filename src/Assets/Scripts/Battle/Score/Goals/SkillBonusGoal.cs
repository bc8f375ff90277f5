/*
 * Asset giving the extra skill increase a player gets when the battle score reaches a threshold.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Battle.Score.Goals
{
    [CreateAssetMenu(fileName = "SkillBonusGoal", menuName = "Dorvevan/Score/SkillBonusGoal")]
    public class SkillBonusGoal : ScriptableObject
    {
        [SerializeField] 
        [Tooltip("Skills enhancement bonus in case this goal is met")]
        private int skillBonus;

        [SerializeField] 
        [Tooltip("The player has to reach this score in order to get the bonus")]
        private int scoreGoal;

        public int SkillBonus => skillBonus;

        public int ScoreGoal => scoreGoal;
    }
}
