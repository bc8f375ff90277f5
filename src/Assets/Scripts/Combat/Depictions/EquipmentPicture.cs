/*
 * Shows a character's worn equipment as five UI images. LoadEq fills all five from a
 * CharInventory, and ShieldChanged refreshes only the shield image when the shield slot changes.
 * Each setter passes the item's icon, or null for an empty slot, to SetSprite. SetSprite swaps in
 * the matching EmptySlotHolder placeholder whenever that sprite is null.
 */
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Depictions
{
	public class EquipmentPicture : MonoBehaviour
	{
		[SerializeField]
		private Image helmet;
		[SerializeField]
		private Image armor;
		[SerializeField]
		private Image leggings;
		[SerializeField]
		private Image weapon;
		[SerializeField]
		private Image shield;
		[Space(10)]
		[SerializeField]
		private EmptySlotHolder emptySprites;

		
		public void LoadEq(CharInventory inv)
		{
			SetIconForArmor(helmet, inv.Helmet, emptySprites.EmptyHelmet);
			SetIconForArmor(armor, inv.Armor, emptySprites.EmptyArmor);
			SetIconForArmor(leggings, inv.Leggings, emptySprites.EmptyLeggings);
			// Unlike the armor slots and the shield, the held weapon is not checked for null. Its
			// Icon() result alone decides whether the empty-weapon placeholder is shown.
			SetIconForWeapon(inv.Weapon.HeldWeapon);
			SetIconForShield(inv.Shield.HeldShield);
		}

		/// <summary>
		/// Called from FighterPicture's shield-slot event handler. A null shield resets the image
		/// to the empty-shield placeholder.
		/// </summary>
		public void ShieldChanged(Shield newShield)
        {
			SetSprite(shield, newShield == default? null : newShield.Icon(),
				emptySprites.EmptyShield);
        }

        private void SetIconForArmor(Image icon, ArmorSlot slot, Sprite emptyPlaceholder)
        {
			var armor = slot.WornItem;

			SetSprite(icon, armor == default ? null : armor.Icon(),
				emptyPlaceholder);
        }

		private void SetIconForWeapon(Equipment.Weapons.IWeapon heldWeapon)
        {
			SetSprite(weapon, heldWeapon.Icon(),
				emptySprites.EmptyWeapon);
        }

		private void SetIconForShield(Shield heldShield)
        {
			SetSprite(shield, heldShield == default ? null : heldShield.Icon(),
				emptySprites.EmptyShield);
        }

        private void SetSprite(Image icon, Sprite spriteToSet, Sprite emptyPlaceholder)
        {
			// Every image update goes through this method, so a null sprite always becomes the
			// slot's placeholder.
			icon.sprite = spriteToSet ?? emptyPlaceholder;
		}

		private void OnValidate()
        {
		}
	}
}
