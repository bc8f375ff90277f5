using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    /// <summary>
    /// Gives the right click of an item row its action
    /// </summary>
    public interface IItemRowRightClickHandler
    {
        void RegisterRightClick(IItemWrapper item, RightClickButton btn);
    }
}
