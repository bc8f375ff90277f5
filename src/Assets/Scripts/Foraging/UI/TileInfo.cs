using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Foraging.UI
{
    using Utils;

    /*<summary> Component that displays the gathered info for a tile </summary>*/
    public class TileInfo : MonoBehaviour
    {
        [SerializeField] private Text txtTileType;
        [SerializeField] private Text txtMovementCost;
        [SerializeField] private Text txtAmbushChance;
        [SerializeField] private Image imgAvailableSupplies;
        [SerializeField] private Button btnCollect;
        [SerializeField] private Button btnOpportunity;

		[Tooltip("Text of the opportunity button")]
        [SerializeField] private Text txtOpportunityTitle;

		[Tooltip("Time cost text builder for the Collect action cost")]
		[SerializeField] private TimeCostText tctCollectCost;
		[Tooltip("Time cost text builder for the Opportunity action cost")]
		[SerializeField] private TimeCostText tctOpportunityCost;

		[Space(10)]
		[SerializeField] private float maxExpectedTileResources;

		public void SetTileType(string tileTypeName)
        {
            txtTileType.text = tileTypeName;
        }

        public void SetMovementCost(float cost)
        {
            txtMovementCost.text = ReadableValue.ReadableGenericValInteger(cost);
        }

        public void SetAmbushChance(float chance)
        {
            txtAmbushChance.text = ReadableValue.ReadablePercentage(chance);
        }

        public void SetAvailableSupplies(float resourcesQty)
        {
            imgAvailableSupplies.fillAmount = resourcesQty / maxExpectedTileResources;
        }

        public void SetCollectButton(UnityAction collectAction, float cost)
        {
			EnableButton(btnCollect, true);

            btnCollect.onClick.RemoveAllListeners();
            btnCollect.onClick.AddListener(collectAction);

			tctCollectCost.SetTimeCost(cost);
        }

        public void SetOpportunityButton(UnityAction opportunityAction, string buttonTitle, float cost)
        {
			EnableButton(btnOpportunity, true);

			btnOpportunity.onClick.RemoveAllListeners();
			btnOpportunity.onClick.AddListener(opportunityAction);
            txtOpportunityTitle.text = buttonTitle;

			tctOpportunityCost.SetTimeCost(cost);
		}

		public void HideCollectButton()
		{
			EnableButton(btnCollect, false);
		}

		public void HideOpportunityButton()
		{
			EnableButton(btnOpportunity, false);
		}

		private void EnableButton(Button btn, bool enable)
		{
			btn.gameObject.SetActive(enable);
		}

		private void OnValidate()
        {
#if UNITY_EDITOR
            if (txtTileType == null) Debug.LogWarning("TileInfo - Required fields missing, check txtTileType", this);
            if (txtMovementCost == null) Debug.LogWarning("TileInfo - Required fields missing, check txtMovementCost", this);
            if (txtAmbushChance == null) Debug.LogWarning("TileInfo - Required fields missing, check txtAmbushChance", this);
            if (imgAvailableSupplies == null) Debug.LogWarning("TileInfo - Required fields missing, check imgAvailableSupplies", this);
            if (btnCollect == null) Debug.LogWarning("TileInfo - Required fields missing, check btnCollect", this);
            if (btnOpportunity == null) Debug.LogWarning("TileInfo - Required fields missing, check btnOpportunity", this);
#endif
        }
    }
}
