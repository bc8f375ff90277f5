/*
 * Applies the configured PlayerGain to the located player when the IFighter on the same GameObject
 * is knocked out and the event marks it as killed. A non-lethal knockout changes nothing.
 */
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Fighters;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    [RequireComponent(typeof(IFighter))]
    public class KoProcessor : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Player values alteration when this character dies")]
        PlayerGain deathAlterations;

        private IFighter fighter;

        private void Awake()
        {
            fighter = GetComponent<IFighter>();
            // Subscribes in Awake, so the IFighter must already be on the object at that point.
            fighter.Ko += Fighter_Ko;
        }
        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            if (e.IsKilled)
            {
                PlayerGainApplier.Apply(PlayerLocator.GetPlayer(), deathAlterations);
            }
        }

        private void OnValidate()
        {

        }

    }
}
