/*
 * Owns one fighter slot on the combat screen. Place instantiates the fighter UI, lets the
 * container on the same object configure it, and leaves it inactive. LoadCharacter records the
 * character's position number in the shared tracker. It then fades a first character in, or fades
 * the current one out and the new one in. During the load, isLoadingCharacter keeps IsFree false,
 * and CharacterLoaded fires when the animation ends. Place must run before LoadCharacter, and
 * Awake must have run so fighterContainer is set.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Common.UI;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    [RequireComponent(typeof(IFighterContainer))]
    public class FighterPlacement : MonoBehaviour, IFinishCombatListener
    {
        [SerializeField, Tooltip("Fader to animate a new fighter entry in combat")]
        private PlainFader fader;
        [SerializeField, Tooltip("The component responsible for launching the fighter details")]
        private FighterDetailsLauncherButton detailsLauncher;
        [SerializeField, Tooltip("This number indicates the order in which to show the fighter occupying this placement in a list, so that it can be easily recognized")]
        private int positionNumber;

        [Space(10)]
        [SerializeField, Tooltip("Pause before a new character enters combat")]
        private float pauseBeforeEnter;
        [SerializeField, Tooltip("Pause after a new character enters combat")]
        private float pauseAfterEnter;

        private FighterUI fighterUI;
        private IFighterContainer fighterContainer;

        private FighterUIPositionTracker positionTracker;
        private bool isLoadingCharacter;

        public event EventHandler CharacterLoaded;
        /// <summary>
        /// Free only when no load animation is pending and the fighter UI holds no character.
        /// </summary>
        public bool IsFree => (!isLoadingCharacter && fighterUI.IsFree);

        public void Place(FighterUI fighterUIPrefab, FighterUIPositionTracker positionTracker)
        {
            this.positionTracker = positionTracker;
            fighterUI = Instantiate(fighterUIPrefab, transform);
            // Moved to first sibling so it is drawn behind the placement's other children.
            fighterUI.gameObject.transform.SetAsFirstSibling();
            fighterContainer.SetUp(fighterUI);
            // Stays inactive until the first character enters. LoadCharacter relies on this to
            // tell a first entry from a substitution.
            fighterUI.gameObject.SetActive(false);
            detailsLauncher.InitFighterUI(fighterUI, positionTracker);
        }

        public void LoadCharacter(ICharacter character)
        {
            isLoadingCharacter = true;
            // Registered before the animation starts, so the position is already available to
            // lookups while the fade runs.
            positionTracker.AddFighterCharacter(character, positionNumber);
            if (fighterUI.gameObject.activeInHierarchy)
                StartCoroutine(SubstituteCharacter(character));
            else
                StartCoroutine(EnterCharacter(character));
        }

        public void HighlightIfWounded()
        {
            if (!IsFree)
                fighterUI.HighlightIfWounded();
        }

        public void OnCombatFinished()
        {
            StopAllCoroutines();
            // Reset by hand because the stopped coroutine never reaches OnCharacterLoadFinished.
            isLoadingCharacter = false;
            fader.InstantFullyVisible();
            fighterUI.OnCombatFinished();
        }

        private void Awake()
        {
            isLoadingCharacter = false;
            fighterContainer = GetComponent<IFighterContainer>();
        }

        private IEnumerator SubstituteCharacter(ICharacter character)
        {
            // Fade out completely before swapping, so the old character is never replaced while
            // visible.
            yield return StartCoroutine(fader.Fade(0));
            fighterUI.LoadCharacter(character);
            yield return StartCoroutine(fader.Fade(1));
            OnCharacterLoadFinished();
        }

        private IEnumerator EnterCharacter(ICharacter character)
        {
            // Hidden before activation so the new fighter does not show at full opacity before the
            // fade in.
            fader.InstantHide();
            fighterUI.LoadCharacter(character);

            gameObject.SetActive(true);
            fighterUI.gameObject.SetActive(true);

            yield return new WaitForSeconds(pauseBeforeEnter);
            
            yield return StartCoroutine(fader.Fade(1));

            yield return new WaitForSeconds(pauseAfterEnter);

            OnCharacterLoadFinished();
        }

        private void OnCharacterLoadFinished()
        {
            // Raised while isLoadingCharacter is still true, so handlers that check IsFree see
            // false.
            CharacterLoaded?.Invoke(this, null);
            isLoadingCharacter = false;
        }

        private void OnValidate()
        {
        }
    }
}
