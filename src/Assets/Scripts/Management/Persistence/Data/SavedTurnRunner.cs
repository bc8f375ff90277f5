/*
 * Saves the turn runner's state: total and remaining turn counts, two arrays of allocated turn
 * numbers for random happenings and foraging, and an array of picked trait-based strings. All
 * values are set once by the constructor. The arrays are stored by reference, not copied. Only
 * PickedTraitBased guards against null, returning an empty array so that data without it reads as
 * nothing picked.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedTurnRunner
    {
        [SerializeField] private int totalTurns;
        /// <summary>
        /// No relation to totalTurns is enforced here; both numbers are stored as given.
        /// </summary>
        [SerializeField] private int remainingTurns;
        /// <summary>
        /// The array is kept by reference, so changes the caller makes to it after construction
        /// also appear here.
        /// </summary>
        [SerializeField] private int[] randomHappeningAllocatedTurns;
        [SerializeField] private int[] foragingAllocatedTurns;
        [SerializeField] private string[] pickedTraitBased;

        public SavedTurnRunner(
            int totalTurns,
            int remainingTurns,
            int[] randomHappeningAllocatedTurns,
            int[] foragingAllocatedTurns,
            string[] pickedTraitBased
        )
        {
            TotalTurns = totalTurns;
            RemainingTurns = remainingTurns;
            RandomHappeningAllocatedTurns = randomHappeningAllocatedTurns;
            ForagingAllocatedTurns = foragingAllocatedTurns;
            PickedTraitBased = pickedTraitBased;
        }

        public int TotalTurns
        {
            get => totalTurns;
            private set => totalTurns = value;
        }

        public int RemainingTurns
        {
            get => remainingTurns;
            private set => remainingTurns = value;
        }

        public int[] RandomHappeningAllocatedTurns
        {
            // There is no null fallback here, unlike PickedTraitBased, so callers have to handle
            // null if no array was stored.
            get => randomHappeningAllocatedTurns;
            private set => randomHappeningAllocatedTurns = value;
        }

        public int[] ForagingAllocatedTurns
        {
            // Returned as stored, with no null fallback and no copy.
            get => foragingAllocatedTurns;
            private set => foragingAllocatedTurns = value;
        }

        public string[] PickedTraitBased
        {
            // Array.Empty returns a shared zero-length array, so a null field costs no allocation
            // on each read.
            get => pickedTraitBased ?? Array.Empty<string>();
            private set => pickedTraitBased = value;
        }

    }
}
