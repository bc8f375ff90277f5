using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Combat.Fighters.Effects;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class EffectButton : MonoBehaviour
    {
        [SerializeField, Tooltip("This button will show informations about the effect")] 
        private Button btnShowEffectInfo;

        [SerializeField, Tooltip("The image representing the effect. The image will we be assigned an appropriate Sprite at runtime, based on the represented effect.")]
        private Image imgEffect;

        private string infoLocKey;

        public void InitEffectData(EffectData data)
        {
            infoLocKey = data.DescriptionLocKey;
            imgEffect.sprite = data.Icon;

            btnShowEffectInfo.onClick.AddListener(ShowInfo);
        }

        private void ShowInfo()
        {
            string infoText = TranslationLocator.Translator.LocalizeKey(infoLocKey);
            AlertDispatcher.Dispatch(infoText);
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }

}
