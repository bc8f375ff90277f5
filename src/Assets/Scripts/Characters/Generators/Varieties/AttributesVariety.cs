/*
 * Editor asset holding one CharacterValueVariety range for each of the eight attributes. It
 * exposes each range read-only through an ICharacterValueVariety property. Rolling happens in the
 * range assets, not here.
 */
using Vellezo.Dorvevan.Characters.Generators.Varieties;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	[CreateAssetMenu(fileName = "AttributesVariety", menuName = "Dorvevan/Character/Randomizer/AttributesVariety")]
	public class AttributesVariety : ScriptableObject, IAttributesVariety
	{
		/// <summary>
		/// Each field references a separate asset, so one range asset can back several attributes.
		/// An unassigned field makes its property return null.
		/// </summary>
		[SerializeField]
		private CharacterValueVariety strength;
		[SerializeField]
		private CharacterValueVariety endurance;
		[SerializeField]
		private CharacterValueVariety constitution;
		[SerializeField]
		private CharacterValueVariety quickness;
		[SerializeField]
		private CharacterValueVariety coordination;
		[SerializeField]
		private CharacterValueVariety charisma;
		[SerializeField]
		private CharacterValueVariety awareness;
		[SerializeField]
		private CharacterValueVariety intellect;

		public ICharacterValueVariety Strength
		{
			get { return strength; }
		}

		public ICharacterValueVariety Endurance
		{
			get { return endurance; }
		}

		public ICharacterValueVariety Constitution
		{
			get { return constitution; }
		}

		public ICharacterValueVariety Quickness
		{
			get { return quickness; }
		}

		public ICharacterValueVariety Coordination
		{
			get { return coordination; }
		}

		public ICharacterValueVariety Charisma
		{
			get { return charisma; }
		}

		public ICharacterValueVariety Awareness
		{
			get { return awareness; }
		}

		public ICharacterValueVariety Intellect
		{
			get { return intellect; }
		}
	}
}
