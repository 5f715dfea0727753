// Stand-in for the Small Basic runtime library: the turtle, a triangle painted over the drawing
// layer of the graphics window. It starts at the window's centre facing up; 0 is up and angles
// run clockwise. Angle is the exact sum of the turns.
using System.Drawing;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Turtle
    {
        private static double x = GraphicsWindow.ClientWidth / 2, y = GraphicsWindow.ClientHeight / 2;
        private static Primitive angle = 0;
        private static bool visible;
        private static bool penDown = true;

        public static Primitive X => x;

        public static Primitive Y => y;

        public static Primitive Angle => angle;

        /// <summary>10 moves at once; lower values show a move in steps, more slowly.</summary>
        public static Primitive Speed { get; set; }

        public static void Show() => visible = true;

        public static void PenUp() => penDown = false;

        public static void Turn(Primitive degrees) => angle += degrees;

        public static void TurnRight() => Turn(90);

        public static void TurnLeft() => Turn(-90);

        public static void Move(Primitive distance)
        {
            double radians = (double)(angle.Number % 360) * System.Math.PI / 180;
            WalkTo(x + (double)distance.Number * System.Math.Sin(radians), y - (double)distance.Number * System.Math.Cos(radians));
        }

        /// <summary>Turns to face the point, the shorter way round, then moves there.</summary>
        public static void MoveTo(Primitive toX, Primitive toY)
        {
            double dx = (double)toX.Number - x, dy = (double)toY.Number - y;
            if (dx == 0 && dy == 0)
            {
                return;
            }
            double heading = System.Math.Atan2(dx, -dy) * 180 / System.Math.PI;
            Turn(((heading - (double)angle.Number) % 360 + 540) % 360 - 180);
            WalkTo((double)toX.Number, (double)toY.Number);
        }

        internal static void Paint(Graphics graphics)
        {
            if (!visible)
            {
                return;
            }
            graphics.TranslateTransform((float)x, (float)y);
            graphics.RotateTransform((float)angle.Number);
            graphics.FillPolygon(Brushes.DarkGreen, new[] { new PointF(0, -9), new PointF(7, 7), new PointF(-7, 7) });
            graphics.ResetTransform();
        }

        private static void WalkTo(double toX, double toY)
        {
            double fromX = x, fromY = y;
            int steps = Speed.Number < 10 ? (int)System.Math.Ceiling(System.Math.Sqrt((toX - x) * (toX - x) + (toY - y) * (toY - y)) / 10) : 1;
            for (int step = 1; step < steps; step++)
            {
                x = fromX + (toX - fromX) * step / steps;
                y = fromY + (toY - fromY) * step / steps;
                Thread.Sleep((int)(10 - Speed.Number) * 10);
            }
            x = toX;
            y = toY;
            if (penDown)
            {
                GraphicsWindow.DrawLine(fromX, fromY, x, y);
            }
        }
    }
}
