/*
 * Depicts a failed or resisted knockdown as two animations running together, the attacker's and
 * the defender's. Completion is reported only once both have finished, and a sound chosen by
 * whether the knockdown was resisted plays at the attacker's peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class KnockdownFailedOutcomeDepictor : OutcomeDepictor
    {
        KnockdownFailedData data;

        ResistableEffectSet knockdownSounds;

        public KnockdownFailedOutcomeDepictor(KnockdownFailedData data, ResistableEffectSet knockdownSounds)
        {
            this.data = data;
            this.knockdownSounds = knockdownSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction,
                                                                  data.Defender.Fighter.Depiction));

            // The player is only a local variable, but the delegate held by the depiction's
            // AnimationPeak event keeps it alive until the peak fires.
            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(GetAudio());
            pSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.KnockdownFailed(data.Resisted);
            data.Defender.Fighter.Depiction.DefendKnockDown();
        }

        /// <summary>
        /// Resisted selects knockdownSounds.Resisted, and every other case selects Failure.
        /// </summary>
        private Audio.AudioEvent GetAudio()
        {
            if (data.Resisted)
            {
                return knockdownSounds.Resisted;
            }

            return knockdownSounds.Failure;
        }
    }
}
