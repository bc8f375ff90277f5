/*
 * Base for incidents driven by opinion scores. Trigger builds the alert lines: the localized text
 * comes first, followed by whatever the subclass's TriggerPrimitive returns after it applies its
 * stat changes.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Scriptable object that modifies some stat based on opinion thresholds.
    /// </summary>
    public abstract class OpinionIncident : ScriptableObject
    {
        [SerializeField]
        protected string text;

        public IEnumerable<string> Trigger(IPlayer player, IRandom random, ILocalizer translator)
        {
            // The intro text is localized before TriggerPrimitive runs, so it always comes ahead
            // of the subclass's messages.
            var finalMsg = new List<string> { translator.LocalizeKey(text) };
            finalMsg.AddRange(TriggerPrimitive(player, random, translator));
            return finalMsg;
        }

        protected abstract IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random, ILocalizer translator);

        protected virtual void OnValidate()
        {
        }
    }
}
