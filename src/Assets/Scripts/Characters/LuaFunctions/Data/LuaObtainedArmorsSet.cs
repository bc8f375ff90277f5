/*
 * Asset that turns a Lua armor identifier into a newly made Armor from the matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions.Data
{
	public class LuaObtainedArmorsSet : ScriptableObject
    {
        [SerializeField]
        private List<LuaObtainedArmorPiece> armorPieces;

		public Armor GetArmor(string luaId)
		{
			// With duplicate ids, the first listed entry wins. An unknown id throws
			// ArgumentOutOfRangeException. Each call makes a new armor.
			if(armorPieces.Any(a => a.LuaId == luaId))
			{
				return armorPieces.Where(a => a.LuaId == luaId).FirstOrDefault()
					.SpecificArmorPiece.MakeArmor();
			}
			throw new ArgumentOutOfRangeException(String.Format("No armor piece with LuaId '{0}' was found", luaId));
		}

		private void OnValidate()
		{
			
		}
    }
}
