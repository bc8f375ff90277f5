/*
 * Read-only data describing a battle: hub narration, title localization key, next lull, skill
 * prize, skill and decoration goals, and listed phases.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Battle.Score.Goals;
using Vellezo.Dorvevan.Dialogue;

namespace Vellezo.Dorvevan.Battle
{
    public interface IBattleInitData
    {
        Narration BattleHub { get; }
        string BattleTitleLocKey { get; }
        string NextLull { get; }
        int BattleSkillPrize { get; }
        SkillBonusGoal SkillBonusGoal { get; }
        DecorationGoal[] DecorationGoals { get; }
        List<int> EqUnlockedBattlePhases { get; }
    }
}
