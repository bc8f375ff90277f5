/*
 * Captures the decorations case as a list of id and quantity pairs, the form that
 * DecorationsLoader reads back.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.Decorations.Persistence
{
    public class DecorationsSaver
    {
        private IDecorationsCase decorationsCase;

        public DecorationsSaver(IDecorationsCase decorationsCase)
        {
            this.decorationsCase = decorationsCase;
        }

        public SavedDecorationsCase SaveDecorations()
        {
            var savedDecorations = new List<SavedDecoration>();

            // Only ids and counts are kept; the decoration assets are found again by id when
            // loading.
            foreach (var decoration in decorationsCase.RetrieveDecorations())
            {
                savedDecorations.Add(new SavedDecoration(decoration.Decoration.DecorationId,
                    decoration.Quantity));
            }

            return new SavedDecorationsCase(savedDecorations);
        }
    }
}
