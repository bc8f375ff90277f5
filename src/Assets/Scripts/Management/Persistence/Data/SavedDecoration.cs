/*
 * Records one decoration by its id together with a quantity, as an element of the saved
 * decorations list. Both values are set only by the constructor.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedDecoration
    {
        [SerializeField] private string decorationId;
        /// <summary>
        /// The quantity is not validated, so zero or negative values are kept as given.
        /// </summary>
        [SerializeField] private int quantity;

        public SavedDecoration(string decorationId, int quantity)
        {
            DecorationId = decorationId;
            Quantity = quantity;
        }

        public string DecorationId
        {
            get => decorationId;
            private set => decorationId = value;
        }

        public int Quantity
        {
            get => quantity;
            private set => quantity = value;
        }
    }
}
