/*
 * Asset mapping trait identifiers to name localization keys through a dictionary rebuilt in
 * OnEnable from the serialized list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions.Data
{
	public class TraitNamesSet : ScriptableObject
	{
        [Tooltip("Full set of trait name localization keys and identifiers")]
        [SerializeField]
		private List<TraitNameCode> traitNames;

		/// <summary>
		/// Not serialized, so it stays null until OnEnable builds it.
		/// </summary>
		[System.NonSerialized]
        private Dictionary<string, string> fastSearchTraitNames;

		private void OnEnable()
		{
			fastSearchTraitNames = new Dictionary<string, string>();
			foreach (var traitNameCode in traitNames)
			{
				// When ids are duplicated, the first entry's key is kept.
				if(!fastSearchTraitNames.ContainsKey(traitNameCode.TraitId)){
					fastSearchTraitNames.Add(traitNameCode.TraitId, traitNameCode.NameLocalizationKey);
				}
			}
		}

		public string GetTraitLocalizationKey(string traitId)
		{
			// An unknown id throws KeyNotFoundException from the dictionary indexer.
			return fastSearchTraitNames[traitId];
		}
	}
}
