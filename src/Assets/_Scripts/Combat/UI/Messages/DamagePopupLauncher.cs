/*
 * Spawns health and stance popups as children and passes the side flag to each new one. Health
 * changes are shown as the plain integer; stance changes go through ReadableStance.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class DamagePopupLauncher : MonoBehaviour
    {
        [SerializeField]
        private DamagePopup healthPopupPrefab;
        [SerializeField]
        private DamagePopup stancePopupPrefab;

        private bool isEnemy;

        public bool IsEnemy
        {
            get => isEnemy;
            set => isEnemy = value;
        }

        public void LaunchHealthPopup(int variation)
        {
            LaunchPopup(healthPopupPrefab, variation.ToString());
        }

        public void LaunchStancePopup(float variation)
        {
            LaunchPopup(stancePopupPrefab, ReadableValue.ReadableStance(variation, true));
        }

        private void LaunchPopup(DamagePopup popupPrefab, string variation)
        {
            var popUp = Instantiate(popupPrefab, transform);
            // The enemy bool is set before the trigger fires, so the animation starts with the
            // side already known.
            popUp.SetupEnemy(isEnemy);
            popUp.Popup(variation);
        }

        private void Awake()
        {
            IsEnemy = false;
        }
    }
}
