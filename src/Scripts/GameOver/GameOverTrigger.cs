using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.GameOver
{
    public class GameOverTrigger : MonoBehaviour
    {
        /// <summary>
        /// The game object that controls the drawing of the game over menu and posterior behaviour
        /// </summary>
        [SerializeField]
        private GameOverMaster gameOverMaster;

        /// <summary>
        /// The reason why the game is over.
        /// </summary>
        [SerializeField]
        [Tooltip("Game over reason")]
        private SavedGameOverReason reason;

        private void Start()
        {
            // Only a win is registered. It happens before InitGameOver, so it is recorded before
            // the screen plays and scores are counted.
            if(reason == SavedGameOverReason.Won)
            {
                PlayerLocator.GetPlayer().RegisterWon();
            }

            gameOverMaster.InitGameOver(reason);
        }
    }
}
