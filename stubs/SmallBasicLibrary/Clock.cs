// Stand-in for the Small Basic runtime library: Clock, counting from the moment it is first used.
using System.Diagnostics;

namespace Microsoft.SmallBasic.Library
{
    public static class Clock
    {
        private static readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>Whole milliseconds from a fixed moment, so a difference is a time.</summary>
        public static Primitive ElapsedMilliseconds => watch.ElapsedMilliseconds;
    }
}
