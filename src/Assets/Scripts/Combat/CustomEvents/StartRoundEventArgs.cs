using System;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class StartRoundEventArgs : EventArgs
	{
		/// <summary>
		/// The round number and its empty flag are fixed at construction.
		/// </summary>
		public StartRoundEventArgs(int round, bool roundEmpty)
		{
			Round = round; 
			RoundEmpty = roundEmpty;
		}
		
		public int Round { get; private set; }
		public bool RoundEmpty { get; private set; }
	}
}
