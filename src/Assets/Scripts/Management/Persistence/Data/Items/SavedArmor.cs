/*
 * Saved form of an armor piece: the item id held by SavedItem, plus quality, cover and penalty
 * values. All four are passed to the constructor, and the private setters keep them read-only to
 * other code afterwards.
 */
using System;
using Vellezo.Dorvevan.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data.Items
{
    [Serializable]
    public class SavedArmor : SavedItem
    {
        [SerializeField] private int          quality;
        [SerializeField] private PlainArmorCover cover;
        /// <summary>
        /// The penalty is stored in its plain armor type and, like cover, is saved as far as Unity
        /// can serialize that type.
        /// </summary>
        [SerializeField] private PlainArmorPenalty penalty;

        /// <summary>
        /// This is the only place these values are assigned in code; on load, Unity writes the
        /// backing fields directly instead of calling the setters.
        /// </summary>
        public SavedArmor(string itemId, int quality, PlainArmorCover cover, PlainArmorPenalty penalty) : base(itemId)
        {
            Quality = quality;
            Cover = cover;
            Penalty = penalty;
        }

        public int Quality
        {
            get => quality;
            private set => quality = value;
        }

        public PlainArmorCover Cover
        {
            get => cover;
            private set => cover = value;
        }

        public PlainArmorPenalty Penalty
        {
            get => penalty;
            private set => penalty = value;
        }
    }
}
