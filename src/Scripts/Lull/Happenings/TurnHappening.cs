/*
 * Serializable pairing of a turn number with the happening that RandomHappeningSelector schedules
 * for that turn.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [Serializable]
    public class TurnHappening
    {
        [SerializeField]
        private int turn;

        [SerializeField]
        private Happening happening;

        public int Turn => turn;
        public Happening Happening => happening;
    }
}
