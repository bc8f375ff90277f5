/*
 * Asset pairing a credits threshold with the decoration it awards. The score meter awards the
 * decoration of the highest threshold the player's credits reach.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using UnityEngine;

namespace Vellezo.Dorvevan.Battle.Score.Goals
{
    [CreateAssetMenu(fileName = "DecorationGoal", menuName = "Dorvevan/Score/DecorationGoal")]
    public class DecorationGoal : ScriptableObject
    {
        [SerializeField] 
        [Tooltip("The player has to reach this credits score in order to get the decoration")] 
        private int creditsGoal;

        [SerializeField] 
        [Tooltip("Decoration awarded for this score")] 
        private Decoration decoration;
        
        public int CreditsGoal => creditsGoal;

        public Decoration Decoration => decoration;

        private void OnValidate() {}
    }
}
