namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    /// <summary>
    /// Writes the details of an item for display
    /// </summary>
    public interface IItemDetailsWriter
    {
        ItemInfoForDisplay WriteDetails();

        string EquipVerb();
    }
}
