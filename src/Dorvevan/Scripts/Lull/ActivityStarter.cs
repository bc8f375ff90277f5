using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Lull.Turns;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull
{
    /// <summary>
    /// Starts the activity beside it when its button is clicked, while there are turns left and the player can pay for it
    /// </summary>
    public class ActivityStarter : MonoBehaviour
    {
        [SerializeField]
        private TurnRunner turnRunner;

        public void StartActivity()
        {
            var activity = GetComponent<IActivityPerformer>();
            IPlayer player = PlayerLocator.GetPlayer();
            if (turnRunner.RemainingTurns > 0 && player.Money.Wealth >= activity.GetMoneyRequirement())
            {
                activity.Perform(player, turnRunner);
            }
        }
    }
}
