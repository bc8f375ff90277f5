/*
 * Asset that turns a full item price into scrap money by a multiplier from 0 to 1.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting
{
    [CreateAssetMenu(fileName = "LootMoneyScrapper", menuName = "Dorvevan/Looting/Scrapper")]
    public class LootMoneyScrapper : ScriptableObject
    {
        [SerializeField, Range(0.0f, 1.0f)]
        [Tooltip("Price multiplier for scrap items")]
        private float scrapMultiplier;

        public int ScrapValue(int fullValue)
        {
            // Rounds down: price 75 with multiplier 0.3 gives 22.5, returned as 22.
            return Mathf.FloorToInt(fullValue * this.scrapMultiplier);
        }

        private void OnValidate()
        {
        }
    }
}
