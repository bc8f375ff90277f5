/*
 * Applies a weapon enhancement by wielding a weapon made from the current selection and removing
 * the previously held weapon from the stash. Its data class adds serialized weapon-specific
 * settings to equipment enhancement data.
 */
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
	public class WeaponEnhancementContainer : IEnhancementApplier
	{
		private WeaponEnhancement enhancement;

		public WeaponEnhancementContainer(WeaponEnhancementData defaultWeapon, IEnhancementPointsTracker pointsTracker)
		{
			this.enhancement = new WeaponEnhancement (defaultWeapon, pointsTracker);
		}

		public WeaponEnhancement Enhancement {
			get {
				return enhancement;
			}
		}

		public void ApplyEnhancement (IPlayer player)
		{
			// Captured before wielding, so the removal below targets the weapon held on entry
			// rather than the new one.
			IWeapon heldWeapon = player.Inventory.Weapon.HeldWeapon;

			IWeapon playerStartingWeapon = enhancement.WeaponSelected.MakeWeapon ();
			player.Inventory.WieldWeapon (playerStartingWeapon);
			player.Inventory.Weapon.Stash.RemoveItem (heldWeapon);
		}
	}

	public class WeaponEnhancementData : EquipmentEnhancementData
	{
		[SerializeField]
		private WeaponSpecificData weaponSpecificData;

		public WeaponSpecificData WeaponSpecificData {
			get {
				return weaponSpecificData;
			}
		}

		protected override void OnValidate ()
		{
			base.OnValidate ();
		}
	}
}
