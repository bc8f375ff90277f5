using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Exercise
{
    /// <summary>
    /// Tells the player how good the chance of an exercise was.
    /// </summary>
    [CreateAssetMenu(fileName = "ExerciseFeedbackMaker", menuName = "Dorvevan/Lull/Exercise/FeedbackMaker")]
    public class ExerciseFeedbackMaker : ScriptableObject, IExerciseFeedbackMaker
    {
        [SerializeField, Tooltip("Below this chance, the low chance message is given"), Range(0f, 1f)]
        private float lowChanceThreshold;

        [SerializeField, Tooltip("From this chance up, the high chance message is given"), Range(0f, 1f)]
        private float highChanceThreshold;

        [Space(10)]
        [SerializeField]
        private string lowChanceMessage;

        [SerializeField]
        private string averageChanceMessage;

        [SerializeField]
        private string highChanceMessage;

        public string MakeFeedback(float chance, ILocalizer translator)
        {
            if (chance < lowChanceThreshold)
            {
                return translator.LocalizeKey(lowChanceMessage);
            }

            if (chance >= highChanceThreshold)
            {
                return translator.LocalizeKey(highChanceMessage);
            }

            return translator.LocalizeKey(averageChanceMessage);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            if (lowChanceThreshold > highChanceThreshold)
            {
                Debug.LogError("Low chance threshold can't be above the high chance threshold");
            }
#endif
        }
    }
}
