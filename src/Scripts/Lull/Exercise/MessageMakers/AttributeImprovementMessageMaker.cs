/*
 * Builds an attribute improvement line through a curried composer: the composer takes the stored
 * AttributeIncreaseMessage and returns a function of the localizer.
 */
using System;
using Vellezo.Dorvevan.Characters.Workout;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.MessageMakers
{
    public class AttributeImprovementMessageMaker : IImprovementMessageMaker
    {
        private readonly AttributeIncreaseMessage increaseMessage;
        private readonly Func<AttributeIncreaseMessage, Func<ILocalizer, string>> composer;

        public AttributeImprovementMessageMaker(AttributeIncreaseMessage increaseMessage,
            Func<AttributeIncreaseMessage, Func<ILocalizer, string>> composer)
        {
            this.increaseMessage = increaseMessage;
            this.composer = composer;
        }

        public string MakeMessage(ILocalizer translator)
        {
            // The composer runs again on every call, so the text follows the translator passed in
            // each time.
            return composer(increaseMessage)(translator);
        }
    }
}
