/*
 * Writes dialogue variables by running Lua assignments built from a variable name and a raw Lua
 * value.
 */
using PixelCrushers.DialogueSystem;

namespace Vellezo.Dorvevan.Dialogue.Database
{
    /// <summary>
    /// Writes game values into the dialogue database's variables.
    /// </summary>
    public class DialogueDataWriter
    {
        public void SetHelpStressHighlighted()
        {
            SetVariable(DialogueVariableNames.HelpStressHighlighted, "true");
        }

        public void IncrementTipsShown(DialogueDataReader reader)
        {
            SetVariable(DialogueVariableNames.TipsShown, (reader.GetTipsShown() + 1).ToString());
        }

        /// <summary>
        /// The luaValue is inserted unquoted as Lua source, so "true" stays a boolean; for example,
        /// a tips count of 4 runs Variable["TipsShown"] = 5.
        /// </summary>
        private void SetVariable(string variable, string luaValue)
        {
            Lua.Run("Variable[\"" + variable + "\"] = " + luaValue);
        }
    }
}
