/*
 * Owns the lifetime of a foraging session. Awake raises the static ForagingStarted event and
 * resets the shared ForagingData for the current player; OnDestroy raises ForagingFinished, so
 * destroying this object through Close is what ends a session. Callers set up ambush and
 * settlement-happening pickers on the CurrentTileProcessor through the two Init methods. A
 * localized start message is dispatched once the map reports it has loaded.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Foraging.Ambushes;
using Vellezo.Dorvevan.Foraging.SettlementHappenings;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Management.Alerts;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// Main manager of foraging.
    /// </summary>
    public class MainForaging : MonoBehaviour
    {
        public static event EventHandler ForagingStarted;
        public static event EventHandler ForagingFinished;

        [SerializeField]
        private Map map;
        [SerializeField]
        private ForagingData foragingData;
        [SerializeField]
        private CurrentTileProcessor currentTileProcessor;
        [SerializeField]
        private string startMessage;

        private void Awake()
        {
            // Both static events are raised with a null sender and null arguments, so handlers get
            // no session data from them.
            ForagingStarted?.Invoke(null, null);

            foragingData.Reset(PlayerLocator.GetPlayer());
            // Map raises MapLoaded in its Start. For objects present at scene load, that comes
            // after every Awake, so this subscription is in place in time.
            map.MapLoaded += Map_MapLoaded;
        }

        private void OnDestroy()
        {
            ForagingFinished?.Invoke(null, null);
        }

        /// <summary>
        /// Destroys the foraging game object.
        /// </summary>
        public void Close()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Initializes possible happenings in the foraging map.
        /// </summary>
        /// <param name="possibleAmbushes">Possible ambushes set</param>
        public void InitPossibleAmbushes(AmbushSet possibleAmbushes)
        {
            currentTileProcessor.InitAmbushPicker(new AmbushPicker(possibleAmbushes));
        }

        /// <summary>
        /// Initializes specific possible happenings in settlements.
        /// </summary>
        /// <param name="happenings">Possible happenings</param>
        public void InitSpecificSettlementHappenings(SettlementHappeningSet happenings)
        {
            // Wraps the player's UsedHappenings in a session-level object, which the tile
            // processor receives together with the new picker.
            IUsedHappenings usedHappenings = new ForagingSessionUsedHappenings(PlayerLocator.GetPlayer().UsedHappenings);
            currentTileProcessor.InitSettlementHappeningPicker(new SettlementHappeningPicker(happenings), usedHappenings);
        }

        private void Map_MapLoaded(object sender, EventArgs e)
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(startMessage));
        }
    }
}
