/*
 * Saves defeated-enemy records: a score and three lists of per-enemy counts, for defeated, shared
 * and wounded defeats. The constructor copies each input sequence into a new list, so later
 * changes to the caller's collections do not leak in. The shared and wounded getters return a new
 * empty list when their field is null. DefeatedEnemies returns its field without that fallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedVanquishedEnemies
    {
        [SerializeField] private int score;
        [SerializeField] private List<SavedVanquishedEnemy> defeatedEnemies;
        [SerializeField] private List<SavedVanquishedEnemy> sharedDefeatedEnemies;
        [SerializeField] private List<SavedVanquishedEnemy> woundedDefeatedEnemies;

        public SavedVanquishedEnemies(int score,
            IEnumerable<SavedVanquishedEnemy> defeatedEnemies,
            IEnumerable<SavedVanquishedEnemy> sharedDefeatedEnemies, IEnumerable<SavedVanquishedEnemy> woundedDefeatedEnemies)
        {
            Score = score;
            // Each List copy throws if its source sequence is null, so callers must pass empty
            // sequences rather than null.
            DefeatedEnemies = new List<SavedVanquishedEnemy>(defeatedEnemies);
            SharedDefeatedEnemies = new List<SavedVanquishedEnemy>(sharedDefeatedEnemies);
            WoundedDefeatedEnemies = new List<SavedVanquishedEnemy>(woundedDefeatedEnemies);
        }

        public int Score
        {
            get => score;
            private set => score = value;
        }

        public List<SavedVanquishedEnemy> DefeatedEnemies
        {
            get => defeatedEnemies;
            private set => defeatedEnemies = value;
        }

        public List<SavedVanquishedEnemy> SharedDefeatedEnemies
        {
            // The fallback list is new on each read and is not stored, so anything added to it is
            // lost.
            get => sharedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            private set => sharedDefeatedEnemies = value;
        }

        public List<SavedVanquishedEnemy> WoundedDefeatedEnemies
        {
            // Same fallback as the shared list: a null field yields a new, unstored empty list.
            get => woundedDefeatedEnemies ?? new List<SavedVanquishedEnemy>();
            private set => woundedDefeatedEnemies = value;
        }
    }
}
