using System.IO;
using System.Media;

namespace MoMo
{
    /// <summary>
    /// A sound read from a WAV stream.
    /// </summary>
    public class Sound
    {
        private SoundPlayer player;

        public Sound(Stream wav)
        {
            player = new SoundPlayer(wav);
        }

        public void Play()
        {
            player.Play();
        }
    }
}
