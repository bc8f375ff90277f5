using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    /// <summary>
    /// This class contains all the information that will later be shown on the Hall of Fame interface. It comes
    /// from a SavedGame.
    /// 
    /// Important information to take into account in regards of fields that serialize Lists of other structures:
    /// 
    /// Deserializing is done with the JsonUtility class provided by Unity, which doesn't de-serialize IEnumerable-derived fields
    /// in structures that aren't marked as Serializable. Furthermore, these fields are created before being serialized,
    /// and never re-instantiated, meaning that nested fields are not recoverable to their default instance.
    /// Hence, some children objects will always need to instantiate certain Lists in their parameterless constructors
    /// to add to the parent objects the same robustness we give to plain fields.
    /// </summary>
    [Serializable]
    public class HallOfFameEntry
    {
        /// <summary>
        /// Private fields carry SerializeField so JsonUtility writes and reads them. The properties
        /// below only wrap these fields.
        /// </summary>
        [SerializeField]
        string playerName;

        [SerializeField]
        int rank;

        [SerializeField]
        SavedDecorationsCase decorationsCase;

        // this is not gameplay data, but it's not part of battlemanagement
        // either, so it must be somewhere in this structure... temporary fix
        [SerializeField]
        List<SavedVanquishedEnemy> defeatedEnemies;

        [SerializeField]
        List<SavedVanquishedEnemy> sharedDefeatedEnemies;

        [SerializeField]
        List<SavedVanquishedEnemy> woundedDefeatedEnemies;

        [SerializeField]
        HallOfFameEntryScoreTable scoreComponents;

        [SerializeField]
        int virtue;

        [SerializeField]
        SavedGameOverReason gameOverReason;

        [SerializeField]
        string gameOverDescription;

        [SerializeField]
        long timestamp;

        [SerializeField]
        string gameVersion;

        [SerializeField]
        string scrt;

        /// <summary>
        /// The constructor stamps the creation time and build version itself. The game-over reason
        /// and description are set separately through SetGameOverType.
        /// </summary>
        public HallOfFameEntry(string playerName, int rank, string scrt,
            SavedDecorationsCase decorationsCase,
            List<SavedVanquishedEnemy> defeatedEnemies,
            List<SavedVanquishedEnemy> sharedDefeatedEnemies,
            List<SavedVanquishedEnemy> woundedDefeatedEnemies,
            HallOfFameEntryScoreTable scoreComponents,
            int virtue)
        {
            PlayerName = playerName;
            Rank = rank;
            Scrt = scrt;
            DecorationsCase = decorationsCase;
            DefeatedEnemies = defeatedEnemies;
            SharedDefeatedEnemies = sharedDefeatedEnemies;
            WoundedDefeatedEnemies = woundedDefeatedEnemies;
            ScoreComponents = scoreComponents;
            Virtue = virtue;
            // Local time in 100-nanosecond ticks, not UTC.
            Timestamp = System.DateTime.Now.Ticks;
            // Application.version is the version set in the player settings when the build was
            // made.
            GameVersion = Application.version;
        }

        public string PlayerName
        {
            get
            {
                return playerName;
            }

            private set
            {
                playerName = value;
            }
        }

        public int Rank
        {
            get
            {
                return rank;
            }

            private set
            {
                rank = value;
            }
        }

        public SavedDecorationsCase DecorationsCase
        {
            get
            {
                return decorationsCase;
            }

            private set
            {
                decorationsCase = value;
            }
        }

        public List<SavedVanquishedEnemy> DefeatedEnemies
        {
            get
            {
                // Unlike the two lists below, this one is returned as stored and may be null.
                return defeatedEnemies;
            }

            private set
            {
                defeatedEnemies = value;
            }
        }

        /// <summary>
        /// This list must never be null, since it's a list to be iterated over.
        /// </summary>
        public List<SavedVanquishedEnemy> SharedDefeatedEnemies
        {
            get
            {
                // A null field yields a new empty list on every call, so items added to the
                // returned list are not kept by the entry.
                return sharedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            }

            private set
            {
                sharedDefeatedEnemies = value;
            }
        }

        /// <summary>
        /// This list must never be null, since it's a list to be iterated over.
        /// </summary>
        public List<SavedVanquishedEnemy> WoundedDefeatedEnemies
        {
            get
            {
                // Same fallback as SharedDefeatedEnemies.
                return woundedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            }

            private set
            {
                woundedDefeatedEnemies = value;
            }
        }

        public int Score
        {
            get
            {
                // Derived on each read rather than stored, so it always matches ScoreComponents.
                // It requires ScoreComponents to be non-null.
                return ScoreComponents.TotalScore;
            }
        }

        public HallOfFameEntryScoreTable ScoreComponents
        {
            get
            {
                return scoreComponents;
            }
            private set
            {
                scoreComponents = value;
            }
        }

        public SavedGameOverReason GameOverReason
        {
            get
            {
                return gameOverReason;
            }

            private set
            {
                gameOverReason = value;
            }
        }

        public string GameOverDescription
        {
            get
            {
                return gameOverDescription;
            }

            private set
            {
                gameOverDescription = value;
            }
        }

        public long Timestamp
        {
            get
            {
                return timestamp;
            }

            private set
            {
                timestamp = value;
            }
        }

        public int Virtue
        {
            get
            {
                return virtue;
            }

            private set
            {
                virtue = value;
            }
        }

        public string GameVersion
        {
            get
            {
                return gameVersion;
            }

            private set
            {
                gameVersion = value;
            }
        }

        public string Scrt
        {
            get
            {
                return scrt;
            }

            private set
            {
                scrt = value;
            }
        }

        /// <summary>
        /// Game-over reason and description are the only fields that can change after construction.
        /// </summary>
        public void SetGameOverType(SavedGameOverReason gameOverReason, string gameOverDescription)
        {
            GameOverReason = gameOverReason;
            GameOverDescription = gameOverDescription;
        }
    }
}
