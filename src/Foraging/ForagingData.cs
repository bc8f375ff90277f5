/*
 * Foraging session state kept on a ScriptableObject: effective and remaining time, gathered
 * supplies, settlements collected and the ambush cooldown. Property setters raise events so
 * listeners react, with TimeOver whenever time is at or below zero and SuppliesFull whenever the
 * goal is met. Reset restores starting values, and collect requests are only relayed as an event
 * to whoever handles the current tile.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Foraging.CustomEventArgs;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    public class ForagingData : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Base max time to complete this foraging session")]
        private float maxTime;
        [SerializeField]
        [Tooltip("Supplies to gather in order to fullfil the requirements")]
        private float suppliesGoal;
        [SerializeField]
        [Tooltip("Max time cost of collecting supplies")]
        [Range(10f, 20f)]
        private float collectMaxCost;
        [SerializeField]
        [Tooltip("Cooldown after an ambush. Another ambush will not trigger until this numer of moves has happened")]
        private int ambushMaxCooldown;
        [Space(10f)]
        [Header("Attributes influence")]
        [SerializeField]
        [Tooltip("Discount applied to collect cost for each point of intellect")]
        [Range(0.01f, 0.1f)]
        private float intCollectCostDiscount;
        [Tooltip("Percentage of resources added or removed from the collected quantity, based on the difference between " +
            "the player's awareness and the average awareness")]
        [Range(0.001f, 0.02f)]
        [SerializeField]
        private float awaCollectInfluence;
        [Space(10f)]
        [SerializeField]
        private CharacterLimitsSettings characterLimitsSettings;

        /// <summary>
        /// Runtime state, not serialized; it stays on the asset instance between uses until Reset.
        /// </summary>
        private float effectiveMaxTime;
        private float remainingTime;
        private float gatheredSupplies;
        private int collectedSettlements;
        private int ambushCooldown;

        public event EventHandler SuppliesChanged;
        public event EventHandler SuppliesFull;
        public event EventHandler TimeChanged;
        public event EventHandler EffectiveMaxTimeChanged;
        public event EventHandler TimeOver;
        /// <summary>
        /// Raised by RequestCollectFromCurrentTile; CurrentTileProcessor handles it for the current
        /// tile.
        /// </summary>
        public event EventHandler<CollectRequestEventArgs> CollectRequest;

        public float MaxTime => maxTime;
        public float SuppliesGoal => suppliesGoal;

        public float EffectiveMaxTime 
        { 
            get 
            { 
                return effectiveMaxTime; 
            } 

            private set 
            {
                effectiveMaxTime = value;
                EffectiveMaxTimeChanged?.Invoke(this, null);
            } 
        }

        public float RemainingTime 
        { 
            get 
            { 
                return remainingTime; 
            }  

            // Every set raises TimeChanged, and TimeOver fires on each set that leaves the value
            // at or below zero, not only on the first crossing.
            private set 
            {
                remainingTime = value;
                TimeChanged?.Invoke(this, null);

                if (remainingTime <= 0)
                {
                    TimeOver?.Invoke(this, null);
                }
            } 
        }

        /// <summary>
        /// True below half the goal, e.g. goal 100 with 49 gathered.
        /// </summary>
        public bool IsVeryPoorPerformance => gatheredSupplies < suppliesGoal / 2;

        public float GatheredSupplies
        {
            get
            {
                return gatheredSupplies;
            }
            // Setting an equal value raises nothing, so adding 0 is silent; SuppliesFull fires on
            // every change that leaves the total at or above the goal, so it can repeat.
            private set
            {
                if (value == gatheredSupplies)
                {
                    return;
                }

                gatheredSupplies = value;
                SuppliesChanged?.Invoke(this, null);

                if (gatheredSupplies >= suppliesGoal)
                {
                    SuppliesFull?.Invoke(this, null);
                }
            }
        }

        public int CollectedSettlements 
        { 
            get 
            { 
                return collectedSettlements; 
            } 
            private set
            {
                collectedSettlements = value;
            }
        }

        public bool IsAmbushStillInCooldown => ambushCooldown > 0;

        /// <summary>
        /// EffectiveMaxTime is set before RemainingTime so the time events already see the new
        /// maximum; the ambush cooldown is cleared without any event.
        /// </summary>
        public void Reset(IPlayer player)
        {
            EffectiveMaxTime = MaxTime;
            RemainingTime = EffectiveMaxTime;
            GatheredSupplies = 0;
            CollectedSettlements = 0;

            ambushCooldown = 0;
        }

        public void AddSupplies(float supplies)
        {
            GatheredSupplies += supplies;
        }

        /// <summary>
        /// Scales by awareness relative to the average: supplies × (1 + (awareness − average) ×
        /// awaCollectInfluence), e.g. 10 supplies, awareness 14, average 10, influence 0.01 gives
        /// 10.4; below-average awareness lowers the amount.
        /// </summary>
        public void AddSupplies(float supplies, IAttributeSet playerAttributes)
        {
            Debug.Log("Supplies before: " + supplies);

            int awaDifference = playerAttributes.Awareness - characterLimitsSettings.AverageValue;
            supplies *= 1 + (awaDifference * awaCollectInfluence);

            Debug.Log("Supplies after: " + supplies);

            AddSupplies(supplies);
        }

        /// <summary>
        /// Only raises CollectRequest; the subscriber picks the tile and cost, and with no
        /// subscriber nothing happens.
        /// </summary>
        public void RequestCollectFromCurrentTile(float percentage)
        {
            CollectRequest?.Invoke(this, new CollectRequestEventArgs(percentage));
        }

        public void ConsumeTime(float timeSpent)
        {
            RemainingTime -= timeSpent;
        }

        /// <summary>
        /// collectMaxCost minus intellect × discount, e.g. 15 − 12 × 0.05 = 14.4.
        /// </summary>
        public float GetCollectTimeCost(IAttributeSet playerAttributes)
        {
            return collectMaxCost - (playerAttributes.Intellect * intCollectCostDiscount);
        }

        public void CollectedFromSettlement()
        {
            CollectedSettlements++;
        }

        /// <summary>
        /// Sets the full cooldown; DecreaseAmbushCooldown counts it down by one per processed tile
        /// and stops at 0.
        /// </summary>
        public void CooldownAfterAmbush()
        {
            ambushCooldown = ambushMaxCooldown;
        }

        public void DecreaseAmbushCooldown()
        {
            if (ambushCooldown > 0)
            {
                ambushCooldown -= 1;
            }
        }

        private void OnValidate()
        {
        }
    }
}
