// Stand-in for the Small Basic runtime library: Text. Positions count from 1.
namespace Microsoft.SmallBasic.Library
{
    public static class Text
    {
        public static Primitive GetLength(Primitive text) => text.ToString().Length;

        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            string rest = GetSubTextToEnd(text, start).ToString();
            return rest.Substring(0, System.Math.Max(0, System.Math.Min(rest.Length, (int)length.Number)));
        }

        public static Primitive GetSubTextToEnd(Primitive text, Primitive start)
        {
            string whole = text.ToString();
            int from = (int)start.Number - 1;
            return from < 0 || from >= whole.Length ? "" : whole.Substring(from);
        }
    }
}
