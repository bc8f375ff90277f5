/*
 * Asset describing one decoration: icon, title key, reason, score value and identifier. Identity
 * is the id alone, because Equals and GetHashCode both use DecorationId. As a result, dictionary
 * keys such as those in DecorationsCase treat two assets with the same id as one decoration. Value
 * weights the decoration in score totals and in ordering.
 */
using Vellezo.Dorvevan.Interface.Localization;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations
{
    [CreateAssetMenu(fileName = "Decoration", menuName = "Dorvevan/Decoration")]
    public class Decoration : ScriptableObject, IEquatable<Decoration>
    {
        [Tooltip("The graphic representation of this decoration")]
        [SerializeField]
        private Sprite icon;

        [Tooltip("Decoration identifier")]
        [SerializeField]
        private string decorationId;

        /// <summary>
        /// Stored as a localization key; GetLocalizedTitle and the alert feedback pass it to the
        /// translator.
        /// </summary>
        [Tooltip("The name of the decoration")]
        [SerializeField]
        private string decorationTitle;

        [Tooltip("Reason for the decoration")]
        [SerializeField]
        private string reason;

        [Tooltip("Value in terms of score of this decoration. The higher the" +
            " value, the most important the decoration")]
        [SerializeField]
        private int value;

        public Sprite Icon
        {
            get
            {
                return icon;
            }
        }

        public string DecorationTitle
        {
            get
            {
                return decorationTitle;
            }
        }

        public string Reason
        {
            get
            {
                return reason;
            }
        }

        public int Value
        {
            get
            {
                return value;
            }
        }

        public string DecorationId
        {
            get
            {
                return decorationId;
            }
        }

        public bool Equals(Decoration other)
        {
            // This == is UnityEngine.Object's operator, so a destroyed asset also compares as null
            // and yields false.
            if (other == null)
            {
                return false;
            }

            if (DecorationId == other.DecorationId)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Needs a non-null DecorationId, otherwise this call throws.
            return DecorationId.GetHashCode();
        }

        public string GetLocalizedTitle(ILocalizer translator)
        {
            return translator.LocalizeKey(decorationTitle);
        }

        private void OnValidate()
        {
        }
    }
}
