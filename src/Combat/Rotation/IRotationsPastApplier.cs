/*
 * Contract for restoring enemy state when a new rotation starts and for recording the surviving
 * enemies when a rotation ends.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public interface IRotationsPastApplier
    {
        void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction, IRandom random);
        void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack);
    }
}
