/*
 * Each frame, sets the equipment button's interactable state from the lock chooser's answer, so
 * the button follows it continuously; until a chooser is given, the button keeps whatever state it
 * already has.
 */
using Vellezo.Dorvevan.Battle.Equipment;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Inventory.UI
{
    /// <summary>
    /// Locks the equipment change during battles, unless the chooser requires it unlocked
    /// </summary>
    public class LockEquipmentController : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Button that opens the equipment change")]
        private Button equipmentButton;

        private IEqLockChooser eqLockChooser;

        public void InitEqLockChooser(IEqLockChooser chooser)
        {
            eqLockChooser = chooser;
        }

        private void Update()
        {
            // Null until InitEqLockChooser is called.
            if (eqLockChooser != null)
            {
                equipmentButton.interactable = eqLockChooser.IsUnlockRequired();
            }
        }
    }
}
