/*
 * Asset holding the placeholder sprites shown for each empty equipment slot: helmet, armor,
 * leggings, weapon and shield. EquipmentPicture falls back to these sprites whenever a slot yields
 * no icon.
 */
using Vellezo.Dorvevan.Inventory.Slots;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Depictions
{
    public class EmptySlotHolder : ScriptableObject
    {
		[SerializeField]
		private Sprite emptyHelmet;
		[SerializeField]
		private Sprite emptyArmor;
		[SerializeField]
		private Sprite emptyLeggings;
		[SerializeField]
		private Sprite emptyWeapon;
		[SerializeField]
		private Sprite emptyShield;

		/// <summary>
		/// These properties are read-only views of the values assigned in the inspector. An
		/// unassigned sprite comes back null.
		/// </summary>
		public Sprite EmptyHelmet => emptyHelmet;

		public Sprite EmptyArmor => emptyArmor;

		public Sprite EmptyLeggings => emptyLeggings;

		public Sprite EmptyWeapon => emptyWeapon;

		public Sprite EmptyShield => emptyShield;

		private void OnValidate()
        {
		}
	}
}
