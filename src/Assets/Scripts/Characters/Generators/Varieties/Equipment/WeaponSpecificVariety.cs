/*
 * Serialized entry pairing one weapon's data with the weight that WeaponEqVariety passes to
 * ProportionValue when drawing a slot's weapon.
 */
using System;
using Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment
{
	[Serializable]
	public class WeaponSpecificVariety
	{
		[SerializeField]
		private float chanceWeight;
		[SerializeField]
		private WeaponSpecificData weapon;

		public float ChanceWeight
		{
			get { return chanceWeight; }
		}

		public WeaponSpecificData Weapon
		{
			get { return weapon; }
		}
	}
}
