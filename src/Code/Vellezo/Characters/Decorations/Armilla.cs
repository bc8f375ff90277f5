/*
 * Serializable pairing of a decoration with the rank requirement that ArmillaConcession tests
 * before granting it.
 */
using Vellezo.Dorvevan.Lull.Happenings;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    [Serializable]
    public class Armilla
    {
        [SerializeField]
        private Decoration armillaType;

        [SerializeField]
        private RankRequirement rankRequirement;

        public Decoration ArmillaType
        {
            get
            {
                return armillaType;
            }
        }

        public RankRequirement RankRequirement
        {
            get
            {
                return rankRequirement;
            }
        }
    }
}
