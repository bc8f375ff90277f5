/*
 * Inspector pairing of a fatigue level with the sprite shown, at that level, for the level that
 * comes next.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    [Serializable]
    public class GaugeFatigueIcon
    {
        [SerializeField]
        private int level = 0;

        [SerializeField]
        private Sprite nextLevelIcon = null;

        public int Level { get { return level; } }
        public Sprite NextLevelIcon { get { return nextLevelIcon; } }
    }
}
