/*
 * Connects two skill enhancement option panels to a skills enhancement container, which is built
 * from a shared points tracker, and forwards the final application to the player. Init must run
 * first. It builds the container through the factory, hands each panel its enhancement, and
 * subscribes to the tracker so that both panels refresh whenever the available points change.
 * ApplyEnhancement only delegates to that container. The help buttons are wired in Awake,
 * independently of Init.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Manual;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class SkillsEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [SerializeField] private SkillEnhancementUI swordEnhancementUI = default;
        [SerializeField] private SkillEnhancementUI shieldEnhancementUI = default;

        [Space(10)]
        [SerializeField] private SkillsEnhancementContainerFactory skillsContainerFactory = default;

        [Space(10)]
        [Header("Help")]
        [SerializeField] private EnhancementSkillHelp skillHelp = default;
        [SerializeField] private Button btnHelpNaturalSwordsman = default;
        [SerializeField] private Button btnHelpShieldMaster = default;

        /// <summary>
        /// Null until Init runs, so calling ApplyEnhancement before Init would throw.
        /// </summary>
        private SkillsEnhancementContainer skillsContainer;

        private IEnhancementPointsTracker pointsTracker;

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;

            skillsContainer = skillsContainerFactory.MakeSkillsEnhancementContainer(pointsTracker);

            swordEnhancementUI.Init(skillsContainer.NaturalSwordsmanEnhancement);
            shieldEnhancementUI.Init(skillsContainer.ShieldMasterEnhancement);

            // Subscribed last, after both panels hold their enhancements, so a change notification
            // never reaches a panel that has no enhancement yet.
            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            skillsContainer.ApplyEnhancement(player);
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            swordEnhancementUI.PointsAvailableChanged();
            shieldEnhancementUI.PointsAvailableChanged();
        }

        /*
         * UNITY METHODS
         */
        void Awake()
        {
            btnHelpNaturalSwordsman.onClick.AddListener(skillHelp.ShowNatSwordsmanHelp);
            btnHelpShieldMaster.onClick.AddListener(skillHelp.ShowShieldMasterHelp);
        }

        void OnDestroy()
        {
            // Init may never have been called, which leaves the tracker null and nothing to
            // unsubscribe.
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
