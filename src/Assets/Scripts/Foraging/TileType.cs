using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
	using Interface.Localization;

    [CreateAssetMenu(fileName = "TileType", menuName = "Dorvevan/Foraging/TileType")]
    public class TileType : ScriptableObject
    {
        [SerializeField] private string tileName;
        [SerializeField] private Sprite[] sprite;

		[Range(0, 2)]
		[SerializeField] private float resourceCoefficient;

		[Range(0, 1)]
		[SerializeField] private float ambushRisk;

		[SerializeField] private float movementCost;

        public string TileName => tileName;
        public Sprite[] Sprite => sprite;
		public float ResourceCoefficient => resourceCoefficient;
		public float AmbushRisk => ambushRisk;
		public float MovementCost => movementCost;

		public string GetLocalizedTileName(ILocalizer translator)
        {
			return translator.LocalizeKey(TileName);
        }

		private void OnValidate()
		{
#if UNITY_EDITOR
            {
                if (resourceCoefficient <= 0)
                {
                    Debug.LogWarning($"{name} - Tile type with null or zero resource generation", this);
                }

                if (sprite.Length <= 0)
                {
                    Debug.LogWarning($"{name} - Missing tiles ", this);
                }
            }
#endif
        }
    }
}
