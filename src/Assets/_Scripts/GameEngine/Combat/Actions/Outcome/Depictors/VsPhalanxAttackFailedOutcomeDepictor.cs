/*
 * Depicts a failed attack against a phalanx. The performer plays AttackFailed and the victim
 * defends, completion is raised after both animations finish, and the basic set's failure sound
 * plays at the performer's peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class VsPhalanxAttackFailedOutcomeDepictor : OutcomeDepictor
    {
        StanceLossActionData data;

        BasicEffectSet sounds;

        public VsPhalanxAttackFailedOutcomeDepictor(StanceLossActionData data, BasicEffectSet sounds)
        {
            this.data = data;
            this.sounds = sounds;
        }

        public override void Depict()
        {
            // The stance-loss data supplies both fighters: the performer acts as attacker and the
            // victim as defender.
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction,
                                                                  data.Victim.Fighter.Depiction));

            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(GetAudio());
            pSoundPlayer.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.AttackFailed();
            data.Victim.Fighter.Depiction.DefendAttack();
        }

        /// <summary>
        /// Always returns the Failure sound; nothing in the outcome data changes the choice.
        /// </summary>
        private Audio.AudioEvent GetAudio()
        {
            return sounds.Failure;
        }
    }
}
