/*
 * Plays a successful attack on both characters' depictions, tracks completion across both, and
 * plays a hit sound through a PeakSoundPlayer listening on the attacker's depiction.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors {
    public class AttackSuccessfulOutcomeDepictor : OutcomeDepictor {

        private AttackSuccessfulData data;
        private AttackEffectSet attackSounds;

        public AttackSuccessfulOutcomeDepictor(AttackSuccessfulData data, AttackEffectSet attackSounds) {
            this.data = data;
            this.attackSounds = attackSounds;
        }

        public override void Depict() {
            ListenForCompletion(new DoubleDepictionFinishListener(
                data.Attacker.Fighter.Depiction, data.Target.Fighter.Depiction));
            PeakSoundPlayer peakSoundPlayer = new PeakSoundPlayer(GetAudio());
            peakSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);
			// The argument is true when the armor was not bypassed.
			data.Attacker.Fighter.Depiction.AttackSuccessful (!data.ArmorBypassData.Bypassed);
			data.Target.Fighter.Depiction.DefendAttack ();
        }

		/// <summary>
		/// A bypass gives Hit. Otherwise ArmorHit, read only in that case, decides between the
		/// metal and non-metal armor sounds.
		/// </summary>
		private Audio.AudioEvent GetAudio() {
			if (data.ArmorBypassData.Bypassed) {
				return attackSounds.Hit;
			} else {
				return data.ArmorBypassData.ArmorHit.IsMetal ? attackSounds.MetalArmorHit : attackSounds.NonMetalArmorHit;
			}
		}
    }
}
