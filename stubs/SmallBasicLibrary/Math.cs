// Stand-in for the Small Basic runtime library: Math. Angles are in radians.
using System;

namespace Microsoft.SmallBasic.Library
{
    public static class Math
    {
        private static readonly Random random = new Random();

        public static Primitive Pi => System.Math.PI;

        public static Primitive Sin(Primitive angle) => System.Math.Sin((double)angle.Number);

        public static Primitive Cos(Primitive angle) => System.Math.Cos((double)angle.Number);

        public static Primitive ArcTan(Primitive tangent) => System.Math.Atan((double)tangent.Number);

        public static Primitive GetRadians(Primitive degrees) => (double)degrees.Number * System.Math.PI / 180;

        public static Primitive SquareRoot(Primitive number) => System.Math.Sqrt((double)number.Number);

        public static Primitive Floor(Primitive number) => new Primitive(decimal.Floor(number.Number));

        /// <summary>The remainder keeps the dividend's sign: -90 and 360 give -90.</summary>
        public static Primitive Remainder(Primitive dividend, Primitive divisor) => new Primitive(dividend.Number % divisor.Number);

        /// <summary>A whole number from 1 to maxNumber.</summary>
        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Number + 1);
    }
}
