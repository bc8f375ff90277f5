using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Targeting;
using Vellezo.Dorvevan.Combat.UI.GroundCondition;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Utils;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Combat.Actions;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.Actions.Input;

namespace Vellezo.Dorvevan.Combat.UI
{
    /// <summary>
    /// Combat UI manager.
    /// </summary>
    public class CombatUI : MonoBehaviour
    {
        /// <summary>
        /// Action choice container
        /// </summary>
        [SerializeField]
        private ActionChoiceContainer choiceContainer;

        /// <summary>
        /// Prefab of the action buttons that are assigned to this UI for action selection.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private ActionButton actionBtnPrefab;
        /// <summary>
        /// Prefab of the action estimates, that is the little panel under certain actions buttons with specific information.
        /// </summary>
        [SerializeField]
        private ActionEstimate actionEstimatePrefab;
        /// <summary>
        /// Prefab of the fighter user interface.
        /// </summary>
        [SerializeField]
        private FighterUI fighterUIPrefab;

        /// <summary>
        /// Displays round counter.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private RoundCounter roundCounter;
        /// <summary>
        /// End near urge UI.
        /// </summary>
        [SerializeField]
        private EndNearUrge endNearUrge;

        /// <summary>
        /// Combat message display.
        /// </summary>
        [SerializeField]
        private CombatMessage combatMessageDisplay;

        /// <summary>
        /// Player combat UI.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private FighterPlacement playerUI;
        /// <summary>
        /// Left ally UI.
        /// </summary>
        [SerializeField]
        private FighterPlacement leftAllyUI;
        /// <summary>
        /// Right ally UI.
        /// </summary>
        [SerializeField]
        private FighterPlacement rightAllyUI;
        /// <summary>
        /// Enemy UI.
        /// </summary>
        [SerializeField]
        private FighterPlacement enemyUI;
        /// <summary>
        /// Left enemy UI.
        /// </summary>
        [SerializeField]
        private FighterPlacement leftEnemyUI;
        /// <summary>
        /// Right enemy UI.
        /// </summary>
        [SerializeField]
        private FighterPlacement rightEnemyUI;
        /// <summary>
        /// Selects the current target of the action (i.e., the recipient of each action).
        /// </summary>
        [Space(5)]
        [SerializeField]
        private TargetSelectionGroup targetSelectionGroup;
        /// <summary>
        /// Displays player's environment.
        /// </summary>
        [Space(5)]
        [SerializeField]
        private EnvironmentConditionUI playerEnvironment;
        /// <summary>
        /// Displays enemy's environment.
        /// </summary>
        [SerializeField]
        private EnvironmentConditionUI enemyEnvironment;

        /// <summary>
        /// Canvas group that comprises all of the selection UI.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private CanvasGroup canvasGroup;
        /// <summary>
        /// Plain fader that makes the canvas group fade on finish.
        /// </summary>
        [SerializeField]
        private PlainFader fader;

        /// <summary>
        /// Number of seconds to wait after combat is finished to close combat UI.
        /// </summary>
        [SerializeField]
        [Tooltip("Wait for this number of seconds after combat finish")]
        [Range(1, 5)]
        private int waitForSecondsOnFinish;
        /// <summary>
        /// Number of seconds to wait prior to a combat rotation.
        /// </summary>
        [SerializeField]
        [Tooltip("Wait for this number of seconds before a combat rotation")]
        [Range(1, 5)]
        private int waitForSecondsBeforeRotation;
        /// <summary>
        /// Number of seconds to wait after fighters below a certain
        /// threshold of HP have been highlighted (with wounded effects).
        /// </summary>
        [SerializeField]
        [Range(1, 5)]
        private int waitForSecondsOnHighlightWounded;


        /// <summary>
        /// Combat log.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private Dorvevan.Combat.Messages.CombatLog combatLog;

        /// <summary>
        /// Action wrappers that compose this UI.
        /// </summary>
        private List<IUIWrapper> actionWrappers;
        /// <summary>
        /// Current character, which refers to the character currently acting with its turn.
        /// </summary>
        private ICharacter currentActingCharacter;

        /// <summary>
        /// Context info of the current action.
        /// </summary>
        private IContextInfo currentContextInfo;

        /// <summary>
        /// The tracker for fighter UIs
        /// </summary>
        private FighterUIPositionTracker positionTracker;

