/*
 * Plays a health-recovery outcome on the performer's combat depiction. It waits for that one
 * depiction's animation to finish before it signals completion, and it plays the given audio event
 * when the same animation reaches its peak.
 */
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class HealthRecoveryOutcomeDepictor : OutcomeDepictor
    {
        HealthRecoveryData data;

        AudioEvent healthRecoveryAudio;

        public HealthRecoveryOutcomeDepictor(HealthRecoveryData data, AudioEvent healthRecoveryAudio)
        {
            this.data = data;
            this.healthRecoveryAudio = healthRecoveryAudio;
        }

        public override void Depict()
        {
            // The listener is subscribed before Recover is started, so a finish raised during that
            // call is not missed.
            ListenForCompletion(new SingleDepictionFinishListener(data.Performer.Fighter.Depiction));

            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(healthRecoveryAudio);
            pSoundPlayer.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.Recover();
        }
    }
}
