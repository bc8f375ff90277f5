/*
 * Bundles three saved opinions, for comrades, superior and commander, into one serializable
 * record. The constructor writes the fields directly and the setters are private, so the three
 * references stay fixed after construction. Each one may still be null if null was passed in.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedOpinions
    {
        [SerializeField] private SavedOpinion comrades;
        [SerializeField] private SavedOpinion superior;
        [SerializeField] private SavedOpinion commander;

        public SavedOpinions(SavedOpinion comrades, SavedOpinion superior, SavedOpinion commander)
        {
            // Assigns the backing fields rather than the properties; the effect is the same,
            // because the setters only store the value.
            this.comrades = comrades;
            this.superior = superior;
            this.commander = commander;
        }

        public SavedOpinion Comrades
        {
            get => comrades;
            private set => comrades = value;
        }

        public SavedOpinion Superior
        {
            get => superior;
            private set => superior = value;
        }

        public SavedOpinion Commander
        {
            get => commander;
            private set => commander = value;
        }
    }
}
