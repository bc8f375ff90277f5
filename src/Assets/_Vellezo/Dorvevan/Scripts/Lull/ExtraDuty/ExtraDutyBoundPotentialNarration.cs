/*
 * Wraps a narration that may follow an extra duty. CanLaunch rolls the stored chance on the shared
 * random generator each time it is called. Launch picks one narration from the array and passes it
 * to the messenger, which shows nothing if the pick is null.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Lull.Happenings.ActivityBound;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Lull.Misc
{
    public class ExtraDutyBoundPotentialNarration : IActivityBoundPotentialNarration
    {
        private float launchChance;
        private Narration[] narrations;
        private ExtraDutyMessenger outputProducer;

        public ExtraDutyBoundPotentialNarration(float launchChance, Narration[] narrations, ExtraDutyMessenger outputProducer)
        {
            this.launchChance = launchChance;
            this.narrations = narrations;
            this.outputProducer = outputProducer;
        }

        public bool CanLaunch()
        {
            return RandomLocator.RandomGenerator.Roll(launchChance);
        }

        public void Launch()
        {
            Narration launchedNarration = RandomPicker.PickOne(narrations, RandomLocator.RandomGenerator);
            outputProducer.ProduceEncounterOutput(launchedNarration);
        }
    }
}
