/*
 * Snapshot of ActivityTracker state in a form Unity can serialize: flags and counters as plain
 * fields, and the per-type done and failed counts turned from dictionaries into lists of
 * SavedActivityData. ActivityTracker.MakeSaveData builds it and LoadData reads it back, so its
 * fields mirror the tracker's state one to one.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Trackers {
    /// <summary>
    /// Saved data of the activity tracker
    /// </summary>
    [Serializable]
    public class SavedActivityTracker {
        [SerializeField]
        private bool sacrificeOffered;
        /// <summary>
        /// Holds the tracker's CurrentStress value: MakeSaveData passes it here and LoadData
        /// assigns it back to CurrentStress.
        /// </summary>
        [SerializeField]
        private int consecutiveExcercises;
        [SerializeField]
        private int haveFunCounter;
        [SerializeField]
        private ActivityType lastExerciseType;
        [SerializeField]
        private List<SavedActivityData> exercisesDone;
        [SerializeField]
        private List<SavedActivityData> exercisesFailed;

        /// <summary>
        /// Dictionaries are flattened here because Unity's serializer does not handle Dictionary
        /// fields.
        /// </summary>
        public SavedActivityTracker(bool sacrificeOffered, int consecutiveExcercises, int haveFunCounter, ActivityType lastExerciseType, Dictionary<ActivityType, int> exercisesDone, Dictionary<ActivityType, int> exercisesFailed) {
            SacrificeOffered = sacrificeOffered;
            ConsecutiveExcercises = consecutiveExcercises;
            HaveFunCounter = haveFunCounter;
            LastExerciseType = lastExerciseType;
            ExercisesDone = ConvertToList(exercisesDone);
            ExercisesFailed = ConvertToList(exercisesFailed);
        }

        public bool SacrificeOffered {
            get {
                return sacrificeOffered;
            }
            private set {
                sacrificeOffered = value;
            }
        }
        public int ConsecutiveExcercises {
            get {
                return consecutiveExcercises;
            }
            private set {
                consecutiveExcercises = value;
            }
        }
        public int HaveFunCounter {
            get {
                return haveFunCounter;
            }
            private set {
                haveFunCounter = value;
            }
        }
        public ActivityType LastExerciseType {
            get {
                return lastExerciseType;
            }
            private set {
                lastExerciseType = value;
            }
        }
        public List<SavedActivityData> ExercisesDone {
            get {
                // A null list, as can come from a save lacking this field, reads as a new empty
                // list; it is not stored, so items added to it are lost, and LoadData then leaves
                // every type at zero.
                return exercisesDone == null ? new List<SavedActivityData>() : exercisesDone;
            }
            private set {
                exercisesDone = value;
            }
        }
        public List<SavedActivityData> ExercisesFailed {
            get {
                return exercisesFailed == null ? new List<SavedActivityData>() : exercisesFailed;
            }
            private set {
                exercisesFailed = value;
            }
        }

        /// <summary>
        /// Convert a Key Value Pair hash map to a serializable list
        /// </summary>
        /// <param name="dictionaryToConvert">Map to convert</param>
        /// <returns>List containing key value pairs </returns>
        private List<SavedActivityData> ConvertToList(Dictionary<ActivityType, int> dictionaryToConvert) {
            // One entry per pair in enumeration order; a freshly reset tracker holds Javelin,
            // Melee and Workout, giving three entries. On load, entries are written back by key,
            // so order doesn't matter and a repeated key keeps the last value.
            List<SavedActivityData> rawPairs = new List<SavedActivityData>();
            foreach (KeyValuePair<ActivityType, int> entry in dictionaryToConvert) {
                rawPairs.Add(new SavedActivityData(entry.Key, entry.Value));
            }
            return rawPairs;
        }
    }
}
