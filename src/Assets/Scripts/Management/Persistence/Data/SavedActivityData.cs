/*
 * Pairs an activity type with a count for saving. Both values are set in the constructor and are
 * read-only to other code, while Unity fills the fields directly when loading.
 */
using System;
using Vellezo.Dorvevan.Characters.Trackers;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedActivityData
    {
        [SerializeField] private ActivityType activityType;
        /// <summary>
        /// Not validated, so a zero or negative count is stored and returned as given.
        /// </summary>
        [SerializeField] private int quantity;

        public SavedActivityData(ActivityType activityType, int quantity)
        {
            ActivityType = activityType;
            Quantity = quantity;
        }

        public ActivityType ActivityType
        {
            get => activityType;
            private set => activityType = value;
        }

        public int Quantity
        {
            get => quantity;
            private set => quantity = value;
        }
    }
}
