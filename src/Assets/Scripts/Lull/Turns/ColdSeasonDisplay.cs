/*
 * Keeps its GameObject active only during the cold season, following ColdSeasonTracker's state at
 * Awake and its change event after that.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Turns
{
    public class ColdSeasonDisplay : MonoBehaviour
    {
        [SerializeField]
        private ColdSeasonTracker coldSeasonTracker;

        void Awake()
        {
            ActivateDisplay(coldSeasonTracker.IsColdSeason);
            // The subscription lives from Awake to OnDestroy, not OnEnable to OnDisable, so the
            // handler still runs while the object is inactive and can switch it back on.
            coldSeasonTracker.ColdSeasonChanged += ColdSeasonTracker_ColdSeasonChanged;
        }

        private void OnDestroy()
        {
            coldSeasonTracker.ColdSeasonChanged -= ColdSeasonTracker_ColdSeasonChanged;
        }

        private void ColdSeasonTracker_ColdSeasonChanged(object sender, bool e)
        {
            ActivateDisplay(e);
        }

        private void ActivateDisplay(bool isColdSeason)
        {
            gameObject.SetActive(isColdSeason);
        }

        private void OnValidate()
        {
        }
    }
}
