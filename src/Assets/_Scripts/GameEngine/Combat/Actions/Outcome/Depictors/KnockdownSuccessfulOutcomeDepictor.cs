/*
 * Depicts a successful knockdown. The performer's and the victim's animations run together,
 * completion is reported after both finish, and the success sound from the knockdown set plays at
 * the performer's animation peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class KnockdownSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        StanceLossActionData data;

        ResistableEffectSet knockdownSounds;

        public KnockdownSuccessfulOutcomeDepictor(StanceLossActionData data, ResistableEffectSet knockdownSounds)
        {
            this.data = data;
            this.knockdownSounds = knockdownSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction,
                                                                  data.Victim.Fighter.Depiction));

            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(knockdownSounds.Success);
            pSoundPlayer.StartListening(data.Performer.Fighter.Depiction);

            // Both animations are started only after the finish listener and the sound player are
            // subscribed, so events raised by these calls reach them.
            data.Performer.Fighter.Depiction.KnockdownSuccessful();
            data.Victim.Fighter.Depiction.DefendKnockDown();
        }
    }
}
