/*
 * Saved form of the player character: name, rank, wealth, the Acies and Scrt strings, current and
 * initial attributes, skills, stats, opinions, used happenings, activity tracker, defeated enemies
 * and enhancements. The empty constructor leaves all of these unset, so the saving code fills each
 * part through its public setter. PlayerEnhancement works differently from the rest: when its
 * field is null, the getter returns an all-false enhancement instead. Every other reference reads
 * back null if it was never assigned.
 */
using System;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Trackers;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedPlayer
    {
        [SerializeField] private string playerName;
        [SerializeField] private int rank;
        [SerializeField] private string acies;
        [SerializeField] private string scrt;
        [SerializeField] private int wealth;
    
        /// <summary>
        /// Current attribute values; they share their type with initialAttributes.
        /// </summary>
        [SerializeField] private SimpleAttributesInitializer attributes;
        /// <summary>
        /// Second snapshot of the same type, kept separately so that the starting attributes and
        /// the current ones are both restored on load.
        /// </summary>
        [SerializeField] private SimpleAttributesInitializer initialAttributes;
        [SerializeField] private PlayerSavedSkills skills;
        [SerializeField] private SavedStats stats;
        [SerializeField] private SavedOpinions opinions;
        [SerializeField] private SavedUsedHappenings usedHappenings;
        [SerializeField] private SavedActivityTracker activityTracker;
        [SerializeField] private SavedVanquishedEnemies defeatedEnemies;
        [SerializeField] private SavedPlayerEnhancement playerEnhancement;

        /// <summary>
        /// Leaves rank and wealth at zero and every string and nested object null until the setters
        /// assign them.
        /// </summary>
        public SavedPlayer()
        {
        }

        public string PlayerName
        {
            get => playerName;
            set => playerName = value;
        }

        public int Rank
        {
            get => rank;
            set => rank = value;
        }

        public string Acies
        {
            get => acies;
            set => acies = value;
        }

        public string Scrt
        {
            get => scrt;
            set => scrt = value;
        }

        public int Wealth
        {
            get => wealth;
            set => wealth = value;
        }

        public SimpleAttributesInitializer Attributes
        {
            get => attributes;
            set => attributes = value;
        }

        public SimpleAttributesInitializer InitialAttributes
        {
            get => initialAttributes;
            set => initialAttributes = value;
        }

        public SavedStats Stats
        {
            get => stats;
            set => stats = value;
        }

        public PlayerSavedSkills Skills
        {
            get => skills;
            set => skills = value;
        }

        public SavedOpinions Opinions
        {
            get => opinions;
            set => opinions = value;
        }

        public SavedUsedHappenings UsedHappenings
        {
            get => usedHappenings;
            set => usedHappenings = value;
        }

        public SavedActivityTracker ActivityTracker
        {
            get => activityTracker;
            set => activityTracker = value;
        }

        public SavedVanquishedEnemies DefeatedEnemies
        {
            get => defeatedEnemies;
            set => defeatedEnemies = value;
        }

        // We use null-coalescing as it can be null due to new addition.
        public SavedPlayerEnhancement PlayerEnhancement
        {
            // When the field is null, a fresh default is built on each read and never stored.
            // Changes to that instance are therefore lost, and two reads return different objects.
            get => playerEnhancement ?? new SavedPlayerEnhancement(false, false, false);
            set => playerEnhancement = value;
        }
    }
}
