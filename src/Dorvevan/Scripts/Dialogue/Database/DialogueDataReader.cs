/*
 * Reads game values from Dialogue System variables through DialogueLua.GetVariable, each keyed by
 * a DialogueVariableNames constant and converted with AsInt or AsBool.
 * DialogueDataWriter.IncrementTipsShown relies on GetTipsShown to compute the next count.
 */
using PixelCrushers.DialogueSystem;

namespace Vellezo.Dorvevan.Dialogue.Database
{
    /// <summary>
    /// Reads the game values kept in the dialogue database's variables.
    /// </summary>
    public class DialogueDataReader
    {
        /// <summary>
        /// The class holds no state, so each getter queries Lua afresh and sees the latest writes
        /// made through Lua.Run.
        /// </summary>
        public int GetCurrentCampaign()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.CurrentCampaign).AsInt;
        }

        public bool GetHelpStressHighlighted()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.HelpStressHighlighted).AsBool;
        }

        public bool GetSurvivedCarthagoNova()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.SurvivedCarthagoNova).AsBool;
        }

        public bool GetWonWrestle()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.WonWrestle).AsBool;
        }

        public bool GetWonRace()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.WonRace).AsBool;
        }

        public bool GetWonJavelin()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.WonJavelin).AsBool;
        }

        public int GetTipsShown()
        {
            return DialogueLua.GetVariable(DialogueVariableNames.TipsShown).AsInt;
        }
    }
}
