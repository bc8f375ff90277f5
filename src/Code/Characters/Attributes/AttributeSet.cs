/*
 * Holds a character's eight mutable attribute values, filled from an IAttributesInitializer at
 * construction and again by OverrideAttributes. Quickness and Awareness are reported after
 * subtracting penalties taken from a replaceable IEqPenaltyApplier. That applier starts as a
 * NullEqPenaltyApplier, and the QuicknessPlain and AwarenessPlain properties return the stored
 * values without penalties. Every write to Constitution, including the writes made during
 * initialisation, raises ConstitutionChanged.
 */
using System;
using Vellezo.Dorvevan.Inventory.Penalties;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    public class AttributeSet: IAttributeSet
    {
        int strength;

        int endurance;

        int constitution;

        int quickness;

        int coordination;

        int charisma;

        int awareness;

        int intellect;
        
        IEqPenaltyApplier eqPenaltyApplier;


        public AttributeSet(IAttributesInitializer initializer)
        {
            // Init runs before the penalty applier is assigned, which works because Init only
            // calls setters, and none of them reads eqPenaltyApplier. No handler can be attached
            // yet, so the Constitution write here notifies nobody.
            Init(initializer);
            this.eqPenaltyApplier = new NullEqPenaltyApplier();
        }


        #region Events

        /// <summary>
        /// Raised with null event args on every Constitution assignment, even when the new value
        /// equals the old one.
        /// </summary>
        public event EventHandler ConstitutionChanged;

        #endregion


        #region IAttributeSet

        public int Strength
        {
            get { return this.strength; }
            set { this.strength = value; }
        }

        public int Endurance
        {
            get { return this.endurance; }
            set { this.endurance = value; }
        }

        public int Constitution
        {
            get { return this.constitution; }
            set
            {
                this.constitution = value;
                if (this.ConstitutionChanged == null)
                {
                    return;
                }
                this.ConstitutionChanged(this, null);
            }
        }

        public int Quickness
        {
            // The penalty is subtracted on each read and nothing is clamped: stored 10 with
            // penalty 3 reads 7, and a penalty larger than the stored value gives a negative
            // result.
            get { return this.quickness - eqPenaltyApplier.QuicknessPenalty; }
            private set { this.quickness = value; }
        }

        public int QuicknessPlain
        {
            get { return this.quickness; }
        }

        public int Coordination
        {
            get { return this.coordination; }
            set { this.coordination = value; }
        }

        public int Charisma
        {
            get { return this.charisma; }
            set { this.charisma = value; }
        }

        public int Awareness
        {
            get { return this.awareness - eqPenaltyApplier.AwarenessPenalty; }
            private set { this.awareness = value; }
        }

        public int AwarenessPlain
        {
            get { return this.awareness; }
        }

        public int Intellect
        {
            get { return this.intellect; }
            set { this.intellect = value; }
        }

        public IEqPenaltyApplier EqPenaltyApplier
        {
            // Write-only from outside; the applier can be swapped at any time, and the next
            // Quickness or Awareness read uses the new one.
            private get { return this.eqPenaltyApplier; }
            set { this.eqPenaltyApplier = value; }
        }

        public void ImproveAwareness(int quantity)
        {
            // Builds on the stored value, not the penalised one. With stored 10 and penalty 3,
            // ImproveAwareness(2) stores 12, and Awareness then reads 9. Reading Awareness here
            // instead would fold the current penalty permanently into the stored value.
            this.awareness = this.AwarenessPlain + quantity;
        }

        public void ImproveQuickness(int quantity)
        {
            this.quickness = this.QuicknessPlain + quantity;
        }

        /// <summary>
        /// Replaces all eight values but keeps the current penalty applier, and it fires
        /// ConstitutionChanged to any subscribers.
        /// </summary>
        public void OverrideAttributes(IAttributesInitializer newAttributes)
        {
            Init(newAttributes);
        }

        #endregion


        void Init(IAttributesInitializer initializer)
        {
            this.Strength = initializer.Strength;
            this.Endurance = initializer.Endurance;
            this.Constitution = initializer.Constitution;
            this.Quickness = initializer.Quickness;
            this.Coordination = initializer.Coordination;
            this.Charisma = initializer.Charisma;
            this.Awareness = initializer.Awareness;
            this.Intellect = initializer.Intellect;
        }
    }
}
