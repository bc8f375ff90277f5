/*
 * Serializable per-body-part cover values for one armor piece. Unity serializes the private fields
 * through SerializeField, while the public properties have private setters, so outside code reads
 * them but cannot change them after construction. ArmorGenerator builds one from the rolled values
 * of each body part.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors {
    [Serializable]
    public class PlainArmorCover : IArmorCover {
        [SerializeField]
        private int head;
        [SerializeField]
        private int neck;
        [SerializeField]
        private int torso;
        [SerializeField]
        private int arm;
        [SerializeField]
        private int groin;
        [SerializeField]
        private int leg;

        /// <summary>
        /// Parameter order is head, neck, torso, arm, groin, leg; ArmorGenerator passes its rolled
        /// values in this same order, so reordering here would swap body parts silently.
        /// </summary>
        public PlainArmorCover(int head, int neck, int torso, int arm, int groin, int leg) {
            this.Head = head;
            this.Neck = neck;
            this.Torso = torso;
            this.Arm = arm;
            this.Groin = groin;
            this.Leg = leg;
        }

        public int Arm {
            get {
                return arm;
            }

            private set {
                arm = value;
            }
        }

        public int Groin {
            get {
                return groin;
            }

            private set {
                groin = value;
            }
        }

        public int Head {
            get {
                return head;
            }

            private set {
                head = value;
            }
        }

        public int Leg {
            get {
                return leg;
            }

            private set {
                leg = value;
            }
        }

        public int Neck {
            get {
                return neck;
            }

            private set {
                neck = value;
            }
        }

        public int Torso {
            get {
                return torso;
            }

            private set {
                torso = value;
            }
        }
    }
}
