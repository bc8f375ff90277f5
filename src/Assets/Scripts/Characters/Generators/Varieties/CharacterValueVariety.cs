/*
 * Editor asset storing a min/max pair. RollValue draws a new value from it with the shared random
 * generator on every call, while Min and Max report the raw bounds.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	[CreateAssetMenu(fileName = "ValueVariety", menuName = "Dorvevan/Character/Randomizer/ValueVariety")]
	public class CharacterValueVariety : ScriptableObject, ICharacterValueVariety
	{
		[SerializeField]
		private int min;

		[SerializeField]
		private int max;

		public int Min{ get { return min; } }
		public int Max{ get { return max; } }

		public int RollValue()
		{
			return RandomLocator.RandomGenerator.RollInterval(min, max);
		}
	}
}
