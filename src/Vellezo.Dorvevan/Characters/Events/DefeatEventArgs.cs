/*
 * Event data naming the defeated character and the character that defeated it, both fixed at
 * construction.
 */
using System;

namespace Vellezo.Dorvevan.Characters.Events
{
	public class DefeatEventArgs : EventArgs
	{
		public DefeatEventArgs (ICharacter defeated, ICharacter perpetrator)
		{
			Defeated = defeated;
			Perpetrator = perpetrator;
		}

		public ICharacter Defeated { get; private set; }

		public ICharacter Perpetrator { get; private set; }
	}
}
