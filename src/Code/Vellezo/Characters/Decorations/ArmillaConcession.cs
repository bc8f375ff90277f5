/*
 * Replaces a proposed top decoration with an armilla the given rank qualifies for, drawn from the
 * configured list.
 */
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    public class ArmillaConcession : ScriptableObject
    {
        [SerializeField]
        private Armilla[] armillae;

        /// <summary>
        /// A decoration with no armilla entry is returned unchanged. Otherwise, the first entry
        /// with the same id whose rank requirement is met wins. Failing that, the highest-Value
        /// entry of any type that the rank satisfies is returned, with ties kept in array order, or
        /// maxDecoration if none qualify.
        /// </summary>
        public Decoration PickArmilla(int rank, Decoration maxDecoration)
        {
            if (!armillae.Any(a => a.ArmillaType.DecorationId ==
                maxDecoration.DecorationId))
            {
                return maxDecoration;
            }

            Armilla armilla = armillae.Where(a => a.ArmillaType.DecorationId ==
                    maxDecoration.DecorationId && a.RankRequirement.IsSatisfied(rank))
                .FirstOrDefault();

            if (armilla != null)
            {
                return armilla.ArmillaType;    
            }

            armilla = armillae.Where(a => a.RankRequirement.IsSatisfied(rank))
                .OrderByDescending(a => a.ArmillaType.Value)
                .FirstOrDefault();

            return armilla != null ? armilla.ArmillaType : maxDecoration;
        }

        private void OnValidate()
        {
        }
    }
}
