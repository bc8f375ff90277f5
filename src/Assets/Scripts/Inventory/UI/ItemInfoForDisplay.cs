/*
 * Holds the details text, fixed once built, that the writers and retrievers pass to the details
 * view.
 */
namespace Vellezo.Dorvevan.Inventory.UI
{
    public class ItemInfoForDisplay
    {
        public ItemInfoForDisplay(string details)
        {
            Details = details;
        }

        public string Details { get; }
    }
}
