/*
 * Defines the attack action asset. It holds the helper, message texts, tooltip data, hotkey and UI
 * prefabs, and turns them into commands, UI wrappers and tooltips. The isSoftSpotStrike flag is
 * copied into every command and preview it builds, so one class serves both ordinary and soft-spot
 * attacks. For the AI, WeightCommand scores an attack on each body part of the target. It starts
 * from the hit chance, cuts it by an estimate of what armor would absorb, then applies the
 * conduct's trait coefficient and the body part's damage multiplier.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
	/// <summary>
	/// Describes an attack
	/// </summary>
	[CreateAssetMenu(fileName = "AttackActionType", menuName = "Dorvevan/Combat/ActionTypes/Attack")]
	public class AttackActionType : ActionType
	{
		[SerializeField]
		private bool isSoftSpotStrike;

        [Space(10), SerializeField]
		private string hitEstimateTitle;
        [SerializeField]
		private string armorEstimateTitle;

        [SerializeField]
		private AttackActionHelper helper;

        [SerializeField, Tooltip("Tooltip data for the main attack action")]
		private SimpleTooltipData tooltipData;

        [SerializeField, Tooltip("Tooltip data for the body part aimed specific attack subaction")]
		private TwoChecksActionTooltipData bpAimedTooltipData;

        [Space(10), SerializeField, Tooltip("Prefab for the button used to toggle damage display")]
		private ToggleDamageButton toggleDamagePrefab;

        [Space(10), SerializeField]
		private AttackMessageContainer attackMessageContainer;

        [Space(10), SerializeField]
		private Hotkey attackHotkey;

		public AttackActionHelper Helper => helper;

		/// <summary>
		/// The action needs a target and is offered in free combat, or outside free combat only
		/// when the performer fights as a phalanx.
		/// </summary>
		public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
		{
			return actionAim.Target != null && (contextInfo.CombatType == CombatType.FreeCombat || actionAim.Performer.Fighter.IsPhalanx);
		}

		/// <summary>
		/// The aimed body part is carried over from the aim, so a command can strike a specific
		/// part.
		/// </summary>
		public IActionCommand MakeCommand(ActionAim actionAim)
		{
			return new AttackActionCommand(helper, attackMessageContainer, actionAim.Performer, actionAim.Target, actionAim.BpTarget)
			{
				IsSoftSpotStrike = isSoftSpotStrike
			};
		}

		/// <summary>
		/// The preview gets a sub-action producer built from the parent's detailed-choice and
		/// tooltip containers.
		/// </summary>
		public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
		{
			IPreviewMaker preview = new AttackPreviewMaker(this, btnPrefab, estimatePrefab, toggleDamagePrefab,
				new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer))
			{
				IsSoftSpotStrike = isSoftSpotStrike
			};

			return new ActionWithSubUIWrapper(this, parent, btnPrefab, attackHotkey, preview);
		}

		public override ICombatTooltipMaker MakeTooltipMaker()
		{
			return new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
		}

		public ICombatTooltipMaker MakeTooltipMaker(BodyPartType bp)
		{
			return new AttackSubActionTooltipMaker(DescriptionLocKey, bp, bpAimedTooltipData);
		}

		/// <summary>
		/// With no target this returns an empty list. Otherwise it returns at most one weighted
		/// command per body part, and soft-spot checks can skip parts.
		/// </summary>
		public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
		{
			List<WeightedCommand> weightedCommands = new List<WeightedCommand>();
			ICharacter defender = aim.Target;
			if (defender != null)
			{
				ComplexConduct conduct = aiSettings.NormalConduct;
				foreach (BodyPartType bp in defender.Body.Parts)
				{
					HitRoller hitRoller = Helper.MakeHitRoller(aim.Performer, defender, bp, isSoftSpotStrike);
					CoveringArmor covering = Helper.GetCoveringArmor(defender, bp);

					// A soft-spot strike is weighted only where the part has some cover.
					if (isSoftSpotStrike && covering.TotalCover == 0)
					{
						continue; //not a valid soft spot strike
					}

					float realCover = Helper.ArmorRealCover(aim.Performer, covering, isSoftSpotStrike);
					// A soft-spot strike is also skipped when real cover equals total cover, since
					// the soft-spot rule then lowers no cover.
					if (isSoftSpotStrike && UnityEngine.Mathf.Approximately(covering.TotalCover, realCover))
					{
						continue; //not a valid soft spot strike
					}

					float armorReduction = 0;
					if (realCover > 0)
					{
						IWeapon weapon = aim.Performer.Inventory.Weapon.HeldWeapon;
						Armor hitArmor = covering.SelectHitArmor();

						// Each ratio is capped at 1 below, so armor weaker than the weapon scales
						// the reduction down, while stronger armor counts in full.
						float antiArmorRatio = (float)hitArmor.AntiArmorResistance / weapon.AntiArmor;
						float penetrationRatio = (float)hitArmor.DamageProtection / weapon.MaxDamage;

						// For example, realCover 80, an anti-armor ratio of 0.5 and a penetration
						// ratio of 2 (capped to 1) give 80 × 0.5 × 1 / 100 = 0.4 of the maximum
						// reduction.
						float penetrated = realCover * UnityEngine.Mathf.Min(1f, antiArmorRatio) * UnityEngine.Mathf.Min(1f, penetrationRatio) / 100;

						armorReduction = aiSettings.ArmorConduct.MaxArmorReduction * penetrated;
					}


					float weight = hitRoller.Chance;
					// The hit chance is cut by the armor share: with a chance of 0.6 and an
					// armorReduction of 0.25, the weight becomes 0.6 − 0.15 = 0.45.
					float weightWithArmor = weight - weight * armorReduction;
					weightWithArmor *= conduct.GetCoefficient(weightWithArmor);//apply Trait adjusting
					conduct.AdjustByDamageMultiplier(ref weightWithArmor, bp.DamageMultiplier);
					UnityEngine.Debug.Log($"Weight Attack ({bp.BodyPartName}): {weightWithArmor}");

					// A fresh aim is made for each body part so that each command targets that
					// part.
					ActionAim newAim = new ActionAim(aim.Performer) { Target = defender, BpTarget = bp };
					weightedCommands.Add(new WeightedCommand(weightWithArmor, MakeCommand(newAim)));
				}
			}
			return weightedCommands;
		}

		/// <summary>
		/// Titles are stored as localization keys and resolved at call time.
		/// </summary>
		public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
		{
			return localizer.LocalizeKey(hitEstimateTitle);
		}

		public string GetLocalizedArmorEstimateTitle(ILocalizer localizer)
		{
			return localizer.LocalizeKey(armorEstimateTitle);
		}

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
