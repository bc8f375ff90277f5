/*
 * Tallies defeated enemies in three separate counts keyed by localization key (plain, shared and
 * wounded), plus one running score summed over every addition. Each Add method bumps that key's
 * count by one and adds its score, MakeSaveData turns the dictionaries into saved records, and
 * LoadData replaces the score and all three tallies from saved data. The last-combat fields are
 * plain settable values kept alongside, outside the reset done by Clear.
 */
using System.Collections.Generic;

using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Records
{

    public class VanquishedEnemiesListing
    {
        private int lastCombatKillCount;
        private int lastCombatSharedKillCount;
        private int lastCombatLength;
        private bool lastPhalanxBroken;
        private int lastPhalanxBrokenFatigue;
        /// <summary>
        /// Not set in the constructor, so it starts at the default zero.
        /// </summary>
        private int totalScore;
        private Dictionary<string, int> vanquishedRecords;
        private Dictionary<string, int> sharedVanquishedRecords;
        private Dictionary<string, int> woundedVanquishedRecords;

        public VanquishedEnemiesListing()
        {
            this.lastCombatKillCount = 0;
            this.lastCombatSharedKillCount = 0;
            this.lastCombatLength = 0;
            this.lastPhalanxBroken = false;
            this.lastPhalanxBrokenFatigue = 0;
            this.vanquishedRecords = new Dictionary<string, int>();
            this.sharedVanquishedRecords = new Dictionary<string, int>();
            this.woundedVanquishedRecords = new Dictionary<string, int>();
        }

        public int LastCombatKillCount { get => this.lastCombatKillCount; set => this.lastCombatKillCount = value; }
        public int LastCombatSharedKillCount { get => this.lastCombatSharedKillCount; set => this.lastCombatSharedKillCount = value; }
        public int LastCombatLength { get => this.lastCombatLength; set => this.lastCombatLength = value; }
        public bool LastPhalanxBroken { get => this.lastPhalanxBroken; set => this.lastPhalanxBroken = value; }
        public int LastPhalanxBrokenFatigue { get => this.lastPhalanxBrokenFatigue; set => this.lastPhalanxBrokenFatigue = value; }

        /// <summary>
        /// Each read builds a fresh list from the dictionary, so callers get a snapshot that later
        /// additions do not change, in dictionary enumeration order.
        /// </summary>
        public IEnumerable<SavedVanquishedEnemy> VanquishedRecords => this.ConvertVanquished();
        public IEnumerable<SavedVanquishedEnemy> SharedVanquishedRecords => this.ConvertSharedVanquished();
        public IEnumerable<SavedVanquishedEnemy> WoundedVanquishedRecords => this.ConvertWoundedVanquished();

        public int Score => this.totalScore;

        public void AddVanquished(string nameLocKey, int score)
        {
            this.AddToRecords(this.vanquishedRecords, nameLocKey, score);
        }

        public void AddSharedVanquished(string nameLocKey, int score)
        {
            this.AddToRecords(this.sharedVanquishedRecords, nameLocKey, score);
        }

        public void AddWoundedVanquished(string nameLocKey, int score)
        {
            this.AddToRecords(this.woundedVanquishedRecords, nameLocKey, score);
        }

        /// <summary>
        /// Resets the score and the three tallies only; the last-combat properties keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            this.totalScore = 0;
            this.vanquishedRecords.Clear();
            this.sharedVanquishedRecords.Clear();
            this.woundedVanquishedRecords.Clear();
        }

        public SavedVanquishedEnemies MakeSaveData()
        {
            // Passes the total and three freshly built snapshot lists taken through the record
            // properties.
            return new SavedVanquishedEnemies(this.totalScore, this.VanquishedRecords, this.SharedVanquishedRecords, this.WoundedVanquishedRecords);
        }

        /// <summary>
        /// Clearing first makes the load replace rather than merge; a key repeated within one saved
        /// list makes Dictionary.Add throw.
        /// </summary>
        public void LoadData(SavedVanquishedEnemies savedData)
        {
            this.totalScore = savedData.Score;
            this.vanquishedRecords.Clear();
            this.sharedVanquishedRecords.Clear();
            this.woundedVanquishedRecords.Clear();
            foreach(var normalRecord in savedData.DefeatedEnemies)
            {
                this.vanquishedRecords.Add(normalRecord.NameLocKey, normalRecord.Quantity);
            }
            foreach(var sharedRecord in savedData.SharedDefeatedEnemies)
            {
                this.sharedVanquishedRecords.Add(sharedRecord.NameLocKey, sharedRecord.Quantity);
            }
            foreach(var woundedRecord in savedData.WoundedDefeatedEnemies)
            {
                this.woundedVanquishedRecords.Add(woundedRecord.NameLocKey, woundedRecord.Quantity);
            }
        }

        /// <summary>
        /// The count grows by one per call whatever the score: two calls with the same key and
        /// score 10 leave that key at 2 and raise the total by 20. All three tallies feed the same
        /// total.
        /// </summary>
        private void AddToRecords(Dictionary<string, int> records, string nameLocKey, int score)
        {
            if(records.ContainsKey(nameLocKey))
            {
                records[nameLocKey] += 1;
            }
            else
            {
                records.Add(nameLocKey, 1);
            }
            this.totalScore += score;
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertVanquished()
        {
            return this.ConvertRecords(this.vanquishedRecords);
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertSharedVanquished()
        {
            return this.ConvertRecords(this.sharedVanquishedRecords);
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertWoundedVanquished()
        {
            return this.ConvertRecords(this.woundedVanquishedRecords);
        }

        /// <summary>
        /// Copies each key and count into a new SavedVanquishedEnemy; an empty dictionary yields an
        /// empty list.
        /// </summary>
        private IEnumerable<SavedVanquishedEnemy> ConvertRecords(Dictionary<string, int> recordsToConvert)
        {
            ICollection<SavedVanquishedEnemy> processedRecords = new List<SavedVanquishedEnemy>();
            foreach (var record in recordsToConvert)
            {
                processedRecords.Add(new SavedVanquishedEnemy(record.Key, record.Value));
            }
            return processedRecords;
        }

    }

}
