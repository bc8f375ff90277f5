/*
 * Base class for equipment tables. OverrideEqSlot first rolls overrideChance. Only on success does
 * it ask the subclass for weighted entries, draw one, and have the subclass build the item.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment
{
	public abstract class EqVariety<TSpecific, TConcrete> : ScriptableObject
		where TConcrete : IItem
	{
		[SerializeField]
		[Range(0f, 1f)]
		private float overrideChance;

		public TConcrete OverrideEqSlot()
		{
			IRandom random = RandomLocator.RandomGenerator;
			if (random.Roll(overrideChance))
			{
				var proportions = PopulateProportion();
				var chosenProportion = ProportionValue.ChooseByRandom(proportions, random);
				if(chosenProportion != null){
					return CreateItem(chosenProportion.Value);
				}
			}
			// default(TConcrete) means no override. It is returned when the chance roll fails and
			// when the draw returns null.
			return default(TConcrete);
		}

		protected abstract List<ProportionValue<TSpecific>> PopulateProportion();
		protected abstract TConcrete CreateItem(TSpecific chosenItem);
	}
}
