/*
 * Indexes decorations by DecorationId so saved ids can be turned back into assets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations.Database
{
    public class DecorationDatabase : IDecorationsDatabase
    {
        public Dictionary<string, Decoration> decorationsDB;

        public DecorationDatabase(IEnumerable<Decoration> decorations)
        {
            // ToDictionary throws if two decorations share an id or an id is null.
            decorationsDB = decorations.ToDictionary(d => d.DecorationId,
                d => d);
        }

        /// <summary>
        /// A null or empty id returns null silently. An unknown id logs an error and returns null,
        /// which DecorationsLoader skips.
        /// </summary>
        public Decoration GetDecoration(string decorationId)
        {
            if (string.IsNullOrEmpty(decorationId))
            {
                return null;
            }

            if (!decorationsDB.ContainsKey(decorationId))
            {
                Debug.LogError("Attempted to load unknown decoration: "
                    + decorationId);
                return null;
            }

            return decorationsDB[decorationId];
        }
    }
}
