// Stand-in for the Pixel Crushers Dialogue System: PersistentDataManager (only what the game calls).
using System.Globalization;
using System.Text;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public enum DatabaseResetOptions
    {
        RevertToDefault,
        KeepAllLoaded
    }

    public static class PersistentDataManager
    {
        /// <summary>The dialogue variables, as Lua code that sets them again.</summary>
        public static string GetSaveData()
        {
            // Only the Variable table goes into the save data here, unlike the Dialogue System,
            // whose save data also holds the actor, item, location and conversation states.
            var data = new StringBuilder("Variable={");
            foreach (var pair in Lua.Variables.Pairs)
            {
                data.Append('[').Append(Literal(pair.Key)).Append("]=").Append(Literal(pair.Value)).Append(", ");
            }
            return data.Append('}').ToString();
        }

        public static void ApplySaveData(string saveData, DatabaseResetOptions databaseResetOptions)
        {
            DialogueManager.ResetDatabase(databaseResetOptions);
            if (!string.IsNullOrEmpty(saveData))
            {
                Lua.Environment.DoString(saveData);
            }
        }

        private static string Literal(DynValue value)
        {
            switch (value.Type)
            {
                case DataType.Boolean:
                    return value.Boolean ? "true" : "false";
                case DataType.Number:
                    return value.Number.ToString("R", CultureInfo.InvariantCulture);
                case DataType.String:
                    return "\"" + value.String.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
                default:
                    return "nil";
            }
        }
    }
}
