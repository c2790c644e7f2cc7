using System;
using System.Media;

namespace BRAVANIX
{
    /// <summary>
    /// Plays a .wav file (lib.LTM_SesCal).
    /// </summary>
    public class Sound
    {
        private SoundPlayer player;

        public Sound(string dosyaisim)
        {
            player = new SoundPlayer(dosyaisim);
        }

        public void Play()
        {
            player.Play();
        }
    }
}
