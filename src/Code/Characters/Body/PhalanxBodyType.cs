/*
 * Phalanx anatomy asset in which a single body part stands for a whole unit, with body parameters
 * and a multi-action setup behind IBody. OnEnable wraps the one part in a list that both Parts and
 * PartsForSelection return. OnValidate forwards editor changes to the setup when one is assigned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    /// <summary>
    /// Concrete implemenation of a phalanx (e.g. a group of humanoids working as a battle unit)
    /// </summary>
    [CreateAssetMenu(fileName = "PhalanxBodyType", menuName = "Dorvevan/Character/Anatomy/PhalanxBody")]
    public class PhalanxBodyType : ScriptableObject, IBody
    {
        [SerializeField]
        BodyPartType phalanx;

        [SerializeField]
        BodyParameters naturalParameters;

        [SerializeField]
        MultiActionSetup multiActionSetup;

        List<BodyPartType> parts;


        #region IBody

        public IEnumerable<BodyPartType> Parts
        {
            get { return this.parts; }
        }

        public IEnumerable<BodyPartType> PartsForSelection
        {
            // Returns the same list instance as Parts, so selection always offers only the single
            // phalanx part.
            get { return this.parts; }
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
            if (this.parts == null || this.parts.Count == 0)
            {
                // Holds whatever the phalanx field referenced at enable time, even if nothing was
                // assigned.
                this.parts = new List<BodyPartType>() { this.phalanx };
            }
        }


        void OnValidate()
        {
            if (this.multiActionSetup == null)
            {
                return;
            }
            this.multiActionSetup.OnValidate();
        }
    }
}
