/*
 * Moves dialogue system state into and out of a saved game. Load reverts the database to its
 * defaults and applies the saved data. It then reads flags from the dialogue variables and reports
 * each one that is set to the player's narration reporter. Save stores the dialogue system's save
 * data in the saved game, and Reset resets the database while keeping all loaded data.
 */
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Management.Persistence.Data;
using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Dialogue.Database;

namespace Vellezo.Dorvevan.Dialogue.Persistence
{
    public class DialogueSystemDataWrapper : IDialogueDataWrapper
    {
        // PUBLIC
        public void Load(SavedGame savedGame)
        {
            // Runs before the flag reads so that they see the loaded values rather than those of
            // the previous game.
            PersistentDataManager.ApplySaveData(savedGame.DialogueData, DatabaseResetOptions.RevertToDefault);

            // this in part is a workaround to make usable variables with simple camelCase names in the dialogues
            var dataReader = new DialogueDataReader();
            var managementListener = Vellezo.Dorvevan.Characters.PlayerLocator.GetPlayer().NarrationReporter;
            if (dataReader.GetSurvivedCarthagoNova()) {
                managementListener.OnCarthagoNova();
            }

            if (dataReader.GetWonWrestle()) {
                managementListener.OnWonWrestling();
            }

            if (dataReader.GetWonRace()) {
                managementListener.OnWonFootRace();
            }

            if (dataReader.GetWonJavelin()) {
                managementListener.OnWonJavelinContest();
            }
        }

        public void Reset()
        {
            DialogueManager.ResetDatabase(DatabaseResetOptions.KeepAllLoaded);
        }

        public void Save(SavedGame savedGame)
        {
            savedGame.DialogueData = PersistentDataManager.GetSaveData();
        }       
    }
}
