using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Opportunities
{
	using Characters;
    using Characters.Checks;
	using Rng;

    [CreateAssetMenu(fileName = "FindingOpportunity", menuName = "Dorvevan/Foraging/FindingOpportunity")]
	public class FindingOpportunity : Opportunity
	{
		[SerializeField] private int awaRequirement;
		[SerializeField] private NonCombatChecker checker;

		public override bool Revealed(IPlayer player, IRandom random)
		{
			return checker.Check(player.Attributes.Awareness, awaRequirement, player.Stats, random);
		}

        private void OnValidate()
        {
#if UNITY_EDITOR
			if (checker == null) Debug.LogWarning("FindingOpportunity - Required fields missing", this);
#endif
		}
	}
}
