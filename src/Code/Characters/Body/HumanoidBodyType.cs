/*
 * Humanoid anatomy asset, created from the Unity asset menu, with six inspector-assigned body part
 * types, body parameters and a multi-action setup, all exposed through IBody. OnEnable gathers the
 * six parts into a runtime list that Parts returns. PartsForSelection builds its own list in a
 * different fixed order on each read. OnValidate passes editor changes on to the multi-action
 * setup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    /// <summary>
    /// Concrete implementation of a humanoid anatomy
    /// </summary>
    [CreateAssetMenu(fileName = "HumanoidBodyType", menuName = "Dorvevan/Character/Anatomy/HumanoidBody")]
    public class HumanoidBodyType : ScriptableObject, IBody
    {
        [SerializeField]
        BodyPartType head;

        [SerializeField]
        BodyPartType neck;

        [SerializeField]
        BodyPartType torso;

        [SerializeField]
        BodyPartType arm;

        [SerializeField]
        BodyPartType groin;

        [SerializeField]
        BodyPartType leg;

        [SerializeField]
        BodyParameters naturalParameters;

        [SerializeField]
        MultiActionSetup multiActionSetup;

        /// <summary>
        /// Not serialized, so it is empty after every load and is filled by OnEnable; it keeps the
        /// part references as they were then, so reassigning a field later does not change Parts.
        /// </summary>
        List<BodyPartType> parts;


        #region IBody

        public BodyPartType Head
        {
            get { return this.head; }
        }

        public BodyPartType Neck
        {
            get { return this.neck; }
        }

        public BodyPartType Torso
        {
            get { return this.torso; }
        }

        public BodyPartType Arm
        {
            get { return this.arm; }
        }

        public BodyPartType Groin
        {
            get { return this.groin; }
        }

        public BodyPartType Leg
        {
            get { return this.leg; }
        }


        public IEnumerable<BodyPartType> Parts
        {
            get { return this.parts; }
        }

        public IEnumerable<BodyPartType> PartsForSelection
        {
            get
            {
                // A fresh list on every call, read from the current fields and in this order
                // rather than the Parts order.
                return
                    new List<BodyPartType>()
                    {
					    Neck,
					    Groin,
					    Leg,
					    Head,
					    Arm,
					    Torso
                    };
            }
        }


        public IBodyParameters NaturalParameters
        {
            get { return this.naturalParameters; }
        }

        public IMultiActionSetup MultiActionSetup
        {
            get { return this.multiActionSetup; }
        }

        #endregion


        void OnEnable()
        {
            // Builds the list only once per instance; a list that is already filled is kept as is.
            if (this.parts == null || this.parts.Count == 0)
            {
                this.parts = new List<BodyPartType>()
                {
                    Head,
                    Neck,
                    Torso,
                    Arm,
                    Groin,
                    Leg
                };
            }
        }


        void OnValidate()
        {
            // With no setup assigned in the inspector there is nothing to validate, so this
            // returns rather than dereferencing null.
            if (this.multiActionSetup == null)
            {
                return;
            }
            this.multiActionSetup.OnValidate();
        }
    }
}
