using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions.Containers;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Environment;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Combat.UI.GroundCondition;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Options;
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
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Combat
{
    // The combat scene: its combat UI and its combat data, filled in as the designers fill them.
    internal static class CombatScene
    {
        private static ActionContainerFader ContainerFader() =>
            World.Make<ActionContainerFader>(f => f.Set("canvasGroup", f.gameObject.AddComponent<CanvasGroup>()).Set("fadeDuration", 0.05f));

        // The combat UI of the combat scene, with its action choice containers.
        public static CombatUI CombatUI()
        {
            var listener = World.Make<InputListener>();
            var hotkeys = World.Make<ActionChoiceHotkeyManagerFactory>();
            var detailed = World.Make<DetailedChoiceContainer>(d => d.Set("containerParent", World.Make<ChoiceContainerParent>()).Set("fader", ContainerFader())
                .Set("btnCancel", Ui<Button>()).Set("actionInputListener", listener).Set("actionChoiceHotkeyManagerFactory", hotkeys));
            var choices = World.Make<ActionChoiceContainer>(c => c.Set("containerParent", World.Make<ChoiceContainerParent>()).Set("fader", ContainerFader())
                .Set("detailedChoiceContainer", detailed).Set("combatTooltipContainer", World.Make<CombatTooltipContainer>(t => t.WithControls()))
                .Set("actionInputListener", listener).Set("actionChoiceHotkeyManagerFactory", hotkeys));
            var button = World.Make<ActionButton>(b => b.gameObject.AddComponent<Button>());
            button.Set("maxLabelLength", 20).Set("text", Ui<Text>()).Set("tooltipTriggerFactory", Items.Asset<TooltipTriggerFactory>());
            FighterPlacement Placement(TargetSelector selector = null) => World.Make<FighterPlacement>(p =>
            {
                p.Set("fader", Management.Stage.Fader()).Set("detailsLauncher", World.Make<FighterDetailsLauncherButton>());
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
                World.Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>())),
                World.Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>())),
                World.Make<TargetSelector>(t => t.Set("canvasGroup", t.gameObject.AddComponent<CanvasGroup>()))
            };
            return World.Make<CombatUI>(ui => ui.Set("choiceContainer", choices)
                .Set("actionBtnPrefab", button)
                .Set("actionEstimatePrefab", World.Make<ActionTextEstimate>())
                .Set("fighterUIPrefab", FighterUIPrefab())
                .Set("playerUI", Placement()).Set("leftAllyUI", Placement()).Set("rightAllyUI", Placement())
                .Set("enemyUI", Placement(selectors[0])).Set("leftEnemyUI", Placement(selectors[1])).Set("rightEnemyUI", Placement(selectors[2]))
                .Set("targetSelectionGroup", World.Make<TargetSelectionGroup>(t => t.Set("targetSelectors", selectors).Set("canvasGroup", Ui<CanvasGroup>())))
                .Set("canvasGroup", Ui<CanvasGroup>())
                .Set("roundCounter", World.Make<RoundCounter>(r => r.Set("txtRound", Ui<Text>()).Set("fader", Management.Stage.Fader())))
                .Set("endNearUrge", World.Make<EndNearUrge>(u => u.Set("urgeFader", Management.Stage.Fader())))
                .Set("combatMessageDisplay", World.Make<CombatMessage>(m => m.Set("messagePrefab", World.Make<CombatMessageText>(t => t.Set("animator", t.gameObject.AddComponent<Animator>().Set("behaviours", new StateMachineBehaviour[] { Items.Asset<PopupDestroyer>() })).WithControls()))))
                .Set("playerEnvironment", Environment()).Set("enemyEnvironment", Environment())
                .Set("fader", Management.Stage.Fader())
                .Set("waitForSecondsOnFinish", 1).Set("waitForSecondsBeforeRotation", 1).Set("waitForSecondsOnHighlightWounded", 1)
                .Set("combatLog", World.Make<CombatLog>(l => l.Set("messageStackSize", 10))));
        }

        private static EnvironmentConditionUI Environment() =>
            World.Make<EnvironmentConditionUI>(e => e.Set("enclosedImage", Ui<Image>()).Set("unfavourableGroundDisplay", World.Make<UnfavourableGround>(g => g.WithControls())));

        // The combat maker of the combat scene, with the game's combat settings.
        public static CombatMaker CombatMaker(CombatUI ui, PlayerCharacter player)
        {
            AudioPlayerLocator.ProvideMusicPlayer(new AudioPlayer(new GameObject("music").AddComponent<AudioSource>(), "music"));
            return World.Make<CombatMaker>(m => m.Set("combatUI", ui).Set("player", player).Set("combatMusic", new AudioClip())
                .Set("mainSettings", Asset<MainCombatSettings>(s => s
                    .Set("roundLimitsSettings", Asset<RoundLimitsSettings>(r => r.Set("turnLength", 10).Set("urgeRoundsLeft", 2)))
                    .Set("rotationEnemySettings", Items.Asset<RotationEnemySettings>())
                    .Set("gainDivisorSettings", Items.Asset<GainDivisorSettings>())))
                .Set("lootProcessor", Items.Asset<LootProcessor>())
                .Set("multiActionChecker", Items.Asset<MultiActionChecker>())
                .Set("firstThrowPerformerFactory", Items.Asset<FirstThrowPerformerFactory>())
                .Set("firstThrowConsequenceApplierFactory", Items.Asset<FirstThrowConsequenceApplierFactory>())
                .Set("rotationsPastApplierFactory", Items.Asset<RotationsPastApplierFactory>()));
        }

        // The fighter UI prefab: its parts are children of it, so that each placement gets its own copy.
        private static FighterUI FighterUIPrefab()
        {
            return World.Make<FighterUI>(f =>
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
                        .Set("weapon", Part<Image>()).Set("shield", Part<Image>()).Set("emptySprites", Items.Asset<EmptySlotHolder>()))
                    .Set("attackHighlighter", Highlighter()).Set("defenseHighlighter", Highlighter())
                    .Set("missedActionHighlighter", Highlighter()).Set("multiActionHighlighter", Highlighter())
                    .Set("combatOptions", Asset<PrefCombatOptionsWrapper>(o => o.Set("combatSpeedOptionName", "combatSpeed"))).Set("speedFeedback", Management.Stage.Fader()).Set("koHighlighter", ko).Set("imagePanel", Part<Image>().rectTransform);
                f.Set("txtName", Part<Text>()).Set("damagePopupLauncher", Part<DamagePopupLauncher>().Set("healthPopupPrefab", World.Make<DamagePopup>()).Set("stancePopupPrefab", World.Make<DamagePopup>()))
                    .Set("effectsDisplay", Part<EffectsDisplay>()).Set("overviewLayoutGroup", Part<GridLayoutGroup>());
            });
        }

        // A combat context as the combat's data asset makes it.
        public static CombatContext Context(CombatType type) => new CombatContext(Data(type), new LuaPreliminaryDamageReader());

        // The combat's data asset: who comes to fight, where, for how long, and what follows.
        public static CombatContextData Data(CombatType type, Character enemyTemplate = null, TimedEndCombatFactory timedEnd = null, Narration endNarration = null)
        {
            SpawnerFactory Spawner(Character template) => new SpawnerFactory()
                .Set("quantity", template == null ? 0 : 1).Set("firstLineSize", template == null ? 0 : 1)
                .Set("spawnedChars", template == null ? new List<WeightedSpawnedCharacter>() : new List<WeightedSpawnedCharacter>
                {
                    new WeightedSpawnedCharacter().Set("spawnedCharacter", Asset<SpawnedCharacter>(c => c.Set("character", template)))
                })
                .Set("timedSpawnerFactories", new List<TimedSpawnerFactory>());
            return Asset<CombatContextData>(d => d.Set("enemySpawnerFactory", Spawner(enemyTemplate)).Set("allySpawnerFactory", Spawner(null))
                .Set("environmentPlayer", Asset<EnvironmentConditions>(e => e.Set("slopeCoefficient", 1f)))
                .Set("environmentEnemy", Asset<EnvironmentConditions>(e => e.Set("slopeCoefficient", 1f)))
                .Set("combatEndLootMaker", Asset<PredefinedLootMaker>(l => l.Set("weapons", new List<WeaponSpecificData>()).Set("armors", new List<ArmorSpecificData>())))
                .Set("timedEndFactory", timedEnd)
                .Set("combatEndNarration", endNarration)
                .Set("combatType", type));
        }

    }
}
