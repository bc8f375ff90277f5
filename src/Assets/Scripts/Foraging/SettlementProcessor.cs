using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Foraging
{
    using Rng;
    using SettlementHappenings;
    using Lull.Happenings;

    public class SettlementProcessor : MonoBehaviour
    {
        [Tooltip("Chance that a settlement happening will trigger when collecting from a settlement")]
        [Range(0, 1)]
        [SerializeField] private float happeningChance;
        [Tooltip("Chance that a settlement happening will trigger when collecting from a settlement")]
        [SerializeField] private TileType settlementTileType;
        [Tooltip("Universal settlements happenings, not tied to a specific campaign or phase")]
        [SerializeField] private SettlementHappeningSet fixedHappenings;
        private SettlementHappeningPicker picker;
        private IUsedHappenings foragingUsedHappenings;

        public void InitPicker(SettlementHappeningPicker picker, IUsedHappenings foragingUsedHappenings)
        {
            this.picker = picker;
            this.foragingUsedHappenings = foragingUsedHappenings;
            this.picker.AddHappenings(fixedHappenings);
        }

        public bool HasSettlementHappening(Tile tile)
        {
            if (IsSettlement(tile))
            {
                return RandomLocator.RandomGenerator.Roll(happeningChance);
            }

            return false;
        }

        public bool IsSettlement(Tile tile)
        {
            return tile.IsOfTileType(settlementTileType);
        }

        public UnityAction GetAction(UnityAction defaultAction)
        {
            var happening = picker.PickHappening(foragingUsedHappenings);

            if (happening != null)
            {
                return () =>
                {
                    happening.Play(foragingUsedHappenings);
                };
            }
            else
            {
                return defaultAction;
            }
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (settlementTileType == null) Debug.LogWarning("SettlementProcessor - Required field missing", this);
#endif
        }
    }
}
