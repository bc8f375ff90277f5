using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Foraging.UI
{
	using Manual;

    public class ForagingHelp : MonoBehaviour
    {
        [SerializeField] private Button btnHelp;
		[SerializeField] private ForagingHelpRunner helpRunner;

		private void Awake()
        {
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (btnHelp == null) Debug.LogWarning("ForagingHelp - Required fields missing", this);
            if (helpRunner == null) Debug.LogWarning("ForagingHelp - Required fields missing", this);
#endif
        }
    }
}
