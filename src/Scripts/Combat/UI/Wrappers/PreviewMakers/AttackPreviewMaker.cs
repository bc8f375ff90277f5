/*
 * Fills the detailed choice container with one attack button for each selectable body part of the
 * target. Each button shows the hit chance and the chance of getting past armor, and a damage type
 * toggle is linked to all the buttons. Buttons come from the sub-action producer, and commands
 * become button actions through the factory the wrapper passes in. IsSoftSpotStrike feeds into
 * both estimates.
 */
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public class AttackPreviewMaker : IPreviewMaker
    {
        private AttackActionType actionType;
        private AttackActionHelper helper;
        private IActionButtonProducer subActionButtonProducer;
        private ActionEstimate estimatePrefab;
        private ActionButton btnPrefab;
        private ToggleDamageButton toggleDamagePrefab;
        private bool isSoftSpotStrike;

        public AttackPreviewMaker(AttackActionType actionType, ActionButton btnPrefab, ActionEstimate estimatePrefab,
                                  ToggleDamageButton toggleDamagePrefab, IActionButtonProducer subActionButtonProducer)
        {
            this.actionType = actionType;
            this.btnPrefab = btnPrefab;
            this.toggleDamagePrefab = toggleDamagePrefab;
            this.estimatePrefab = estimatePrefab;
            this.subActionButtonProducer = subActionButtonProducer;
            helper = actionType.Helper;
            // Starts false, and a change affects only previews made after it.
            IsSoftSpotStrike = false;
        }

        public bool IsSoftSpotStrike
        {
            get => isSoftSpotStrike; set => isSoftSpotStrike = value;
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // The target must not be null; ActionWithSubUIWrapper checks this before calling.
            Characters.ICharacter enemy = aim.Target;
            // The toggle is produced before the body part buttons, and each later button moves to
            // first sibling, so the toggle ends up last.
            ToggleDamageButton btnDmgType = subActionButtonProducer.ProduceToggleDmgButton(toggleDamagePrefab);
            Dictionary<BodyPartType, ActionButton> actBtnDict = new Dictionary<BodyPartType, ActionButton>();
            foreach (var bpType in enemy.Body.PartsForSelection)
            {
                // Each button gets its own aim with the same performer and target but a fixed body
                // part, so pressing it commands a strike at that part.
                var choiceAim = new ActionAim(aim.Performer)
                {
                    Target = enemy,
                    BpTarget = bpType
                };
                var choiceButton = subActionButtonProducer.ProduceActionButton(btnPrefab, bpType.BodyPartHotkey,
                                                                               bpType.GetLocalizedBodyPartName(translator),
                                                                               actionType.MakeTooltipMaker(bpType));
                ActionEstimate hitProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(translator));
                ActionEstimate coverProbEstimate = choiceButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedArmorEstimateTitle(translator));
                choiceButton.SetAction(ActionMakerFunc(actionType.MakeCommand(choiceAim)));
                // The soft spot flag changes both the hit roll and the armor coverage used below;
                // only the roller's Chance is read.
                var hitCheck = helper.MakeHitRoller(aim.Performer, enemy, bpType, IsSoftSpotStrike);
                hitProbEstimate.SetEstimate(hitCheck.Chance);
                var armor = helper.GetCoveringArmor(enemy, bpType);
                var armorCoverage = helper.ArmorNormalizedRealCover(aim.Performer, armor, IsSoftSpotStrike);
                // Shown as the chance of not being covered: an armor coverage of 0.3 displays as
                // 0.7.
                coverProbEstimate.SetEstimate(1 - armorCoverage);
                // Dictionary.Add throws if PartsForSelection lists the same part twice.
                actBtnDict.Add(bpType, choiceButton);
            }
            // The part-to-button map is handed to the toggle, which links the toggle to every
            // button just created.
            btnDmgType.InitAssociation(actBtnDict);
        }
    }
}
