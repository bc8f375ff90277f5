/*
 * Wraps the single money enhancement row. Init has the factory build a MoneyEnhancementContainer
 * bound to the shared points tracker and hands its enhancement to the row. It subscribes so the
 * row re-checks its increase button when points change elsewhere. ApplyEnhancement forwards the
 * player to the container and needs Init first.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class MoneyEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [SerializeField]
        private IncreasableEnhancementUI moneyEnhancementUI;

        [SerializeField]
        private MoneyEnhancementContainerFactory containerFactory;

        private IEnhancementPointsTracker pointsTracker;

        private MoneyEnhancementContainer enhancementContainer;

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;
            enhancementContainer = containerFactory.MakeMoneyEnhancementContainer(pointsTracker);

            moneyEnhancementUI.Init(enhancementContainer.Enhancement);

            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        /// <summary>
        /// Detaches from the tracker; skipped if Init never ran.
        /// </summary>
        private void OnDestroy()
        {
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        /// <summary>
        /// Points spent in other sections can change whether money may still increase.
        /// </summary>
        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            moneyEnhancementUI.PointsAvailableChanged();
        }

        private void OnValidate()
        {
        }
    }
}
