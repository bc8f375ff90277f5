/*
 * Builds one weapon enhancement container around the weapon of the default option. It shares that
 * container's single enhancement object among four option panels, together with one label set and
 * one comparison view, so every panel reads and changes the same selection state. Init must run
 * before ApplyEnhancement, which just delegates to the container. After Init, every points change
 * on the tracker makes all four panels refresh.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class WeaponEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [Header("Options")]
        [SerializeField] private WeaponEnhancementUI defaultEnhancement = default;
        [SerializeField] private WeaponEnhancementUI level1Enhancement = default;
        [SerializeField] private WeaponEnhancementUI level2Enhancement = default;
        [SerializeField] private WeaponEnhancementUI level3Enhancement = default;

        [Header("Comparison")]
        [SerializeField] private Equipment.Weapons.WeaponDetailsLabelSet weaponLabelSet = default;
        [SerializeField] private ItemPairComparison comparison = default;

        private WeaponEnhancementContainer enhancementContainer;

        private IEnhancementPointsTracker pointsTracker;

        public void Init(IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;

            // The default panel's weapon seeds the container, so defaultEnhancement must be
            // assigned before Init runs.
            enhancementContainer = new WeaponEnhancementContainer(defaultEnhancement.ContainedWeapon, pointsTracker);

            defaultEnhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level1Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level2Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level3Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);

            // Subscription comes after all four panels are initialized, so a refresh never reaches
            // a panel without its enhancement.
            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        void OnDestroy()
        {
            // Null when Init never ran, in which case no handler was ever added.
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            defaultEnhancement.PointsAvailableChanged();
            level1Enhancement.PointsAvailableChanged();
            level2Enhancement.PointsAvailableChanged();
            level3Enhancement.PointsAvailableChanged();
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
