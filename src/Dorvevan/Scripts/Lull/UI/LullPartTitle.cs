using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.UI
{
    /// <summary>
    /// Title of the lull screen, whose variable part tells which lull phase this is.
    /// </summary>
    public class LullPartTitle : MonoBehaviour
    {
        [SerializeField][Tooltip("Label showing the variable part of the title")]
        private Text txtPartNumber;

        public void InitPartNumber(string partNumber)
        {
            txtPartNumber.text = partNumber;
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (txtPartNumber == null)
            {
                Debug.LogError("Part number label is required!");
            }
#endif
        }
    }
}
