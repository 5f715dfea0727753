// Stand-in for the Small Basic runtime library: TextWindow. This program never shows a text
// window, so there is nothing to pause for.
namespace Microsoft.SmallBasic.Library
{
    public static class TextWindow
    {
        public static void PauseIfVisible()
        {
        }
    }
}
