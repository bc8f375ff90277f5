using System;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// This class adds custom notices to a dialogue's message such as payments, robberies etc..
    /// </summary>
    public class NarrationNoticeWriter : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Decorates notices to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;

        /// <summary>
        /// Created in Awake, so producers can only be added after this component has awoken.
        /// </summary>
        private ICollection<Func<string>> additionalNoticeProducers;

        // PUBLIC
        public bool HasContent => additionalNoticeProducers.Count > 0;

        /// <summary>
        /// Add a producer of notices that needs to be added to the message
        /// </summary>
        public void AddNoticeProducer(Func<string> producer)
        {
            additionalNoticeProducers.Add(producer);
        }

        /// <summary>
        /// Execute the notice producers and return all the results inside a string      
        /// </summary>
        public string ProduceNotices()
        {
            var totalNotice = new System.Text.StringBuilder();
            var separator = string.Empty;

            // Producers run in the order they were added. A null or empty result is skipped and
            // adds no separator.
            foreach (var producer in additionalNoticeProducers) {
                var notice = producer();
                if (string.IsNullOrEmpty(notice)) {
                    continue;
                }

                totalNotice.Append(separator);
                totalNotice.Append(noticeEmbellisher.DecorateText(notice));
                // The separator goes only between notices, so the result never starts with a line
                // break.
                separator = Environment.NewLine;
            }

            // Producers are single use and are dropped after one call, including those that
            // returned nothing.
            additionalNoticeProducers.Clear();

            return totalNotice.ToString();
        }


        // UNITY
        private void Awake()
        {
            additionalNoticeProducers = new List<Func<string>>();
        }

        private void OnValidate()
        {
        }
    }
}
