/*
 * A Unity asset, creatable from the editor menu, that holds weighted weapon entries. It turns them
 * into proportion values for the EqVariety base and makes a Weapon from a chosen
 * WeaponSpecificData by calling MakeWeapon.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment
{
	[CreateAssetMenu(fileName = "WeaponGroupVariety", menuName = "Dorvevan/Character/Randomizer/Eq/WeaponGroupVariety")]
	public class WeaponEqVariety : EqVariety<WeaponSpecificData, Weapon>
	{
		[SerializeField]
		private List<WeaponSpecificVariety> weapons;

		public IEnumerable<WeaponSpecificVariety> Weapons
		{
			get { return weapons == null ? null : weapons.AsReadOnly(); }
		}

		protected override List<ProportionValue<WeaponSpecificData>> PopulateProportion()
		{
			var proportions = new List<ProportionValue<WeaponSpecificData>>();
			// Adds one proportion per entry, in list order, pairing its ChanceWeight with its
			// weapon data; the list must be set, because iterating null throws.
			foreach (var weapon in weapons)
			{
				proportions.Add(ProportionValue.Create(weapon.ChanceWeight, weapon.Weapon));
			}
			return proportions;
		}

		protected override Weapon CreateItem(WeaponSpecificData chosenItem)
		{
			return chosenItem.MakeWeapon();
		}

		private void OnValidate()
		{
			foreach (var weapon in weapons)
			{

			}
		}
	}
}
