/*
 * Opens the accomplishments screen: Awake wires the button's click to instantiate the screen
 * prefab, so every click creates a new screen instance.
 */
namespace Vellezo.Dorvevan.Characters.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class ButtonToAccomplishments : MonoBehaviour
    {
        [SerializeField]
        private AccomplishmentsScreen accomplishmentsScreenPrefab;

        [SerializeField]
        private Button btnToAccomplishments;

        private void Awake() => this.btnToAccomplishments.onClick.AddListener(this.OpenAccomplishments);

        private void OpenAccomplishments()
        {
            Instantiate(this.accomplishmentsScreenPrefab);
        }

        private void OnValidate()
        {
        }
    }
}
