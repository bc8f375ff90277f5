using UnityEngine;
using Vellezo.Dorvevan.Combat.Fighters.Effects;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Effects
{
    /// <summary>
    /// Control class used to display effect icons.
    /// </summary>
    public class EffectIcon : MonoBehaviour
    {
        /// <summary>
        /// Image used in this icon
        /// </summary>
        [SerializeField]
        [Tooltip("Effect icon image")]
        private Image image;

        /// <summary>
        /// Sets the visual properties of this effect icon based on its relevant data.
        /// </summary>
        /// <param name="data">The effect data</param>
        public void SetIcon(EffectData data)
        {
            // data must not be null. An icon of null leaves the Image without a sprite, so it
            // draws a plain rectangle of its colour.
            image.sprite = data.Icon;
        }
        
        private void OnValidate()
        {
            
        }
    }
}
