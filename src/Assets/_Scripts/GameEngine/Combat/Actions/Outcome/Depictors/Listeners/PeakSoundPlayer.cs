/*
 * Plays one audio event through the SFX player the first time a depiction reaches its animation
 * peak, then stops listening.
 */
using System;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Combat.Depictions;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners
{
    public class PeakSoundPlayer
    {
        ICombatDepiction depiction;

        AudioEvent audioToPlay;

        public PeakSoundPlayer(AudioEvent audioToPlay)
        {
            this.audioToPlay = audioToPlay;
        }

        public void StartListening(ICombatDepiction depiction)
        {
            // Stored so the peak handler can unsubscribe from the same depiction it was attached
            // to.
            this.depiction = depiction;
            depiction.AnimationPeak += this.Depiction_AnimationPeak;
        }

        private void Depiction_AnimationPeak(object sender, EventArgs e)
        {
            depiction.AnimationPeak -= this.Depiction_AnimationPeak;
            AudioPlayerLocator.SfxPlayer.Play(audioToPlay);
        }
    }
}
