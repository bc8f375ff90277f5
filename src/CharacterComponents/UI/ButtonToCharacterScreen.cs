/*
 * Opens the character screen: Awake hooks the button's click to instantiate the character screen
 * prefab, making a new copy on every click.
 */
namespace Vellezo.Dorvevan.Characters.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class ButtonToCharacterScreen : MonoBehaviour
    {
        [SerializeField]
        private PlayerCharacterScreen charScreenPrefab;

        [SerializeField]
        private Button btnToEquipment;

        private void Awake() => this.btnToEquipment.onClick.AddListener(this.OpenCharacterScreen);

        private void OpenCharacterScreen()
        {
            Instantiate(this.charScreenPrefab);
        }

        private void OnValidate()
        {
        }
    }
}
