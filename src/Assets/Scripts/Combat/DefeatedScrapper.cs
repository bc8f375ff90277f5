using Vellezo.Dorvevan.Characters;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Combat
{
	/// <summary>
	/// Clase that removes (or adds itself as listener to remove) defeated fighters from the scene
	/// </summary>
	public class DefeatedScrapper
    {
		/// <summary>
		/// Defeated during current round
		/// </summary>
		private Queue<ICharacter> defeatedThisRound;
		/// <summary>
		/// Defeated during last round
		/// </summary>
		private Queue<ICharacter> previouslyDefeated;

		public DefeatedScrapper()
        {
			defeatedThisRound = new Queue<ICharacter>();
			previouslyDefeated = new Queue<ICharacter>();
        }

		/// <summary>
		/// Duplicates are not filtered, so a character added twice gets RemoveFromGame called
		/// twice.
		/// </summary>
		public void AddDefeated(ICharacter defeated)
        {
			defeatedThisRound.Enqueue(defeated);
        }

		/// <summary>
		/// Removal lags by one call. A fighter added before the first call is moved to the previous
		/// queue by that call, then removed by the second call.
		/// </summary>
		public void RoundStarted()
        {
			//deleting last turn
			ScrapQueue(previouslyDefeated);

			//this turn to last turn
			while (defeatedThisRound.Count > 0)
				previouslyDefeated.Enqueue(defeatedThisRound.Dequeue());
		}

		/// <summary>
		/// This empties both queues without waiting for the next round.
		/// </summary>
		public void ScrapAll()
        {
			ScrapQueue(previouslyDefeated);
			ScrapQueue(defeatedThisRound);
		}

		private void ScrapQueue(Queue<ICharacter> defeatedQueue)
        {
			while(defeatedQueue.Count > 0)
            {
				defeatedQueue.Dequeue().RemoveFromGame();
            }
        }

    }
}
