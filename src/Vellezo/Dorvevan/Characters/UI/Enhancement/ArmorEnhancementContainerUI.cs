/*
 * Coordinates four armor options for one armor slot: a default and three levels. Init builds an
 * ArmorEnhancementContainer from the default option's armor data and the shared points tracker. It
 * hands the container's single enhancement, the shared label set and the comparison panel to each
 * option, then listens for point changes so every option can re-check whether it is selectable.
 * ApplyEnhancement forwards to the container, so Init must run first. EnhancementMainUI holds two
 * instances, one for body armor and one for the helmet.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class ArmorEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        #region UI
        [Header("Options")]

        [SerializeField]
        private ArmorEnhancementUI defaultEnhancement;

        [SerializeField]
        private ArmorEnhancementUI level1Enhancement;

        [SerializeField]
        private ArmorEnhancementUI level2Enhancement;

        [SerializeField]
        private ArmorEnhancementUI level3Enhancement;

        [Header("Comparison")]

        [SerializeField]
        private ArmorDetailsLabelSet armorLabelSet;

        [SerializeField]
        private ItemPairComparison comparison;
        #endregion

        private ArmorEnhancementContainer enhancementContainer;

        private IEnhancementPointsTracker pointsTracker;

        public ArmorEnhancementContainerUI()
        {
        }

        public void Init(IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;

            // The container is built from the default option's armor data.
            enhancementContainer = new ArmorEnhancementContainer(defaultEnhancement.ContainedArmor, pointsTracker);

            // All four options share one enhancement object, so selecting any of them changes the
            // single selection the others check and compare against.
            defaultEnhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level1Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level2Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level3Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);

            // Subscribed only after every option has its enhancement, so a change can't reach an
            // option that has none yet.
            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        /// <summary>
        /// Detaches from the tracker; the null check covers Init never having run.
        /// </summary>
        private void OnDestroy()
        {
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        /// <summary>
        /// Each option re-evaluates its toggle's interactability when the remaining points change.
        /// </summary>
        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            defaultEnhancement.PointsAvailableChanged();
            level1Enhancement.PointsAvailableChanged();
            level2Enhancement.PointsAvailableChanged();
            level3Enhancement.PointsAvailableChanged();
        }

        private void OnValidate()
        {
        }
    }
}
