/*
 * Depicts a throw in which a shield is lost. Attacker and target each play their shield-lost
 * animation, completion is raised after both finish, and the shield-broken sound plays at the
 * attacker's animation peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class ThrowShieldLostOutcomeDepictor : OutcomeDepictor
    {
        ThrowShieldLostData data;

        ThrowEffectSet throwSounds;

        public ThrowShieldLostOutcomeDepictor(ThrowShieldLostData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction,
                                                                  data.Target.Fighter.Depiction));

            // The sound is tied to the attacker's peak only; the target's animation gets no sound
            // of its own here.
            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(throwSounds.ShieldBroken);
            pSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);

            data.Attacker.Fighter.Depiction.ThrowAttackShieldLost();
            data.Target.Fighter.Depiction.ThrowDefendShieldLost();
        }
    }
}
