/*
 * Drives foraging on each tile. On a move it charges the tile's movement time and, if time
 * remains, shows the tile's fixed info, may trigger an ambush, then refreshes the collect and
 * opportunity buttons. Collecting, from the button or from a ForagingData collect request, adds
 * supplies scaled by a percentage, spends time, empties the tile and redraws the variable part.
 * The ambush and settlement pickers arrive through the Init methods and are used during tile
 * processing. Once SuppliesFull fires, collecting is no longer offered.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Foraging.CustomEventArgs;
using Vellezo.Dorvevan.Foraging.Movement;
using Vellezo.Dorvevan.Foraging.Opportunities;
using Vellezo.Dorvevan.Foraging.UI;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using System;
using UnityEngine;
using UnityEngine.Events;
using Vellezo.Dorvevan.Foraging.Ambushes;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Foraging.SettlementHappenings;

namespace Vellezo.Dorvevan.Foraging
{
    public class CurrentTileProcessor : MonoBehaviour
    {
        [SerializeField]
        private ForagingMover foragingMover;
        [SerializeField]
        private TileInfo tileInfo;
        [SerializeField]
        private ForagingData foragingData;
        [Tooltip("Will apply special treatement to tiles of settlement type")]
        [SerializeField]
        private SettlementProcessor settlementProcessor;
        [Space(10f)]
        [Header("Messages")]
        [SerializeField]
        private string invalidMoveMessage;
        [SerializeField]
        private string ambushMessage;
        [SerializeField]
        [Tooltip("A message will be displayed for at least this duration in seconds. This is to prevent the user from closing the" +
            "message while interacting with the screen when it's displayed")]
        private float messageMinDisplayDuration;

        private IPlayer player;
        private IRandom randomGenerator;
        private AmbushPicker ambushPicker;
        /// <summary>
        /// Set when SuppliesFull fires and cleared only in Awake; afterwards collect buttons stay
        /// hidden and opportunities that skip on full supplies are hidden too.
        /// </summary>
        private bool fullSuppliesReached;

        public void InitAmbushPicker(AmbushPicker picker)
        {
            ambushPicker = picker;
        }

        public void InitSettlementHappeningPicker(SettlementHappeningPicker picker, IUsedHappenings foragingUsedHappenings)
        {
            settlementProcessor.InitPicker(picker, foragingUsedHappenings);
        }

        private void Awake()
        {
            player = PlayerLocator.GetPlayer();
            randomGenerator = RandomLocator.RandomGenerator;
            fullSuppliesReached = false;

            foragingMover.MovedToTile += ForagingMover_MovedToTile;
            foragingMover.InvalidMovement += ForagingMover_InvalidMovement;
            foragingData.CollectRequest += ForagingData_CollectRequest;
            foragingData.SuppliesFull += ForagingData_SuppliesFull;
        }

        /// <summary>
        /// ForagingData is a ScriptableObject that can outlive this component, so its handlers are
        /// removed here.
        /// </summary>
        private void OnDestroy()
        {
            foragingData.CollectRequest -= ForagingData_CollectRequest;
            foragingData.SuppliesFull -= ForagingData_SuppliesFull;
        }

        private void ForagingData_CollectRequest(object sender, CollectRequestEventArgs e)
        {
            // A request applies only when the mover reports a current tile; the cost uses the
            // player's current attributes and the event's percentage.
            Tile tile = foragingMover.GetCurrentTile();
            if (tile != null)
            {
                CollectFromTile(tile, foragingData.GetCollectTimeCost(player.Attributes), e.Percentage);
            }
        }

        private void ForagingMover_InvalidMovement(object sender, EventArgs e)
        {
            string localizedMessage = TranslationLocator.Translator.LocalizeKey(invalidMoveMessage);
            AlertDispatcher.Dispatch(localizedMessage, null, messageMinDisplayDuration);
        }

        private void ForagingMover_MovedToTile(object sender, ForageMovementEventArgs e)
        {
            ProcessTile(e.CurrentTile);
        }

        private void ForagingData_SuppliesFull(object sender, EventArgs e)
        {
            fullSuppliesReached = true;
        }

        /// <summary>
        /// Order matters: movement time is charged first, and if it runs out the tile is not shown,
        /// ambushed or offered; the ambush runs before the variable step so an opportunity it
        /// clears is never offered.
        /// </summary>
        private void ProcessTile(Tile tile)
        {
            bool stillRunning = ProcessMovement(tile);
            if (!stillRunning)
            {
                return;
            }

            ProcessTileInvariant(tile);
            ProcessAmbush(tile);
            ProcessTileVariant(tile);
        }

        private bool ProcessMovement(Tile tile)
        {
            // Returns false once remaining time is at or below zero after paying, e.g. 5 remaining
            // and cost 6 leaves −1; ConsumeTime also raises TimeChanged and TimeOver.
            foragingData.ConsumeTime(tile.MovementCost);
            return foragingData.RemainingTime > 0;
        }

        private void ProcessTileInvariant(Tile tile)
        {
            tileInfo.SetTileType(tile.GetLocalizedName());
            tileInfo.SetMovementCost(tile.MovementCost);
            tileInfo.SetAmbushChance(tile.AmbushRisk);
        }

        /// <summary>
        /// Rebuilds the collect and opportunity buttons from the tile's current state; it is rerun
        /// after collecting or running an opportunity so the UI matches the changed tile.
        /// </summary>
        private void ProcessTileVariant(Tile tile)
        {
            tileInfo.SetAvailableSupplies(tile.Supplies);

            if (tile.Supplies > 0 && !fullSuppliesReached)
            {
                // The cost is computed once and captured by the lambda, so the button charges the
                // same cost it was shown with.
                float collectCost = foragingData.GetCollectTimeCost(player.Attributes);
                UnityAction actionListener = () => CollectFromTile(tile, collectCost);

                // A settlement happening replaces the plain collect action with whatever the
                // processor returns; on settlement tiles the appended CollectedFromSettlement runs
                // after it, counting the collection.
                if (settlementProcessor.HasSettlementHappening(tile))
                {
                    actionListener = settlementProcessor.GetAction(actionListener);
                }

                if (settlementProcessor.IsSettlement(tile))
                {
                    actionListener += foragingData.CollectedFromSettlement;
                }

                tileInfo.SetCollectButton(actionListener, collectCost);
            }
            else
            {
                tileInfo.HideCollectButton();
            }

            ProcessOpportunity(tile);
        }

        private void ProcessAmbush(Tile tile)
        {
            // The cooldown ticks on every processed tile, and the tile where it reaches zero can
            // already roll: with ambushMaxCooldown 3 the next two tiles are safe and the third
            // rolls again.
            foragingData.DecreaseAmbushCooldown();

            if (!foragingData.IsAmbushStillInCooldown && ambushPicker.CheckAmbush(tile.AmbushRisk))
            {
                foragingData.CooldownAfterAmbush();
                // Clearing the opportunity here means the following variable step offers none;
                // PlayAmbush is handed to the alert dispatcher as its action.
                tile.Opportunity = null;
                string localizedMessage = TranslationLocator.Translator.LocalizeKey(ambushMessage);
                AlertDispatcher.Dispatch(localizedMessage, ambushPicker.PlayAmbush, messageMinDisplayDuration);
            }
        }

        private void ProcessOpportunity(Tile tile)
        {
            // Revealed is asked only when an opportunity exists, with the player and the random
            // generator.
            if (tile.Opportunity != null && tile.Opportunity.Revealed(player, randomGenerator))
            {
                if (fullSuppliesReached && tile.Opportunity.SkipOnFullSupplies)
                {
                    tileInfo.HideOpportunityButton();
                    return;
                }

                // Kept in a local so the listener holds this opportunity whatever later happens to
                // tile.Opportunity.
                Opportunity opportunity = tile.Opportunity;

                ILocalizer translator = TranslationLocator.Translator;
                // After running, the opportunity is removed and the variable step is redone,
                // refreshing the collect button and hiding the opportunity button.
                UnityAction listener = () =>
                {
                    opportunity.Run();
                    tile.Opportunity = null;
                    ProcessTileVariant(tile);
                };

                tileInfo.SetOpportunityButton(listener, opportunity.GetCommandName(translator), opportunity.TimeCost);
                AlertDispatcher.Dispatch(opportunity.GetInitialMessage(translator), null, messageMinDisplayDuration);
            }
            else
            {
                tileInfo.HideOpportunityButton();
            }
        }

        /// <summary>
        /// percentage defaults to 1 for the button; supplies are scaled by it before the awareness
        /// adjustment in AddSupplies, e.g. 10 supplies at 0.5 gives 5.
        /// </summary>
        private void CollectFromTile(Tile tile, float collectCost, float percentage = 1f)
        {
            foragingData.AddSupplies(tile.Supplies * percentage, player.Attributes);
            foragingData.ConsumeTime(collectCost);
            tile.SupplyLevel = 0;
            ProcessTileVariant(tile);
        }

        private void OnValidate()
        {
        }
    }
}
