/*
 * Supplies an executor's enhancement multiplier: the configured coefficient when the player owns
 * this instance's enhancement type, otherwise 1. Each instance is tied to the one type chosen by
 * the trainer that builds it.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Lull.Exercise.Executors;

namespace Vellezo.Dorvevan.Characters.Training
{
    public class TrainingEnhancer : ITrainingEnhancer
    {
        private TrainingEnhancementCoefficient enhancementCoefficient;
        private SkillEnhancementType enhancementType;
        private PlayerEnhancement playerEnhancement;

        public TrainingEnhancer(TrainingEnhancementCoefficient enhancementCoefficient, PlayerEnhancement playerEnhancement, SkillEnhancementType enhancementType)
        {
            this.enhancementCoefficient = enhancementCoefficient;
            this.playerEnhancement = playerEnhancement;
            this.enhancementType = enhancementType;
        }

        /// <summary>
        /// Only NaturalSwordsman and ShieldMaster are checked. Any other type, or a matching type
        /// the player lacks, returns the neutral 1. Example: a coefficient of 1.3 with ShieldMaster
        /// owned returns 1.3.
        /// </summary>
        public float EnhancementCoefficient()
        {
            if (this.enhancementType == SkillEnhancementType.NaturalSwordsman && this.playerEnhancement.NaturalSwordsman)
                return this.enhancementCoefficient.Coefficient;
            
            if (this.enhancementType == SkillEnhancementType.ShieldMaster && this.playerEnhancement.ShieldMaster)
                return this.enhancementCoefficient.Coefficient;

            return 1f;
        }

    }
}
