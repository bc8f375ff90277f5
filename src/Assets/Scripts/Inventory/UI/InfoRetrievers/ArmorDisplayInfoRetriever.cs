/*
 * Turns a piece of armor into display details for the details view. It builds a new
 * ArmorDetailsWriter on each request, so current armor values are read each time.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Inventory.UI.InfoRetrievers
{
    /// <summary>
    /// Display info of a piece of armor, empty when there is none
    /// </summary>
    public class ArmorDisplayInfoRetriever : IItemDisplayInfoRetriever
    {
        private Armor armor;
        private ArmorDetailsLabelSet labels;

        public ArmorDisplayInfoRetriever(Armor armor, ArmorDetailsLabelSet labels)
        {
            this.armor = armor;
            this.labels = labels;
        }

        public ItemInfoForDisplay RetrieveInfo()
        {
            // A null armor gives empty details instead of reaching the writer, which reads armor
            // members directly, so the view shows blank text.
            if (armor == null)
            {
                return new ItemInfoForDisplay(string.Empty);
            }
            return new ArmorDetailsWriter(armor, labels).WriteDetails();
        }
    }
}
