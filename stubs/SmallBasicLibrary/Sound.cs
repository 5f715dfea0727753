// Stand-in for the Small Basic runtime library: a silent stand-in for the sound device. Nothing
// is played; each call returns at once.
namespace Microsoft.SmallBasic.Library
{
    public static class Sound
    {
        public static void PlayMusic(Primitive notes)
        {
        }

        public static void PlayBellRing()
        {
        }
    }
}
