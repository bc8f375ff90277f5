using System;
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    /// <summary>
    /// Rotation of a simple soldier: he is told that the rotation ends and falls back with his line
    /// </summary>
    [CreateAssetMenu(fileName = "SimpleRotationHandler", menuName = "Dorvevan/Combat/Rotation/Simple")]
    public class SimpleRotationHandler : RotationHandler
    {
        public override void PerformEndRotation(Action acceptRotationCallback, Action refuseRotationCallback, IPlayer player)
        {
            SimpleAlertEndRotation(acceptRotationCallback);
        }

        public override void PerformNextRotation(IPlayer player)
        {
            SimpleAlertNextRotation();
        }
    }
}
