/*
 * Root object of a saved game. It gathers the scene name, player, inventory, decorations,
 * turn-runner state, battle data and a dialogue string. The constructor fills only the scene,
 * player, inventory and decorations, which are read-only afterwards. Turn runner, battle data and
 * dialogue have public setters and are null after construction until a caller assigns them, so
 * readers must allow for them to be missing.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedGame
    {
        [SerializeField] private string sceneName;
        [SerializeField] private SavedPlayer savedPlayer;
        [SerializeField] private SavedInventory playerInventory;
        [SerializeField] private SavedDecorationsCase decorationsCase;
        [SerializeField] private SavedTurnRunner turnRunnerData;
        [SerializeField] private SavedBattleData battleData;
        /// <summary>
        /// Kept as an uninterpreted string; this class does not parse its contents.
        /// </summary>
        [SerializeField] private string dialogueData;

        public SavedGame(string sceneName, SavedPlayer savedPlayer, SavedInventory playerInventory,
            SavedDecorationsCase decorationsCase)
        {
            // Each assignment just stores its argument, so the order of these steps has no effect.
            SceneName = sceneName;
            SavedPlayer = savedPlayer;
            DecorationsCase = decorationsCase;
            PlayerInventory = playerInventory;
        }

        public string SceneName
        {
            get => sceneName;
            private set => sceneName = value;
        }

        public SavedPlayer SavedPlayer
        {
            get => savedPlayer;
            private set => savedPlayer = value;
        }

        public SavedInventory PlayerInventory
        {
            get => playerInventory;
            private set => playerInventory = value;
        }

        public SavedDecorationsCase DecorationsCase
        {
            get => decorationsCase;
            private set => decorationsCase = value;
        }

        /// <summary>
        /// The public setter is the only way to supply this value, because the constructor does not
        /// take it.
        /// </summary>
        public SavedTurnRunner TurnRunnerData
        {
            get => turnRunnerData;
            set => turnRunnerData = value;
        }

        public SavedBattleData BattleData
        {
            get => battleData;
            set => battleData = value;
        }

        /// <summary>
        /// Like the turn runner and battle data, this is filled after construction through its
        /// public setter.
        /// </summary>
        public string DialogueData
        {
            get => dialogueData;
            set => dialogueData = value;
        }
    }
}
