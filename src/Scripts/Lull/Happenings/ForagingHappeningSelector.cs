/*
 * Editor asset that bundles a foraging prefab, an ambush pool and this selector's own settlement
 * happenings, exposes them read-only, and hands the choice of foraging turns to a shared
 * TurnSelector.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Foraging;
using Vellezo.Dorvevan.Foraging.Ambushes;
using Vellezo.Dorvevan.Foraging.SettlementHappenings;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "ForagingHappeningSelector", menuName = "Dorvevan/Happenings/ForagingSelector")]
    public class ForagingHappeningSelector : ScriptableObject
    {
        [SerializeField]
        private MainForaging foragingPrefab;

        [SerializeField]
        private TurnSelector turnSelector;

        [SerializeField]
        private AmbushSet possibleAmbushes;

        [SerializeField, Tooltip("Settlement happenings specific to this selector. Can be left empty if none are planned.")]
        private SettlementHappeningSet specificSettlementHappenings;

        public MainForaging ForagingPrefab => foragingPrefab;
        public AmbushSet PossibleAmbushes => possibleAmbushes;
        public SettlementHappeningSet SpecificSettlementHappenings => specificSettlementHappenings;

        public int[] SelectTurns(int lowerBound, int upperBound, int[] forbiddenTurns)
        {
            // A fresh empty list is passed as the already-owned turns, so the result holds only
            // newly picked turns; forbidden turns are avoided but are not part of the result.
            return turnSelector.SelectTurns(lowerBound, upperBound, forbiddenTurns, new List<int>());
        }

        private void OnValidate()
        {
        }
    }
}
