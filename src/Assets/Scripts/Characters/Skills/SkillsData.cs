/*
 * Stores seven fixed skill values as an editable asset and serves them as an ISkillsInitializer,
 * each defaulting to zero until set in the inspector.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Skills
{

    [CreateAssetMenu(fileName = "CharSkills", menuName = "Dorvevan/Character/Skills")]
    public class SkillsData : ScriptableObject, ISkillsInitializer
    {
        [SerializeField]
        private int shortSword = 0;
        [SerializeField]
        private int longSword = 0;
        [SerializeField]
        private int polearm = 0;
        [SerializeField]
        private int axeMace = 0;
        [SerializeField]
        private int javelin = 0;
        [SerializeField]
        private int shield = 0;
        [SerializeField]
        private int unarmed = 0;

        /// <summary>
        /// When this seeds a PlayerSkillSet, only short sword, shield and javelin are read; the
        /// other four are ignored by that class.
        /// </summary>
        public int ShortSword => this.shortSword;
        public int LongSword => this.longSword;
        public int Polearm => this.polearm;
        public int AxeMace => this.axeMace;
        public int Javelin => this.javelin;
        public int Shield => this.shield;
        public int Unarmed => this.unarmed;

    }

}
