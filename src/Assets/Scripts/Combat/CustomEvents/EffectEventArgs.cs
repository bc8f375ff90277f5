using System;
using Vellezo.Dorvevan.Combat.Fighters.Effects;

namespace Vellezo.Dorvevan.Combat.CustomEvents
{
	public class EffectEventArgs : EventArgs
	{
		/// <summary>
		/// The effect type is fixed here and is read-only for handlers.
		/// </summary>
		public EffectEventArgs(EffectType effectType)
        {
			EffectType = effectType;
        }

		public EffectType EffectType { get; private set; }
	}
}
