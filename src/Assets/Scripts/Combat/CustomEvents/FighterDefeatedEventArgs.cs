using Vellezo.Dorvevan.Characters;
using System;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class FighterDefeatedEventArgs : EventArgs
	{
		/// <summary>
		/// Both values are fixed at construction, so handlers cannot change them.
		/// </summary>
		public FighterDefeatedEventArgs(ICharacter defeated, bool isKilled)
		{
			Defeated = defeated;
			IsKilled = isKilled;
		}

		public ICharacter Defeated { get; private set; }
		public bool IsKilled { get; private set; }
	}
}
