// Stand-in for the Pixel Crushers common library: LocalizeUI, a Text localized from the UI text table (only what the game calls).
using UnityEngine;
using UnityEngine.UI;

namespace PixelCrushers
{
    public class LocalizeUI : MonoBehaviour
    {
        [SerializeField]
        private string fieldName;

        public void SetFieldName(string newFieldName)
        {
            fieldName = newFieldName;
        }

        public void UpdateText()
        {
            var manager = UILocalizationManager.instance;
            var text = GetComponent<Text>();
            if (text != null && manager != null && manager.textTable != null)
            {
                text.text = manager.textTable.GetFieldTextForLanguage(fieldName, manager.currentLanguage);
            }
        }
    }
}
