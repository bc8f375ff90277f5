using System;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class CombatDepictionEventArgs : EventArgs
	{
		/// <summary>
		/// True means the attacker side and false the defender side. FighterPicture uses this value
		/// to choose between the attack and defense highlighters.
		/// </summary>
		public CombatDepictionEventArgs(bool isActiveAction)
        {
			IsActiveAction = isActiveAction;
        }

		/// <summary>
		/// Whether the action taken by the depiction is the attacker or the defender
		/// </summary>
		public bool IsActiveAction { get; private set; }
	}
}
