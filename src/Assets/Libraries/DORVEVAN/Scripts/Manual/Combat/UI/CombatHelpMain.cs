using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Main page of the combat manual, leading to its sections. A section closed brings back to this page.
    /// </summary>
    public class CombatHelpMain : MonoBehaviour, IHelpPage
    {
        [SerializeField] private Button btnClose;

        [SerializeField]
        [Tooltip("Sections reached from this page")]
        private CombatHelpSection[] sections;

        public void TurnOn()
        {
            Open();
        }

        public void Open()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
            foreach (CombatHelpSection section in sections)
            {
                section.SetBackPage(this);
            }
        }

        private void OnValidate()
        {
        }
    }
}
