/*
 * Ends the current combat section, first processing opponents that count as wounded at the
 * interruption. If no opponent qualifies, the end callback runs at once. Otherwise the UI is asked
 * to highlight the wounded, with AfterHighlight as its callback. Each qualifying opponent is then
 * passed to its own defeat processor with the current player and a null feedback object. The
 * section ends when the highlight callback arrives.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Dorvevan.Combat.Sync
{
    public class WoundedOnInterruptionSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;
        private IGainDivisorSettings gainDivisorSettings;
        private CombatFiguresCounter figuresCounter;
        private ICollection<ICharacter> opponents;

        private Action endCurrentCombatSection;

        public WoundedOnInterruptionSynchronizer(
            CombatUI combatUI,
            ICollection<ICharacter> opponents,
            IGainDivisorSettings gainDivisorSettings,
            Action endCurrentCombatSection
        )
        {
            this.combatUI = combatUI;
            this.gainDivisorSettings = gainDivisorSettings;
            this.opponents = opponents;
            this.endCurrentCombatSection = endCurrentCombatSection;
        }

        public void SyncedOperation()
        {
            // Shared by the Any check and the Where filter, so both use the same wounded test; it
            // is evaluated for each opponent in each pass.
            Func<ICharacter, bool> opponentIsWounded = (ICharacter o) =>
            {
                return o.Fighter.QualifiesWoundedCombatInterrupted();
            };

            if (!opponents.Any(opponentIsWounded))
            {
                endCurrentCombatSection();
                return;
            }

            // Ending the section is left to this callback rather than done after the loop below.
            combatUI.HighlightWoundedBeforeCombatInterrupt(AfterHighlight);

            IPlayer player = PlayerLocator.GetPlayer();
            foreach (ICharacter opponent in opponents.Where(opponentIsWounded))
            {
                opponent.DefeatByPlayerProcessor.ProcessWounded(
                    player,
                    opponent.CharName,
                    new NullDefeatedByPlayerFeedback(),
                    gainDivisorSettings
                );
            }
        }

        private void AfterHighlight()
        {
            endCurrentCombatSection();
        }
    }
}
