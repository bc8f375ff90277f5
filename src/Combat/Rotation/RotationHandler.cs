/*
 * Base asset for rules that run when a combat rotation ends and the next one starts. Subclasses
 * must implement PerformEndRotation, which receives an accept and a refuse callback, and
 * PerformNextRotation. PerformBeforeCombatStart is an optional hook that does nothing unless
 * overridden. The two protected helpers localize the configured message keys through the shared
 * translator and show them as alerts.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public abstract class RotationHandler : ScriptableObject, IRotationHandler
    {
        /// <summary>
        /// Holds a localization key rather than display text, because the helpers pass it through
        /// Translator.LocalizeKey before dispatching.
        /// </summary>
        [SerializeField, TooltipAttribute("Message shown when a rotation comes to it's end, temporarily halting the combat")] protected string endRotationMessage;
        [SerializeField, TooltipAttribute("Message shown when the next rotation combat starts")] protected string nextRotationMessage;
        [SerializeField, TooltipAttribute("While this handler forces a replacement of allies on each rotation. If false, you keep the same allies for a combat unless they fall")] protected bool mustReplaceAlliesOnRotation;

        public bool MustReplaceAlliesOnRotation => mustReplaceAlliesOnRotation;

        public abstract void PerformEndRotation(Action acceptRotationCallback, Action refuseRotationCallback, IPlayer player);
        public abstract void PerformNextRotation(IPlayer player);

        /// <summary>
        /// Both properties read the global locators on every access instead of caching, so a
        /// replaced translator or random generator is picked up at once.
        /// </summary>
        protected ILocalizer Translator => TranslationLocator.Translator;
        protected IRandom Random => RandomLocator.RandomGenerator;

        public virtual void PerformBeforeCombatStart(int combatRotations, IPlayer player)
        {
        }

        /// <summary>
        /// Shows the end message and then accepts straight away, so subclasses that use this helper
        /// never call the refuse callback.
        /// </summary>
        protected void SimpleAlertEndRotation(Action acceptRotationCallback)
        {
            AlertDispatcher.Dispatch(Translator.LocalizeKey(endRotationMessage));
            acceptRotationCallback();
        }

        protected void SimpleAlertNextRotation()
        {
            AlertDispatcher.Dispatch(Translator.LocalizeKey(nextRotationMessage));
        }

        protected virtual void OnValidate()
        {
        }
    }
}
