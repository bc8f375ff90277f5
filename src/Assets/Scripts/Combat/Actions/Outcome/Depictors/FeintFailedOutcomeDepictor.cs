/*
 * Plays a failed feint: the performer feints, the defender defends, completion is tracked on both
 * depictions, and a PeakSoundPlayer on the performer's depiction plays the chosen sound. The
 * animations match FeintSuccessfulOutcomeDepictor; only the sound differs.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors {
    public class FeintFailedOutcomeDepictor : OutcomeDepictor {

        private FeintFailedData data;
        private ResistableEffectSet feintSounds;

        public FeintFailedOutcomeDepictor(FeintFailedData data, ResistableEffectSet feintSounds) {
            this.data = data;
            this.feintSounds = feintSounds;
        }

        public override void Depict() {
            ListenForCompletion(new DoubleDepictionFinishListener(
                data.Performer.Fighter.Depiction, data.Defender.Fighter.Depiction));
            PeakSoundPlayer peakSoundPlayer = new PeakSoundPlayer(GetAudio());
            peakSoundPlayer.StartListening(data.Performer.Fighter.Depiction);
            data.Performer.Fighter.Depiction.Feint();
            data.Defender.Fighter.Depiction.DefendFeint();
        }

        /// <summary>
        /// Resisted is true when the data's stance loss is above zero, which gives the Resisted
        /// sound; a loss of zero gives Failure.
        /// </summary>
        private Audio.AudioEvent GetAudio() {
            if (data.Resisted) {
                return feintSounds.Resisted;
            } else {
                return feintSounds.Failure;
            }
        }
    }
}
