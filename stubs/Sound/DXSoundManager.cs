// Stands in for the sound device: there is no audio here, so playing a sound does nothing.
using Library;

namespace Client.Envir
{
    public static class DXSoundManager
    {
        public static void Play(SoundIndex index)
        {
        }
    }
}
