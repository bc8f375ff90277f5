using Vellezo.Dorvevan.Management;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.UI
{
    /// <summary>
    /// Ends the lull, moving on to the next battle interlude.
    /// </summary>
    public class MoveOnButton : MonoBehaviour
    {
        [SerializeField]
        private Button btnMoveOn;

        private string nextScene;

        public void InitMoveOnButton(string nextScene)
        {
            this.nextScene = nextScene;
        }

        private void Awake()
        {
            btnMoveOn.onClick.AddListener(MoveOn);
        }

        private void OnDestroy()
        {
            btnMoveOn.onClick.RemoveListener(MoveOn);
        }

        private void MoveOn()
        {
            GameManagementLocator.SceneChanger.LoadScene(nextScene);
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (btnMoveOn == null)
            {
                Debug.LogError("Move on button is required!");
            }
#endif
        }
    }
}
