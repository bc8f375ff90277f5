using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Effects;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Stats.Texts;
using Vellezo.Dorvevan.Combat.UI.Targeting;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;

namespace Dorvevan.Tests.Combat
{
    public class PlayerTurnTests
    {
        private static ActionContainerFader ContainerFader() =>
            Make<ActionContainerFader>(f => f.Set("canvasGroup", f.gameObject.AddComponent<CanvasGroup>()).Set("fadeDuration", 0.05f));

        // The combat UI of the combat scene, with its action choice containers.
        private static CombatUI MakeCombatUI()
        {
            var listener = Make<InputListener>();
            var hotkeys = Make<ActionChoiceHotkeyManagerFactory>();
            var detailed = Make<DetailedChoiceContainer>(d => d.Set("containerParent", Make<ChoiceContainerParent>()).Set("fader", ContainerFader())
                .Set("btnCancel", Ui<Button>()).Set("actionInputListener", listener).Set("actionChoiceHotkeyManagerFactory", hotkeys));
            var choices = Make<ActionChoiceContainer>(c => c.Set("containerParent", Make<ChoiceContainerParent>()).Set("fader", ContainerFader())
                .Set("detailedChoiceContainer", detailed).Set("combatTooltipContainer", Make<CombatTooltipContainer>(t => t.WithControls()))
                .Set("actionInputListener", listener).Set("actionChoiceHotkeyManagerFactory", hotkeys));
            var button = Make<ActionButton>(b => b.gameObject.AddComponent<Button>());
            button.Set("maxLabelLength", 20).Set("text", Ui<Text>()).Set("tooltipTriggerFactory", Asset<TooltipTriggerFactory>());
            FighterPlacement Placement(TargetSelector selector = null) => Make<FighterPlacement>(p =>
            {
                p.Set("fader", Fader()).Set("detailsLauncher", Make<FighterDetailsLauncherButton>());
                if (selector == null)
                {
                    p.gameObject.AddComponent<AllyContainer>();
                }
                else
                {
                    p.gameObject.AddComponent<EnemyContainer>().Set("targetSelector", selector);
                }
            });
            var selectors = new List<TargetSelector>
            {
                Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>())),
                Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>())),
                Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>()))
            };
            return Make<CombatUI>(ui => ui.Set("choiceContainer", choices)
                .Set("actionBtnPrefab", button)
                .Set("actionEstimatePrefab", Make<ActionTextEstimate>())
                .Set("fighterUIPrefab", FighterUIPrefab())
                .Set("playerUI", Placement()).Set("leftAllyUI", Placement()).Set("rightAllyUI", Placement())
                .Set("enemyUI", Placement(selectors[0])).Set("leftEnemyUI", Placement(selectors[1])).Set("rightEnemyUI", Placement(selectors[2]))
                .Set("targetSelectionGroup", Make<TargetSelectionGroup>(t => t.Set("targetSelectors", selectors).Set("canvasGroup", Ui<CanvasGroup>())))
                .Set("canvasGroup", Ui<CanvasGroup>()));
        }

        // The fighter UI prefab: its parts are children of it, so that each placement gets its own copy.
        private static FighterUI FighterUIPrefab()
        {
            return Make<FighterUI>(f =>
            {
                T Part<T>() where T : Component
                {
                    var go = new GameObject(typeof(T).Name);
                    go.transform.SetParent(f.transform);
                    return go.AddComponent<T>();
                }
                FighterHighlighter Highlighter() { var h = Part<FighterHighlighter>(); h.gameObject.AddComponent<CanvasGroup>(); h.gameObject.AddComponent<Animator>(); return h; }
                var ko = Part<CanvasGroup>().gameObject.AddComponent<Animator>().gameObject.AddComponent<KoHighlighter>();
                f.gameObject.AddComponent<TextFighterStatsAdapter>().Set("healthText", Part<Text>()).Set("stanceText", Part<Text>()).Set("fatigueText", Part<Text>());
                f.GetComponent<FighterPicture>()
                    .Set("avatar", Part<Image>())
                    .Set("equipmentPicture", Part<EquipmentPicture>().Set("helmet", Part<Image>()).Set("armor", Part<Image>()).Set("leggings", Part<Image>())
                        .Set("weapon", Part<Image>()).Set("shield", Part<Image>()).Set("emptySprites", Asset<EmptySlotHolder>()))
                    .Set("attackHighlighter", Highlighter()).Set("defenseHighlighter", Highlighter())
                    .Set("missedActionHighlighter", Highlighter()).Set("multiActionHighlighter", Highlighter())
                    .Set("speedFeedback", Fader()).Set("koHighlighter", ko).Set("imagePanel", Part<Image>().rectTransform);
                f.Set("txtName", Part<Text>()).Set("damagePopupLauncher", Part<DamagePopupLauncher>().Set("healthPopupPrefab", Make<DamagePopup>()).Set("stancePopupPrefab", Make<DamagePopup>()))
                    .Set("effectsDisplay", Part<EffectsDisplay>()).Set("overviewLayoutGroup", Part<GridLayoutGroup>());
            });
        }

        [Fact]
        public void TheFirstEnemyOnTheFieldIsTargetedAndWhenHeFallsTheTargetPassesToTheNext()
        {
            ProvideInputTracker();
            var ui = MakeCombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover()));
            var first = Arena.Npc<AIActionHandler>("First", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            var second = Arena.Npc<AIActionHandler>("Second", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, first, second);
            Frames.Step();
            int entered = 0;
            ui.IngressCompleted += (s, e) => entered++;
            var targets = (TargetSelectionGroup)ui.Get("targetSelectionGroup");

            ui.StartCombat(player, new[] { first, second }, new ICharacter[0]);
            StepUntil(() => entered == 2);
            Assert.Same(first, targets.CurrentTarget);

            first.Stats.Health = 0;

            Assert.Same(second, targets.CurrentTarget);
        }

        private static ActionTypes Recover(KeyCode key = KeyCode.R) => Asset<ActionTypes>(a => a.Set("actions", new List<ActionType>
        {
            Asset<RecoverActionType>(r => r.Set("description", "Recover").Set("recoverEstimateTitle", "Chance").Set("helper", Asset<RecoverActionHelper>()).Set("recoverHotkey", Asset<Hotkey>(k => k.Set("associatedKeyCode", key))))
        }));

        [Fact]
        public void ThePlayerChoosesHisActionOnTheCombatUIAndItIsHandedOnAsHisCommand()
        {
            ProvideInputTracker();
            var ui = MakeCombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover()));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            player.Stats.Stance = 0.4f;
            CommandEventArgs command = null;
            player.ActionHandler.Command += (s, e) => command = e;

            player.ActionHandler.Act();

            var choices = (ActionChoiceContainer)ui.Get("choiceContainer");
            Assert.True(choices.IsActive);
            var button = choices.GetContainedActionButtons().Single();
            Assert.Equal("Recover", ((Text)button.Get("text")).text);
            Assert.Equal("Chance:100%", button.GetComponentInChildren<ActionTextEstimate>().GetComponent<Text>().text);
            Assert.Null(command);

            button.GetComponent<Button>().onClick.Invoke();

            Assert.Equal("RecoverActionCommand", command.ActionCommand.GetType().Name);
        }

        [Fact]
        public void TheActionHotkeyLaunchesTheActionOnlyWhileTheChoiceContainerIsOpen()
        {
            ProvideInputTracker();
            var ui = MakeCombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover(KeyCode.R)));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            player.Stats.Stance = 0.4f;
            int commands = 0;
            player.ActionHandler.Command += (s, e) => commands++;
            var choices = (ActionChoiceContainer)ui.Get("choiceContainer");

            player.ActionHandler.Act();
            Frames.Step();
            choices.Close();
            Press(KeyCode.R);
            Assert.Equal(0, commands);

            choices.Show();
            Press(KeyCode.R);
            Assert.Equal(1, commands);
        }

        private static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
            Frames.Step();
            Input.keysDown.Clear();
        }
    }
}
