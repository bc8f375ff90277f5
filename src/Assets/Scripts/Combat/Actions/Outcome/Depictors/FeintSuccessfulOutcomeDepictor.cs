/*
 * Plays a successful feint on the performer's and the victim's depictions. It waits on both for
 * completion and plays the Success sound through a PeakSoundPlayer listening on the performer's
 * depiction.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors {
    public class FeintSuccessfulOutcomeDepictor : OutcomeDepictor {

        private StanceLossActionData data;
        private ResistableEffectSet feintSounds;

        public FeintSuccessfulOutcomeDepictor(StanceLossActionData data, ResistableEffectSet feintSounds) {
            this.data = data;
            this.feintSounds = feintSounds;
        }

        public override void Depict() {
            ListenForCompletion(new DoubleDepictionFinishListener(
                data.Performer.Fighter.Depiction, data.Victim.Fighter.Depiction));
            // The sound is fixed: unlike the failed feint, no choice is made from the data, and
            // StanceLoss is not read here.
            PeakSoundPlayer peakSoundPlayer = new PeakSoundPlayer(feintSounds.Success);
            peakSoundPlayer.StartListening(data.Performer.Fighter.Depiction);
            data.Performer.Fighter.Depiction.Feint();
            data.Victim.Fighter.Depiction.DefendFeint();
        }
    }
}
