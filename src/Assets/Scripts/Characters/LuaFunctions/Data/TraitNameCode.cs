/*
 * Serialized pair of a trait identifier and the localization key of its display name, gathered
 * into TraitNamesSet's lookup.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions.Data
{
	[Serializable]
    public class TraitNameCode
    {
		[SerializeField]
		[Tooltip("Trait identifier")]
		private string traitId;
        [SerializeField]
		private string nameLocalizationKey;

		public string TraitId
		{
			get { return traitId; }
		}

		public string NameLocalizationKey
		{
			get { return nameLocalizationKey; }
		}
    }
}
