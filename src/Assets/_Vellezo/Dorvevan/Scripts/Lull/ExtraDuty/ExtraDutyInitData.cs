/*
 * An asset holding the narrations an extra duty may trigger and the chance of triggering one,
 * limited to 0–1 in the inspector. The lull gateway passes both values to the extra duty activity.
 */
using Vellezo.Dorvevan.Dialogue;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Misc
{
    [CreateAssetMenu(fileName = "ExtraDutyInitData", menuName = "Dorvevan/Lull/Misc/ExtraDutyInitData")]
    public class ExtraDutyInitData : ScriptableObject
    {
        [SerializeField][Tooltip("Narrations that may be triggered by an extra duty")]
        private Narration[] narrations;
        [SerializeField][Tooltip("Chance of triggering a narration")][Range(0f,1f)]
        private float narrationChance;

        public Narration[] Narrations
        {
            get { return narrations; }
        }

        public float NarrationChance
        {
            get { return narrationChance; }
        }
    }
}
