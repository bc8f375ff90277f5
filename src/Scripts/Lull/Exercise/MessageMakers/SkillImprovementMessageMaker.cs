/*
 * Skill counterpart of the attribute message maker: the stored SkillIncreaseMessage goes to a
 * composer whose returned function turns a localizer into the improvement line.
 */
using System;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Exercise.MessageMakers
{
    public class SkillImprovementMessageMaker : IImprovementMessageMaker
    {
        private readonly SkillIncreaseMessage increaseMessage;
        private readonly Func<SkillIncreaseMessage, Func<ILocalizer, string>> composer;

        public SkillImprovementMessageMaker(SkillIncreaseMessage increaseMessage,
            Func<SkillIncreaseMessage, Func<ILocalizer, string>> composer)
        {
            this.increaseMessage = increaseMessage;
            this.composer = composer;
        }

        public string MakeMessage(ILocalizer translator)
        {
            // Composed afresh per call, so each call uses the translator it is given.
            return composer(increaseMessage)(translator);
        }
    }
}
