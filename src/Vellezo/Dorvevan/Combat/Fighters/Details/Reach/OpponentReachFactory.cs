/*
 * Builds an OpponentReach for one opponent. It reads both characters' held weapons and penalty
 * flags, passes them to a shared comparer, and pairs the result with the opponent's localized name
 * and reach.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public class OpponentReachFactory
    {
        private OpponentReachComparer comparer;

        public OpponentReachFactory()
        {
            this.comparer = new OpponentReachComparer();
        }

        public OpponentReach MakeOpponentReach(ICharacter currentCharacter, ICharacter opponent)
        {
            IWeapon currentWeapon = currentCharacter.Inventory.Weapon.HeldWeapon;
            IWeapon opponentWeapon = opponent.Inventory.Weapon.HeldWeapon;

            // The current character's penalty flag goes first and the opponent's second; swapping
            // them would deny the wrong side.
            ReachComparison comparison = comparer.CompareReach(currentWeapon, opponentWeapon,
                currentCharacter.Fighter.IsUnderEnclosedExemptPenalty,
                opponent.Fighter.IsUnderEnclosedExemptPenalty);
            string opponentName = opponent.GetLocalizedCharName(TranslationLocator.Translator);
            int opponentReach = opponentWeapon.Reach;

            return new OpponentReach(opponentName, opponentReach, comparison);
        }
    }
}
