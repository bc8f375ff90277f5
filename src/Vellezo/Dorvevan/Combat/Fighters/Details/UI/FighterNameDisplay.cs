using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class FighterNameDisplay : MonoBehaviour
    {
        [SerializeField] private Text txtName;

        public void SetName(string fighterName)
        {
            txtName.text = fighterName;
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
