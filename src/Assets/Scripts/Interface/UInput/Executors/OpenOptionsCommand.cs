/*
 * Opens the options screen: each Execute creates a new copy of the options prefab with no parent,
 * without checking for one already open.
 */
using Vellezo.Dorvevan.Common.Commands;
using Vellezo.Dorvevan.Options;
using UnityEngine;

namespace Vellezo.Dorvevan.Interface.UInput.Executors
{
    public class OpenOptionsCommand : MonoBehaviour, ICommand
    {
        [SerializeField]
        [Tooltip("Options main component prefab")]
        private OptionsMain optionsPrefab = default;

        public void Execute()
        {
            Instantiate(optionsPrefab);
        }

        private void OnValidate()
        {
            Utils.UIHelper.Validate(optionsPrefab, nameof(optionsPrefab), this);
        }
    }
}
