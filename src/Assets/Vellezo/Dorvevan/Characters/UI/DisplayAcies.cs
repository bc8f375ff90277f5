/*
 * Shows an already formatted Acies string in a text field; DisplayRank calls Refresh with the
 * rank's Acies value.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DisplayAcies : MonoBehaviour
    {
        [SerializeField]
        private Text txtAcies;

        public void Refresh(string currentAcies)
        {
            txtAcies.text = currentAcies;
        }

        private void OnValidate()
        {
        }
    }
}
