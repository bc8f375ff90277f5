/*
 * One entry in the vanquished-enemy lists: a localization key for the enemy's name and how many of
 * that enemy were defeated. Both are set only by the constructor and are restored by Unity
 * directly into the fields on load.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedVanquishedEnemy
    {
        [SerializeField] private string nameLocKey;
        /// <summary>
        /// The count is not validated, so zero or negative values are kept as given.
        /// </summary>
        [SerializeField] private int quantity;

        public SavedVanquishedEnemy(string nameLocKey, int quantity)
        {
            NameLocKey = nameLocKey;
            Quantity = quantity;
        }

        public string NameLocKey
        {
            get => nameLocKey;
            private set => nameLocKey = value;
        }

        public int Quantity
        {
            get => quantity;
            private set => quantity = value;
        }
    }
}
