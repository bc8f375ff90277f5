/*
 * Editor-created asset holding a confirm's question localization key and the name of the option
 * that lets the player turn that confirm off.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Confirms
{
    [CreateAssetMenu(fileName = "ConfirmData", menuName = "Dorvevan/Confirms/Data")]
    public class ConfirmData : ScriptableObject, IConfirmData
    {
        [SerializeField]
        [Tooltip("Localization key for the question asked in the confirm")]
        private string questionLocKey;
        /// <summary>
        /// An empty or whitespace name means PrefConfirmOptionWrapper treats the confirm as one
        /// that can never be stopped.
        /// </summary>
        [SerializeField]
        [Tooltip("Option name used to disable this confirm")]
        private string stopShowingOptionName;

        public string QuestionLocKey
        {
            get
            {
                return questionLocKey;
            }
        }

        public string StopShowingOptionName
        {
            get
            {
                return stopShowingOptionName;
            }
        }

        private void OnValidate()
        {
        }
    }
}
