using System;
using System.Collections.Generic;
using UnityEngine;

using Vellezo.Dorvevan.Management.Persistence.Data;

using SavedExerciseLists = System.Collections.Generic.List<Vellezo.Dorvevan.Management.Persistence.Data.SavedActivityData>;

namespace Vellezo.Dorvevan.Characters.Trackers {
    /// <summary>
    /// Various informations about the actions the Character has done and the stress it has accumulated. 
    /// </summary>
    public class ActivityTracker {
        /// <summary>
        /// The player whose Stats.Mood takes the stress penalty in ApplyStress.
        /// </summary>
        private IPlayer player;
        private IStressRiskCalculator stressCalculator;

        /// <summary>
        /// Holds only JavelinTraining, MeleeTraining and Workout (see ResetExercisesDictionary), so
        /// only those types may be passed to MoreExercise and FailedExercise; any other key throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<ActivityType, int> exercisesDone;
        private Dictionary<ActivityType, int> exercisesFailed;
        private bool sacrificeOffered;
        private int buildupStress;
        private int haveFunCounter;
        /// <summary>
        /// Set by FailedExercise and spent by the next MoreExercise that is past the repetition
        /// tolerance; a tolerated exercise leaves it set.
        /// </summary>
        private bool failedCurrentExercise;
        private ActivityType previousExerciseType;

        public ActivityTracker(IPlayer player, IStressRiskCalculator stressCalculator) {
            this.player = player;
            this.stressCalculator = stressCalculator;
            // The dictionaries must exist before any exercise is recorded. StressChanged has no
            // subscribers yet, so the reset raises no visible event.
            ResetAll();
        }

        /// <summary>
        /// Invoked when the Character suffers a stress related morale loss
        /// </summary>
        public event EventHandler<int> StressMoodLoss;
        /// <summary>
        /// Invoked when the stress level changes
        /// </summary>
        public event EventHandler StressChanged;

        public int HaveFunCounter {
            get {
                return haveFunCounter;
            }
            set {
                haveFunCounter = value;
            }
        }

        /// <summary>
        /// Has the Character already offered a sacrifice to LFH
        /// </summary>
        public bool SacrificeAlreadyOffered {
            get {
                return sacrificeOffered;
            }
        }
        /// <summary>
        /// Does the Character has a mood penalty from stress
        /// </summary>
        public bool HasStress {
            get {
                // Reset sets stress to MinBuildup, so if MinBuildup is above 0 this is true even
                // on a fresh tracker.
                return CurrentStress > 0;
            }
        }
        /// <summary>
        /// The amount of stress accumulated by the Character
        /// </summary>
        public int CurrentStress {
            get {
                return buildupStress;
            }
            // Every assignment raises StressChanged, even when the value is the same.
            private set {
                buildupStress = value;
                if (StressChanged != null) {
                    StressChanged(this, null);
                }
            }
        }

        /// <summary>
        /// The Character has done an exercise for the <paramref name="exerciseType"/> type
        /// </summary>
        /// <param name="exerciseType">Exercise type: javelin, melee, workout</param>
        public void MoreExercise(ActivityType exerciseType) {
            // The count goes up before the tolerance check, so with AllowedExercisesPerType 3 the
            // fourth exercise of a type is the first to affect stress.
            int exerciseRepetition = ++exercisesDone[exerciseType];
            if (!stressCalculator.IsExerciseRepetitionTolerated(exerciseRepetition)) {
                // The risk is tested on the stress from before this exercise, so the mood loss is
                // based on the earlier level and is applied before the new increase.
                if (stressCalculator.RiskStress(CurrentStress)) {
                    ApplyStress();
                }
                CurrentStress = stressCalculator.CalculateStress(CurrentStress, previousExerciseType, exerciseType);
                // The failure stress is added only here, after the regular increase, and the flag
                // is cleared so it counts once.
                if (failedCurrentExercise) {
                    failedCurrentExercise = false;
                    CurrentStress = stressCalculator.AddFailedExerciseStress(CurrentStress);
                }
            }
            // Updated even for tolerated exercises, so the same-type or different-type increase
            // compares against the last exercise actually done.
            previousExerciseType = exerciseType;
        }
        /// <summary>
        /// The Character did a non exercise activity 
        /// </summary>
        /// <param name="nonExerciseType">The non exercise activity type</param>
        public void NoExcerciseActivity(ActivityType nonExerciseType) {
            // The calculator lowers stress only for NonExercise and ExtraDuty; any other type
            // passed here is treated as an exercise.
            CurrentStress = stressCalculator.CalculateStress(CurrentStress, previousExerciseType, nonExerciseType);
            // Stored as NonExercise even for ExtraDuty, so the next exercise always counts as a
            // different type.
            previousExerciseType = ActivityType.NonExercise;
        }
        /// <summary>
        /// The Character failed an exercise
        /// </summary>
        /// <param name="exerciseType">Exercise type: javelin, melee, workout</param>
        public void FailedExercise(ActivityType exerciseType) {
            int failures = ++exercisesFailed[exerciseType];
            // Failures above AllowedFailuresPerType only mark the flag; the stress is added by the
            // next untolerated MoreExercise.
            if (stressCalculator.IsTooManyFailures(failures)) {
                failedCurrentExercise = true;
            }
        }
        /// <summary>
        /// The Character offered a sacrifice to LFH
        /// </summary>
        public void SacrificeOffered() {
            sacrificeOffered = true;
        }
        
