/*
 * Produces a randomized Weapon from a base weapon type by rolling its crafting and material
 * quality through the QualityGenerator with the player's attributes. If only one of the two rose
 * above its base, the other is re-rolled upward from its base toward the raised value by
 * SmoothHighQuality before both are packed into a PlainWeaponQuality.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Generators.Whole {
    [CreateAssetMenu(fileName = "WeaponGenerator", menuName = "Dorvevan/Equipment/Generators/Whole/Weapon")]
    public class WeaponGenerator : ScriptableObject {
        [SerializeField]
        private WeaponTypeData baseWeapon;

        [SerializeField]
        private QualityGenerator qualityGen;

        public IWeapon GenerateWeaponMod(IRandom random) {
            var modifiedCraftingQ = qualityGen.MakeQuality(baseWeapon.Quality.CraftingQuality, GetPlayerAttributes(), random);
            // Two separate MakeQuality calls, each reading the player's attributes and drawing its
            // own rolls.
            var modifiedMatQ = qualityGen.MakeQuality(baseWeapon.Quality.MaterialQuality, GetPlayerAttributes(), random);

            // The other quality counts as not raised even if it fell below its base; in that case
            // its rolled value is thrown away and it restarts from the base.
            if (modifiedCraftingQ > baseWeapon.Quality.CraftingQuality && modifiedMatQ <= baseWeapon.Quality.MaterialQuality) {
                modifiedMatQ = SmoothHighQuality(modifiedCraftingQ, baseWeapon.Quality.MaterialQuality, random);
            } else if(modifiedMatQ > baseWeapon.Quality.MaterialQuality && modifiedCraftingQ <= baseWeapon.Quality.CraftingQuality) {
                modifiedCraftingQ = SmoothHighQuality(modifiedMatQ, baseWeapon.Quality.CraftingQuality, random);
            }

            IWeaponQuality modifiedQuality = new PlainWeaponQuality(modifiedCraftingQ, modifiedMatQ);
            return new Weapon(baseWeapon, modifiedQuality);
        }

        /// <summary>
        /// It tries to ensure that weapon's material quality and crafting quality differe by one degree of quality at most
        /// </summary>
        private int SmoothHighQuality(int highQuality, int baseQuality, IRandom random) {
            int newBase = baseQuality;
            // Each failed RollOneToN(high minus current) moves one step up, and the first success
            // stops. High 5, base 3: a success at once keeps 3; a failure tries again at 4 with N
            // of 1.
            for(; newBase <= highQuality && !random.RollOneToN(highQuality - newBase); newBase++) { };
            return newBase;
        }

        private IAttributeSet GetPlayerAttributes() {
            return PlayerLocator.GetPlayer().Attributes;
        }
    }
}
