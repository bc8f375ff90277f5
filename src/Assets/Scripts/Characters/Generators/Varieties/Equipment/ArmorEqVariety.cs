/*
 * A Unity asset, creatable from the editor menu, that holds weighted armor entries. It turns them
 * into proportion values for the EqVariety base and makes an Armor from a chosen ArmorSpecificData
 * by calling MakeArmor.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment
{
	[CreateAssetMenu(fileName = "ArmorGroupVariety", menuName = "Dorvevan/Character/Randomizer/Eq/ArmorGroupVariety")]
	public class ArmorEqVariety : EqVariety<ArmorSpecificData, Armor>
	{
		[SerializeField]
		private List<ArmorSpecificVariety> armors;

		public IEnumerable<ArmorSpecificVariety> Armors
		{
			// Returns null when no list is set; otherwise returns a read-only wrapper, so callers
			// cannot add or remove entries.
			get { return armors == null ? null : armors.AsReadOnly(); }
		}

		protected override List<ProportionValue<ArmorSpecificData>> PopulateProportion()
		{
			var proportions = new List<ProportionValue<ArmorSpecificData>>();
			foreach (var armor in armors)
			{
				proportions.Add(ProportionValue.Create(armor.ChanceWeight, armor.Armor));
			}
			return proportions;
		}

		protected override Armor CreateItem(ArmorSpecificData chosenItem)
		{
			return chosenItem.MakeArmor();
		}

		private void OnValidate()
		{
			foreach (var armor in armors)
			{

			}
		}
	}
}
