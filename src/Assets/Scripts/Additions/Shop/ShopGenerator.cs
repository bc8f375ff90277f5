using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Generators.Whole;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop {

	/// <summary>
	/// Generates the items on sale after a search in the shop
	/// </summary>
	[CreateAssetMenu(fileName = "ShopGenerator", menuName = "Dorvevan/Lull/Shop/ShopGenerator")]
	public class ShopGenerator : ScriptableObject
	{
		[SerializeField, Tooltip("Weapons that can be found, with their chance weight")]
		private List<WeightedWeaponGenerator> weaponGenerators;
		[SerializeField, Tooltip("Armors that can be found, with their chance weight")]
		private List<WeightedArmorGenerator> armorGenerators;

		[SerializeField, Space(10f), Tooltip("Minimum number of items found by a search")]
		private int minItems;
		[SerializeField, Tooltip("Maximum number of items found by a search")]
		private int maxItems;

		[SerializeField, Space(10f), Tooltip("Set of labels to display information on a weapon")]
		private WeaponDetailsLabelSet weaponDetailsLabelSet;
		[SerializeField, Tooltip("Set of labels to display information on an armor")]
		private ArmorDetailsLabelSet armorDetailsLabelSet;

		/// <summary>
		/// Replaces the shop items with newly found ones
		/// </summary>
		/// <param name="shopItems">Items on sale</param>
		public void GenerateShop(ICollection<IItemWrapper> shopItems)
		{
			IRandom random = RandomLocator.RandomGenerator;
			var itemMakers = new List<ProportionValue<Func<IItemWrapper>>>();
			foreach (var generator in weaponGenerators)
			{
				itemMakers.Add(ProportionValue.Create<Func<IItemWrapper>>(generator.Weight, () => MakeWeapon(generator.Value, random)));
			}
			foreach (var generator in armorGenerators)
			{
				itemMakers.Add(ProportionValue.Create<Func<IItemWrapper>>(generator.Weight, () => MakeArmor(generator.Value, random)));
			}

			shopItems.Clear();
			int itemsNumber = random.RollInterval(minItems, maxItems);
			for (int i = 0; i < itemsNumber; i++)
			{
				var itemMaker = ProportionValue.ChooseByRandom(itemMakers, random);
				if (itemMaker != null)
				{
					shopItems.Add(itemMaker.Value());
				}
			}
		}

		private IItemWrapper MakeWeapon(WeaponGenerator generator, IRandom random)
		{
			var weapon = generator.GenerateWeaponMod(random);
			return new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, weaponDetailsLabelSet));
		}

		private IItemWrapper MakeArmor(ArmorGenerator generator, IRandom random)
		{
			var armor = generator.GenerateArmorMod(random);
			return new ArmorWrapper(armor, new ArmorDetailsWriter(armor, armorDetailsLabelSet));
		}

		private void OnValidate()
		{
#if UNITY_EDITOR
			if (minItems > maxItems)
			{
				Debug.LogError("Minimum items can't be above maximum items");
			}
#endif
		}
	}
}
