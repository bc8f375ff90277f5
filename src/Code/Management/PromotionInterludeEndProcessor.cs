/*
 * Ends an interlude by building a new promotion regulator from the serialized factory and handing
 * it the located player together with the finish callback, which leaves the decision of when to
 * call that callback to the regulator.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Ranks.Promotion;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management
{
    public class PromotionInterludeEndProcessor : MonoBehaviour, IInterludeEndProcessor
    {
        [SerializeField]
        private PromotionRegulatorFactory promotionRegulatorFactory;

        public void Process(UnityAction finishCallback)
        {
            // A new regulator is made on every call and none is kept between interludes.
            var promotionRegulator = promotionRegulatorFactory.MakePromotionRegulator();
            promotionRegulator.AttemptPromotion(PlayerLocator.GetPlayer(), finishCallback);
        }

        private void OnValidate()
        {
            this.ValidateRefAsFromGameManagement(ref promotionRegulatorFactory);
        }
    }
}
