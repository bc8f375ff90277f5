/*
 * Ally fighter container that accepts a fighter UI and does nothing with it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class AllyContainer : MonoBehaviour, IFighterContainer
    {
        public void SetUp(FighterUI fighterUI) { }
    }
}
