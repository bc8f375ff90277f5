/*
 * A panel that shows ground difficulty as text, and activates or deactivates itself with it.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.GroundCondition
{
    public class UnfavourableGround : MonoBehaviour
    {
        [SerializeField]
        private Text groundDifficulty;

        public void Show(float groundCoefficient)
        {
            // Shows the complement of the coefficient; for example, 0.75 hands 0.25 to the
            // formatter.
            groundDifficulty.text = ReadableValue.ReadableUnitTo100(1 - groundCoefficient);
            gameObject.SetActive(true);
        }
        public void Hide()
        {
            groundDifficulty.text = string.Empty;
            gameObject.SetActive(false);
        }
    }
}
