using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
	using Interface.Localization;
	using Opportunities;

	public class Tile : MonoBehaviour
	{
		[SerializeField] private TileType tileType;

		[SerializeField] private float supplyLevel;

		private Opportunity opportunity;

		public Sprite[] Sprite => tileType.Sprite;

		public float ResourceCoefficient => tileType.ResourceCoefficient;

		public float AmbushRisk => tileType.AmbushRisk;

		public float MovementCost => tileType.MovementCost;

		public float SupplyLevel { get => supplyLevel; set => supplyLevel = value; }

		public float Supplies => supplyLevel * ResourceCoefficient;

		public Opportunity Opportunity { get => opportunity; set => opportunity = value; }

		public string GetLocalizedName()
		{
			return tileType.GetLocalizedTileName(TranslationLocator.Translator);
		}

		public bool IsOfTileType(TileType comparisonType)
        {
			return tileType == comparisonType;
        }

		private void OnValidate()
        {
#if UNITY_EDITOR
			if (tileType == null) Debug.LogWarning("Required field missing", this);
#endif
		}
	}
}
