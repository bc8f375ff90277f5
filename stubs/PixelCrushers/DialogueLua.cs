// Stand-in for the Pixel Crushers Dialogue System: DialogueLua (only what the game calls).
namespace PixelCrushers.DialogueSystem
{
    public static class DialogueLua
    {
        /// <summary>The value of a dialogue variable (the Lua table Variable).</summary>
        public static Lua.Result GetVariable(string variable)
        {
            return new Lua.Result(Lua.Variables.Get(variable));
        }
    }
}
