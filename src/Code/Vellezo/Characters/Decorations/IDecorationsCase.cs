/*
 * Contract for a collection of decorations: adding with a quantity, clearing, listing rows plain
 * or ordered, a total score, and a DecorationAdded event.
 */
using System;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public interface IDecorationsCase
    {
        event EventHandler<Decoration> DecorationAdded;

        void AddDecoration(Decoration decoration, int quantity);
        void Clear();
        IEnumerable<DecorationRow> RetrieveDecorations();
        IEnumerable<DecorationRow> RetrieveOrderedDecorations();
        int GetTotalDecorationsScore();
    }
}
