using Vellezo.Dorvevan.Battle.Equipment;
using Vellezo.Dorvevan.Characters.LuaFunctions;
using Vellezo.Dorvevan.Inventory.UI;
using PixelCrushers;
using UnityEngine;

namespace Vellezo.Dorvevan.Battle
{
    /// <summary>
    /// It connects the Battle board choice with the ScoreMeter and the LockEquipmentController from the UI
    /// It also applies the last configurable data written in the BattleInitializer that couldn't be injected through
    /// prefab serialization.
    /// </summary>
    public class BattleInitGateway : MonoBehaviour
    {
        [SerializeField]
        private BattleBoardChoice boardChoice;
        [SerializeField]
        private Score.ScoreMeter scoreMeter;
        
        [SerializeField]
        [Tooltip("The controller used to regulate the lock/unlock equipment change during battles")]
        private LockEquipmentController lockEqController;

        [SerializeField]
        [Tooltip("LocalizeUI attached to the title text of this battle")]
        private LocalizeUI titleLocalizeUI;

        public void InitConfigurableData(IBattleInitData initData,
            LuaBattleHelper luaBattlePhase)
        {
            // Until this runs, the board's Continue button does nothing, because it has no
            // narration hub.
            boardChoice.InitBoardChoice(initData.BattleHub, initData.NextLull);

            scoreMeter.InitScoreMeter(initData.BattleSkillPrize, initData.SkillBonusGoal, 
                initData.DecorationGoals);

            // The title field holds a localization key. UpdateText applies the new key to the
            // label now.
            titleLocalizeUI.SetFieldName(initData.BattleTitleLocKey);
            titleLocalizeUI.UpdateText();
            
            luaBattlePhase.InitBoard(boardChoice);

            // Equipment locking follows the battle phases listed in the init data, and each check
            // reads the current phase from Lua.
            IEqLockChooser chooser =  new BattlePhaseEqLockChooser(initData.EqUnlockedBattlePhases);

            lockEqController.InitEqLockChooser(chooser);
        }

        private void OnValidate() {}
    }
}
