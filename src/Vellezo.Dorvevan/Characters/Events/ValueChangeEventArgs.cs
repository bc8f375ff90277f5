using System;

namespace Vellezo.Dorvevan.Characters.Events
{
	/// <summary>
	/// The amount of change applied may differ from what was sent for it
	/// </summary>
	public class ValueChangeEventArgs<T> : EventArgs
	{
		/// <summary>
		/// The requested amount comes first, then the amount actually applied, e.g. 10 allotted but
		/// only 4 effective.
		/// </summary>
		public ValueChangeEventArgs (T allottedChange, T effectiveChange)
		{
			AllottedChange = allottedChange;
			EffectiveChange = effectiveChange;
		}

		/// <summary>
		/// The amount given to the character
		/// </summary>
		public T AllottedChange { get; private set; }

		/// <summary>
		/// The amount the character ended up getting.
		/// </summary>
		public T EffectiveChange { get; private set; }
	}
}
