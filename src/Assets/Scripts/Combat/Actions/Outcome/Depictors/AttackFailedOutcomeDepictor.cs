/*
 * Plays a failed attack. The attacker's depiction shows the failure and the target's shows a
 * defense, while a PeakSoundPlayer listening on the attacker's depiction plays a miss or block
 * sound. Completion is tracked through a listener on both depictions.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors {
    public class AttackFailedOutcomeDepictor : OutcomeDepictor {

        private AttackFailedData data;
        private AttackEffectSet attackSounds;

        public AttackFailedOutcomeDepictor(AttackFailedData data, AttackEffectSet attackSounds) {
            this.data = data;
            this.attackSounds = attackSounds;
        }

        public override void Depict() {
            ListenForCompletion(new DoubleDepictionFinishListener(
                        data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));
            PeakSoundPlayer peakSoundPlayer = new PeakSoundPlayer(GetAudio());
            peakSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);
            data.Attacker.Fighter.Depiction.AttackFailed ();
			data.Target.Fighter.Depiction.DefendAttack ();
        }

        /// <summary>
        /// With no held shield the result is always Miss. Because of the short-circuit,
        /// RollOneToN(4) is rolled only when a shield is held; a true roll still gives Miss,
        /// otherwise Block.
        /// </summary>
        private Audio.AudioEvent GetAudio() {
            if (data.Target.Inventory.Shield.HeldShield == null 
                    || Rng.RandomLocator.RandomGenerator.RollOneToN(4)) {
                return attackSounds.Miss;
            } else {
                return attackSounds.Block;
            }
        }
    }
}
