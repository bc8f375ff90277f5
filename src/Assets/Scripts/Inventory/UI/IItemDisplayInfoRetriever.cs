/*
 * Hands back an ItemInfoForDisplay when asked, as the armor and weapon retrievers do.
 */
namespace Vellezo.Dorvevan.Inventory.UI
{
    public interface IItemDisplayInfoRetriever
    {
        ItemInfoForDisplay RetrieveInfo();
    }
}
