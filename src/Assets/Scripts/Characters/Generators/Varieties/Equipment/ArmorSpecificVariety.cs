/*
 * Serialized entry pairing one armor's data with the weight that ArmorEqVariety passes to
 * ProportionValue when drawing a slot's armor.
 */
using System;
using Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment
{
	[Serializable]
	public class ArmorSpecificVariety
	{ 
		[SerializeField]
		private float chanceWeight;
		[SerializeField]
		private ArmorSpecificData armor;

		public float ChanceWeight
		{
			get { return chanceWeight; }
		}

		public ArmorSpecificData Armor
		{
			get { return armor; }
		}
	}
}
