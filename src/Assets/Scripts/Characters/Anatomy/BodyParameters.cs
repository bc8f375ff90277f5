/*
 * Asset holding a body's fixed combat values: reach, damage range, anti-armor, handiness and
 * knockdown coefficient. Values are set only in the Inspector and exposed read-only through
 * IBodyParameters.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "BodyParameters", menuName = "Dorvevan/Character/Anatomy/BodyParameters")]
    public class BodyParameters : ScriptableObject, IBodyParameters
    {
        [SerializeField] private int reach;
        [SerializeField] private int minDamage;
        [SerializeField] private int maxDamage;
        [SerializeField] private int antiArmor;
        [SerializeField] private float handiness;
        [SerializeField] private float knockdownCoeff;

        public int Reach => reach;

        public int MinDamage => minDamage;

        public int MaxDamage => maxDamage;

        public int AntiArmor => antiArmor;

        public float Handiness => handiness;

        public float KnockdownCoeff => knockdownCoeff;
    }
}
