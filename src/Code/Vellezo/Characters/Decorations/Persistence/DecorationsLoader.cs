/*
 * Restores a saved decorations case. The current case is emptied first, then each saved id is
 * resolved through the database and added with its quantity.
 */
using Vellezo.Dorvevan.Characters.Decorations.Database;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Decorations.Persistence
{
    public class DecorationsLoader
    {
        private IDecorationsCase decorationsCase;
        private IDecorationsDatabase decorationsDb;

        public DecorationsLoader(IDecorationsCase decorationsCase, IDecorationsDatabase decorationsDb)
        {
            this.decorationsCase = decorationsCase;
            this.decorationsDb = decorationsDb;
        }

        public void LoadDecorations(SavedDecorationsCase savedDecorations)
        {
            this.decorationsCase.Clear();

            // Ids the database can't resolve are dropped. Repeated ids add up, and every add
            // raises DecorationAdded.
            foreach (var savedDecoration in savedDecorations.Decorations)
            {
                var decoration = decorationsDb.GetDecoration(savedDecoration.DecorationId);
                if (decoration == null)
                {
                    continue;
                }
                this.decorationsCase.AddDecoration(decoration, savedDecoration.Quantity);
            }
        }
    }
}
