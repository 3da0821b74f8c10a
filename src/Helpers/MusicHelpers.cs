/*
 * Sets up a looping background track at low volume and lets callers pause or resume it.
 */
using WaveEngine.Common.Media;
using WaveEngine.Framework.Services;

namespace Last_Move.Helpers
{
    class MusicHelpers
    {
        public static void InitializeMusic()
        {
            MusicInfo music = new MusicInfo("Content/Assets/Sounds/Soundtrack/SoundtrackCombined.mp3");

            WaveServices.MusicPlayer.IsRepeat = true;
            WaveServices.MusicPlayer.Volume = 0.2f;

            // Play followed by Pause loads the track but keeps it silent until ResumeMusic is
            // called.
            WaveServices.MusicPlayer.Play(music);
            WaveServices.MusicPlayer.Pause();
        }


        public static void ResumeMusic()
        {
            WaveServices.MusicPlayer.Resume();
        }

        public static void PauseMusic()
        {
            WaveServices.MusicPlayer.Pause();

        }
    }
}
