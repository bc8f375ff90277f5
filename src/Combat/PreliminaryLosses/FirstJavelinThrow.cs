/*
 * Inspector-set data for the pre-combat javelin throw, read by FirstThrowPerformer.
 */
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    /// <summary>
    /// Data of the javelin throw the player performs before the real combat begins
    /// </summary>
    [CreateAssetMenu(fileName = "FirstJavelinThrow", menuName = "Dorvevan/Combat/FirstJavelinThrow")]
    public class FirstJavelinThrow : ScriptableObject
    {
        /// <summary>
        /// On each on-target throw, a new spawner is made from this factory and one replacement
        /// enemy is spawned, then removed from the game.
        /// </summary>
        [SerializeField, Tooltip("Spawns the enemy targeted by the first throw")]
        private SpawnerFactory targetSpawnerFactory;

        /// <summary>
        /// FirstThrowPerformer passes this to ThrowActionHelper.FirstThrowOnTarget; a target is
        /// spawned only when that check passes.
        /// </summary>
        [SerializeField, Tooltip("A throwing check vs this difficulty will decide if the first throw did reach the target")]
        private int onTargetDifficulty;

        /// <summary>
        /// Passed to ThrowActionHelper.FirstThrowKillAttempt together with the spawned target.
        /// </summary>
        [SerializeField, Tooltip("Added to the target shield skill in the kill attempt")]
        private int killDifficultyCoefficient;

        public SpawnerFactory TargetSpawnerFactory => targetSpawnerFactory;
        public int OnTargetDifficulty => onTargetDifficulty;
        public int KillDifficultyCoefficient => killDifficultyCoefficient;
    }
}
