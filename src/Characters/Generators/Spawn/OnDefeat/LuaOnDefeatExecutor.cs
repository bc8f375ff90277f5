/*
 * Stores a Lua code string and runs it through the Dialogue System's Lua.Run each time Execute is
 * called.
 */
using PixelCrushers.DialogueSystem;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat
{
	public class LuaOnDefeatExecutor : IOnDefeatExecutor
	{
		string luaCode;

		public LuaOnDefeatExecutor (string luaCode)
		{
			this.luaCode = luaCode;
		}

		public void Execute ()
		{
			Lua.Run (luaCode);
		}
	}
}
