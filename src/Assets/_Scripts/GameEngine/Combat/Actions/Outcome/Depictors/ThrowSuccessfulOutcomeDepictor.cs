/*
 * Depicts a successful throw. The attacker plays ThrowSuccessful while the target defends,
 * completion waits for both animations, and a hit sound chosen from the armor-bypass data plays at
 * the attacker's peak.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class ThrowSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        ThrowSuccessfulData data;

        ThrowEffectSet throwSounds;

        public ThrowSuccessfulOutcomeDepictor(ThrowSuccessfulData data, ThrowEffectSet throwSounds)
        {
            this.data = data;
            this.throwSounds = throwSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Attacker.Fighter.Depiction,
                                                                  data.Target.Fighter.Depiction));

            PeakSoundPlayer pSoundPlayer = new PeakSoundPlayer(GetAudio());
            pSoundPlayer.StartListening(data.Attacker.Fighter.Depiction);

            // The first argument is true when armor was not bypassed, the inverse of Bypassed; the
            // critical-hit flag is passed through unchanged.
            data.Attacker.Fighter.Depiction.ThrowSuccessful(!data.ArmorBypassData.Bypassed, data.CriticalHit);
            data.Target.Fighter.Depiction.DefendAttack();
        }

        /// <summary>
        /// Bypassed armor gives Hit. Otherwise the armor that was hit decides: IsMetal true gives
        /// MetalArmorHit, and false gives NonMetalArmorHit.
        /// </summary>
        private Audio.AudioEvent GetAudio()
        {
            if (data.ArmorBypassData.Bypassed)
            {
                return throwSounds.Hit;
            }

            return data.ArmorBypassData.ArmorHit.IsMetal ? throwSounds.MetalArmorHit : throwSounds.NonMetalArmorHit;
        }
    }
}
