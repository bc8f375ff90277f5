/*
 * A designer-editable asset holding signed changes to the player's mood, the three opinion scores
 * and the score. It also holds a flag marking the score as hidden. The values are exposed
 * read-only through IPlayerGain. PlayerGainApplier adds them to the player's current values, so
 * negative entries lower them.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    [CreateAssetMenu(fileName = "DefeatedGains", menuName = "Dorvevan/Character/PlayerGain")]
    public class PlayerGain : ScriptableObject, IPlayerGain
    {
        [SerializeField]
        [Tooltip("Alteration of the Player's Mood")]
        private int mood;

        [SerializeField]
        [Tooltip("Alteration of the Comrades Opinion")]
        private int comradesOp;

        [SerializeField]
        [Tooltip("Alteration of the Superior Opinion")]
        private int superiorOp;

        [SerializeField]
        [Tooltip("Alteration of the Commander Opinion")]
        private int commanderOp;

        [SerializeField]
        [Tooltip("Alteration of the Player's Score")]
        private int score;

        /// <summary>
        /// Passed together with Score to the score meter's AddScore; per its tooltip, such a score
        /// is left out of decoration assignment.
        /// </summary>
        [SerializeField]
        [Tooltip(
            "True if the score is not to be used when calculating the assignment of decorations, because the win happened \"underhand\"s")]
        private bool hiddenScore;

        #region IPlayerGain Members

        public int Mood => mood;
        public int ComradesOp => comradesOp;
        public int SuperiorOp => superiorOp;
        public int CommanderOp => commanderOp;
        public int Score => score;
        public bool HiddenScore => hiddenScore;

        #endregion
    }
}
