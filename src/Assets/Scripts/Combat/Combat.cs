/*
 * Runs one fight from its opening throw to the loot and end narration, driven by event callbacks
 * rather than by a loop. The constructor raises Started and launches a first-throw performer. When
 * the throw finishes, the spawners fill both sides and a TurnHandler is built; its round-start,
 * rotation and defeat events drive everything after that. Each round start may add timed spawns
 * and let queued replacements in from the entry line, while the current synchronizer keeps the UI
 * in step. A rotation removes the enemies, may swap the allies and restarts with a new TurnHandler
 * until the rotation limit is reached. The end clears every fighter, tallies the figures, shows
 * any loot and raises Finished.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Environment;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.Looting.Display;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Sync;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using System;
using UnityEngine;
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Checks;
using System.Linq;
using Vellezo.Dorvevan.Characters.Generators.Spawn;

namespace Vellezo.Dorvevan.Combat
{
    public class Combat
    {
        public static event EventHandler Started;
        public static event EventHandler Finished;

        private CombatUI combatUI;
        private IPlayer player;
        private IMainCombatSettings mainSettings;
        private IMultiActionChecker multiActionChecker;
        private ILootProcessor lootProcessor;
        private CombatContext context;
        private FirstThrowPerformerFactory firstThrowPerformerFactory;
        private IRotationsPastApplier rotationsPastApplier;
        private IFirstThrowConsequenceApplier firstThrowConsequenceApplier;
        /// <summary>
        /// Number of rotations charged against maxRotations. CombatUI_RotationReady raises it only
        /// when a limit exists, and RotationAdjust gives it back for a partial keep-fighting
        /// rotation.
        /// </summary>
        private int rotation;
        /// <summary>
        /// Taken from the context's Rotations. A value of zero or less turns off the rotation limit
        /// check, and MakeTurnHandler then rolls no round limit.
        /// </summary>
        private int maxRotations;
        /// <summary>
        /// Part of a rotation built up by keep-fighting choices. RotationAdjust keeps it in [0, 1),
        /// and the rotations-past applier receives it.
        /// </summary>
        private float rotationFraction;
        private CombatUISyncHandler uiSyncronizer;
        /// <summary>
        /// playerSide.Opponents holds the enemies, and enemySide.Opponents holds the allies plus
        /// the player, so each list names who that side fights. IsFoe depends on this layout.
        /// </summary>
        private Side playerSide;
        private Side enemySide;
        /// <summary>
        /// Holds replacements spawned after a defeat. They join the fight only at the next round
        /// start, in ProcessReinforcements.
        /// </summary>
        private EntryLine entryLine;
        private CombatFiguresCounter figuresCounter;
        private TurnHandler turnHandler;
        private ILoot loot;
        private DefeatedScrapper defeatedScrapper;

        /// <summary>
        /// StartCombat must run last, because it raises Started and begins the first throw, and
        /// both use the fields set above.
        /// </summary>
        public Combat(CombatContext context, CombatInvariant invariantComponents)
        {
            this.context = context;
            combatUI = invariantComponents.CombatUI;
            player = invariantComponents.Player;
            mainSettings = invariantComponents.MainSettings;
            lootProcessor = invariantComponents.LootProcessor;
            multiActionChecker = invariantComponents.MultiActionChecker;
            firstThrowPerformerFactory = invariantComponents.FirstThrowPerformerFactory;
            rotationsPastApplier = invariantComponents.RotationsPastApplierFactory.MakeRotationsPastApplier(context.CombatType, mainSettings.RotationEnemySettings);
            firstThrowConsequenceApplier = invariantComponents.FirstThrowConsequenceApplierFactory.MakeFirstThrowApplier(context.CombatType);
            maxRotations = context.ContextData.Rotations;

            rotation = 0;
            rotationFraction = 0f; // 0%
            entryLine = new EntryLine();
            uiSyncronizer = new CombatUISyncHandler();
            // The loot is made once per fight, so player kills from every rotation add to the same
            // container.
            loot = this.context.ContextData.CombatEndLootMaker.MakeLoot();
            defeatedScrapper = new DefeatedScrapper();

            figuresCounter = new CombatFiguresCounter();

            StartCombat();
        }

        #region Handlers

        /// <summary>
        /// Handles a defeat reported by the turn handler. A player defeat ends the fight as a loss
        /// at once, and a phalanx defeat ends it as a win. Otherwise the fallen fighter leaves the
        /// opposing side's list and is either replaced through the entry line or, when its camp is
        /// spent, may end the fight.
        /// </summary>
        private void TurnHandler_FighterDefeated(object sender, FighterDefeatedEventArgs e)
        {
            if (e.Defeated.IsThePlayer)
            {
                // The turn handler is detached and closed before the UI finishes, so no further
                // round or defeat events arrive during teardown.
                StopTurnHandler();
                CloseCombatForUI(true);
                return;
            }

            defeatedScrapper.AddDefeated(e.Defeated);

            if (context.CombatType == CombatType.VsPhalanx)
            {
                // In a phalanx fight the first non-player defeat breaks the phalanx, and the
                // fallen fighter's fatigue is recorded for the end figures.
                figuresCounter.PhalanxBroken(e.Defeated.Stats.Fatigue);
                StopTurnHandler();
                CloseCombatForUI(false);
                return; 
            }

            // A foe stands on enemySide, so it is dropped from playerSide.Opponents. An ally is
            // dropped from enemySide.Opponents.
            bool isFoe = IsFoe(e.Defeated.Fighter);
            Spawner spawner;
            Side meSide;
            Side oppSide;
            Action<ICharacter> replacementInstertionMethod;
            
            if (isFoe)
            {
                spawner = context.EnemySpawner;

                playerSide.Opponents.Remove(e.Defeated);
                meSide = enemySide;
                oppSide = playerSide;
                replacementInstertionMethod = entryLine.AddReplacementEnemy;
            }
            else 
            {
                spawner = context.AllySpawner;

                enemySide.Opponents.Remove(e.Defeated);
                
                meSide = playerSide;
                oppSide = enemySide;
                replacementInstertionMethod = entryLine.AddReplacementAlly;
            }

            // The replacement is readied for the same side and queued. It goes into no opponents
            // list and not into the turn handler; it enters at the next round start, and while it
            // is pending the fight goes on.
            if (spawner.CanSpawnMore)
            {
                ICharacter replacement = spawner.SpawnReplacement();
                replacement.Fighter.PrepareForCombat(meSide);
                SetContextInfo(replacement.ActionHandler, context);
                replacementInstertionMethod(replacement);
                return;
            }

            // oppSide.Opponents is the fallen fighter's own camp. Example: the last enemy falls,
            // the spawner is spent and nothing is queued, so playerSide.Opponents has 0 entries
            // and the fight closes as a win.
            if (oppSide.Opponents.Count == 0 && !entryLine.HasEnemies)
            {
                StopTurnHandler();
                CloseCombatForUI(false);
            }
        }

        /// <summary>
        /// The current turn handler is stopped and queued replacements are settled first. The
        /// rotation is counted only when the UI raises RotationReady.
        /// </summary>
        private void TurnHandler_Rotation(object sender, EventArgs e)
        {
            StopTurnHandler();
            ClearQueuesOnRotation();
            combatUI.PrepareRotation();
            // The handler removes itself on its first call, so each rotation is handled once.
            combatUI.RotationReady += CombatUI_RotationReady;
        }

        private void TurnHandler_AlmostRotation(object sender, EventArgs e)
        {
            combatUI.UrgeEndNear();
        }

        private void TurnHandler_StartRound(object sender, StartRoundEventArgs e)
        {
            uiSyncronizer.CurrentSynchronizer = new NewRoundSynchronizer(combatUI, e.Round, e.RoundEmpty, StartRound);
            uiSyncronizer.RunSyncedOperation();
        }

        private void CombatUI_RotationReady(object sender, EventArgs e)
        {
            combatUI.RotationReady -= CombatUI_RotationReady;

            // The pre-increment sits behind the maxRotations > 0 test, so rotation never grows
            // when there is no limit. Example with maxRotations 3 and a fallback each time:
            // rotation goes to 1 and then 2, and each time the rotation closes. At 3 the end alert
            // is dispatched, and its callback is RotationLimitReached.
            if (maxRotations > 0 && maxRotations <= ++rotation)
            {
                RotationCombatEndMessenger messenger = new RotationCombatEndMessenger(context);
                AlertDispatcher.Dispatch(messenger.ProduceLocalizedEndMessage(), RotationLimitReached, 0f);
                return;
            }

            CloseRotation();
        }

        private void Enemy_Defeated(object sender, DefeatEventArgs e)
        {
            // The handler detaches itself before crediting the kill, so each enemy is credited
            // once through this path.
            e.Defeated.Defeated -= Enemy_Defeated;
            ProcessPlayerKill(e.Perpetrator, e.Defeated, new NullDefeatedByPlayerFeedback());
        }

        private void FirstThrowPerformer_FirstThrowIsFinished(object sender, EventArgs e)
        {
            InitializeCombat();
        }

        /// <summary>
        /// A first-throw kill credits the player like any kill, using the performer's feedback. It
        /// then registers the first-throw effect with the consequence applier, which
        /// InitializeCombat applies to the enemies.
        /// </summary>
        private void FirstThrowPerformer_FirstThrowKill(object sender, DefeatByPlayerEventArgs e)
        {
            ProcessPlayerKill(player, e.Defeated, e.Feedback);

            firstThrowConsequenceApplier.RegisterFirstThrowEffect(player);
        }

        /// <summary>
        /// A forced fallback registers the first-throw effect, with no kill to credit.
        /// </summary>
        private void FirstThrowPerformer_FirstThrowForcedFallback(object sender, EventArgs e)
        {
            firstThrowConsequenceApplier.RegisterFirstThrowEffect(player);
        }

        /// <summary>
        /// Only a won fight with loot shows the display, so closing it finishes the fight with
        /// playerDefeated false.
        /// </summary>
        private void LootDisplay_Closed(object sender, EventArgs e)
        {
            CombatFinished(false);
        }

        #endregion Handlers

        #region Combat implementation

        /// <summary>
        /// Started is raised with a null sender and null args. All further setup waits for
        /// FirstThrowIsFinished.
        /// </summary>
        private void StartCombat()
        {
            Started?.Invoke(null, null);

            IFirstThrowPerformer performer = firstThrowPerformerFactory.MakeFirstThrowPerformer(context.ContextData.FirstThrow, context.CombatType);
            performer.FirstThrowIsFinished += FirstThrowPerformer_FirstThrowIsFinished;
            performer.FirstThrowKill += FirstThrowPerformer_FirstThrowKill;
            performer.FirstThrowForcedFallback += FirstThrowPerformer_FirstThrowForcedFallback;
            performer.PerformFirstThrow(player);
        }

        /// <summary>
        /// Builds the first rotation once the first throw is over. It spawns both camps, applies
        /// first-throw consequences to the enemies only, forms the sides, readies the fighters and
        /// the UI, and then starts the turn handler's throwing phase.
        /// </summary>
        private void InitializeCombat()
        {
            ICollection<ICharacter> enemies = SpawnFighter(context.EnemySpawner);
            ICollection<ICharacter> allies = SpawnFighter(context.AllySpawner);

            firstThrowConsequenceApplier.ApplyConsequences(enemies);

            MakePlayerSide(enemies, context.ContextData.EnvironmentPlayer);
            // The player is added to the allies, so the enemy side's opponents are every ally plus
            // the player. Union also drops duplicates.
            MakeEnemySide(allies.Union(new List<ICharacter>() { player }).ToList(), context.ContextData.EnvironmentEnemy);
            PrepareAllParticipants(enemies, allies);
            PrepareCombatUI(enemies, allies);

            player.BeforeCombatStart(context.ContextData.Rotations);

            MakeTurnHandler(enemies, allies);
            turnHandler.ThrowingPhase(player, context);
        }

        /// <summary>
        /// The NewRoundSynchronizer calls this for each round. If the context reports the round
        /// limit reached, the fight closes as a win after the wounded check; otherwise the round
        /// goes on to spawns and reinforcements.
        /// </summary>
        private void StartRound(int roundNumber)
        {
            figuresCounter.SetRounds(roundNumber);
            if (context.CheckRoundLimitReached(roundNumber)) 
            {
                StopTurnHandler();
                // The wounded check runs over the remaining enemies first, and only its callback
                // closes the fight.
                SyncedProcessWoundedBeforeCombatEnd(() => CloseCombatForUI(false));
            }
            else
            {
                if (context.CheckRoundLimitAlmostReached(roundNumber, mainSettings.RoundLimitsSettings))
                {
                    combatUI.UrgeEndNear();
                }

                defeatedScrapper.RoundStarted();
                ProcessTimedSpawning(roundNumber);
            }
        }

        /// <summary>
        /// Timed spawns for both camps enter the fight at once. If there are any, the UI shows them
        /// first and runs ProcessReinforcements as the synchronizer's callback; otherwise
        /// ProcessReinforcements runs directly.
        /// </summary>
        private void ProcessTimedSpawning(int roundNumber)
        {
            IEnumerable<TimedSpawn> enemiesTimedSpawns = ProduceTimedSpawns(context.EnemySpawner, enemySide, playerSide, roundNumber);
            IEnumerable<TimedSpawn> alliesTimedSpawns = ProduceTimedSpawns(context.AllySpawner, playerSide, enemySide, roundNumber);

            if (enemiesTimedSpawns.Any() || alliesTimedSpawns.Any())
            {
                TimedSpawnSynchronizer timedSyncer = new TimedSpawnSynchronizer(combatUI, enemiesTimedSpawns, alliesTimedSpawns, roundNumber, ProcessReinforcements);
                uiSyncronizer.CurrentSynchronizer = timedSyncer;
                uiSyncronizer.RunSyncedOperation();
                return;
            }

            ProcessReinforcements(roundNumber);
        }

        /// <summary>
        /// Round 1 and an empty entry line run the turn at once. Otherwise each queued replacement
        /// enters the turn handler, joins the opposing side's opponents list and goes to a
        /// SubstitutionSynchronizer that shows it before the turn runs. Foes also get the
        /// Enemy_Defeated listener.
        /// </summary>
        private void ProcessReinforcements(int roundNumber)
        {
            // && binds tighter than ||, so this reads as: round 1, or (no queued enemies and no
            // queued allies).
            if (roundNumber == 1 ||
                !entryLine.HasEnemies && !entryLine.HasAllies)
            {
                uiSyncronizer.CurrentSynchronizer = new ImmediateTurnRunSynchronizer(turnHandler);
            }
            else
            {
                SubstitutionSynchronizer replacementSyncer = new SubstitutionSynchronizer(combatUI, turnHandler);

                Queue<ICharacter> replacements = entryLine.LetInReplacements();

                while (replacements.Count > 0)
                {
                    ICharacter replacement = replacements.Dequeue();

                    turnHandler.EnterTheFray(replacement);

                    if (IsFoe(replacement.Fighter))
                    {
                        replacement.Defeated += Enemy_Defeated;
                        playerSide.Opponents.Add(replacement);
                        replacementSyncer.AddEnemySubstitute(replacement);
                    }
                    else
                    {
                        enemySide.Opponents.Add(replacement);
                        replacementSyncer.AddAllySubstitute(replacement);
                    }
                }

                uiSyncronizer.CurrentSynchronizer = replacementSyncer;
            }


            uiSyncronizer.RunSyncedOperation();
        }

        /// <summary>
        /// Readies each fighter spawned this round for the spawning side, then adds it to the other
        /// side's opponents and to the turn handler. The same spawns are returned so the caller can
        /// pass them to the UI.
        /// </summary>
        private IEnumerable<TimedSpawn> ProduceTimedSpawns(Spawner spawner, Side spawningSide, Side oppositeSide, int roundNumber)
        {
            IEnumerable<TimedSpawn> timedSpawns = spawner.TimedSpawnersForThisRound(roundNumber);

            foreach (TimedSpawn timedSpawn in timedSpawns) 
            {
                foreach (ICharacter newFighter in timedSpawn.Spawn)
                {
                    newFighter.Fighter.PrepareForCombat(spawningSide);
                    SetContextInfo(newFighter.ActionHandler, context);
                    oppositeSide.Opponents.Add(newFighter);
                    turnHandler.EnterTheFray(newFighter);

                    // Only foes are listened to here, so only enemy defeats can credit the player
                    // through Enemy_Defeated.
                    if (IsFoe(newFighter.Fighter))
                    {
                        newFighter.Defeated += Enemy_Defeated;
                    }
                }
            }

            return timedSpawns;
        }

        /// <summary>
        /// Credits the player for an enemy's defeat. If the player made the kill, the victim is
        /// plundered into the loot, and the kill counts as shared if an ally ever hit the victim
        /// and as full otherwise. If someone else made the kill, it counts as shared only if the
        /// player ever hit the victim; otherwise nothing is credited.
        /// </summary>
        private void ProcessPlayerKill(ICharacter perpetrator, ICharacter victim, IDefeatedByPlayerFeedback playerGainsFeedback)
        {
            if (perpetrator.IsThePlayer)
            {
                loot.PlunderDefeated(victim);

                if (victim.Fighter.EverHitByAlly)
                {
                    victim.DefeatByPlayerProcessor.ProcessShared(player, victim.CharName, playerGainsFeedback, mainSettings.GainDivisorSettings);
                    figuresCounter.AddSharedKill();
                }
                else
                {
                    victim.DefeatByPlayerProcessor.Process(player, victim.CharName, playerGainsFeedback);
                    figuresCounter.AddKill();
                }
            }
            else if (victim.Fighter.EverHitByPlayer)
            {
                victim.DefeatByPlayerProcessor.ProcessShared(player, victim.CharName, playerGainsFeedback, mainSettings.GainDivisorSettings);
                figuresCounter.AddSharedKill();
            }
        }

        /// <summary>
        /// Rebuilds the fight for the next rotation and keeps the existing enemySide. Allies are
        /// either replaced by fresh spawns or kept. New enemies are spawned and adjusted by the
        /// rotations-past applier from rotation and rotationFraction, and then the sides, UI and a
        /// new turn handler are set up. Unlike the first rotation, there is no first throw.
        /// </summary>
        private void StartNextRotation()
        {
            ICollection<ICharacter> allies;
            if (player.MustReplaceAlliesOnRotation)
            {
                // Fresh allies are added straight to the existing enemySide, because that side is
                // not rebuilt; the player stays in its list.
                ClearAllies();
                allies = SpawnFighter(context.AllySpawner);

                foreach (ICharacter ally in allies)
                {
                    enemySide.Opponents.Add(ally);
                }
            }
            else
            {
                allies = GetAlliesFromEnemySide();
            }

            player.NextRotationBegin();

            ICollection<ICharacter> enemies = SpawnFighter(context.EnemySpawner);

            IRotationEnemySettings enemiesRelatedSettings = mainSettings.RotationEnemySettings;
            rotationsPastApplier.ApplyPastForNewRotation(enemies, rotation, rotationFraction, RandomLocator.RandomGenerator);

            // Only the player side is new, and it holds the fresh enemies.
            MakePlayerSide(enemies, context.ContextData.EnvironmentPlayer);
            PrepareAllParticipants(enemies, allies);
            PrepareCombatUI(enemies, allies);

            MakeTurnHandler(enemies, allies);
            turnHandler.ThrowingPhase(player, context);
        }

        /// <summary>
        /// Gives each fighter its side and each action handler the context. Enemies also get
        /// Enemy_Defeated, which ClearEnemyDefeatedListener removes at the end of a rotation or of
        /// the fight.
        /// </summary>
        private void PrepareAllParticipants(ICollection<ICharacter> enemies, ICollection<ICharacter> allies)
        {
            SetSide(player.Fighter, playerSide);
            foreach (ICharacter ally in allies)
            {
                SetSide(ally.Fighter, playerSide);
            }

            foreach (ICharacter enemy in enemies)
            {
                enemy.Defeated += Enemy_Defeated;
                SetSide(enemy.Fighter, enemySide);
            }

            SetContextInfo(player.ActionHandler, context);
            SetContextInfo(allies, context);
            SetContextInfo(enemies, context);
        }

        private void PrepareCombatUI(ICollection<ICharacter> enemies, ICollection<ICharacter> allies)
        {
            combatUI.SetSidesInfo(playerSide, enemySide);
            combatUI.StartCombat(player, enemies, allies);
        }

        private void MakeTurnHandler(ICollection<ICharacter> enemies, ICollection<ICharacter> allies)
        {
            turnHandler = new TurnHandler(player, enemies, allies, multiActionChecker);

            // Each new turn handler rolls its own length, so different rotations can run for
            // different numbers of rounds.
            if (context.ContextData.Rotations > 0)
            {
                turnHandler.SetRoundLimit(mainSettings.RoundLimitsSettings.RollTurnLength(RandomLocator.RandomGenerator), mainSettings.RoundLimitsSettings.UrgeRoundsLeft);
            }

            turnHandler.StartRound += TurnHandler_StartRound;
            turnHandler.Rotation += TurnHandler_Rotation;
            turnHandler.AlmostRotation += TurnHandler_AlmostRotation;
            turnHandler.FighterDefeated += TurnHandler_FighterDefeated;
        }

        private ICollection<ICharacter> SpawnFighter(Spawner spawner)
        {
            return spawner.Spawn();
        }

        /// <summary>
        /// Must run while playerSide.Opponents still lists the enemies, that is, before
        /// ClearEnemies empties it.
        /// </summary>
        private void ClearEnemyDefeatedListener()
        {
            foreach (ICharacter enemy in playerSide.Opponents)
            {
                enemy.Defeated -= Enemy_Defeated;
            }
        }

        private void ClearEnemies()
        {
            foreach (ICharacter enemy in playerSide.Opponents)
            {
                enemy.RemoveFromGame();
            }

            playerSide.Opponents.Clear();
        }

        /// <summary>
        /// GetAlliesFromEnemySide returns a new list, so removing allies from enemySide.Opponents
        /// inside the loop does not disturb the iteration. The player is never in that list.
        /// </summary>
        private void ClearAllies()
        {
            ICollection<ICharacter> allies = GetAlliesFromEnemySide();

            for (int i = allies.Count - 1; i >= 0; i--)
            {
                ICharacter ally = allies.ElementAt(i);
                enemySide.Opponents.Remove(ally);
                ally.RemoveFromGame();
            }
        }

        /// <summary>
        /// When allies are kept across rotations, queued ally replacements move straight into
        /// enemySide.Opponents and fight in the next rotation. Otherwise every queued replacement
        /// is dropped.
        /// </summary>
        private void ClearQueuesOnRotation()
        {
            if (!player.MustReplaceAlliesOnRotation && entryLine.HasAllies)
            {
                ICollection<ICharacter> allies = entryLine.ClearAllPreservingAllies();

                foreach (ICharacter ally in allies) 
                {
                    enemySide.Opponents.Add(ally);
                }

                return;
            }

            entryLine.ClearAll();
        }

        private void ClearQueuesOnCombatEnd()
        {
            entryLine.ClearAll();
        }

        /// <summary>
        /// Gives the player both endings; whichever callback it calls decides between fallback and
        /// keep fighting.
        /// </summary>
        private void CloseRotation()
        {
            player.CurrentRotationEnd(RotationFallback, RotationKeepFighting);
        }

        /// <summary>
        /// Both endings run the wounded check, let the UI finish, and then clear the rotation with
        /// the matching flag.
        /// </summary>
        private void RotationFallback()
        {
            SyncedProcessWoundedBeforeCombatEnd(() => combatUI.FinishCombat(ClearAfterRotationFallBack));
        }

        private void RotationKeepFighting()
        {
            SyncedProcessWoundedBeforeCombatEnd(() => combatUI.FinishCombat(ClearAfterRotationKeepFighting));
        }

        private void ClearAfterRotationFallBack()
        {
            ClearAfterRotation(playerFallBack: true);
        }

        private void ClearAfterRotationKeepFighting()
        {
            ClearAfterRotation(playerFallBack: false);
        }

        /// <summary>
        /// Order matters. The past applier records the surviving enemies before they are cleared.
        /// The player's rotation end uses its own choice, while allies always get fallBack true.
        /// RotationAdjust must run before StartNextRotation reads rotation and rotationFraction.
        /// </summary>
        private void ClearAfterRotation(bool playerFallBack) 
        {
            rotationsPastApplier.MemoAtRotationEnd(playerSide.Opponents, playerFallBack);

            ClearEnemyDefeatedListener();
            ClearEnemies();

            player.Fighter.ApplyRotationEnd(playerFallBack);
            foreach (ICharacter ally in GetAlliesFromEnemySide())
            {
                ally.Fighter.ApplyRotationEnd(fallBack: true);
            }

            RotationAdjust(playerFallBack);
            StartNextRotation();
        }

        /// <summary>
        /// Keep fighting charges only part of a rotation. With an increment of 0.5, the first
        /// keep-fighting rotation sets the fraction to 0.5 and gives back the rotation counted in
        /// CombatUI_RotationReady. The second reaches 1, zeroes the fraction and keeps the count,
        /// so two such rotations cost one. A fallback keeps the full count.
        /// </summary>
        private void RotationAdjust(bool playerFallBack)
        {
            if (!playerFallBack)
            {
                rotationFraction += mainSettings.RoundLimitsSettings.KeepFightingRotationIncrement;

                if (rotationFraction >= 1f)
                {
                    rotationFraction = 0f;
                    Debug.Log("Zeroed fraction");
                }
                else
                {
                    --rotation;
                    Debug.Log("Removed rotation");
                }
            }

            Debug.Log("Max rotations: " + maxRotations);
            Debug.Log("Rotations: " + rotation);
            Debug.Log("Rotation fraction: " + rotationFraction);
        }

        private void RotationLimitReached()
        {
            SyncedProcessWoundedBeforeCombatEnd(() => CloseCombatForUI(false));
        }

        /// <summary>
        /// Passes the remaining enemies and the gain divisor settings to a
        /// WoundedOnInterruptionSynchronizer, which runs callbackAfterCheck when it is done.
        /// </summary>
        private void SyncedProcessWoundedBeforeCombatEnd(Action callbackAfterCheck)
        {
            uiSyncronizer.CurrentSynchronizer = new WoundedOnInterruptionSynchronizer(combatUI, playerSide.Opponents, mainSettings.GainDivisorSettings, callbackAfterCheck);
            uiSyncronizer.RunSyncedOperation();
        }

        /// <summary>
        /// The UI finishes first, and the cleanup runs in its callback with the matching outcome.
        /// </summary>
        private void CloseCombatForUI(bool playerDefeated)
        {
            if (playerDefeated)
            {
                combatUI.FinishCombat(CloseCombatLoser);
                return;
            }

            combatUI.FinishCombat(CloseCombatWinner);
        }

        private void CloseCombatWinner()
        {
            CloseCombat(playerDefeated: false);
        }

        private void CloseCombatLoser()
        {
            CloseCombat(playerDefeated: true);
        }

        /// <summary>
        /// Tears everything down in order: listeners, enemies, allies, queued replacements and the
        /// defeated, then the player's end-of-combat state, then the figures. A loss or empty loot
        /// finishes at once; otherwise finishing waits for the loot display to close.
        /// </summary>
        private void CloseCombat(bool playerDefeated)
        {
            ClearEnemyDefeatedListener();
            ClearEnemies();
            ClearAllies();
            ClearQueuesOnCombatEnd();

            defeatedScrapper.ScrapAll();

            player.Fighter.ApplyCombatEnd();
            player.ActionHandler.EndOfCombatCleansing();

            figuresCounter.ProcessFigures(player);

            if (loot.IsEmpty || playerDefeated)
            {
                CombatFinished(playerDefeated);
                return;
            }

            ProcessLootFinal();
        }

        private void ProcessLootFinal()
        {
            lootProcessor.AcquireLoot(player, loot);
            ILootingDisplay lootingDisplay = lootProcessor.InstantiateLootDisplay();
            lootingDisplay.Closed += LootDisplay_Closed;
            lootingDisplay.DisplayCombatLoot(loot);
        }

        /// <summary>
        /// Finished is raised in every outcome. The end narration, which the context may have
        /// swapped on a round limit, plays only after a win.
        /// </summary>
        private void CombatFinished(bool playerDefeated)
        {
            Finished?.Invoke(null, null);

            if (!playerDefeated)
            {
                context.CombatEndNarration.StartNarration();
            }
        }

        /// <summary>
        /// Detaches all four handlers before closing, so the old handler raises nothing more into
        /// Combat. turnHandler stays null until MakeTurnHandler builds the next one.
        /// </summary>
        private void StopTurnHandler()
        {
            turnHandler.StartRound -= TurnHandler_StartRound;
            turnHandler.Rotation -= TurnHandler_Rotation;
            turnHandler.AlmostRotation -= TurnHandler_AlmostRotation;
            turnHandler.FighterDefeated -= TurnHandler_FighterDefeated;
            turnHandler.Close();
            turnHandler = null;
        }

        private void MakePlayerSide(ICollection<ICharacter> opponents, EnvironmentConditions conditions)
        {
            playerSide = new Side(opponents, enclosed: conditions.IsEnclosed, slopeCoefficient: conditions.SlopeCoefficient);
        }

        private void MakeEnemySide(ICollection<ICharacter> opponents, EnvironmentConditions conditions)
        {
            enemySide = new Side(opponents, enclosed: conditions.IsEnclosed, slopeCoefficient: conditions.SlopeCoefficient);
        }

        private void SetSide(IFighter fighter, Side side)
        {
            fighter.PrepareForCombat(side);
        }

        /// <summary>
        /// Returns the current allies as a new list: enemySide.Opponents without the player.
        /// </summary>
        private ICollection<ICharacter> GetAlliesFromEnemySide()
        {
            return enemySide.Opponents.Where(ally => !ally.IsThePlayer).ToList();
        }

        private void SetContextInfo(IEnumerable<ICharacter> characters, IContextInfo contextInfo)
        {
            foreach (ICharacter character in characters)
            {
                SetContextInfo(character.ActionHandler, contextInfo);
            }
        }

        private void SetContextInfo(IActionHandler actionHandler, IContextInfo contextInfo)
        {
            actionHandler.SetContextInfo(contextInfo);
        }

        /// <summary>
        /// A fighter is a foe when its side's opponents include the player, which is true only for
        /// enemySide.
        /// </summary>
        private bool IsFoe(IFighter fighter)
        {
            return fighter.Side.Opponents.Contains(player);
        }

        #endregion Combat implementation
    }
}
