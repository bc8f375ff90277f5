/*
 * A non-player character component that takes its body from a CharacterTypeFactory asset. During
 * Awake it builds the skill set and connects the factory's penalty applier and cover calculator to
 * the character's inventory. OnDefeat runs the defeat executors first, then raises Defeated with
 * this character and the perpetrator.
 */
using System;
using UnityEngine;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.TypeFactories;

namespace Vellezo.Dorvevan.Characters
{
    public class Character : CharacterBehaviour, ICharacter
    {
        [SerializeField]
        [Tooltip("Builds components for a specifical character type (humanoid, animal, ecc)")]
        CharacterTypeFactory characterTypeFactory;


        #region Events

        public event EventHandler<DefeatEventArgs> Defeated;

        #endregion

        #region ICharacter

        public bool IsThePlayer
        {
            // Fixed at false for this class.
            get { return false; }
        }

        public override IBody Body
        {
            get { return this.characterTypeFactory.Body; }
        }

        public void Die()
        {
        }

        public void RemoveFromGame()
        {
            // Unity's overloaded comparison also treats an already destroyed object as null, so a
            // repeated call skips Destroy.
            if (this.gameObject != null)
            {
                Destroy(this.gameObject);
            }
        }

        #endregion

        public void OnDefeat(ICharacter perpetrator)
        {
            // The executors run before the event, so Defeated handlers see their effects.
            RunOnDefeatExecutors();
            
            if (this.Defeated == null)
            {
                return;
            }
            this.Defeated(this, new DefeatEventArgs(this, perpetrator));
        }


        protected override void Awake()
        {
            base.Awake();

            this.skills = new Skills.SkillSet(this.initialSkills);
            
	        // These calls come after base.Awake, and they read this.attributes and Inventory.
	        // Replacing the applier here means Quickness and Awareness include equipment penalties
	        // from this point on.
	        this.attributes.EqPenaltyApplier = this.characterTypeFactory.MakeEqPenaltyApplier(this.Inventory);
            this.coverCalculator = this.characterTypeFactory.MakeCoverCalculator(this.Inventory);
        }

        protected override void OnValidate()
        {
	        base.OnValidate();
        }
    }
}