        /// <summary>
        /// The current character that is acting with its turn.
        /// </summary>
        private ICharacter CurrentActingCharacter
        {
            get
            {
                return currentActingCharacter;
            }
            set
            {
                if (currentActingCharacter != null)
                {
                    // The same character, found by hash code, returns early so the handlers are
                    // not subscribed twice.
                    if (currentActingCharacter.GetHashCode() == value.GetHashCode())
                    {
                        return;
                    }
                    currentActingCharacter.Fighter.ActionStarted -= Player_ActionStarted;
                    currentActingCharacter.Stats.AttitudeChanged -= Stats_AttitudeChanged;
                }
                // value must not be null, because it is dereferenced right after.
                currentActingCharacter = value;
                currentActingCharacter.Fighter.ActionStarted += Player_ActionStarted;
                currentActingCharacter.Stats.AttitudeChanged += Stats_AttitudeChanged;
            }
        }

        /// <summary>
        /// Command launch event, triggered when an action has been selected and is ready to be launched.
        /// </summary>
        public event EventHandler<CommandEventArgs> Command;
        /// <summary>
        /// Ingress completed event, triggered when a character has finished loading into the combat UI.
        /// </summary>
        public event EventHandler IngressCompleted;
        /// <summary>
        /// Rotation ready event, triggered when the combat UI has finished rotation actions and is ready for new ones.
        /// </summary>
        public event EventHandler RotationReady;
        /// <summary>
        /// Interactable event, triggered when this UI is ready for interaction.
        /// </summary>
        public event EventHandler Interactable;
        /// <summary>
        /// Non interactable event, triggered when this UI is not ready for interaction.
        /// </summary>
        public event EventHandler NonInteractable;

        /// <summary>
        /// Prepared for action event, triggered when this UI is done preparing itself for receiving action commands.
        /// </summary>
        public event EventHandler<IContextInfo> PreparedForAction;

        /// <summary>
        /// Each StartCombat is paired with FinishCombat, which removes the ContainerChanged
        /// subscription made here.
        /// </summary>
        public void StartCombat(ICharacter player, IEnumerable<ICharacter> enemies, IEnumerable<ICharacter> allies)
        {
            // Activation comes first, so OnEnable has subscribed to combat messages and target
            // selection before any fighter loads.
            ActivateMe();
            // Stays non-interactable until Ready or RangedReady prepares an action.
            SetInteractable(false);
            targetSelectionGroup.Hide();
            choiceContainer.Activate(false);
            choiceContainer.ContainerChanged += ChoiceContainer_ContainerChanged;
            // The player slot has no CharacterLoaded handler, so only enemies and allies raise
            // IngressCompleted.
            playerUI.LoadCharacter(player);
            LoadEnemies(enemies);
            LoadAllies(allies);
        }

        public void FinishCombat(Action finishCallback)
        {
            // Unsubscribed before Close, so any ContainerChanged raised while closing no longer
            // triggers PreviewCommands.
            choiceContainer.ContainerChanged -= ChoiceContainer_ContainerChanged;
            // Call this to clean up scene (with choice containers)
            choiceContainer.Close();
            // Must be called while this object is active, since a coroutine can't start on an
            // inactive object.
            StartCoroutine(HandleCombatFinish(finishCallback));
        }

        public void SetSidesInfo(Side playerSide, Side enemySide)
        {
            playerEnvironment.SetSideInfo(playerSide);
            enemyEnvironment.SetSideInfo(enemySide);
        }

        public void StartRound(int round, bool roundEmpty, Action callback)
        {
            roundCounter.SetRoundNum(round.ToString(), roundEmpty, callback);
        }

        public void EnemyIngress(ICharacter reinforcement)
        {
            // Reinforcements use the same slot order as the starting enemies.
            LoadEnemy(reinforcement);
        }

        public void AllyIngress(ICharacter reinforcement)
        {
            LoadAlly(reinforcement);
        }

        public void Ready(ICharacter actingCharacter, IContextInfo contextInfo)
        {
            PrepareForAction(actingCharacter, contextInfo);
        }

        public void RangedReady(ICharacter actingCharacter, ActionTypes rangedActions, IContextInfo contextInfo)
        {
            // For ranged actions the round counter is hidden before the UI is prepared.
            roundCounter.Hide();
            PrepareForRangedAction(actingCharacter, rangedActions, contextInfo);
        }

        public void PrepareRotation()
        {
            StartCoroutine(PerformRotation());
        }

        public void UrgeEndNear()
        {
            endNearUrge.Urge();
        }

        public void HighlightWoundedBeforeCombatInterrupt(Action afterHighlightCallback)
        {
            StartCoroutine(PerformHighlightWounded(afterHighlightCallback));
        }

        private void Awake()
        {
            // Created in Awake so the list and tracker exist before Start places the fighters and
            // before any Ready.
            actionWrappers = new List<IUIWrapper>();
            positionTracker = new FighterUIPositionTracker();
            // playerUI is left out on purpose, matching the list in OnDestroy.
            leftAllyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            rightAllyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            enemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            leftEnemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            rightEnemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
        }

