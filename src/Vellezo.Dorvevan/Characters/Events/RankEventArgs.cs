/*
 * Event data carrying the new rank, which is set once at construction.
 */
using System;
using Vellezo.Dorvevan.Characters.Ranks;

namespace Vellezo.Dorvevan.Characters.Events
{
	public class RankEventArgs : EventArgs
	{
		public RankEventArgs (Rank newRank)
		{
			NewRank = newRank;
		}

		public Rank NewRank { get; private set; }
	}
}
