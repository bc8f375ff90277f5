using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop
{
    /// <summary>
    /// Checks the player's equipment when a trade is closed
    /// </summary>
    [CreateAssetMenu(fileName = "AfterTradeValidator", menuName = "Dorvevan/Lull/Shop/AfterTradeValidator")]
    public class AfterTradeValidator : ScriptableObject
    {
        [SerializeField, Tooltip("Localization key of the alert shown when the player leaves the shop without a weapon")]
        private string noWeaponMessage;

        /// <summary>
        /// Warns the player if he left the shop unarmed
        /// </summary>
        public void AfterShop(IPlayer player, ILocalizer localizer)
        {
            if (!player.Inventory.Weapon.HeldWeapon.IsReal)
            {
                AlertDispatcher.Dispatch(localizer.LocalizeKey(noWeaponMessage));
            }
        }

        private void OnValidate()
        {
        }
    }
}
