/*
 * Produces a randomized Armor from one base armor type. Each body part's cover goes through its
 * own CoverGenerator, the two attribute penalties through AttributePenaltyGenerators, and material
 * quality through the QualityGenerator using the current player's attributes. The rolled numbers
 * are packed into PlainArmorCover and PlainArmorPenalty and passed with the base type to a new
 * Armor. Any cover or penalty generator left empty keeps the base value. The random draws happen
 * in a fixed order: head, neck, torso, arm, groin, leg, awareness, quickness, quality. So with a
 * given sequence of random results, reordering these calls changes which roll lands where.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Generators.Whole {
    [CreateAssetMenu(fileName = "ArmorGenerator", menuName = "Dorvevan/Equipment/Generators/Whole/Armor")]
    public class ArmorGenerator : ScriptableObject {
        [SerializeField]
        private ArmorTypeData baseArmor;

        [Space(10)]
        [SerializeField]
        private QualityGenerator qualityGen;

        [Space(10)]
        [SerializeField]
        private CoverGenerator headCoverGen;
        [SerializeField]
        private CoverGenerator neckCoverGen;
        [SerializeField]
        private CoverGenerator torsoCoverGen;
        [SerializeField]
        private CoverGenerator armCoverGen;
        [SerializeField]
        private CoverGenerator legCoverGen;
        [SerializeField]
        private CoverGenerator groinCoverGen;

        [Space(10)]
        [SerializeField]
        private AttributePenaltyGenerator awaPenaltyGen;
        [SerializeField]
        private AttributePenaltyGenerator qckPenaltyGen;
        

        public Dorvevan.Equipment.Armors.Armor GenerateArmorMod(IRandom random) {
            var modifiedHeadCover = this.GenerateCoverMod(this.baseArmor.Cover.Head, this.headCoverGen, random);
            var modifiedNeckCover = this.GenerateCoverMod(this.baseArmor.Cover.Neck, this.neckCoverGen, random);
            var modifiedTorsoCover = this.GenerateCoverMod(this.baseArmor.Cover.Torso, this.torsoCoverGen, random);
            var modifiedArmCover = this.GenerateCoverMod(this.baseArmor.Cover.Arm, this.armCoverGen, random);
            var modifiedGroinCover = this.GenerateCoverMod(this.baseArmor.Cover.Groin, this.groinCoverGen, random);
            var modifiedLegCover = this.GenerateCoverMod(this.baseArmor.Cover.Leg, this.legCoverGen, random);

            var modifiedAwaPenalty = this.GeneratePenaltyMod(this.baseArmor.Penalties.Awareness, this.awaPenaltyGen, random);
            var modifiedQckPenalty = this.GeneratePenaltyMod(this.baseArmor.Penalties.Quickness, this.qckPenaltyGen, random);

            // qualityGen has no null check like the other generators, so it must be assigned in
            // the asset.
            var modifiedQuality = this.qualityGen.MakeQuality(this.baseArmor.MaterialQuality, this.GetPlayerAttributes(), random);

            IArmorCover modifiedCover = new PlainArmorCover(modifiedHeadCover, modifiedNeckCover, modifiedTorsoCover, modifiedArmCover, modifiedGroinCover, modifiedLegCover);
            IArmorPenalty modifiedPenalty = new PlainArmorPenalty(modifiedAwaPenalty, modifiedQckPenalty);
            return new Dorvevan.Equipment.Armors.Armor(this.baseArmor, modifiedCover, modifiedQuality, modifiedPenalty);
        }

        private int GenerateCoverMod(int coverBaseVal, CoverGenerator coverGen, IRandom random) {
            // An unassigned generator leaves the value as is and uses no random draw, which shifts
            // later rolls.
            return coverGen == null ? coverBaseVal : coverGen.RollCover(coverBaseVal, random);
        }

        private int GeneratePenaltyMod(int penaltyBaseVal, AttributePenaltyGenerator penaltyGen, IRandom random) {
            return penaltyGen == null ? penaltyBaseVal : penaltyGen.RollPenalty(penaltyBaseVal, random);
        }

        private IAttributeSet GetPlayerAttributes() {
            // Reads the player's attributes at generation time, so the result depends on who is
            // playing.
            return PlayerLocator.GetPlayer().Attributes;
        }
    }
}