        private void FighterPlacement_CharacterLoaded(object sender, EventArgs e)
        {
            IngressCompleted?.Invoke(sender, e);
        }

        private void Start()
        {
            // Start must run before StartCombat, so this object has to be active when the scene
            // loads. If it first became active in StartCombat, this Start would deactivate it
            // again.
            playerUI.Place(fighterUIPrefab, positionTracker);
            leftAllyUI.Place(fighterUIPrefab, positionTracker);
            rightAllyUI.Place(fighterUIPrefab, positionTracker);
            enemyUI.Place(fighterUIPrefab, positionTracker);
            leftEnemyUI.Place(fighterUIPrefab, positionTracker);
            rightEnemyUI.Place(fighterUIPrefab, positionTracker);
            // Stays hidden until StartCombat. Deactivating also runs OnDisable, which drops the
            // message and target subscriptions.
            DeactivateMe();
        }

        private void OnDestroy()
        {
            leftAllyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            rightAllyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            enemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            leftEnemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            rightEnemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
        }

        private void OnEnable()
        {
            // The subscriptions follow the active state, so messages are published only while
            // combat is shown.
            CombatMessageStream.Message += CombatMessageStream_Message;
            targetSelectionGroup.TargetSelected += TargetSelectionGroup_TargetSelected;
        }

        private void OnDisable()
        {
            CombatMessageStream.Message -= CombatMessageStream_Message;
            targetSelectionGroup.TargetSelected -= TargetSelectionGroup_TargetSelected;
        }

        private void TargetSelectionGroup_TargetSelected(object sender, TargetSelectedEventArgs e)
        {
            // Target changes between turns, while the UI is non-interactable, do not refresh
            // previews.
            if (canvasGroup.interactable)
            {
                PreviewCommands();
            }
        }

        private void Wrapper_CommandLaunch(object sender, CommandEventArgs e)
        {
            Command?.Invoke(sender, e);
        }

        private void Stats_AttitudeChanged(object sender, EventArgs e)
        {
            PreviewCommands();
        }

        private void Player_ActionStarted(object sender, EventArgs e)
        {
            // UI can't be interacted with once an action is performed.
            SetInteractable(false);
            // The target selector and choice container close as soon as the acting character
            // starts its action.
            targetSelectionGroup.Hide();
            choiceContainer.Close();
        }

        private void CombatMessageStream_Message(object sender, Dorvevan.Combat.CustomEvents.ActionMessageEventArgs e)
        {
            combatMessageDisplay.PublishMessage(e.Message);
        }

        private void ChoiceContainer_ContainerChanged(object sender, EventArgs e)
        {
            PreviewCommands();
        }

        private void ActivateMe()
        {
            gameObject.SetActive(true);
            CanvasGroupManipulator.Show(canvasGroup);
        }

        private void DeactivateMe()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
            gameObject.SetActive(false);
        }

        private void SetInteractable(bool enable)
        {
            canvasGroup.interactable = enable;
            canvasGroup.blocksRaycasts = enable;
            // The event is picked from the flag just set. It is raised on every call, even if the
            // state did not change.
            EventHandler interactionEvent = canvasGroup.interactable ? Interactable : NonInteractable;
            interactionEvent?.Invoke(this, null);
        }

        private void PrepareForAction(ICharacter actingCharacter, IContextInfo contextInfo)
        {
            // This must come first: it sets currentActingCharacter, which CreateActionsUI reads,
            // and it destroys the previous turn's wrappers.
            ReadyUIForCharacter(actingCharacter);
            CreateActionsUI(currentActingCharacter.ActionHandler.AccessibleActions, contextInfo);
            PreviewCommands();
            // This event is launched so combat messages can be updated after opening the UI,
            // so they don't appear as first. Yes, it is that bad.
            PreparedForAction?.Invoke(this, contextInfo);
        }

        private void PrepareForRangedAction(ICharacter actingCharacter, ActionTypes rangedActions, IContextInfo contextInfo)
        {
            ReadyUIForCharacter(actingCharacter);
            CreateActionsUI(rangedActions, contextInfo);
            PreviewCommands();
        }

