/*
 * Keeps the player's decorations as counts keyed by decoration, where keys match by DecorationId.
 * Additions raise DecorationAdded. Readers get fresh row snapshots, the total score, a per-id
 * count or an emptiness test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public class DecorationsCase : IDecorationsCase
    {
        private Dictionary<Decoration, int> decorations;

        public event EventHandler<Decoration> DecorationAdded;

        public DecorationsCase()
        {
            decorations = new Dictionary<Decoration, int>();
        }

        /// <summary>
        /// Quantities are summed per decoration and not checked, so zero or negative amounts are
        /// stored and still raise the event.
        /// </summary>
        public void AddDecoration(Decoration decoration, int quantity)
        {
            if (decorations.ContainsKey(decoration))
            {
                decorations[decoration] += quantity;
            }
            else
            {
                decorations.Add(decoration, quantity);
            }

            DecorationAdded?.Invoke(this, decoration);
        }

        /// <summary>
        /// Clearing raises no event.
        /// </summary>
        public void Clear()
        {
            decorations.Clear();
        }

        /// <summary>
        /// Rows follow dictionary enumeration order, which is not defined;
        /// RetrieveOrderedDecorations sorts by Value.
        /// </summary>
        public IEnumerable<DecorationRow> RetrieveDecorations()
        {
            var decorationsList = new List<DecorationRow>();

            foreach (var decoration in decorations)
            {
                decorationsList.Add(new DecorationRow(decoration.Key, decoration.Value));
            }

            return decorationsList;
        }

        public int GetTotalDecorationsScore()
        {
            int totalScore = 0;

            foreach (var decoration in decorations)
            {
                // Sum of Value × count: Value 10 held 3 times plus Value 5 held twice gives 40.
                totalScore += decoration.Key.Value * decoration.Value;
            }

            Debug.Log("Total decorations score: " + totalScore);

            return totalScore;
        }

        public int DecorationQuantity(string decorationId)
        {
            // Scans by id rather than by key, and returns 0 when the id is absent.
            if (!decorations.Any(d => d.Key.DecorationId == decorationId))
            {
                return 0;
            }

            return decorations.Where(d => d.Key.DecorationId == decorationId)
                .FirstOrDefault().Value;
        }

        public IEnumerable<DecorationRow> RetrieveOrderedDecorations()
        {
            return RetrieveDecorations().OrderByDescending(dr => dr.Decoration.Value);
        }

        public bool HasDecorations()
        {
            return decorations.Any();
        }
    }
}
