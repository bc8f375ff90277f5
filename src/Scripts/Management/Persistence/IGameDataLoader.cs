using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence
{
    /// <summary>
    /// Loads each part of a saved game into the running game.
    /// </summary>
    public interface IGameDataLoader
    {
        /// <summary>
        /// SavedGameLoadOperator calls the first four before the scene loads and the last two after
        /// it.
        /// </summary>
        void LoadPlayerData(SavedPlayer playerData);
        void LoadInventoryData(SavedInventory inventoryData);
        void LoadDialogueData(SavedGame gameData);
        void LoadDecorationData(SavedDecorationsCase decorationsData);
        void LoadTurnRunnerData(SavedTurnRunner turnRunnerData);
        void LoadBattleData(SavedBattleData battleData);
    }
}
