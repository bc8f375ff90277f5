/*
 * Asset holding the label strings used when showing shield details, plus a verb for holding.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Shields {
    public class ShieldDetailsLabelSet : ScriptableObject {
        [SerializeField]
        private string defenseCoeffTitle;
        [SerializeField]
        private string knockdownCoeffTitle;
        [SerializeField]
        private string priceTitle;

        [Space(10)]
        [SerializeField]
        private string holdVerb;

        public string HoldVerb {
            get { return holdVerb; }
        }
        public string DefenseCoeffTitle {
            get { return defenseCoeffTitle; }
        }
        public string KnockdownCoeffTitle {
            get { return knockdownCoeffTitle; }
        }
        public string PriceTitle {
            get { return priceTitle; }
        }
    }
}
