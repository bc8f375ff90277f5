/*
 * Inspector-configured asset holding one sprite and one x position for each way a game can end:
 * fallen, retired and winner. HallOfFameItem reads the pair that matches an entry's game over
 * reason. It assigns the sprite to its icon and the x as a world-space coordinate.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class HallfOfFameEntryIconContainer : ScriptableObject
    {
        [SerializeField]
        [Tooltip("This sprite will be used as icon for a character who is dead.")]
        private Sprite fallenIcon = default;

        [SerializeField]
        [Tooltip("X positioning for the icon. ")]
        private float fallenIconXPosition = default;

        [Space(10)]
        [SerializeField]
        [Tooltip("This sprite will be used as icon for a character who has retired.")]
        private Sprite retiredIcon = default;

        [SerializeField]
        [Tooltip("X positioning for the icon.")]
        private float retiredIconXPosition = default;

        [Space(10)]
        [SerializeField]
        [Tooltip("This sprite will be used as icon for a character who has won the game.")]
        private Sprite winnerIcon = default;

        [SerializeField]
        [Tooltip("X positioning for the icon.")]
        private float winnerIconXPosition = default;

        public Sprite FallenIcon => fallenIcon;
        public float FallenIconXPosition => fallenIconXPosition;

        public Sprite RetiredIcon => retiredIcon;
        public float RetiredIconXPosition => retiredIconXPosition;

        public Sprite WinnerIcon => winnerIcon;
        public float WinnerIconXPosition => winnerIconXPosition;

        /// <summary>
        /// Only the three sprites are checked; the x positions are floats and stay 0 when left
        /// unset.
        /// </summary>
        private void OnValidate()
        {
            Utils.UIHelper.Validate(fallenIcon, nameof(fallenIcon), this);
            Utils.UIHelper.Validate(retiredIcon, nameof(retiredIcon), this);
            Utils.UIHelper.Validate(winnerIcon, nameof(winnerIcon), this);
        }
    }
}
