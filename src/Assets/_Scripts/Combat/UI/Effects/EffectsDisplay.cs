/*
 * Shows one icon for each active effect of a fighter in a grid, and keeps that set in step with
 * the fighter's effect tracker. LoadFighter starts tracking and builds icons for effects that are
 * already active. It then subscribes to activation and deactivation events, which add or remove
 * single icons. UnloadFighter reverses this and destroys every icon. Icons are keyed by effect
 * type, so at most one icon per type exists at a time. AdjustForEnemy mirrors the grid onto the
 * right edge.
 */
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Combat.Fighters.Effects;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Effects
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(GridLayoutGroup))]
    public class EffectsDisplay : MonoBehaviour
    {
        [SerializeField]
        private EffectDataRepository effectsRepository;
        [SerializeField, Tooltip("Prefab for the effect icons to be displayed")]
        private EffectIcon iconPrefab;

        private EffectTracker currentTracker;
        /// <summary>
        /// Maps each shown effect type to its icon instance. It is created in Awake, so LoadFighter
        /// and UnloadFighter depend on Awake having run.
        /// </summary>
        private Dictionary<EffectType, EffectIcon> currentIcons;


        public void LoadFighter(IFighter fighter)
        {
            currentTracker = fighter.StartEffectsTracking();

            // Effects active before the subscription below never raise an activation event, so
            // they are drawn here first.
            var initialEffects = currentTracker.GetActiveEffects();
            foreach (var effect in initialEffects)
            {
                AddEffect(effect);
            }

            currentTracker.EffectActivated += Tracker_EffectActivated;
            currentTracker.EffectDeactivated += Tracker_EffectDeactivated;
        }

        public void UnloadFighter()
        {
            // Unsubscribe before stopping so no event from the old tracker reaches this display.
            // Requires an earlier LoadFighter, since currentTracker is otherwise null.
            currentTracker.EffectActivated -= Tracker_EffectActivated;
            currentTracker.EffectDeactivated -= Tracker_EffectDeactivated;

            currentTracker.StopTracking();
            currentTracker = null;

            foreach (EffectIcon icon in currentIcons.Values)
            {
                Destroy(icon.gameObject);
            }
            currentIcons.Clear();
        }

        public void AdjustForEnemy()
        {
            RectTransform gridRectTransform = GetComponent<RectTransform>();
            // Anchors and pivot at x = 1 attach the grid to its parent's right edge; the y
            // components are kept as they are.
            gridRectTransform.anchorMax = new Vector2(1, gridRectTransform.anchorMax.y);
            gridRectTransform.anchorMin = new Vector2(1, gridRectTransform.anchorMin.y);
            gridRectTransform.pivot = new Vector2(1, gridRectTransform.pivot.y);

            // Negating x mirrors the offset. For example, 20 units in from the left becomes -20,
            // that is 20 units in from the right.
            gridRectTransform.anchoredPosition = new Vector2(-gridRectTransform.anchoredPosition.x, gridRectTransform.anchoredPosition.y);

            GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
            grid.startCorner = GridLayoutGroup.Corner.LowerRight;
        }

        private void Awake()
        {
            currentIcons = new Dictionary<EffectType, EffectIcon>();
        }

        private void Tracker_EffectActivated(object sender, EffectEventArgs e)
        {
            AddEffect(e.EffectType);
        }

        private void Tracker_EffectDeactivated(object sender, EffectEventArgs e)
        {
            RemoveEffect(e.EffectType);
        }

        private void AddEffect(EffectType effect)
        {
            // A repeated activation for a type that is already shown is ignored, so no second icon
            // appears.
            if (currentIcons.ContainsKey(effect)) return;

            var effectData = effectsRepository.GetEffect(effect);
            // Without repository data the type is logged and left out of currentIcons, so a later
            // activation of it tries again.
            if (effectData == null)
            {
                Debug.LogError($"No effect data  was found for type {effect}");
                return;
            }

            var icon = Instantiate(iconPrefab, transform);
            icon.SetIcon(effectData);
            currentIcons.Add(effect, icon);
        }

        private void RemoveEffect(EffectType effect)
        {
            // Deactivating a type that has no icon, for example one skipped for missing data, does
            // nothing.
            if (!currentIcons.ContainsKey(effect)) return;

            var icon = currentIcons[effect];
            currentIcons.Remove(effect);
            Destroy(icon.gameObject);
        }
        private void OnValidate()
        {
        }
    }
}
