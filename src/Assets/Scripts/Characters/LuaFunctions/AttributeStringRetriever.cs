/*
 * Maps a three-letter attribute code used in Lua checks to the matching attribute value of a
 * character.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
	[CreateAssetMenu(fileName = "AttributeNameRetriever", menuName = "Dorvevan/Single/Character/Retrievers/AttributeByName")]
	public class AttributeStringRetriever : ScriptableObject
	{
		public const string STRENGTH = "STR";
		public const string ENDURANCE = "EDR";
		public const string CONSTITUTION = "CON";
		public const string QUICKNESS = "QCK";
		public const string COORDINATION = "CRD";
		public const string CHARISMA = "CHA";
		public const string AWARENESS = "AWA";
		public const string INTELLECT = "INT";

		public int GetAttributeValue(string attrShortName, ICharacter character)
		{
			// The code is uppercased first, so "str" and "Str" both match STRENGTH. A null code
			// throws here, before any case is tested.
			switch (attrShortName.ToUpper())
			{
				case STRENGTH:
					return character.Attributes.Strength;
				case ENDURANCE:
					return character.Attributes.Endurance;
				case CONSTITUTION:
					return character.Attributes.Constitution;
				case QUICKNESS:
					return character.Attributes.Quickness;
				case COORDINATION:
					return character.Attributes.Coordination;
				case CHARISMA:
					return character.Attributes.Charisma;
				case AWARENESS:
					return character.Attributes.Awareness;
				case INTELLECT:
					return character.Attributes.Intellect;
				// Any other code throws instead of returning a value, and the message names the
				// unrecognized code.
				default:
					throw new ArgumentOutOfRangeException(String.Format("Unrecognized Attribute \"{0}\" in LUA check.", attrShortName));
			}
		}
	}
}
