/*
 * Binds one character to a fighter panel: picture, stats, effects grid, attitude slider and name.
 * It also launches damage popups when health or stance changes. LoadCharacter pushes the character
 * into each part and subscribes to its knock-out and stat events. UnloadCharacter unsubscribes and
 * clears the parts, and a knock-out triggers it with the defeated flag set. The public layout
 * methods mirror the panel for the enemy side. IsFree is true whenever no character is bound.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.UI.Effects;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Sliders;
using Vellezo.Dorvevan.Combat.UI.Stats;
using Vellezo.Dorvevan.Interface.Localization;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI
{
    [RequireComponent(typeof(FighterPicture))]
    [RequireComponent(typeof(IFighterStatsAdapter))]
    public class FighterUI : MonoBehaviour, IFinishCombatListener
    {
        public event EventHandler Loaded;
        public event EventHandler Unloaded;

        [Space(10)]
        [SerializeField, FormerlySerializedAs("nameText")]
        private Text txtName;
        [Space(10)]
        [SerializeField]
        private DamagePopupLauncher damagePopupLauncher;
        [Space(10)]
        [SerializeField]
        private EffectsDisplay effectsDisplay;
        [Space(10)]
        [SerializeField]
        private LayoutGroup overviewLayoutGroup;

        /// <summary>
        /// Holds a null slider from Awake until InitAttitudeSlider supplies a real one, so load and
        /// unload call it without checks.
        /// </summary>
        private IAttitudeSlider attitudeSlider;

        private FighterPicture fighterPicture;
        private IFighterStatsAdapter fighterStatsAdapter;
        /// <summary>
        /// Stays null unless SetSeriouslyWoundedPopupMaker is called; in that case
        /// HighlightIfWounded shows nothing.
        /// </summary>
        private SeriouslyWoundedPopup seriouslyWoundedPopupMaker;
        public bool IsFree => currentCharacter == null;



        private ICharacter currentCharacter;
        public ICharacter CurrentCharacter => currentCharacter;

        public void InitAttitudeSlider(AttitudeSlider slider)
        {
            attitudeSlider = slider;
        }

        public void LoadCharacter(ICharacter character)
        {
            currentCharacter = character;
            fighterStatsAdapter.LoadCharacter(currentCharacter);
            fighterPicture.LoadCharacter(currentCharacter);
            effectsDisplay.LoadFighter(currentCharacter.Fighter);
            currentCharacter.Fighter.Ko += Fighter_Ko;

            attitudeSlider.LoadStats(currentCharacter.Stats);

            txtName.text = currentCharacter.GetLocalizedCharName(TranslationLocator.Translator);

            currentCharacter.Stats.HealthChanged += Stats_HealthChanged;
            currentCharacter.Stats.StanceChanged += Stats_StanceChanged;

            // Fires only after every part and subscription holds the new character.
            Loaded?.Invoke(this, null);
        }

        

        /// <summary>
        /// Requires a loaded character, because currentCharacter is dereferenced at once.
        /// Unsubscribing first stops the handlers from running after the reference is cleared.
        /// </summary>
        public void UnloadCharacter(bool isDefeated = false)
        {
            currentCharacter.Fighter.Ko -= Fighter_Ko;
            currentCharacter.Stats.HealthChanged -= Stats_HealthChanged;
            currentCharacter.Stats.StanceChanged -= Stats_StanceChanged;

            // Cleared before the parts unload, so IsFree is already true when they and the
            // Unloaded handlers run.
            currentCharacter = null;
            
            fighterStatsAdapter.UnloadCharacter();
            fighterPicture.UnloadCharacter(isDefeated);
            effectsDisplay.UnloadFighter();

            attitudeSlider.UnloadStats();

            Unloaded?.Invoke(this, null);
        }

        public void HighlightIfWounded()
        {
            // The popup appears only when a character is bound and its fighter qualifies as
            // wounded.
            if (currentCharacter != null && currentCharacter.Fighter.QualifiesWoundedCombatInterrupted())
                seriouslyWoundedPopupMaker?.Popup();
        }

        public void OnCombatFinished()
        {
            // Unload only when bound, since UnloadCharacter needs a current character.
            if (!IsFree)
                UnloadCharacter();
            gameObject.SetActive(false);
        }

        public void SwitchImagesAndData()
        {
            fighterPicture.MoveImagesToLast();
        }

        public void FlipImage()
        {
            fighterPicture.FlipImage();
        }

        public void FlipNameHorizontalPivot()
        {
            // Mirrors the horizontal pivot; for example, 0.2 becomes 0.8.
            txtName.rectTransform.pivot = new Vector2(1 - txtName.rectTransform.pivot.x, txtName.rectTransform.pivot.y);
        }
        public void EffectsDisplayToRightSide()
        {
            effectsDisplay.AdjustForEnemy();
        }

        public void AlignOverviewGroup(TextAnchor alignment)
        {
            overviewLayoutGroup.childAlignment = alignment;
        }

        public void AlignName(TextAnchor alignment)
        {
            txtName.alignment = alignment;
        }

        public void SetDamagePopupAsEnemy()
        {
            damagePopupLauncher.IsEnemy = true;
        }

        public void SetSeriouslyWoundedPopupMaker(SeriouslyWoundedPopup popupMaker)
        {
            seriouslyWoundedPopupMaker = popupMaker;
        }

        private void Stats_HealthChanged(object sender, int e)
        {
            damagePopupLauncher.LaunchHealthPopup(e);
        }

        private void Stats_StanceChanged(object sender, float e)
        {
            damagePopupLauncher.LaunchStancePopup(e);
        }

        private void Awake()
        {
            fighterStatsAdapter = GetComponent<IFighterStatsAdapter>();
            fighterPicture = GetComponent<FighterPicture>();
            attitudeSlider = new NullAttitudeSlider();
        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            // A knock-out unloads with isDefeated true, and that flag is passed to the picture's
            // unload.
            UnloadCharacter(true);
        }

        private void OnValidate()
        {
        }
    }
}
