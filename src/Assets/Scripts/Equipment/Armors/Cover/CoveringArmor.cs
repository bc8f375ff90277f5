/*
 * Tracks the armor pieces worn over one body part and keeps a running sum of their cover, which
 * the ratio properties cap at maxCover. The getCover delegate decides which cover value of an
 * Armor counts, so the same class can serve any body part. SelectHitArmor picks which worn piece
 * takes a hit, and GetProtectionValuesForDisplay hands the same piece list to
 * ProtectionDataPerBodyPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors.Cover {
    public class CoveringArmor {
        private List<Armor> armorPieces;
        private Func<Armor, float> getCover;
        private float totalCover;

        private readonly float maxCover;

        public CoveringArmor(Func<Armor, float> getCover, float maxCover) {
            armorPieces = new List<Armor>();
            this.maxCover = maxCover;
            totalCover = 0f;
            this.getCover = getCover;
        }

        /// <summary>
        /// Clamped to maxCover: with maxCover 100 and pieces of 70 and 50, totalCover is 120,
        /// TotalCover 100, TotalCoverPercentage 1 and LackingCover 0.
        /// </summary>
        public float TotalCover { get { return Mathf.Min(totalCover, this.maxCover); } }
        public float TotalCoverPercentage { get { return TotalCover / this.maxCover; } }
        public float LackingCover { get { return this.maxCover - TotalCover; } }
        public float LackingCoverPercentage { get { return LackingCover / this.maxCover; } }

        public void AddArmorPiece(Armor armorPiece) {
            if (armorPiece != null) {
                armorPieces.Add(armorPiece);
                // Cover is summed once, at add time; SelectHitArmor calls getCover again and so
                // sees the current values. Null pieces are skipped without error.
                totalCover += getCover(armorPiece);
            }
        }

        public Armor SelectHitArmor() {
            // A single piece is returned without using the random generator; an empty list throws.
            if (armorPieces.Count == 1) {
                return armorPieces[0];
            } else if(armorPieces.Count == 0) {
                throw new InvalidOperationException("An armor was hit, but no armor were worn on the hit body part");
            }

            var proportions = new List<ProportionValue<Armor>>();
            foreach (var a in armorPieces) {
                // Each piece goes in with its current cover as its proportion.
                proportions.Add(ProportionValue.Create(getCover(a), a));
            }
            return ProportionValue.ChooseByRandom(proportions, RandomLocator.RandomGenerator).Value;
        }

        public ProtectionDataPerBodyPart GetProtectionValuesForDisplay() {
            // Passes the live list itself, so pieces added later can still appear in the returned
            // object's lazy queries.
            return new ProtectionDataPerBodyPart(getCover, armorPieces);
        }
    }
}
