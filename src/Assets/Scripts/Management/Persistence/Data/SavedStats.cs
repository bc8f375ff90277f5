/*
 * Saves four player stats (health, fatigue, mood and virtue) as integers written once by the
 * constructor and exposed through getters only. No ranges are enforced, so the values come back
 * exactly as stored.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedStats
    {
        [SerializeField] private int health;
        [SerializeField] private int fatigue;
        [SerializeField] private int mood;
        [SerializeField] private int virtue;

        public SavedStats(int health, int fatigue, int mood, int virtue)
        {
            this.health = health;
            this.fatigue = fatigue;
            this.mood = mood;
            this.virtue = virtue;
        }

        public int Health => health;

        public int Fatigue => fatigue;

        public int Mood => mood;

        public int Virtue => virtue;
    }
}
