namespace Vellezo.Dorvevan.Inventory.UI
{
    /// <summary>
    /// Retrieves the display info of an item
    /// </summary>
    public interface IItemDisplayInfoRetriever
    {
        ItemInfoForDisplay RetrieveInfo();
    }
}
