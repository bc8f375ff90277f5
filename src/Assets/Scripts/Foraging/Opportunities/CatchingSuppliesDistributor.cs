using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Opportunities
{
    [CreateAssetMenu(fileName = "CatchingSuppliesDistributor", menuName = "Dorvevan/Foraging/CatchingSuppliesDistributor")]
    public class CatchingSuppliesDistributor : ScriptableObject
    {
        [SerializeField] private float suppliesOnFailure;
        [SerializeField] private float suppliesOnSuccess;
        [SerializeField] private ForagingData foragingData;
        [SerializeField] private Opportunity opportunity;

        public void GiveSuppliesOnFailure()
        {
            foragingData.AddSupplies(suppliesOnFailure);
            foragingData.ConsumeTime(opportunity.TimeCost);
        }

        public void GiveSuppliesOnSuccess()
        {
            foragingData.AddSupplies(suppliesOnSuccess);
			foragingData.ConsumeTime(opportunity.TimeCost);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (opportunity == null) Debug.LogWarning("CatchingSuppliesDistributor - Required fields missing", this);
#endif
        }
    }
}
