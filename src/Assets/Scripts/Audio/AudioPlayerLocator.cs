/*
 * Static holder for the current sound-effect and music players. The getters return null until
 * ProvideSfxPlayer or ProvideMusicPlayer is called, and a later call replaces the earlier player.
 */
namespace Vellezo.Dorvevan.Audio
{
    public static class AudioPlayerLocator
    {
        private static IAudioPlayer currentSfxPlayer;
        private static IAudioPlayer currentMusicPlayer;
        
        public static IAudioPlayer SfxPlayer
        {
            get => currentSfxPlayer;
        }

        public static IAudioPlayer MusicPlayer
        {
            get => currentMusicPlayer;
        }

        public static void ProvideSfxPlayer(IAudioPlayer sfxPlayer) => currentSfxPlayer = sfxPlayer;
        public static void ProvideMusicPlayer(IAudioPlayer musicPlayer) => currentMusicPlayer = musicPlayer;
    }
}
