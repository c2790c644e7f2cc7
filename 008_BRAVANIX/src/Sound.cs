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

        // Mono plays on a thread of its own, where a missing file would end the program: it is
        // reported here, to the caller (LTM_SesCal answers false).
        public void Play()
        {
            if (!System.IO.File.Exists(player.SoundLocation)) throw new System.IO.FileNotFoundException(player.SoundLocation);
            player.Play();
        }
    }
}
