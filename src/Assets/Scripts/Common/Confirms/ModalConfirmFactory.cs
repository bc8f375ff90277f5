/*
 * Asset that creates modal confirms from a prefab and shares one preference-backed stop handler,
 * used both to check whether a confirm is switched off and as the handler given to every confirm
 * it creates.
 */
using Vellezo.Dorvevan.Common.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Confirms
{ // Spawner class for modal confirms
    public class ModalConfirmFactory : ScriptableObject
    {
        [SerializeField]
        [Tooltip("This prefab will be instantiated every time we need a modal confirm")]
        private ModalConfirm modalConfirmPrefab;
        [SerializeField]
        [Tooltip("Responsible for handling the \"stop showing\" setting for confirms")]
        private PrefConfirmOptionWrapper stopOptionHandler;

        public IConfirmOptionWrapper StopOptionHandler
        {
            get
            {
                return stopOptionHandler;
            }
        }

        /// <summary>
        /// Looks up the stop flag under the data's option name. MakeModalConfirm does not consult
        /// this, so a confirm is still created if requested while stopped.
        /// </summary>
        public bool IsConfirmStopped(IConfirmData confirmData)
        {
            return stopOptionHandler.IsConfirmStopped(confirmData.StopShowingOptionName);
        }

        /// <summary>
        /// The handler is set on the initializer before Initialize runs, so the new confirm
        /// receives it. Each call instantiates a fresh copy of the prefab.
        /// </summary>
        public ModalConfirm MakeModalConfirm(ConfirmInitializer initializer)
        {
            initializer.StopConfirmOptionWrapper = stopOptionHandler;
            ModalConfirm modalConfirm = Instantiate(modalConfirmPrefab);
            modalConfirm.Initialize(initializer);
            return modalConfirm;
        }

        private void OnValidate()
        {
        }
    }
}
