/*
 * An opportunity whose Revealed always returns true, ignoring both the player and the random
 * source.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Opportunities
{
    [CreateAssetMenu(fileName = "CatchingOpportunity", menuName = "Dorvevan/Foraging/CatchingOpportunity")]
    public class CatchingOpportunity : Opportunity
    {
        public override bool Revealed(IPlayer player, IRandom random)
        {
            return true;
        }
    }
}
