using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// A ScriptableObject with its weight in a random choice
    /// </summary>
    [Serializable]
    public class WeightedScriptableObject<T> where T : ScriptableObject
    {
        [SerializeField]
        private T value;
        [SerializeField]
        private float weight = 1;

        public T Value => value;

        public float Weight => weight;
    }
}
