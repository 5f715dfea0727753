// Stand-in for the Small Basic runtime library: Program.
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Program
    {
        public static void Delay(Primitive milliseconds) => Thread.Sleep((int)milliseconds.Number);
    }
}
