/*
 * An inspector-edited asset that holds Lua code and wraps it in a new LuaOnDefeatExecutor each
 * time one is requested.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat
{
	[CreateAssetMenu(menuName = "Dorvevan/Character/OnDefeatExecutor/Factory", fileName ="LuaOnDefeatExecutorFactory")]
	public class LuaOnDefeatExecutorFactory : OnDefeatExecutorFactory
	{
		[SerializeField]
		private string luaCode;

		/// <summary>
		/// Each call returns a separate executor, built from the luaCode value the asset holds at
		/// the moment of the call.
		/// </summary>
		public override IOnDefeatExecutor MakeOnDefeatExecutor ()
		{
			return new LuaOnDefeatExecutor (luaCode);
		}

		void OnValidate ()
		{
		}
	}
}
