/*
 * Groups eight attribute rows (str, edr, con, qck, crd, cha, awa, int) that spend points from one
 * shared tracker. Init asks the factory for an AttributeEnhancementContainer bound to the tracker
 * and gives each row its matching enhancement. It then subscribes to tracker changes so every row
 * can re-check its increase button. ApplyEnhancement passes the player to the container and so
 * needs Init first.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class AttributeEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
	{
        [SerializeField]
        private IncreasableEnhancementUI strEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI edrEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI conEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI qckEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI crdEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI chaEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI awaEnhancement;

        [SerializeField]
        private IncreasableEnhancementUI intEnhancement;

        [Space(10)]
        [SerializeField]
        private AttributeEnhancementContainerFactory attrContainerFactory;

        private AttributeEnhancementContainer attrContainer;

        private IEnhancementPointsTracker pointsTracker;

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;
            // The factory binds the container to the tracker, so increases made through any row
            // draw on the same pool of points.
            attrContainer = attrContainerFactory.MakeAttributeEnhancementContainer(pointsTracker);

            // Each row's Init refreshes its cost, value and buttons at once, so rows are correct
            // before any points change.
            strEnhancement.Init(attrContainer.StrEnhancement);
            edrEnhancement.Init(attrContainer.EdrEnhancement);
            conEnhancement.Init(attrContainer.ConEnhancement);
            qckEnhancement.Init(attrContainer.QckEnhancement);
            crdEnhancement.Init(attrContainer.CrdEnhancement);
            chaEnhancement.Init(attrContainer.ChaEnhancement);
            awaEnhancement.Init(attrContainer.AwaEnhancement);
            intEnhancement.Init(attrContainer.IntEnhancement);

            // Subscribed after the rows have their enhancements, so a change event never reaches a
            // row with no enhancement.
            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            attrContainer.ApplyEnhancement(player);            
        }

        /// <summary>
        /// Detaches from the tracker; skipped when Init never ran.
        /// </summary>
        private void OnDestroy()
        {
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        /// <summary>
        /// Only the increase buttons react here; points spent in one attribute can change which
        /// other rows may still increase.
        /// </summary>
        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            strEnhancement.PointsAvailableChanged();
            edrEnhancement.PointsAvailableChanged();
            conEnhancement.PointsAvailableChanged();
            qckEnhancement.PointsAvailableChanged();
            crdEnhancement.PointsAvailableChanged();
            chaEnhancement.PointsAvailableChanged();
            awaEnhancement.PointsAvailableChanged();
            intEnhancement.PointsAvailableChanged();
        }

        private void OnValidate()
        {
        }
    }
}
