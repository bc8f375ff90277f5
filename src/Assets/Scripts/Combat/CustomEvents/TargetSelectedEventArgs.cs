using Vellezo.Dorvevan.Characters;
using System;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class TargetSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// The selected target is fixed here and is read-only for handlers.
		/// </summary>
		public TargetSelectedEventArgs(ICharacter target)
        {
			Target = target;
        }

		public ICharacter Target { get; private set; }
	}
}
