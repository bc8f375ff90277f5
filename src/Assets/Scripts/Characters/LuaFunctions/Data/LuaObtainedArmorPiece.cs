/*
 * Serialized entry linking an identifier used in Lua dialogue to the armor data it hands out.
 * LuaObtainedArmorsSet looks entries up by this identifier.
 */
using System;
using Vellezo.Dorvevan.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions.Data
{
	[Serializable]
	public class LuaObtainedArmorPiece
    {
		[SerializeField]
		[Tooltip("This specific armor piece id in Lua. " +
				"If this value is changed, it's occurrences in the Dialogue must be changed, too.")]
        private string luaId;
		[SerializeField]
		[Tooltip("This specific armor piece data")]
        private ArmorSpecificData specificArmorPiece;

		public string LuaId
		{
			get { return luaId; }
		}

		public ArmorSpecificData SpecificArmorPiece
		{
			get { return specificArmorPiece; }
		}
	}
}
