using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Assets.Scripts.Options.UI
{
    /// <summary>
    /// Vertical sync options manager. It assumes that the toggle will be kept.
    /// It is to be attached to the graphics toggle present in the main menu.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class ToggleVSync : MonoBehaviour 
    {
        [SerializeField]
        [Tooltip("VSync option name in player preferences")]
        private string vsyncOptionName;
        private Toggle tglVSync;
        
        void Awake() {
            this.tglVSync = this.GetComponent<Toggle>();
        }
        void Start() {
            // A missing key defaults to 1, so VSync starts enabled.
            this.tglVSync.isOn = PlayerPrefs.GetInt(this.vsyncOptionName, 1) == 1 ? true: false;
            // The listener is not attached yet, so setting isOn does not apply VSync. It has to be
            // applied here.
            QualitySettings.vSyncCount = this.tglVSync.isOn ? 1 : 0;
            this.tglVSync.onValueChanged.AddListener(this.VSyncChanged);
        }
        
        void VSyncChanged(bool value) 
        {
            QualitySettings.vSyncCount = value ? 1 : 0;
            // Convert.ToInt32 gives 1 for true, which matches the "== 1" check used when reading.
            PlayerPrefs.SetInt(this.vsyncOptionName, Convert.ToInt32(value));
        }

        void OnValidate() {
        }
    }
}
