/*
 * Runs the turn order of a fight. ExecuteRound sorts the live participants by initiative into a
 * stack and pops them one by one. Each actor is asked for a command, executes it and signals
 * EndOfAction, after which it may act again or the next fighter is popped. When the stack empties,
 * PrepareRound either raises Rotation at the round limit or counts a new round and raises
 * StartRound. The next round begins only when ExecuteRound is called again, as
 * SubstitutionSynchronizer does. Knocked-out fighters leave participants through the Ko event and
 * are skipped when popped.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Dorvevan.Combat
{
    public class TurnHandler
    {
        /// <summary>
        /// Live fighters; Ko handling removes entries and EnterTheFray adds them.
        /// </summary>
        private List<ICharacter> participants;
        /// <summary>
        /// Remaining actors of the current round, with the highest initiative on top; it may still
        /// hold fighters knocked out since the round began.
        /// </summary>
        private Stack<ICharacter> actingOrder;

        private int roundCount;
        /// <summary>
        /// Zero means no limit, since PrepareRound checks roundLimit &gt; 0 before using it.
        /// </summary>
        private int roundLimit;
        private int roundsToAlmostRotation;
        /// <summary>
        /// True until someone is actually asked to act in the round; the value is reported with the
        /// next StartRound.
        /// </summary>
        private bool roundEmpty;
        private IMultiActionChecker multiActionChecker;

        /// <summary>
        /// Fighter whose command and end-of-action events are currently subscribed; null between
        /// turns.
        /// </summary>
        private ICharacter actingCharacter;
        
        private InitiativeComparer initiativeComparer;

        public TurnHandler(
            ICharacter player,
            IEnumerable<ICharacter> enemies,
            IEnumerable<ICharacter> allies,
            IMultiActionChecker multiActionChecker
        )
        {
            this.multiActionChecker = multiActionChecker;
            // The player is always the first participant; allies may be null, but a null enemies
            // collection would throw in AddRange.
            participants = new List<ICharacter>() { player };
            participants.AddRange(enemies);
            if (allies != null)
            {
                participants.AddRange(allies);
            }

            roundCount = 0;
            roundLimit = 0;
            roundEmpty = true;
            roundsToAlmostRotation = 0;

            initiativeComparer = new InitiativeComparer();

            actingOrder = new Stack<ICharacter>();

            foreach (ICharacter participant in participants)
            {
                participant.Fighter.Ko += Fighter_Ko;
            }
        }

        public event EventHandler<StartRoundEventArgs> StartRound;
        public event EventHandler Rotation;
        public event EventHandler AlmostRotation;
        public event EventHandler<FighterDefeatedEventArgs> FighterDefeated;

        public void SetRoundLimit(int roundLimit, int roundsToAlmostRotation)
        {
            this.roundLimit = roundLimit;
            this.roundsToAlmostRotation = roundsToAlmostRotation;
        }

        /// <summary>
        /// Lets the player take one ranged action outside the normal round; when it ends, ActNext
        /// continues with whatever remains in the acting order, or starts a new round if none
        /// remains.
        /// </summary>
        public void ThrowingPhase(IPlayer player, IContextInfo contextInfo)
        {
            actingCharacter = player;
            actingCharacter.ActionHandler.Command += ActionHandler_ThrowCommand;
            player.ActionHandler.RangedAct();
        }

        public void PrepareRound()
        {
            // Example: with roundLimit 10, once round 10 ends this raises Rotation instead of
            // starting round 11.
            if (roundLimit > 0 && roundCount >= roundLimit)
            {
                Rotation?.Invoke(this, null);
                return;
            }

            roundCount++;

            // Example: roundLimit 10 and roundsToAlmostRotation 2 raise AlmostRotation as round 8
            // starts.
            if (roundLimit > 0 && roundLimit - roundCount == roundsToAlmostRotation)
            {
                AlmostRotation?.Invoke(this, null);
            }

            // roundEmpty still describes the round that just ended, since InitializeRound resets
            // it only afterwards.
            StartRound?.Invoke(null, new StartRoundEventArgs(roundCount, roundEmpty));
        }

        public void ExecuteRound()
        {
            InitializeRound();
            ActNext();
        }

        /// <summary>
        /// The newcomer is not pushed onto the current acting order, so it first acts in the next
        /// round.
        /// </summary>
        public void EnterTheFray(ICharacter reinforcement)
        {
            reinforcement.Fighter.Ko += Fighter_Ko;
            participants.Add(reinforcement);
        }

        public void Close()
        {
            if (actingCharacter != null)
            {
                // Removing a handler that is not subscribed has no effect, so all four can be
                // removed without knowing which phase is active.
                actingCharacter.ActionHandler.Command -= ActionHandler_Command;
                actingCharacter.ActionHandler.Command -= ActionHandler_ThrowCommand;
                actingCharacter.Fighter.EndOfAction -= Fighter_EndOfAction;
                actingCharacter.Fighter.EndOfAction -= Fighter_ThrowEndOfAction;
            }

            foreach (ICharacter participant in participants)
            {
                participant.Fighter.Ko -= Fighter_Ko;
            }
        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            // Unsubscribed and removed here; a stale entry left in actingOrder is skipped by the
            // Contains check in ActNext.
            e.Defeated.Fighter.Ko -= Fighter_Ko;
            participants.Remove(e.Defeated);
            FighterDefeated?.Invoke(sender, e);
        }

        private void ActionHandler_Command(object sender, CommandEventArgs e)
        {
            // One command per action: the handler unhooks itself before executing, so a second
            // Command event does not start another action.
            actingCharacter.ActionHandler.Command -= ActionHandler_Command;
            actingCharacter.Fighter.EndOfAction += Fighter_EndOfAction;
            e.ActionCommand.Execute();
        }

        private void ActionHandler_ThrowCommand(object sender, CommandEventArgs e)
        {
            actingCharacter.ActionHandler.Command -= ActionHandler_ThrowCommand;
            actingCharacter.Fighter.EndOfAction += Fighter_ThrowEndOfAction;
            e.ActionCommand.Execute();
        }

        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            actingCharacter.Fighter.EndOfAction -= Fighter_EndOfAction;
            // Multi-action chances begin in round 2; on success the same fighter acts again with
            // inMultiAction set, and that flag is passed to the miss check.
            if (
                roundCount > 1
                && multiActionChecker.AttemptMultiAction(
                    actingCharacter,
                    RandomLocator.RandomGenerator
                )
            )
            {
                ILocalizer translator = TranslationLocator.Translator;
                CombatMessageStream.FeedLogMessage(
                    multiActionChecker.GetLocalizedSuccessfulMessage(
                        actingCharacter.GetLocalizedCharName(translator),
                        translator
                    )
                );
                actingCharacter.Fighter.MultiActionOccurrence();
                CurrentCharacterPerformAct(true);
            }
            else
            {
                // Only a turn that ends without an extra action gets OnEndOfTurn.
                actingCharacter.Fighter.OnEndOfTurn();
                actingCharacter = null;
                ActNext();
            }
        }

        private void Fighter_ThrowEndOfAction(object sender, EventArgs e)
        {
            // Throw actions skip both the multi-action roll and the end-of-turn step.
            actingCharacter.Fighter.EndOfAction -= Fighter_ThrowEndOfAction;
            actingCharacter = null;
            ActNext();
        }

        private void InitializeRound()
        {
            // OrderBy sorts ascending, so the slowest fighter is pushed first and the quickest
            // ends up on top. Example: Quickness 5, 7 and 3 push 3, 5, 7 and pop 7 first. Ties
            // keep participant order when pushed, so they pop in reverse.
            IOrderedEnumerable<ICharacter> sortedParticipants = participants.OrderBy(
                p => p,
                initiativeComparer
            );
            foreach (ICharacter participant in sortedParticipants)
            {
                actingOrder.Push(participant);
            }
            roundEmpty = true;
        }

        /// <summary>
        /// Recursion skips knocked-out fighters and missed actions; an empty stack hands over to
        /// PrepareRound.
        /// </summary>
        private void ActNext()
        {
            if (actingOrder.Count == 0)
            {
                PrepareRound();
                return;
            }

            actingCharacter = actingOrder.Pop();
            if (!participants.Contains(actingCharacter))
            {
                ActNext();
                return;
            }

            CurrentCharacterPerformAct();
        }

        private void CurrentCharacterPerformAct(bool inMultiAction = false)
        {
            // A missed action ends the turn without OnEndOfTurn and moves on to the next fighter;
            // in round 1 no action is ever missed.
            if (
                roundCount > 1
                && multiActionChecker.MissesAction(
                    actingCharacter,
                    RandomLocator.RandomGenerator,
                    inMultiAction
                )
            )
            {
                ILocalizer translator = TranslationLocator.Translator;
                CombatMessageStream.FeedLogMessage(
                    multiActionChecker.GetLocalizedMissedMessage(
                        actingCharacter.GetLocalizedCharName(translator),
                        translator
                    )
                );
                actingCharacter.Fighter.MissedActionOccurrence();
                actingCharacter = null;
                ActNext();
                return;
            }

            // Set before the command is requested, so a round counts as non-empty as soon as
            // anyone is asked to act.
            roundEmpty = false;
            actingCharacter.ActionHandler.Command += ActionHandler_Command;
            actingCharacter.ActionHandler.Act();
        }
    }

    /// <summary>
    /// Orders by Quickness, then by Coordination; fighters equal in both compare as 0.
    /// </summary>
    class InitiativeComparer : IComparer<ICharacter>
    {
        public InitiativeComparer() { }

        public int Compare(ICharacter x, ICharacter y)
        {
            var xAttribute = x.Attributes;
            var yAttribute = y.Attributes;

            if (xAttribute.Quickness > yAttribute.Quickness)
            {
                return 1;
            }
            if (xAttribute.Quickness < yAttribute.Quickness)
            {
                return -1;
            }
            if (xAttribute.Coordination > yAttribute.Coordination)
            {
                return 1;
            }
            return xAttribute.Coordination < yAttribute.Coordination ? -1 : 0;
        }
    }
}
