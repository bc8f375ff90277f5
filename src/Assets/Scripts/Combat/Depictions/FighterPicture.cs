/*
 * Combat UI card for one character: the avatar, the equipment icons and four highlighters.
 * LoadCharacter remembers the character, fills the images, passes the speed options to the
 * character's depiction and subscribes to its animation, missed-action, multi-action and
 * shield-change events. Animation start and finish switch the attack or defense highlighter on and
 * off. Missed and multi actions light their own highlighter and fade in the speed-feedback panel,
 * then turn both off after a timer scaled by combat speed. UnloadCharacter shows the KO state or
 * clears the avatar, removes the same five subscriptions and turns the attack and defense
 * highlighters off.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Inventory.Slots.Events;
using Vellezo.Dorvevan.Options;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.Depictions
{
	public class FighterPicture : MonoBehaviour
	{
		[SerializeField]
		private Image avatar;
		[SerializeField]
		[Tooltip("Sprite to use on ko")]
		private Sprite koSprite;
		[Space(10)]
		[SerializeField]
		private EquipmentPicture equipmentPicture;
        [Space(10)]
        [SerializeField]
		private FighterHighlighter attackHighlighter;
		[SerializeField]
		private FighterHighlighter defenseHighlighter;
		[SerializeField]
		private FighterHighlighter missedActionHighlighter;
		[SerializeField]
		private FighterHighlighter multiActionHighlighter;
        [SerializeField]
        [Tooltip("Panel containing the missed and multi action highlighters")]
        private PlainFader speedFeedback;
        [SerializeField]
		[Tooltip("Missed and multi action highlighter automatic turnoff time")]
		private float autoTurnOffActionHighlighter;
        [SerializeField]
		private KoHighlighter koHighlighter;
		[SerializeField]
		private RectTransform imagePanel;
		[Space(10)]
		[SerializeField]
		private PrefCombatOptionsWrapper combatOptions;

        /// <summary>
        /// The character whose events are currently subscribed. UnloadCharacter unsubscribes
        /// through this field, so it must still hold the character that was loaded.
        /// </summary>
        private ICharacter depictedCharacter;

		/// <summary>
		/// Expects a character with a non-null Fighter, Depiction, Inventory and shield slot.
		/// Calling it again before UnloadCharacter replaces the field, and the previous character's
		/// handlers then stay subscribed.
		/// </summary>
		public void LoadCharacter(ICharacter character)
		{
            depictedCharacter = character;

			avatar.sprite = depictedCharacter.Avatar;
			equipmentPicture.LoadEq(character.Inventory);

			// Passing the options here makes the depiction's animation timing use the same combat
			// speed that this picture's timed turn-offs use.
			depictedCharacter.Fighter.Depiction.SetCombatOptions(combatOptions);

			depictedCharacter.Fighter.Depiction.AnimationStarted += Depiction_AnimationStarted;
			depictedCharacter.Fighter.Depiction.AnimationFinished += Depiction_AnimationFinished;

            //data for the fighter UI
			depictedCharacter.Fighter.MissedAction += Fighter_MissedAction;
			depictedCharacter.Fighter.MultiAction += Fighter_MultiAction;
			depictedCharacter.Inventory.Shield.ShieldChanged += Shield_ShieldChanged;
		}

        /// <summary>
        /// Must follow LoadCharacter, because it reads the stored character. With isDefeated true,
        /// the avatar becomes the KO sprite and the KO highlight plays. With false, the avatar
        /// sprite is cleared.
        /// </summary>
        public void UnloadCharacter(bool isDefeated)
        {

            if (isDefeated)
			{
				avatar.sprite = koSprite;
				koHighlighter.HighlightKo();
			}
			else
				avatar.sprite = default;

			depictedCharacter.Fighter.Depiction.AnimationStarted -= Depiction_AnimationStarted;
			depictedCharacter.Fighter.Depiction.AnimationFinished -= Depiction_AnimationFinished;

			depictedCharacter.Fighter.MissedAction -= Fighter_MissedAction;
			depictedCharacter.Fighter.MultiAction -= Fighter_MultiAction;
			depictedCharacter.Inventory.Shield.ShieldChanged -= Shield_ShieldChanged;

			// Only the attack and defense highlighters are turned off here. The missed-action and
			// multi-action highlighters go off through their own timed coroutines.
			TurnOffHighlighter(attackHighlighter);
			TurnOffHighlighter(defenseHighlighter);
		}
         
		public void MoveImagesToLast()
		{
			imagePanel.SetAsLastSibling();
		}

        public void FlipImage()
        {
			// A 180° turn about the Y axis mirrors the avatar horizontally, for example to make it
			// face the other side.
			avatar.rectTransform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }

		/// <summary>
		/// Stopping all coroutines also drops any pending timed turn-offs, so those highlighters
		/// and the feedback panel stay as they were when the component was disabled.
		/// </summary>
		private void OnDisable()
		{
			StopAllCoroutines();
		}

		/// <summary>
		/// The IsActiveAction flag from the depiction decides which highlighter to light: attack
		/// for an active action, defense otherwise.
		/// </summary>
		private void Depiction_AnimationStarted(object sender, CombatDepictionEventArgs e)
		{
			if (e.IsActiveAction)
                TurnOnHighlighter(attackHighlighter);
            else
                TurnOnHighlighter(defenseHighlighter);
		}

		private void Depiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
		{
			if (e.IsActiveAction)
                TurnOffHighlighter(attackHighlighter);
            else
                TurnOffHighlighter(defenseHighlighter);
		}

        private void Shield_ShieldChanged(object sender, ShieldSlotEventArgs e)
        {
            equipmentPicture.ShieldChanged(e.HeldShield);
        }

		/// <summary>
		/// Turns on the multiaction highlight and feedback, and off after the configured time (adjusted for speed)
		/// </summary>
		private void Fighter_MultiAction(object sender, EventArgs e)
		{
			// The feedback panel and the highlighter each run their own timer with the same scaled
			// delay, so both go off at about the same moment.
			StartCoroutine(SpeedFeedbackTurnOn());
			TurnOnHighlighter(multiActionHighlighter);
			StartCoroutine(TimedHighlighterTurnOff(multiActionHighlighter));
		}

		/// <summary>
		/// Turns on the missedaction highlight and feedback, and off after the configured time (adjusted for speed)
		/// </summary>
		private void Fighter_MissedAction(object sender, EventArgs e)
		{
			StartCoroutine(SpeedFeedbackTurnOn());
			TurnOnHighlighter(missedActionHighlighter);
			StartCoroutine(TimedHighlighterTurnOff(missedActionHighlighter));
		}

        private void TurnOnHighlighter(FighterHighlighter highlighter)
        {
			highlighter.TurnOn();
        }

        private void TurnOffHighlighter(FighterHighlighter highlighter)
        {
			highlighter.TurnOff();
        }

		private void SpeedFeedbackTurnOff()
        {
			StartCoroutine(speedFeedback.Fade(0f));
        }

		/// <summary>
		/// The fade runs as its own coroutine, so the turn-off timer starts at once instead of
		/// after the fade ends.
		/// </summary>
		private IEnumerator SpeedFeedbackTurnOn()
        {
			StartCoroutine(speedFeedback.Fade(1f));
			// Example: with autoTurnOffActionHighlighter at 2 and a combat speed of 2, the panel
			// starts fading out after 1 second.
			yield return new WaitForSeconds(autoTurnOffActionHighlighter / combatOptions.CurrentCombatSpeed);
			SpeedFeedbackTurnOff();
        }

		private IEnumerator TimedHighlighterTurnOff(FighterHighlighter highlighter)
        {
			// The delay uses the speed read when this coroutine starts, so a speed change
			// afterwards does not shorten a wait already in progress.
			yield return new WaitForSeconds(autoTurnOffActionHighlighter / combatOptions.CurrentCombatSpeed);
			TurnOffHighlighter(highlighter);
        }

        private void OnValidate()
        {
		}
	}
}
