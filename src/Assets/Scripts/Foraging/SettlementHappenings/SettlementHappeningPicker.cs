/*
 * Chooses one settlement happening at random from every happening set it holds. Sets arrive
 * through the constructor and AddHappenings, and each pick filters them by CanHappen against the
 * used-happenings record. It returns null when none qualify, so SettlementProcessor.GetAction
 * falls back to its default action.
 */
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Dorvevan.Foraging.SettlementHappenings
{
    using Lull.Happenings;
	using Rng;

	public class SettlementHappeningPicker
    {
		private List<SettlementHappeningSet> sets;

        public SettlementHappeningPicker(SettlementHappeningSet happeningSet)
        {
			sets = new List<SettlementHappeningSet>();
            AddToSet(happeningSet);
        }

        public void AddHappenings(SettlementHappeningSet happeningSet)
        {
            AddToSet(happeningSet);
        }

        public SettlementHappening PickHappening(IUsedHappenings usedHappenings)
        {
            List<SettlementHappening> eligibleHappenings = new List<SettlementHappening>();

            foreach (var set in sets)
            {
                // Eligibility is rebuilt on every pick, so happenings registered as used since the
                // last call drop out. A set added twice counts its happenings twice, which doubles
                // their odds.
                eligibleHappenings.AddRange(set.Happenings.Where(h => h.CanHappen(usedHappenings)));
            }

            if (eligibleHappenings.Count > 0)
            {
				var random = RandomLocator.RandomGenerator;
                return eligibleHappenings[random.RollInterval(0, eligibleHappenings.Count - 1)];
            }
            else
            {
                return null;
            }
        }

        private void AddToSet(SettlementHappeningSet happeningSet)
        {
            if (happeningSet != null)
            {
				sets.Add(happeningSet);
            }
        }
    }
}
