using UnityEngine;

using Vellezo.Dorvevan.Combat.Fighters.Effects;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class EffectsDisplayContainer : MonoBehaviour
    {
        [SerializeField] private EffectDataRepository effectsRepository;

        [SerializeField, Tooltip("Button prefab used to display each active effect")]
        private EffectButton effectButtonPrefab;

        [SerializeField, Tooltip("RectTransform of the element which will contain the effect buttons")] 
        private RectTransform buttonsContainerTransform;
        
        public void DisplayEffects(IFighter fighter)
        {
            EffectTracker tracker = fighter.StartEffectsTracking();
            
            foreach(EffectType effectType in tracker.GetActiveEffects())
            {
                EffectButton button = Instantiate<EffectButton>(effectButtonPrefab, buttonsContainerTransform);
                button.InitEffectData(effectsRepository.GetEffect(effectType));
            }

            tracker.StopTracking();
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif

    }
}
