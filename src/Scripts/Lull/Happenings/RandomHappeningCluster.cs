/*
 * Editor asset that groups happenings; RandomHappeningSelector merges the happenings of every
 * cluster into one pool before it filters and picks.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "RandomHappeningCluster", menuName = "Dorvevan/Happenings/Cluster")]
    public class RandomHappeningCluster : ScriptableObject
    {
        [SerializeField, Tooltip("Happenings belonging to this blog")]
        private Happening[] happenings;

        public Happening[] Happenings => happenings;

        private void OnValidate()
        {
        }
    }
}
