using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Dialogue;
using System;

namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// Decides which context controller stops when a conversation starts and which one resumes
    /// afterwards.
    /// </summary>
    public class GameContextOverseer : IGameContextOverseer
    {
        private IGameContextController secondarySceneUIController;
        private IGameContextController currentController;

        public GameContextOverseer()
        {
            // Subscribing here means every constructed overseer reacts to conversations from then
            // on.
            DialogueManagerConversationListener.ConversationStarted += DialogueManagerConversationListener_ConversationStarted;
        }

        /// <summary>
        /// To be called by Foraging UI.
        /// </summary>
        public void RegisterSecondaryUIController(IGameContextController secondarySceneUIController)
        {
            this.secondarySceneUIController = secondarySceneUIController;
            // Registering the secondary UI also makes it the current controller.
            this.currentController = this.secondarySceneUIController;
        }

        /// <summary>
        /// To be called by Foraging UI.
        /// </summary>
        public void UnregisterSecondaryUIController()
        {
            secondarySceneUIController = null;
            currentController = null;
        }

        /// <summary>
        /// To be called by Combat Management.
        /// </summary>
        public void RegisterForagingController(IGameContextController foragingController)
        {
            // Requires RegisterSecondaryUIController to have run first, otherwise
            // secondarySceneUIController is null here.
            currentController = foragingController;
            // notice that because the secondary UI is not registering to conversation events of its own
            // (because this class is managing that behaviour) we have to be sure to trigger its
            // own StopContext here
            secondarySceneUIController.StopContext();
        }

        public void UnregisterForagingController()
        {
            // Control returns to the secondary UI, or to none if it was unregistered meanwhile.
            currentController = secondarySceneUIController;
        }

        public void BackToPreviousContext()
        {
            if (currentController == null)
                return;
            currentController.BackToContext();
        }

        private void DialogueManagerConversationListener_ConversationStarted(object sender, EventArgs e)
        {
            // With no controller registered, a conversation starts without stopping anything.
            if (currentController == null)
                return;
            currentController.StopContext();
        }
    }
}
