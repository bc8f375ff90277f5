/*
 * Contract for the configurable data a lull phase starts from: the shop generator, turn length
 * data, extra duty data, happening and incident selectors, a part number string, and the scene
 * name of the next battle interlude.
 */
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.OpinionBased;
using Vellezo.Dorvevan.Lull.Misc;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Turns;

namespace Vellezo.Dorvevan.Lull
{
    /// <summary>
    /// Configurable data of a lull phase.
    /// </summary>
    public interface ILullInitData
    {
        ShopGenerator ShopGenerator { get; }

        TurnInitLengthData TurnInitLengthData { get; }

        ExtraDutyInitData ExtraPatrolInitData { get; }

        RandomHappeningSelector RandomHappeningSelector { get; }

        ForagingHappeningSelector ForagingHappeningSelector { get; }

        TraitBasedHappeningSelector TraitBasedHappeningSelector { get; }

        OpinionIncidentSelector OpinionIncidentSelector { get; }

        string LullPartNumber { get; }

        string NextBattleInterludeScene { get; }
    }
}
