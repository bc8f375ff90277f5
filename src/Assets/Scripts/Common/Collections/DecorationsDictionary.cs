/*
 * Resolves saved decoration records against a lookup of decoration definitions keyed by id, and
 * returns them as rows with their quantities, ordered by decoration value from highest to lowest.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Collections
{
    public class DecorationsDictionary
    {
        private Dictionary<string, Decoration> decorationsData;

        public DecorationsDictionary(Dictionary<string, Decoration> decorationsData)
        {
            this.decorationsData = decorationsData;
        }

        /// <summary>
        /// A saved id missing from the lookup makes the indexer throw. That entry is logged as a
        /// warning and skipped, so the result can hold fewer rows than the saved case.
        /// </summary>
        public IEnumerable<DecorationRow> TransformIntoOrderedRows(SavedDecorationsCase savedDecorationsCase)
        {
            List<DecorationRow> decorationRows = new List<DecorationRow>();
            foreach (SavedDecoration decoration in savedDecorationsCase.Decorations)
            {
                try
                {
                    DecorationRow row = new DecorationRow(decorationsData[decoration.DecorationId], decoration.Quantity);
                    decorationRows.Add(row);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("Missing decoration: " + e.Message);
                }
            }
            // The sort runs lazily each time the result is enumerated, and it is stable: values 5,
            // 20, 10 come out as 20, 10, 5, and equal values keep their saved order.
            return decorationRows.OrderByDescending(dr => dr.Decoration.Value);
        }
    }
}
