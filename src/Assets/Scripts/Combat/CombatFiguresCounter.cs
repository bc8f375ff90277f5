using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat
{
	/// <summary>
	/// Class that tracks and grabs fights stats to apply to the player at the end of each one
	/// </summary>
	public class CombatFiguresCounter
	{

		private int kills;
		private int sharedKills;
		/// <summary>
		/// number of rounds in this combat
		/// </summary>
		private int rounds;

		private bool phalanxBroken;
		private int phalanxFatigue;

		public CombatFiguresCounter()
		{
			kills = 0;
			sharedKills = 0;
			rounds = 0;
			phalanxBroken = false;
			phalanxFatigue = 0;
		}

		public void AddKill()
		{
			kills++;
		}

		public void AddSharedKill()
		{
			sharedKills++;
		}

		/// <summary>
		/// This overwrites rather than accumulates, so the last value set before ProcessFigures is
		/// the one recorded.
		/// </summary>
		public void SetRounds(int currentRound)
        {
			rounds = currentRound;
        }

		/// <summary>
		/// If called more than once, only the latest fatigue is kept. Nothing in this class resets
		/// the broken flag to false.
		/// </summary>
		public void PhalanxBroken(int fatigue)
		{
			phalanxBroken = true;
			phalanxFatigue = fatigue;
		}

		/// <summary>
		/// This replaces the player's previous last-combat figures rather than adding to them, so
		/// calling it twice gives the same result.
		/// </summary>
		public void ProcessFigures(IPlayer player)
		{
			player.DefeatedEnemies.LastCombatKillCount = kills;
			player.DefeatedEnemies.LastCombatSharedKillCount = sharedKills;
			player.DefeatedEnemies.LastCombatLength = rounds;
			player.DefeatedEnemies.LastPhalanxBroken = phalanxBroken;
			player.DefeatedEnemies.LastPhalanxBrokenFatigue = phalanxFatigue;
		}
	}
}
