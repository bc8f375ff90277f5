/*
 * Right-click action for selling an equipped item: the item is put on the SellingItemList, after
 * confirmation with the given ConfirmData unless the factory reports that confirm as stopped. Tabs
 * choose which ConfirmData to pass in, which is how the weapon tab swaps in its no-backup warning.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Right click handler for equipped items in sale
    /// </summary>
    public class SellEquippedRowRightClickHandler : IItemRowRightClickHandler
    {
        private SellingItemList sellingItemList;
        private ModalConfirmFactory modalConfirmFactory;
        private ConfirmData confirmData;
        public SellEquippedRowRightClickHandler(ModalConfirmFactory modalConfirmFactory, ConfirmData confirmData, SellingItemList sellingItemList)
        {
            this.modalConfirmFactory = modalConfirmFactory;
            this.confirmData = confirmData;
            this.sellingItemList = sellingItemList;
        }
        public void RegisterRightClick(IItemWrapper item, RightClickButton btn)
        {
            btn.SetRightClickAction(() => {
                // The stopped state is checked on each click, not at registration, so stopping the
                // confirm takes effect from the next right-click.
                if (!modalConfirmFactory.IsConfirmStopped(confirmData))
                {
                    ConfirmInitializer confirm = new ConfirmInitializer(confirmData)
                    {
                        OkAction = new UnityAction(() =>
                        {
                            // The captured item is put on sale only when OK is pressed; cancelling
                            // the modal leaves it unsold.
                            sellingItemList.PutItemOnSale(item);
                        })
                    };
                    modalConfirmFactory.MakeModalConfirm(confirm);
                }
                else
                {
                    sellingItemList.PutItemOnSale(item);
                }
            });
        }
    }
}
