/*
 * Gathers display values for the pieces that actually cover one body part, meaning those whose
 * getCover result is above zero. Both sequences are lazy LINQ queries over the list it was given,
 * so they are re-evaluated on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Equipment.Armors.Cover {
    public class ProtectionDataPerBodyPart {
        private Func<Armor, float> getCover;
        private IEnumerable<Armor> armorPieces;
        private IEnumerable<int> damageProtections;
        private IEnumerable<int> antiArmorResistances;

        public ProtectionDataPerBodyPart(Func<Armor, float> getCover, List<Armor> armorPiecesForBp) {
            this.getCover = getCover;
            // Where is deferred: the filter runs against the list's contents whenever the
            // sequences are read.
            armorPieces = armorPiecesForBp.Where(a => (this.getCover(a) > 0f));
            InitProtectionValues();
        }

        private void InitProtectionValues() {
            // DefaultIfEmpty makes an uncovered body part yield a single 0 rather than an empty
            // sequence.
            damageProtections = armorPieces.Select(a => a.DamageProtection).DefaultIfEmpty();
            antiArmorResistances = armorPieces.Select(a => a.AntiArmorResistance).DefaultIfEmpty();
        }

        public IEnumerable<int> DamageProtections { get { return damageProtections; } }

        public IEnumerable<int> AntiArmorResistances { get { return antiArmorResistances; } }
    }
}
