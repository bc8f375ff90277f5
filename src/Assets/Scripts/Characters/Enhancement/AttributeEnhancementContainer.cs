/*
 * Builds eight AttributeEnhancements, one per player attribute, seeded from the player's current
 * values. All eight share one helper and therefore one points pool. Quickness and awareness start
 * from their Plain values rather than any other variant. ApplyEnhancement packs the eight enhanced
 * values into one initializer. It writes that initializer to both the player's attributes and the
 * exercisable-attribute starting values, then reinitializes the player's opinions.
 */
using Vellezo.Dorvevan.Characters.Attributes;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class AttributeEnhancementContainer : IEnhancementApplier
    {
        private AttributeEnhancement strEnhancement;
        private AttributeEnhancement edrEnhancement;
        private AttributeEnhancement conEnhancement;
        private AttributeEnhancement qckEnhancement;
        private AttributeEnhancement crdEnhancement;
        private AttributeEnhancement chaEnhancement;
        private AttributeEnhancement awaEnhancement;
        private AttributeEnhancement intEnhancement;

        /// <summary>
        /// Initial values are read once here, so later changes to the player's attributes are not
        /// reflected in these enhancements.
        /// </summary>
        public AttributeEnhancementContainer(IPlayer player, IAttributeEnhancementHelper helper)
        {
            strEnhancement = new AttributeEnhancement(player.Attributes.Strength, helper);
            edrEnhancement = new AttributeEnhancement(player.Attributes.Endurance, helper);
            conEnhancement = new AttributeEnhancement(player.Attributes.Constitution, helper);
            qckEnhancement = new AttributeEnhancement(player.Attributes.QuicknessPlain, helper);
            crdEnhancement = new AttributeEnhancement(player.Attributes.Coordination, helper);
            chaEnhancement = new AttributeEnhancement(player.Attributes.Charisma, helper);
            awaEnhancement = new AttributeEnhancement(player.Attributes.AwarenessPlain, helper);
            intEnhancement = new AttributeEnhancement(player.Attributes.Intellect, helper);
        }

        public AttributeEnhancement StrEnhancement => strEnhancement;
        public AttributeEnhancement EdrEnhancement => edrEnhancement;
        public AttributeEnhancement ConEnhancement => conEnhancement;
        public AttributeEnhancement QckEnhancement => qckEnhancement;
        public AttributeEnhancement CrdEnhancement => crdEnhancement;
        public AttributeEnhancement ChaEnhancement => chaEnhancement;
        public AttributeEnhancement AwaEnhancement => awaEnhancement;
        public AttributeEnhancement IntEnhancement => intEnhancement;

        public void ApplyEnhancement(IPlayer player)
        {
            // Values are passed positionally in this order: strength, endurance, constitution,
            // quickness, coordination, charisma, awareness, intellect.
            IAttributesInitializer attributesToInit = new SimpleAttributesInitializer(
                strEnhancement.EnhancedValue,
                edrEnhancement.EnhancedValue,
                conEnhancement.EnhancedValue,
                qckEnhancement.EnhancedValue,
                crdEnhancement.EnhancedValue,
                chaEnhancement.EnhancedValue,
                awaEnhancement.EnhancedValue,
                intEnhancement.EnhancedValue);
            // The same initializer object feeds both overrides, so the attributes and the
            // exercisable starting values receive identical numbers.
            player.Attributes.OverrideAttributes(attributesToInit);
            player.ExercisableAttributesStartingValues.OverrideValues(attributesToInit);
            // Runs after both overrides, so anything it reads from the attributes sees the
            // enhanced values.
            player.InitOpinions();
        }
    }
}
