/*
 * Event arguments carrying one message string, set once in the constructor.
 */
using System;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class ActionMessageEventArgs : EventArgs
	{
		public ActionMessageEventArgs(string message)
        {
			Message = message;
        }

		public string Message { get; }
	}
}
