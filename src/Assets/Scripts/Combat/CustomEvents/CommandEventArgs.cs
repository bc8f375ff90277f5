using Vellezo.Dorvevan.Combat.Actions.Commands;
using System;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class CommandEventArgs : EventArgs
	{
		/// <summary>
		/// The command is stored as given and is read-only for handlers.
		/// </summary>
		public CommandEventArgs(IActionCommand actionCommand)
		{
			ActionCommand = actionCommand;
		}

		public IActionCommand ActionCommand { get; private set; }
	}
}