        /// <summary>
        /// Reset all trackers to their pristine state
        /// </summary>
        public void ResetAll() {
            // Raises StressChanged through the CurrentStress setter.
            ResetOvertrainingStress();
            ResetHaveFunCounter();
            ResetSacrifice();
            // Creates new dictionaries, so any reference taken from the old ones stops tracking.
            ResetExercisesCounters();
            previousExerciseType = ActivityType.NonExercise;
            failedCurrentExercise = false;
        }
        /// <summary>
        /// Make a data structure for serializing the ActivityTracker
        /// </summary>
        /// <returns>The Save Data</returns>
        public SavedActivityTracker MakeSaveData() {
            // Stress goes into the saved ConsecutiveExcercises slot; LoadData reads it back from
            // the same slot, so both sides must change together.
            return new SavedActivityTracker(sacrificeOffered, CurrentStress, haveFunCounter, previousExerciseType, exercisesDone, exercisesFailed);
        }
        /// <summary>
        /// Load Save Tracker data
        /// </summary>
        /// <param name="savedData">Saved Tracker data</param>
        public void LoadData(SavedActivityTracker savedData) {
            sacrificeOffered = savedData.SacrificeOffered;
            // Goes through the setter, so StressChanged fires on load.
            CurrentStress = savedData.ConsecutiveExcercises;
            haveFunCounter = savedData.HaveFunCounter;
            previousExerciseType = savedData.LastExerciseType;

            LoadActivityCounterData(exercisesDone, savedData.ExercisesDone);
            LoadActivityCounterData(exercisesFailed, savedData.ExercisesFailed);
        }
        /// <summary>
        /// Load data for a specific type of activity
        /// </summary>
        /// <param name="currentActivityDictionary">Current tracked activity</param>
        /// <param name="activityData">Saved data</param>
        private void LoadActivityCounterData(Dictionary<ActivityType, int> currentActivityDictionary, SavedExerciseLists activityData) {
            // Starts from the three zeroed types, so a type missing from the save loads as 0.
            // Entries for other types add new keys, and duplicates keep the last quantity.
            ResetExercisesDictionary(currentActivityDictionary);
            foreach (SavedActivityData data in activityData) {
                currentActivityDictionary[data.ActivityType] = data.Quantity;
            }
        }

        /// <summary>
        /// Make the character lose some morale depending on the value of current stress: <see cref="CurrentStress"/>
        /// </summary>
        private void ApplyStress() {
            // The event reports the computed loss, while the Mood setter clamps at MinMood, so the
            // mood may drop by less. Example: mood 3, loss 5 gives mood 0 and an event value of 5.
            int moodLoss = stressCalculator.MoodLoss(CurrentStress);
            player.Stats.Mood -= moodLoss;
            if (StressMoodLoss != null) {
                StressMoodLoss(this, moodLoss);
            }
        }
        /// <summary>
        /// Reset the value in <see cref="CurrentStress"/> to the initial stress
        /// </summary>
        private void ResetOvertrainingStress() {
            CurrentStress = stressCalculator.GetInitStress();
        }
        /// <summary>
        /// Reset the value in <see cref="HaveFunCounter"/> to zero
        /// </summary>
        private void ResetHaveFunCounter() {
            HaveFunCounter = 0;
        }
        /// <summary>
        /// Reset the value in <see cref="SacrificeAlreadyOffered"/> to false
        /// </summary>
        private void ResetSacrifice() {
            sacrificeOffered = false;
        }
        /// <summary>
        /// Intialize all time Dictionaries for storing exercises done and failed
        /// </summary>
        private void ResetExercisesCounters() {
            exercisesDone = new Dictionary<ActivityType, int>();
            exercisesFailed = new Dictionary<ActivityType, int>();

            ResetExercisesDictionary(exercisesDone);
            ResetExercisesDictionary(exercisesFailed);
        }
        /// <summary>
        /// Clear the dictionary and add all activity types available
        /// </summary>
        /// <param name="exercisesDict">Dictionary to rest</param>
        private void ResetExercisesDictionary(Dictionary<ActivityType, int> exercisesDict) {
            exercisesDict.Clear();
            exercisesDict.Add(ActivityType.JavelinTraining, 0);
            exercisesDict.Add(ActivityType.MeleeTraining, 0);
            exercisesDict.Add(ActivityType.Workout, 0);
        }
    }
}
