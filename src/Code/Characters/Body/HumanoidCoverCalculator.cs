/*
 * Builds a CoveringArmor for one humanoid body part by choosing which worn armor slots can cover
 * that part and which per-part cover value to read from each piece. The part is matched by Id
 * against the six parts of the HumanoidBodyType. The helmet covers the head and neck, the body
 * armor covers the neck and everything below it, and leggings add to the leg.
 */
using System;
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Characters.Anatomy;
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    internal class HumanoidCoverCalculator : ICoverCalculator
    {
        private HumanoidBodyType body;
        private CharInventory inventory;

        public HumanoidCoverCalculator(HumanoidBodyType body, CharInventory inventory)
        {
            this.body = body;
            this.inventory = inventory;
        }


        public CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed)
        {
            // The default getter is used when no Id matches. In that case the result has no
            // pieces, and its getter returns 0.
            Func<Armor, float> coverGetter = (Armor armor) => 0f;
            CoveringArmor coveringArmor;
            List<Armor> armorPiecesToCheck = new List<Armor>();

            // Parts are compared by Id, not by reference, so a different BodyPartType instance
            // with a matching Id still selects that branch.
            string currPartId = bodyPart.Id;
            if (currPartId == this.body.Head.Id)
            {
                coverGetter = (Armor armor) => armor.HeadCover;
                // Whatever WornItem returns for an empty slot is passed on unchanged to
                // AddArmorPiece below.
                armorPiecesToCheck.Add(this.inventory.Helmet.WornItem);
            }
            else if (currPartId == this.body.Neck.Id)
            {
                coverGetter = (Armor armor) => armor.NeckCover;
                armorPiecesToCheck.Add(this.inventory.Helmet.WornItem);
                armorPiecesToCheck.Add(this.inventory.Armor.WornItem);
            }
            else if (currPartId == this.body.Torso.Id)
            {
                coverGetter = (Armor armor) => armor.TorsoCover;
                armorPiecesToCheck.Add(this.inventory.Armor.WornItem);
            }
            else if (currPartId == this.body.Arm.Id)
            {
                coverGetter = (Armor armor) => armor.ArmCover;
                armorPiecesToCheck.Add(this.inventory.Armor.WornItem);
            }
            else if (currPartId == this.body.Groin.Id)
            {
                coverGetter = (Armor armor) => armor.GroinCover;
                armorPiecesToCheck.Add(this.inventory.Armor.WornItem);
            }
            else if (currPartId == this.body.Leg.Id)
            {
                coverGetter = (Armor armor) => armor.LegCover;
                armorPiecesToCheck.Add(this.inventory.Armor.WornItem);
                armorPiecesToCheck.Add(this.inventory.Leggings.WornItem);
            }

            // maxCoverAllowed is passed through unchanged. Pieces are added in slot order, helmet
            // before armor and armor before leggings.
            coveringArmor = new CoveringArmor(coverGetter, maxCoverAllowed);
            foreach (var piece in armorPiecesToCheck)
            {
                coveringArmor.AddArmorPiece(piece);
            }
            return coveringArmor;
        }
    }
}
