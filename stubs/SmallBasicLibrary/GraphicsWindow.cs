// Stand-in for the Small Basic runtime library: the graphics window, a Windows Forms window with a
// 640 by 480 client area on a UI thread of its own. Drawing goes to one layer kept in a bitmap,
// which GetPixel reads; the turtle and the shapes are painted over it.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class GraphicsWindow
    {
        internal const int ClientWidth = 640;
        internal const int ClientHeight = 480;
        private static readonly Bitmap layer = new Bitmap(ClientWidth, ClientHeight);
        private static readonly object opening = new object();
        private static Window window;
        private static Thread uiThread;
        private static SmallBasicCallback keyDown;
        private static string title = "";

        public static Primitive BackgroundColor { get; set; } = "White";

        /// <summary>
        /// BrushColor, PenColor, PenWidth and FontSize start as the empty value in this stub, while
        /// Small Basic gives each of them a default before the program sets it.
        /// </summary>
        public static Primitive BrushColor { get; set; }

        public static Primitive PenColor { get; set; }

        public static Primitive PenWidth { get; set; }

        public static Primitive FontSize { get; set; }

        public static Primitive LastKey { get; private set; }

        /// <summary>
        /// Width can only be read in this stub; Small Basic also lets a program set it.
        /// </summary>
        public static Primitive Width
        {
            get
            {
                Open();
                return window.ClientSize.Width;
            }
        }

        public static Primitive Title
        {
            get => title;
            set
            {
                Open();
                title = value.ToString();
                window.BeginInvoke(new Action(() => window.Text = title));
            }
        }

        /// <summary>Holds one handler: adding one replaces the one before.</summary>
        public static event SmallBasicCallback KeyDown
        {
            add => keyDown = value;
            remove => keyDown = null;
        }

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw(graphics => graphics.FillRectangle(Brush(), F(x), F(y), F(width), F(height)));

        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw(graphics => graphics.DrawRectangle(Pen(), F(x), F(y), F(width), F(height)));

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Draw(graphics => graphics.DrawLine(Pen(), F(x1), F(y1), F(x2), F(y2)));

        public static void FillTriangle(Primitive x1, Primitive y1, Primitive x2, Primitive y2, Primitive x3, Primitive y3) =>
            Draw(graphics => graphics.FillPolygon(Brush(), Points(x1, y1, x2, y2, x3, y3)));

        public static void DrawTriangle(Primitive x1, Primitive y1, Primitive x2, Primitive y2, Primitive x3, Primitive y3) =>
            Draw(graphics => graphics.DrawPolygon(Pen(), Points(x1, y1, x2, y2, x3, y3)));

        public static void FillEllipse(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw(graphics => graphics.FillEllipse(Brush(), F(x), F(y), F(width), F(height)));

        public static void DrawText(Primitive x, Primitive y, Primitive text) =>
            Draw(graphics => graphics.DrawString(text.ToString(),
                new Font(FontFamily.GenericSansSerif, F(FontSize), GraphicsUnit.Pixel), Brush(), F(x), F(y)));

        /// <summary>The drawing layer's colour at (x, y), as "#RRGGBB".</summary>
        public static Primitive GetPixel(Primitive x, Primitive y)
        {
            lock (layer)
            {
                Color color = layer.GetPixel((int)x.Number, (int)y.Number);
                return GetColorFromRGB(color.R, color.G, color.B);
            }
        }

        public static Primitive GetColorFromRGB(Primitive red, Primitive green, Primitive blue) =>
            string.Format("#{0:X2}{1:X2}{2:X2}", (int)red.Number, (int)green.Number, (int)blue.Number);

        /// <summary>Waits until the player closes the window.</summary>
        internal static void WaitUntilClosed() => uiThread?.Join();

        private static float F(Primitive value) => (float)value.Number;

        private static PointF[] Points(Primitive x1, Primitive y1, Primitive x2, Primitive y2, Primitive x3, Primitive y3) =>
            new[] { new PointF(F(x1), F(y1)), new PointF(F(x2), F(y2)), new PointF(F(x3), F(y3)) };

        private static Brush Brush() => new SolidBrush(ColorTranslator.FromHtml(BrushColor.ToString()));

        private static Pen Pen() => new Pen(ColorTranslator.FromHtml(PenColor.ToString()), F(PenWidth));

        private static void Draw(Action<Graphics> paint)
        {
            Open();
            lock (layer)
            {
                using (Graphics graphics = Graphics.FromImage(layer))
                {
                    paint(graphics);
                }
            }
        }

        /// <summary>Opens the window on first use and returns once it can take calls.</summary>
        private static void Open()
        {
            lock (opening)
            {
                if (window != null)
                {
                    return;
                }
                var ready = new ManualResetEvent(false);
                uiThread = new Thread(() =>
                {
                    window = new Window();
                    window.Shown += (sender, e) => ready.Set();
                    Application.Run(window);
                }) { IsBackground = true };
                uiThread.Start();
                ready.WaitOne();
            }
        }

        private sealed class Window : Form
        {
            public Window()
            {
                ClientSize = new Size(ClientWidth, ClientHeight);
                FormBorderStyle = FormBorderStyle.FixedSingle;
                MaximizeBox = false;
                DoubleBuffered = true;
                var repaint = new System.Windows.Forms.Timer { Interval = 25, Enabled = true };
                repaint.Tick += (sender, e) => Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(ColorTranslator.FromHtml(BackgroundColor.ToString()));
                lock (layer)
                {
                    e.Graphics.DrawImageUnscaled(layer, 0, 0);
                }
                Shapes.Paint(e.Graphics);
                Turtle.Paint(e.Graphics);
            }

            /// <summary>Runs the handler off the UI thread, so the window keeps painting meanwhile.</summary>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                LastKey = e.KeyCode.ToString();
                SmallBasicCallback handler = keyDown;
                if (handler != null)
                {
                    ThreadPool.QueueUserWorkItem(state => handler());
                }
            }

            /// <summary>Closing the window ends the program, whose main loop never ends by itself.</summary>
            protected override void OnFormClosed(FormClosedEventArgs e) => Environment.Exit(0);
        }
    }
}
