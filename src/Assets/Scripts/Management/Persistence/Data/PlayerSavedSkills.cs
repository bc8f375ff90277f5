/*
 * Saves the skill levels for short sword, javelin and shield as read-only integers. Through
 * ISkillsInitializer, the saved skills can be passed wherever that interface is expected.
 */
using System;
using Vellezo.Dorvevan.Characters.Skills;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class PlayerSavedSkills : ISkillsInitializer
    {
        [SerializeField] private int shortSword;
        [SerializeField] private int javelin;
        [SerializeField] private int shield;

        /// <summary>
        /// Writes the fields directly without range checks, so levels come back exactly as given.
        /// </summary>
        public PlayerSavedSkills(int shortSword, int javelin, int shield)
        {
            this.shortSword = shortSword;
            this.javelin = javelin;
            this.shield = shield;
        }

        public int ShortSword => shortSword;

        public int Javelin => javelin;

        public int Shield => shield;
    }
}
