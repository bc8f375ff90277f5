/*
 * Sets up a fighter UI for the player side by handing it this container's attitude slider. No
 * layout is mirrored.
 */
using Vellezo.Dorvevan.Combat.UI.Sliders;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class PlayerContainer : MonoBehaviour, IFighterContainer
    {
        [SerializeField]
        private AttitudeSlider attitudeSlider;

        public void SetUp(FighterUI fighterUI)
        {
            fighterUI.InitAttitudeSlider(attitudeSlider);
        }
        private void OnValidate()
        {
        }
    }
}
