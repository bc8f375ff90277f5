using System;
using Vellezo.Dorvevan.Inventory.Penalties;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    /// <summary>
    /// Attributes of a character, with the penalties of the equipment applied.
    /// </summary>
    public interface IAttributeSet
    {
        event EventHandler ConstitutionChanged;

        int Strength { get; set; }

        int Endurance { get; set; }

        int Constitution { get; set; }

        int Quickness { get; }

        /// <summary>
        /// Quickness without the equipment penalties.
        /// </summary>
        int QuicknessPlain { get; }

        int Coordination { get; set; }

        int Charisma { get; set; }

        int Awareness { get; }

        /// <summary>
        /// Awareness without the equipment penalties.
        /// </summary>
        int AwarenessPlain { get; }

        int Intellect { get; set; }

        IEqPenaltyApplier EqPenaltyApplier { set; }

        void ImproveAwareness(int quantity);

        void ImproveQuickness(int quantity);

        void OverrideAttributes(IAttributesInitializer newAttributes);
    }
}
