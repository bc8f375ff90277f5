/*
 * Concrete Serializable form of WeightedScriptableObject for ArmorGenerator.
 */
using System;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Equipment.Generators.Whole {
    [Serializable]
    public class WeightedArmorGenerator : WeightedScriptableObject<ArmorGenerator> { }
}