        private void CreateActionsUI(ActionTypes actionTypes, IContextInfo contextInfo)
        {
            foreach (ActionType action in actionTypes.Actions)
            {
                // A fresh aim at the current target is made for each action. Unavailable actions
                // get no wrapper and no button.
                ActionAim aim = new ActionAim(currentActingCharacter);
                aim.Target = targetSelectionGroup.CurrentTarget;
                if (action.IsAvailable(aim, contextInfo))
                {
                    IUIWrapper wrapper = action.MakeUiWrapper(choiceContainer, actionBtnPrefab, actionEstimatePrefab);
                    // This subscription is undone in ClearActionWrappers before the wrapper is
                    // destroyed.
                    wrapper.CommandLaunch += Wrapper_CommandLaunch;
                    actionWrappers.Add(wrapper);
                }
            }

            // The container is resized once, after all wrappers have been added.
            choiceContainer.Resize();
        }

        private void LoadEnemies(IEnumerable<ICharacter> enemies)
        {
            foreach (ICharacter enemy in enemies)
            {
                LoadEnemy(enemy);
            }
        }

        private void LoadAllies(IEnumerable<ICharacter> allies)
        {
            foreach (ICharacter ally in allies)
            {
                LoadAlly(ally);
            }
        }

        private void LoadEnemy(ICharacter enemy)
        {
            FighterPlacement toLoad;
            // Slot priority is the centre enemy, then left, then right.
            if (enemyUI.IsFree)
            {
                toLoad = enemyUI;
            }
            else if (leftEnemyUI.IsFree)
            {
                toLoad = leftEnemyUI;
            }
            else
            {
                toLoad = rightEnemyUI;
            }
            toLoad.LoadCharacter(enemy);
        }

        private void LoadAlly(ICharacter ally)
        {
            FighterPlacement toLoad;
            // Allies fill the left slot, then the right. The player slot is never used for allies.
            if (leftAllyUI.IsFree)
            {
                toLoad = leftAllyUI;
            }
            else
            {
                toLoad = rightAllyUI;
            }
            toLoad.LoadCharacter(ally);
        }

        private void PreviewCommands()
        {
            // Each wrapper gets its own new aim, so a wrapper's changes to its aim don't reach the
            // others.
            foreach (IUIWrapper wrapper in actionWrappers)
            {
                ActionAim aim = new ActionAim(currentActingCharacter);
                aim.Target = targetSelectionGroup.CurrentTarget;
                wrapper.PreviewCommand(aim);
            }
        }

        private void ReadyUIForCharacter(ICharacter actingCharacter)
        {
            choiceContainer.Show();
            // The property setter moves the action and attitude subscriptions to the new
            // character.
            CurrentActingCharacter = actingCharacter;
            ClearActionWrappers();
            SetInteractable(true);
            targetSelectionGroup.Show();
        }

        private void ClearActionWrappers()
        {
            // Unsubscribed before DestroyControl, so a destroyed wrapper can no longer launch a
            // command.
            foreach (IUIWrapper wrapper in actionWrappers)
            {
                wrapper.CommandLaunch -= Wrapper_CommandLaunch;
                wrapper.DestroyControl();
            }
            actionWrappers.Clear();
        }

        private IEnumerator HandleCombatFinish(Action onFinishCallback)
        {
            // Waits, then fades to 0 and waits for the fade coroutine to finish before cleaning
            // up.
            yield return new WaitForSeconds(waitForSecondsOnFinish);
            // Fade
            yield return StartCoroutine(fader.Fade(0f));
            // Finish subscribers
            positionTracker.OnCombatFinished();
            // Cleanup happens after the fade, so the clearing is not seen on screen.
            playerUI.OnCombatFinished();
            leftAllyUI.OnCombatFinished();
            rightAllyUI.OnCombatFinished();
            enemyUI.OnCombatFinished();
            leftEnemyUI.OnCombatFinished();
            rightEnemyUI.OnCombatFinished();
            choiceContainer.OnCombatFinished();
            combatLog.OnCombatFinished();
            endNearUrge.OnCombatFinished();
            // Deactivation comes before the callback, so the callback sees the UI already hidden
            // and unsubscribed. The callback must not be null.
            DeactivateMe();
            onFinishCallback.Invoke();
        }

        private IEnumerator PerformRotation()
        {
            yield return new WaitForSeconds(waitForSecondsBeforeRotation);
            // Sent with null event args.
            RotationReady?.Invoke(this, null);
        }

        private IEnumerator PerformHighlightWounded(Action callback)
        {
            // Only enemy slots are highlighted.
            enemyUI.HighlightIfWounded();
            leftEnemyUI.HighlightIfWounded();
            rightEnemyUI.HighlightIfWounded();
            yield return new WaitForSeconds(waitForSecondsOnHighlightWounded);
            // The callback must not be null. It runs after waitForSecondsOnHighlightWounded
            // seconds.
            callback.Invoke();
        }
        
        private void OnValidate()
        {
            
        }
    }
}
