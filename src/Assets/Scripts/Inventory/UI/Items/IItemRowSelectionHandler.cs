using UnityEngine.UI;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    /// <summary>
    /// Gives the selection (click) of an item row its action
    /// </summary>
    public interface IItemRowSelectionHandler
    {
        void RegisterSelection(IItemWrapper item, Button btn);
    }
}
