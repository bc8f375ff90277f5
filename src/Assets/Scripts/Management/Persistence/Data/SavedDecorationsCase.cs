/*
 * Wraps a list of saved decorations so that it can be serialized as a field. The constructor keeps
 * the caller's list instance rather than copying it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedDecorationsCase
    {
        [SerializeField] private List<SavedDecoration> decorations;

        public SavedDecorationsCase(List<SavedDecoration> decorations)
        {
            Decorations = decorations;
        }

        public List<SavedDecoration> Decorations
        {
            get => decorations;
            private set => decorations = value;
        }
    }
}
