namespace Vellezo.Dorvevan.Inventory.UI
{
    /// <summary>
    /// The details of an item, written for display
    /// </summary>
    public class ItemInfoForDisplay
    {
        public ItemInfoForDisplay(string details)
        {
            Details = details;
        }

        public string Details { get; private set; }
    }
}
