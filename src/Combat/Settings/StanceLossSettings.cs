/*
 * Asset holding stance-loss tuning as one min and max pair per case. The cases are a missed
 * attack, a feint, a knockdown, a missed knockdown, and being unprepared after a failed throw. It
 * also holds three 0 to 1 coefficients for resisted feints and knockdowns, with knockdowns split
 * between defender and attacker. It only stores and exposes these numbers; no rolling happens
 * here, and each min and max is read as a separate value.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "StanceLossSettings", menuName = "Dorvevan/Combat/Settings/StanceLoss")]
    public class StanceLossSettings : ScriptableObject, IStanceLossSettings
    {
        [SerializeField, Header("Attacker missed")] private float attackerMissedLossMin;
        [SerializeField] private float attackerMissedLossMax;

        [SerializeField, Space(10), Header("Feint")] private float feintLossMin;
        [SerializeField] private float feintLossMax;

        [SerializeField, Space(10), Header("Knockdown")] private float knockdownLossMin;
        [SerializeField] private float knockdownLossMax;

        [SerializeField, Space(10), Header("Knockdown missed")] private float knockdownMissedLossMin;
        [SerializeField] private float knockdownMissedLossMax;

        [SerializeField, Space(10), Header("Unprepared after failed throw")] private float unpreparedAfterThrowMin;
        [SerializeField] private float unpreparedAfterThrowMax;

        /// <summary>
        /// Range(0, 1) limits these values only in the inspector slider; the min and max loss
        /// fields above have no such limit.
        /// </summary>
        [SerializeField, Space(10), Header("Resist coefficients"), Range(0, 1)] private float feintResistedCoeff;
        [SerializeField, Range(0, 1)] private float knockdownResistedDefenderCoeff;
        [SerializeField, Range(0, 1)] private float knockdownResistedAttackerCoeff;

        public float AttackerMissedLossMin => attackerMissedLossMin;
        public float AttackerMissedLossMax => attackerMissedLossMax;

        public float FeintLossMin => feintLossMin;
        public float FeintLossMax => feintLossMax;

        public float KnockdownLossMin => knockdownLossMin;
        public float KnockdownLossMax => knockdownLossMax;

        public float KnockdownMissedLossMin => knockdownMissedLossMin;
        public float KnockdownMissedLossMax => knockdownMissedLossMax;

        public float UnpreparedAfterThrowMin => unpreparedAfterThrowMin;
        public float UnpreparedAfterThrowMax => unpreparedAfterThrowMax;

        public float FeintResistedCoeff => feintResistedCoeff;
        public float KnockdownResistedDefenderCoeff => knockdownResistedDefenderCoeff;
        public float KnockdownResistedAttackerCoeff => knockdownResistedAttackerCoeff;
    }
}
