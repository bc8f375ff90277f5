/*
 * Editor-created asset listing localization keys, exposed as a read-only sequence that is the
 * serialized array itself.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common
{
    [CreateAssetMenu(fileName = "LocKeySet", menuName = "Dorvevan/LocalizationKeySet")]
    public class LocalizationKeySet : ScriptableObject
    {
        [SerializeField]
        private string[] locKeys;

        public System.Collections.Generic.IEnumerable<string> LocKeys
        {
            get
            {
                return locKeys;
            }
        }

        private void OnValidate()
        {
        }
    }
}
