using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Anatomy;

namespace Vellezo.Dorvevan.Characters
{
    /// <summary>
    /// Anatomy of a character type (humanoid, quadruped, phalanx).
    /// </summary>
    public interface IBody
    {
        IEnumerable<BodyPartType> Parts { get; }

        /// <summary>
        /// Body parts that can be chosen as a target.
        /// </summary>
        IEnumerable<BodyPartType> PartsForSelection { get; }

        IBodyParameters NaturalParameters { get; }

        IMultiActionSetup MultiActionSetup { get; }
    }
}
