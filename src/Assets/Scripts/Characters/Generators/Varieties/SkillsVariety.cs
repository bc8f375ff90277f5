/*
 * Editor asset holding one CharacterValueVariety range for each of the seven weapon and combat
 * skills. It exposes each range read-only through an ICharacterValueVariety property. Rolling
 * happens in the range assets, not here.
 */
using Vellezo.Dorvevan.Characters.Generators.Varieties;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Varieties
{
	[CreateAssetMenu(fileName = "SkillsVariety", menuName = "Dorvevan/Character/Randomizer/SkillsVariety")]
	public class SkillsVariety : ScriptableObject, ISkillsVariety
	{
		/// <summary>
		/// Each field references a separate asset, so one range asset can back several skills. An
		/// unassigned field makes its property return null.
		/// </summary>
		[SerializeField]
		private CharacterValueVariety shortSword;
		[SerializeField]
		private CharacterValueVariety longSword;
		[SerializeField]
		private CharacterValueVariety polearm;
		[SerializeField]
		private CharacterValueVariety axeMace;
		[SerializeField]
		private CharacterValueVariety javelin;
		[SerializeField]
		private CharacterValueVariety shield;
		[SerializeField]
		private CharacterValueVariety unarmed;

		public ICharacterValueVariety ShortSword
		{
			get { return shortSword; }
		}

		public ICharacterValueVariety LongSword
		{
			get { return longSword; }
		}

		public ICharacterValueVariety Polearm
		{
			get { return polearm; }
		}

		public ICharacterValueVariety AxeMace
		{
			get { return axeMace; }
		}

		public ICharacterValueVariety Javelin
		{
			get { return javelin; }
		}

		public ICharacterValueVariety Shield
		{
			get { return shield; }
		}

		public ICharacterValueVariety Unarmed
		{
			get { return unarmed; }
		}
	}
}
