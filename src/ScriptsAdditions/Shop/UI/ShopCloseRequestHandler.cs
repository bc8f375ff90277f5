/*
 * Wraps a close request so that the current trade is closed before the caller's action runs. A
 * modal confirm comes in between when the shop holds items and that confirm is not stopped.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Common.RequestHandlers;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Closes the shop, asking for confirmation when the found items would be lost
    /// </summary>
    public class ShopCloseRequestHandler : IActionRequestHandler
    {
        private ShopHandler shopHandler;
        private ModalConfirmFactory modalConfirmFactory;
        private ConfirmData closeConfirmData;

        public ShopCloseRequestHandler(ShopHandler shopHandler, ModalConfirmFactory modalConfirmFactory, ConfirmData closeConfirmData)
        {
            this.shopHandler = shopHandler;
            this.modalConfirmFactory = modalConfirmFactory;
            this.closeConfirmData = closeConfirmData;
        }

        public void Handle(UnityAction action)
        {
            UnityAction closeAction = () =>
            {
                shopHandler.CloseCurrentTrade();
                action.Invoke();
            };

            // With no items, or with the confirm stopped for this data, closing happens at once
            // without asking.
            if (shopHandler.HasItems && !modalConfirmFactory.IsConfirmStopped(closeConfirmData))
            {
                var confirm = new ConfirmInitializer(closeConfirmData)
                {
                    OkAction = closeAction
                };
                // Only OkAction is set, so if the player does not confirm, the trade does not
                // close and the action does not run.
                modalConfirmFactory.MakeModalConfirm(confirm);
            }
            else
            {
                closeAction.Invoke();
            }
        }
    }
}
