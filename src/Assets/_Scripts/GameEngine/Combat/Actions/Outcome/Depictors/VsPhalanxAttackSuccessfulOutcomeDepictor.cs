/*
 * Depicts a successful attack against a phalanx. Attacker and target animate together, completion
 * follows once both finish, and the basic set's success sound plays at the attacker's animation
 * peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;
namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class VsPhalanxAttackSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        VsPhalanxAttackSuccessfulData data;

        BasicEffectSet sounds;

        public VsPhalanxAttackSuccessfulOutcomeDepictor(VsPhalanxAttackSuccessfulData data, BasicEffectSet sounds)
        {
            this.data = data;
            this.sounds = sounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction,
                                                                  data.Target.Fighter.Depiction));

            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(GetAudio());
            pSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);

            // A constant false is passed here, not a value taken from the outcome data.
            data.Attacker.Fighter.Depiction.AttackSuccessful(false);
            data.Target.Fighter.Depiction.DefendAttack();
        }

        private Audio.AudioEvent GetAudio()
        {
            // Always returns the Success sound; the data has no influence on the choice.
            return sounds.Success;
        }
    }
}
