/*
 * Forwards a stat set to the IStatsDisplay on the same object, which is looked up once in Awake;
 * only the Mood value is passed on.
 */
using Vellezo.Dorvevan.Characters.Stats;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IStatsDisplay))]
    public class StatsDisplayContainer : MonoBehaviour
    {
        IStatsDisplay statsDisplay;


        public void DisplayStats(StatSet stats)
        {
            statsDisplay.SetMood(stats.Mood);
        }


        void Awake()
        {
            statsDisplay = GetComponent<IStatsDisplay>();
        }
    }
}
