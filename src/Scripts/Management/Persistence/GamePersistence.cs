using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Decorations.Database;
using Vellezo.Dorvevan.Characters.Decorations.Persistence;
using Vellezo.Dorvevan.Characters.Persistence;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Inventory.Persistence;
using Vellezo.Dorvevan.Management.LevelLoading;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence
{
    /// <summary>
    /// Class that handles both saves and loads of the game. It relies on a Game Serializer for the IOs.
    /// </summary>
    public class GamePersistence : MonoBehaviour, IGamePersistence, IGameDataLoader
    {
        /// <summary>
        /// Game reads and writes go through this serializer, so it decides the file format and
        /// location.
        /// </summary>
        [SerializeField]
        private GameSerializer gameSerializer;
        [SerializeField]
        private LevelLoader levelLoader;
        [SerializeField]
        private SavedGameLoadOperator loadOperator;

        [Space(10)]
        [Header("Common scene saved components")]
        [SerializeField]
        private PlayerCharacter player;

        /// <summary>
        /// At most one field-level persistence and one battle persistence are tracked at a time.
        /// They are null when no such level is running.
        /// </summary>
        private LullPersistence currentLullPersistence;
        private BattlePersistence currentBattlePersistence;
        private IItemsDatabase itemsDb;
        private IDecorationsDatabase decorationsDb;

        private IDialogueDataWrapper dialogueDataWrapper;

        private IDecorationsDatabase DecorationsDb { get => decorationsDb; set => decorationsDb = value; }
        private IItemsDatabase ItemsDb { get => itemsDb; set => itemsDb = value; }

        /// <summary>
        /// Injects the database of all available items in the game.
        /// This is the self-standing database, not the settable database.
        /// </summary>
        /// <param name="itemsDb">Items database with all items.</param>
        public void InitItemsDatabase(IItemsDatabase itemsDb)
        {
            ItemsDb = itemsDb;
        }

        /// <summary>
        /// Injects the database with all decorations.
        /// </summary>
        /// <param name="decorationsDb">Decorations database</param>
        public void InitDecorationsDatabase(IDecorationsDatabase decorationsDb)
        {
            DecorationsDb = decorationsDb;
        }

        /// <summary>
        /// Injects the dialogue retriever.
        /// </summary>
        /// <param name="dialogueDataWrapper"></param>
        public void InitDialogueDataWrapper(IDialogueDataWrapper dialogueDataWrapper)
        {
            this.dialogueDataWrapper = dialogueDataWrapper;
        }

        /// <summary>
        /// Saves the game.
        /// </summary>
        public void Save()
        {
            // The save records the active secondary scene, and Load later loads that scene by
            // name.
            string sceneName = levelLoader.GetActiveSecondaryScene().name;
            SavedPlayer playerData = PlayerDataSaver.SaveData(player);

            var inventorySaver = new InventorySaver(player.Inventory);
            SavedInventory inventoryData = inventorySaver.SaveInventory();

            var decorationsSaver = new DecorationsSaver(player.DecorationsCase);
            SavedDecorationsCase decorationsData = decorationsSaver.SaveDecorations();

            var gameData = new SavedGame(sceneName, playerData, inventoryData, decorationsData);

            // The dialogue wrapper writes its state into gameData, so this has to run before the
            // data is written.
            dialogueDataWrapper.Save(gameData);
            // Turn runner and battle data are added only while a matching persistence is
            // registered. Otherwise those fields stay as the SavedGame constructor left them.
            if (currentLullPersistence != null)
            {
                gameData.TurnRunnerData = currentLullPersistence.GetSaveData();
            }

            if (currentBattlePersistence != null)
            {
                gameData.BattleData = currentBattlePersistence.GetSaveData();
            }

            // Writing comes last so every part above is already in gameData.
            gameSerializer.Write(gameData);
        }

        /// <summary>
        /// Loads the game.
        /// </summary>
        public void Load()
        {
            // This can be null when no save file exists. SetSavedGame gets it either way, and the
            // level is loaded only if it returns true.
            var gameData = RetrieveSavedGame();
            if (loadOperator.SetSavedGame(gameData))
            {
                levelLoader.Load(gameData.SceneName, loadOperator);
            }
        }

        /// <summary>
        /// Returns true if a game save has been prepared.
        /// </summary>
        public bool HasSavedGame => gameSerializer.HasSavedGame;
        
        /// <summary>
        /// Erases the save file.
        /// </summary>
        public void Erase()
        {
            gameSerializer.Erase();
        }

        /// <summary>
        /// Creates a save file, along with the structure around it, if required.
        /// </summary>
        public void CreateSaveStructureIfNotExists()
        {
            gameSerializer.CreateSaveStructureIfNotExists();
        }

        /// <summary>
        /// Resets all to the game start point. Used when it is going to start a new game.
        /// This includes resetting both the player and the dialogue data.
        /// </summary>
        public void Reset()
        {
            player.ResetToGameStart();
            dialogueDataWrapper.Reset();
        }

        /// <summary>
        /// Sets a new current LullPersistence, corresponging to an ongoing field level.
        /// </summary>
        public void RegisterLullPersistence(LullPersistence lullPersistence)
        {
            currentLullPersistence = lullPersistence;
        }

        /// <summary>
        /// Sets a new current BattlePersistence, corresponding to a battle level.
        /// </summary>
        /// <param name="battlePersistence"></param>
        public void RegisterBattlePersistence(BattlePersistence battlePersistence)
        {
            currentBattlePersistence = battlePersistence;
        }

        /// <inheritdoc cref="IGameDataLoader.LoadPlayerData(SavedPlayer)"/>
        public void LoadPlayerData(SavedPlayer playerData)
        {
            PlayerDataLoader.LoadData(player, playerData);
        }

        /// <inheritdoc cref="IGameDataLoader.LoadInventoryData(SavedInventory)"/>
        public void LoadInventoryData(SavedInventory inventoryData)
        {
            var inventoryLoader = new InventoryLoader(player.Inventory, ItemsDb);
            inventoryLoader.LoadInventory(inventoryData);
        }

        /// <inheritdoc cref="IGameDataLoader.LoadDialogueData(SavedGame)"/>
        /// <param name="gameData"></param>
        public void LoadDialogueData(SavedGame gameData)
        {
            dialogueDataWrapper.Load(gameData);
        }

        /// <inheritdoc cref="IGameDataLoader.LoadDecorationData(SavedDecorationsCase)"/>
        /// <param name="decorationsData"></param>
        public void LoadDecorationData(SavedDecorationsCase decorationsData)
        {
            var decorationsLoader = new DecorationsLoader(player.DecorationsCase, DecorationsDb);
            decorationsLoader.LoadDecorations(decorationsData);
        }

        /// <inheritdoc cref="IGameDataLoader.LoadTurnRunnerData(SavedTurnRunner)"/>
        /// <param name="turnRunnerData"></param>
        public void LoadTurnRunnerData(SavedTurnRunner turnRunnerData)
        {
            // Returns without effect when no field level has registered, so turn runner data given
            // before a LullPersistence Awake is dropped.
            if (currentLullPersistence is null) { return; }

            currentLullPersistence.LoadData(turnRunnerData);
        }

        /// <inheritdoc cref="IGameDataLoader.LoadBattleData(SavedBattleData)"/>
        public void LoadBattleData(SavedBattleData battleData)
        {
            // Returns without effect when no battle persistence is registered.
            if (currentBattlePersistence is null) { return; }

            currentBattlePersistence.LoadData(battleData);
        }

        /// <summary>
        /// Unregisters the LullPersistence, marking that no field level is no longer ongoing.
        /// </summary>
        public void UnRegisterLullPersistence()
        {
            // This clears the slot whichever instance registered last.
            currentLullPersistence = null;
        }

        /// <summary>
        /// Unregisters the BattlePersistence, marking that a battle level is no longer ongoing.
        /// </summary>
        public void UnRegisterBattlePersistence()
        {
            currentBattlePersistence = null;
        }

        public Decoration GetDecoration(string decorationId)
        {
            return DecorationsDb.GetDecoration(decorationId);
        }



        private void Awake()
        {
            // Hands this instance to the load operator as its IGameDataLoader, so Awake has to run
            // before Load.
            loadOperator.InitGameDataLoader(this);
        }

        private SavedGame RetrieveSavedGame()
        {
            return gameSerializer.Read();
        }

        private void OnValidate()
        {
            this.ValidateRefAsFromGameManagement(ref levelLoader);
            this.ValidateRefAsFromGameManagement(ref loadOperator);

            this.ValidateRefAsOnGameObject(ref player);
        }
    }
}
