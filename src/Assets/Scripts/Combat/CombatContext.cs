/*
 * Holds one fight's setup data and the services built from it. The constructor copies the combat
 * type and end narration from the data, and its factories make the enemy and ally spawners and the
 * timed end, using the shared random generator. During the fight, Combat asks it whether the round
 * limit is reached or near. Reaching the limit also replaces the end narration with the timed
 * end's own.
 */
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat
{
    public class CombatContext : IContextInfo
    {
        private CombatContextData contextData;
        private IPreliminaryDamageReader preliminaryDamageReader;
        private CombatType combatType;
        private Spawner enemySpawner;
        private Spawner allySpawner;
        private ITimedEndCombat timedEnd;
        private Narration combatEndNarration;

        public CombatContext(CombatContextData contextData, IPreliminaryDamageReader preliminaryDamageReader)
        {
            ContextData = contextData;
            CombatType = contextData.CombatType;
            PreliminaryDamageReader = preliminaryDamageReader;
            EnemySpawner = contextData.EnemySpawnerFactory.MakeSpawner();
            AllySpawner = contextData.AllySpawnerFactory.MakeSpawner();
            timedEnd = contextData.TimedEndFactory.MakeTimedEnd(RandomLocator.RandomGenerator);
            CombatEndNarration = contextData.CombatEndNarration;
        }

        public CombatContextData ContextData 
        {
            get => contextData;
            private set => contextData = value;
        }

        public IPreliminaryDamageReader PreliminaryDamageReader 
        {
            get => preliminaryDamageReader;
            private set => preliminaryDamageReader = value;
        }

        public CombatType CombatType
        {
            get => combatType;
            // CombatType is the only property with a public setter, so it can differ from
            // ContextData.CombatType after construction.
            set => combatType = value;
        }

        /// <summary>
        /// Reports the data's second-throw flag.
        /// </summary>
        public bool CanThrow 
        {
            get => contextData.CanSecondThrow;
        }

        public Spawner EnemySpawner
        {
            get => enemySpawner;
            private set => enemySpawner = value;
        }

        public Spawner AllySpawner 
        {
            get => allySpawner;
            private set => allySpawner = value;
        }

        public Narration CombatEndNarration 
        { 
            get => combatEndNarration;
            private set => combatEndNarration = value;
        }

        public void CombatStart(CombatMaker combatMaker)
        {
            combatMaker.MakeCombat(this);
        }

        /// <summary>
        /// A reached limit also swaps CombatEndNarration for the timed end's narration, so the
        /// narration started after the win is the limit one. Repeated calls set the same value
        /// again.
        /// </summary>
        public bool CheckRoundLimitReached(int currentRound)
        {            
            if (timedEnd.IsRoundLimitReached(currentRound))
            {
                CombatEndNarration = timedEnd.LimitReachedNarration;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only forwards the query; unlike CheckRoundLimitReached, it changes no state.
        /// </summary>
        public bool CheckRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings)
        {
            if (timedEnd.IsRoundLimitAlmostReached(currentRound, roundSettings))
            {
                return true;
            }

            return false;
        }
    }
}
