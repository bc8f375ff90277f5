/*
 * Abstract base for saved equipment. It holds the item id that each derived saved item passes up
 * through its constructor, and the field is protected so that subclasses can reach it.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data.Items
{
    [Serializable]
    public abstract class SavedItem
    {
        [SerializeField] protected string itemId;

        public SavedItem(string itemId)
        {
            ItemId = itemId;
        }

        public string ItemId
        {
            get => itemId;
            protected set => itemId = value;
        }
    }
}
