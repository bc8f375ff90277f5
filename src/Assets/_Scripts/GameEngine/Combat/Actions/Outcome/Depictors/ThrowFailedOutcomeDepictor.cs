/*
 * Depicts a failed throw. The attacker plays ThrowFailed with the failed-approach flag while the
 * target plays a defend animation; completion waits for both, and the miss sound plays at the
 * attacker's peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class ThrowFailedOutcomeDepictor : OutcomeDepictor
    {
        ThrowFailedData data;

        ThrowEffectSet throwSounds;

        public ThrowFailedOutcomeDepictor(ThrowFailedData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction,
                                                                  data.Target.Fighter.Depiction));

            // The miss sound is used for every failed throw, whatever FailedApproach holds; only
            // the attacker's animation receives that flag.
            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(throwSounds.Miss);
            pSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.ThrowFailed(data.FailedApproach);
            data.Target.Fighter.Depiction.DefendAttack();
        }
    }
}
