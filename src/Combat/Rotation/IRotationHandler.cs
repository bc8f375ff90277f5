/*
 * Contract for rotation steps: setup before combat with a rotation count, the end of a rotation
 * with accept and refuse callbacks, and the next rotation.
 */
using System;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public interface IRotationHandler
    {
        bool MustReplaceAlliesOnRotation { get; }

        void PerformBeforeCombatStart(int combatRotations, IPlayer player);
        void PerformEndRotation(Action acceptRotationCallback, Action refuseRotationCallback, IPlayer player);
        void PerformNextRotation(IPlayer player);
    }
}
