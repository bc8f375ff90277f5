/*
 * Event data for a character defeated by the player, carrying the defeated character and the
 * feedback for that defeat, both set once at construction.
 */
using Vellezo.Dorvevan.Characters.Defeat;
using System;

namespace Vellezo.Dorvevan.Characters.Events
{
	public class DefeatByPlayerEventArgs : EventArgs
	{
		public DefeatByPlayerEventArgs (ICharacter defeated, IDefeatedByPlayerFeedback feedback)
		{
			Defeated = defeated;
			Feedback = feedback;
		}

		public ICharacter Defeated { get; private set; }

		public IDefeatedByPlayerFeedback Feedback { get; private set; }
	}
}
