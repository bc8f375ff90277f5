/*
 * Answers chance and interval rolls with UnityEngine.Random.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;
using System;

namespace Vellezo.Dorvevan.Rng 
{
    /// <summary>
    /// Random number generator that uses the Unity internal engine randomizer.
    /// </summary>
    public class UnityRandom : IRandom 
    {
        public bool Roll(float p) {
            // The float roll can be exactly 0, which would pass the <= test, so p of 0 returns
            // early.
            if (p == 0) {
                return false;
            }
            return UnityEngine.Random.Range(0.0f, 1.0f) <= p;
        }

        public int RollInterval(int min, int max) {
            // The int Range excludes its upper bound, so max+1 makes max reachable: 1 and 6 give 1
            // to 6.
            return UnityEngine.Random.Range(min, max+1);
        }

        public float RollInterval(float min, float max) {
            return UnityEngine.Random.Range(min, max);
        }

        public bool RollOneToN(int n) {
            int roll = UnityEngine.Random.Range(1, n+1);

            // True only on n, one chance in n.
            if (roll == n) {
                return true;
            }

            return false;
        }
    }
}
