// Stand-in for the Small Basic runtime library: shapes painted over the drawing layer of the
// graphics window. An image's art is not loaded: each image is a plain 16 by 16 placeholder square.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.SmallBasic.Library
{
    public static class Shapes
    {
        private const float Size = 16;
        private static readonly Dictionary<string, Shape> shapes = new Dictionary<string, Shape>();

        /// <summary>Adds a placeholder square for the image at imageName and returns the shape's name.</summary>
        public static Primitive AddImage(Primitive imageName)
        {
            lock (shapes)
            {
                string name = "Image" + (shapes.Count + 1);
                shapes[name] = new Shape();
                return name;
            }
        }

        /// <summary>Shapes show from the moment they are added, so there is nothing left to do.</summary>
        public static void ShowShape(Primitive shapeName)
        {
        }

        public static void Rotate(Primitive shapeName, Primitive angle)
        {
            lock (shapes)
            {
                shapes[shapeName.ToString()].Angle = (float)angle.Number;
            }
        }

        /// <summary>Moves the shape's top-left corner to (x, y) over duration ms, without waiting.</summary>
        public static void Animate(Primitive shapeName, Primitive x, Primitive y, Primitive duration)
        {
            lock (shapes)
            {
                Shape shape = shapes[shapeName.ToString()];
                shape.From = shape.Corner;
                shape.To = new PointF((float)x.Number, (float)y.Number);
                shape.Start = DateTime.Now;
                shape.Duration = (double)duration.Number;
            }
        }

        internal static void Paint(Graphics graphics)
        {
            lock (shapes)
            {
                foreach (Shape shape in shapes.Values)
                {
                    PointF corner = shape.Corner;
                    graphics.TranslateTransform(corner.X + Size / 2, corner.Y + Size / 2);
                    graphics.RotateTransform(shape.Angle);
                    graphics.FillRectangle(Brushes.SteelBlue, -Size / 2, -Size / 2, Size, Size);
                    graphics.ResetTransform();
                }
            }
        }

        private sealed class Shape
        {
            public PointF From, To;
            public DateTime Start;
            public double Duration;
            public float Angle;

            public PointF Corner
            {
                get
                {
                    double done = Duration <= 0 ? 1 : System.Math.Min(1, (DateTime.Now - Start).TotalMilliseconds / Duration);
                    return new PointF((float)(From.X + (To.X - From.X) * done), (float)(From.Y + (To.Y - From.Y) * done));
                }
            }
        }
    }
}
