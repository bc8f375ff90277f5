using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{
    [CreateAssetMenu(fileName = "ReachIconInitializer", menuName = "Dorvevan/Combat/Details/ReachIconInitializer")]
    public class ReachIconInitializer : ScriptableObject
    {
        [SerializeField] private Sprite image;
        [SerializeField] private string tooltipMessage;

        public Sprite Image
        {
            get { return image; }
        }

        public string TooltipMessage
        {
            get { return tooltipMessage; }
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
