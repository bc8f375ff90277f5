/*
 * Serializable pair of awareness and quickness penalties for an armor piece. Unity serializes the
 * private fields, and the values are set only by the constructor, as ArmorGenerator does after
 * rolling them.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors {
    [Serializable]
    public class PlainArmorPenalty : IArmorPenalty {
        [SerializeField]
        private int awareness;
        [SerializeField]
        private int quickness;

        public PlainArmorPenalty(int awareness, int quickness) {
            this.Awareness = awareness;
            this.Quickness = quickness;
        }

        public int Awareness {
            get {
                return awareness;
            }

            private set {
                awareness = value;
            }
        }

        public int Quickness {
            get {
                return quickness;
            }

            private set {
                quickness = value;
            }
        }
    }
}
