/*
 * Four-legged anatomy asset with five inspector-assigned part types (head, neck, torso, belly,
 * leg), body parameters and a multi-action setup, exposed through IBody. OnEnable collects the
 * parts into an unserialized list. Parts returns that list as is, while PartsForSelection returns
 * it sorted. OnValidate forwards editor changes to the setup.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    /// <summary>
    /// Concrete implementation of a four legged anatomy
    /// </summary>
    [CreateAssetMenu(fileName = "QuadrupedBodyType", menuName = "Dorvevan/Character/Anatomy/QuadrupedBody")]
    public class QuadrupedBodyType : ScriptableObject, IBody
    {
        [SerializeField]
        BodyPartType head;

        [SerializeField]
        BodyPartType neck;

        [SerializeField]
        BodyPartType torso;

        [SerializeField]
        BodyPartType belly;

        [SerializeField]
        BodyPartType leg;

        [SerializeField]
        BodyParameters naturalParameters;

        [SerializeField]
        MultiActionSetup multiActionSetup;

        /// <summary>
        /// Filled once by OnEnable in Head, Neck, Torso, Belly, Leg order; it is not saved with the
        /// asset.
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

        public BodyPartType Belly
        {
            get { return this.belly; }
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
            // Sorted by ascending TargetChance and re-sorted lazily on each enumeration. OrderBy
            // is stable, so parts with equal chances keep their list order; for example, if Torso
            // and Belly share a chance, Torso still comes first.
            get { return this.parts.OrderBy(bp => bp.TargetChance); }
        }


        public IBodyParameters NaturalParameters
        {
            get { return this.naturalParameters; }
        }


        public IMultiActionSetup MultiActionSetup
        {
            get
            {
                return this.multiActionSetup;
            }
        }

        #endregion


        void OnEnable()
        {
            if (this.parts == null || this.parts.Count == 0)
            {
                this.parts = new List<BodyPartType>()
                {
                    Head,
                    Neck,
                    Torso,
                    Belly,
                    Leg
                };
            }
        }


        void OnValidate()
        {
            // Skipped when no setup is assigned, since the forwarded call needs an instance.
            if (this.multiActionSetup == null)
            {
                return;
            }
            this.multiActionSetup.OnValidate();
        }
    }
}
