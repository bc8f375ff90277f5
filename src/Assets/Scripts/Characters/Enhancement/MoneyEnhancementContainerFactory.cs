/*
 * Unity component holding the money cost asset; it builds a money container from the located
 * player's pouch and the caller's points tracker.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class MoneyEnhancementContainerFactory : MonoBehaviour
    {
        [SerializeField]
        private MoneyEnhancementCost costCalculator;
        public MoneyEnhancementContainer MakeMoneyEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            return new MoneyEnhancementContainer(PlayerLocator.GetPlayer().Money, pointsTracker, costCalculator);
        }
        private void OnValidate()
        {

        }
    }
}
