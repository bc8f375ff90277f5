/*
 * Decides whether equipment changes are unlocked by checking if the current Lua BattlePhase value
 * is in the configured list.
 */
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Dorvevan.Battle.Equipment
{
    public class BattlePhaseEqLockChooser : IEqLockChooser
    {
        public BattlePhaseEqLockChooser(List<int> battlePhasesWhiteList)
        {
            this.battlePhasesWhiteList = battlePhasesWhiteList;
        }

        private List<int> battlePhasesWhiteList;

        public bool IsUnlockRequired()
        {
            // The variable is read on every call, and a null list means no unlocking.
            return battlePhasesWhiteList?.Contains(DialogueLua.GetVariable("BattlePhase").AsInt) ?? false;
        }
    }
}
