/*
 * In Start, shows or hides this object depending on whether the player has the skill enhancement
 * chosen in the inspector, NaturalSwordsman or ShieldMaster.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class SkillEnhancementIcon : MonoBehaviour
	{
        [SerializeField]
        [Tooltip("True if this is n")]
        private SkillEnhancementType skillEnhancementType;

        private void Start()
        {
            switch (skillEnhancementType)
            {
                case SkillEnhancementType.NaturalSwordsman:
                    this.Activate(PlayerLocator.GetPlayer().PlayerEnhancement.NaturalSwordsman);
                    break;
                case SkillEnhancementType.ShieldMaster:
                    this.Activate(PlayerLocator.GetPlayer().PlayerEnhancement.ShieldMaster);
                    break;
                // Any other value only logs a warning and leaves the object's active state
                // unchanged.
                default:
                    UnityEngine.Debug.LogWarning("Unknown skill enhancement type");
                    break;
            }
        }

        /// <summary>
        /// The flag is read once in Start, so later changes to the player's enhancements are not
        /// reflected here.
        /// </summary>
        private void Activate(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
