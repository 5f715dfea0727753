// Stand-in for the Small Basic runtime library: the calls that begin and end a compiled program.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() => Application.EnableVisualStyles();

        /// <summary>Returns once the graphics window is closed.</summary>
        public static void EndProgram() => GraphicsWindow.WaitUntilClosed();
    }
}
