/*
 * Concrete Serializable form of WeightedScriptableObject for WeaponGenerator.
 */
using System;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Equipment.Generators.Whole {
    [Serializable]
    public class WeightedWeaponGenerator : WeightedScriptableObject<WeaponGenerator> { }
}
