using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.ActivityBound;
using Vellezo.Dorvevan.Lull.Happenings.OpinionBased;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Turns
{
    /// <summary>
    /// Runs the turns of a lull phase. The player spends them in activities; as each new turn starts,
    /// the pay, the cold season and the happenings allocated to it take place.
    /// </summary>
    public class TurnRunner : MonoBehaviour, IPostActivityProcessor
    {
        private const int FirstHappeningTurn = 1;

        [SerializeField, Tooltip("Tracks the cold season along the turns")]
        private ColdSeasonTracker coldSeasonTracker;

        [SerializeField, Tooltip("Pays the player at the pay turns")]
        private PayHandler payHandler;

        private TurnInitLengthData turnInitLengthData;
        private RandomHappeningSelector randomHappeningSelector;
        private ForagingHappeningSelector foragingHappeningSelector;
        private TraitBasedHappeningSelector traitBasedHappeningSelector;
        private OpinionIncidentSelector opinionIncidentSelector;

        private int totalTurns;
        private int remainingTurns;
        private int[] randomHappeningTurns;
        private int[] foragingTurns;
        private ICollection<string> pickedTraitBased;

        public event EventHandler TurnConsumed;

        public int RemainingTurns => remainingTurns;

        public int CurrentTurn => totalTurns - remainingTurns;

        public void InitTurnRunner(TurnInitLengthData turnInitLengthData, RandomHappeningSelector randomHappeningSelector,
            ForagingHappeningSelector foragingHappeningSelector, TraitBasedHappeningSelector traitBasedHappeningSelector,
            OpinionIncidentSelector opinionIncidentSelector)
        {
            this.turnInitLengthData = turnInitLengthData;
            this.randomHappeningSelector = randomHappeningSelector;
            this.foragingHappeningSelector = foragingHappeningSelector;
            this.traitBasedHappeningSelector = traitBasedHappeningSelector;
            this.opinionIncidentSelector = opinionIncidentSelector;

            totalTurns = RandomLocator.RandomGenerator.RollInterval(turnInitLengthData.MinTurns, turnInitLengthData.MaxTurns);
            remainingTurns = totalTurns;
            pickedTraitBased = new List<string>();

            var forbiddenTurns = randomHappeningSelector.GetForbiddenTurns();
            randomHappeningTurns = randomHappeningSelector.SelectTurns(FirstHappeningTurn, totalTurns, forbiddenTurns);
            foragingTurns = foragingHappeningSelector.SelectTurns(FirstHappeningTurn, totalTurns,
                forbiddenTurns.Concat(randomHappeningTurns).ToArray());

            coldSeasonTracker.InitSeason(turnInitLengthData.ColdSeasonStart, turnInitLengthData.ColdSeasonEnd);
            coldSeasonTracker.IsColdSeasonYet(CurrentTurn);
        }

        /// <summary>
        /// Spends turns of this lull, starting the following ones.
        /// </summary>
        public void SpendTurns(int turns)
        {
            for (int i = 0; i < turns && remainingTurns > 0; i++)
            {
                NextTurn();
            }
            TurnConsumed?.Invoke(this, EventArgs.Empty);
        }

        public void Process()
        {
            SpendTurns(1);
        }

        public void Process(IActivityBoundPotentialNarration potentialNarration)
        {
            bool happeningLaunched = remainingTurns > 0 && NextTurn();
            TurnConsumed?.Invoke(this, EventArgs.Empty);

            if (!happeningLaunched && potentialNarration.CanLaunch())
            {
                potentialNarration.Launch();
            }
        }

        public void LoadData(SavedTurnRunner savedData)
        {
            totalTurns = savedData.TotalTurns;
            remainingTurns = savedData.RemainingTurns;
            randomHappeningTurns = savedData.RandomHappeningAllocatedTurns;
            foragingTurns = savedData.ForagingAllocatedTurns;
            pickedTraitBased = new List<string>(savedData.PickedTraitBased);

            coldSeasonTracker.IsColdSeasonYet(CurrentTurn);
        }

        public SavedTurnRunner GetSaveData()
        {
            return new SavedTurnRunner(totalTurns, remainingTurns, randomHappeningTurns, foragingTurns, pickedTraitBased.ToArray());
        }

        /// <returns>Whether a happening has been launched.</returns>
        private bool NextTurn()
        {
            remainingTurns--;
            IPlayer player = PlayerLocator.GetPlayer();

            coldSeasonTracker.IsColdSeasonYet(CurrentTurn);
            payHandler.CheckPay(player, CurrentTurn, turnInitLengthData.PayTurns);

            if (CurrentTurn == FirstHappeningTurn)
            {
                opinionIncidentSelector.Process();
            }

            IHappeningLauncher launcher = PickHappening(player);
            launcher?.Launch();
            return launcher != null;
        }

        private IHappeningLauncher PickHappening(IPlayer player)
        {
            if (randomHappeningTurns.Contains(CurrentTurn))
            {
                var happening = randomHappeningSelector.PickHappening(CurrentTurn, coldSeasonTracker.IsColdSeason, player);
                if (happening == null)
                {
                    return null;
                }
                happening.RegisterSelf(player.UsedHappenings);
                return new NarrationHappeningLauncher(happening.Narration);
            }

            if (foragingTurns.Contains(CurrentTurn))
            {
                return new ForagingHappeningLauncher(foragingHappeningSelector.ForagingPrefab,
                    foragingHappeningSelector.PossibleAmbushes, foragingHappeningSelector.SpecificSettlementHappenings);
            }

            if (traitBasedHappeningSelector.Concretise())
            {
                var traitBasedHappening = traitBasedHappeningSelector.PickOne(player, pickedTraitBased);
                if (traitBasedHappening != null)
                {
                    pickedTraitBased.Add(traitBasedHappening.TbhId);
                    var narration = traitBasedHappening.RiskHappening();
                    if (narration != null)
                    {
                        return new NarrationHappeningLauncher(narration);
                    }
                }
            }

            return null;
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (coldSeasonTracker == null)
            {
                Debug.LogError("Cold season tracker is required!");
            }

            if (payHandler == null)
            {
                Debug.LogError("Pay handler is required!");
            }
#endif
        }
    }
}
