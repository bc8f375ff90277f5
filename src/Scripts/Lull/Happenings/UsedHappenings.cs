/*
 * Component that tracks which happenings have already played. Non-repeatable names stay in a set
 * permanently. Repeatable names sit in a queue capped at recurrenceDistance entries, so a name
 * becomes eligible again after enough newer repeatable happenings. Both collections are created in
 * Awake and round-trip through SavedUsedHappenings.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    public class UsedHappenings : MonoBehaviour, IUsedHappenings
    {
        [SerializeField]
        private int recurrenceDistance;

        private ISet<string> nonRepeatable;
        private LinkedList<string> repeatable;

        private void Awake()
        {
            nonRepeatable = new HashSet<string>();
            repeatable = new LinkedList<string>();
        }

        public bool IsEligible(string conversationName)
        {
            return !(nonRepeatable.Contains(conversationName) || repeatable.Contains(conversationName));
        }

        public void RegisterNonRepeatable(string conversationName)
        {
            if (!nonRepeatable.Contains(conversationName))
            {
                nonRepeatable.Add(conversationName);
            }
        }

        public void RegisterRepeatable(string conversationName)
        {
            // With recurrenceDistance 2, registering A, B and then C drops A and leaves B, C, so A
            // is eligible again. At most one entry is removed per call.
            if (repeatable.Count >= recurrenceDistance)
            {
                repeatable.RemoveFirst();
            }

            repeatable.AddLast(conversationName);
        }

        public SavedUsedHappenings GetSaveData()
        {
            return new SavedUsedHappenings(nonRepeatable, repeatable);
        }

        public void LoadData(SavedUsedHappenings savedData)
        {
            nonRepeatable = savedData.NonRepeatable;
            repeatable = new LinkedList<string>(savedData.Repeatable);
        }

        public void ClearAll()
        {
            nonRepeatable.Clear();
            repeatable.Clear();
        }
    }
}
