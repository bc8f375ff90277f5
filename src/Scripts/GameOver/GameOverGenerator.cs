using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.GameOver
{
    public class GameOverGenerator : MonoBehaviour
    {
        /// <summary>
        /// The game object that controls the drawing of the game over menu and posterior behaviour
        /// </summary>
        [SerializeField]
        private GameOverMaster gameOverPrefab;

        public void GenerateGameOver()
        {
            // Instantiate runs the clone's Awake first, so its listeners exist before
            // InitGameOver. The reason is always Killed.
            Instantiate(gameOverPrefab).InitGameOver(SavedGameOverReason.Killed);
        }
    }
}
