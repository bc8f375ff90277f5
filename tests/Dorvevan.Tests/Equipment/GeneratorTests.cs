/*
 * Checks that the equipment generators raise an item above its base asset. Armor and weapons get
 * one quality step up from a quality generator set to always roll good. Armor cover is raised to
 * its maximum and a penalty is lowered to its minimum. A cover generator stops at its maximum only
 * when one is set.
 */
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Generators;
using Vellezo.Dorvevan.Equipment.Generators.Whole;
using Vellezo.Dorvevan.Rng;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Equipment
{
    public class GeneratorTests
    {
        // A quality generator that always makes one step above average for an average player.
        private static QualityGenerator AlwaysGood() =>
            Asset<QualityGenerator>("QualityGen").Set("goodQualityChance", 1f).Set("aboveGoodChance", 0f).Set("badQualityChance", 0f)
                .Set("maxQuality", 10).Set("awaWeight", 1).Set("intWeight", 1);

        [Fact]
        public void ArmorIsGeneratedWithImprovedQualityCoverAndPenalties()
        {
            Lull.LullWorld.Start(intellect: 90);
            var generator = Asset<ArmorGenerator>("LoricaGen")
                .Set("baseArmor", ArmorType("lorica", EquipmentType.Armor, awareness: 2, quickness: 3))
                .Set("qualityGen", AlwaysGood())
                .Set("torsoCoverGen", Asset<CoverGenerator>("TorsoGen").Set("maxValue", 6).Set("improvementRarity", 1).Set("baseIncrease", 1).Set("stepImprovement", 1))
                .Set("awaPenaltyGen", Asset<AttributePenaltyGenerator>("AwaGen").Set("minPenalty", 0).Set("reductionRarity", 1));

            var armor = generator.GenerateArmorMod(new UnityRandom());

            // The base lorica has torso 4 and head 1. Only the torso generator is set, so the
            // torso rises to the maximum of 6 and the head stays at 1.
            Assert.Equal(6, armor.TorsoCover);
            Assert.Equal(1, armor.HeadCover);
            Assert.Equal(4, armor.MaterialQuality);
            // Awareness 2 drops to the minimum of 0 through its penalty generator; quickness 3 has
            // no generator and stays.
            Assert.Equal(0, armor.Penalties.Awareness);
            Assert.Equal(3, armor.Penalties.Quickness);
            Assert.Equal(160, armor.Price());
        }

        [Fact]
        public void WeaponIsGeneratedWithImprovedQualities()
        {
            Lull.LullWorld.Start(intellect: 90);
            var generator = Asset<WeaponGenerator>("GladiusGen").Set("baseWeapon", WeaponType("gladius")).Set("qualityGen", AlwaysGood());

            var weapon = generator.GenerateWeaponMod(new UnityRandom());

            // The base gladius has qualities of 3 and a maximum damage of 6, so the one step up
            // shows as 4, 4 and 7.
            Assert.Equal(4, weapon.CraftingQuality);
            Assert.Equal(4, weapon.MaterialQuality);
            Assert.Equal(7, weapon.MaxDamage);
            Assert.Equal(70, weapon.Price());
        }

        /// <summary>
        /// A maximum of 0 counts as none set, so the cover rolled from 2 stays at 2.
        /// </summary>
        [Theory]
        [InlineData(6, 6)]
        [InlineData(0, 2)]
        public void CoverIsImprovedUpToItsMaximumWhenOneIsSet(int maxValue, int expected)
        {
            var generator = Asset<CoverGenerator>("Gen").Set("maxValue", maxValue).Set("improvementRarity", 1)
                .Set("baseIncrease", 1).Set("stepImprovement", 1);

            Assert.Equal(expected, generator.RollCover(2, new UnityRandom()));
        }
    }
}
