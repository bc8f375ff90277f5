/*
 * Records which armor piece a hit struck, with a null armor meaning the hit bypassed armor.
 */
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    public class ArmorBypassData
    {
        #region Public API

        /// <summary>
        /// The parameterless constructor leaves ArmorHit null, so Bypassed reads true.
        /// </summary>
        internal ArmorBypassData()
        {
        }

        public ArmorBypassData(Armor armorHit)
        {
            ArmorHit = armorHit;
        }

        public Armor ArmorHit { get; private set; }

        public bool Bypassed { get {
                return ArmorHit == null;
            } }

        #endregion
    }
}
