using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LineChart.Tests
{
    /// <summary>
    /// Reaches a chart as a user does: shows it on a form, clicks its toolbar, sends mouse and keys to it.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The default size matters, because fixed pixels such as (300,200) and (700,100) must lie
        /// inside the plot.
        /// </summary>
        public static Form Show(Control control, int width = 900, int height = 453)
        {
            Form form = new Form();
            form.ClientSize = new Size(width, height);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            // Lets the form create handles and lay out, so the picture box has its final size
            // before any pixels are computed.
            Application.DoEvents();
            return form;
        }

        public static ToolStripItem Button(Control chart, string text)
        {
            ToolStrip strip = chart.Controls.OfType<ToolStrip>().Single();
            // Buttons are found by their text. Single throws if the text is missing or appears
            // twice.
            return strip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        public static void Click(Control chart, string text)
        {
            Button(chart, text).PerformClick();
            // Lets the repaint queued by the click run before anything is asserted.
            Application.DoEvents();
        }

        public static PictureBox Pic(Control chart)
        {
            return (PictureBox)chart.Controls["pic"];
        }

        public static Label ReadOut(Control chart)
        {
            return Pic(chart).Controls.OfType<TransPLabel>().Single();
        }

        public static Label Child(Control chart, string name)
        {
            return (Label)chart.Controls[name];
        }

        /// <summary>
        /// The horizontal bars of the extra cursor marks, in the order of CursorCount.
        /// </summary>
        public static Label[] Marks(Control chart)
        {
            // Relies on every other label of the chart either having a name or being taller than
            // wide.
            return chart.Controls.OfType<Label>().Where(l => l.Name == "" && l.Width > l.Height).Reverse().ToArray();
        }

        static void Raise(Control target, string method, EventArgs e)
        {
            // The protected handler is called by reflection, so the event runs at once, without a
            // real pointer or focus.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        public static void Down(Control chart, MouseButtons button, float x, float y)
        {
            Raise(Pic(chart), "OnMouseDown", new MouseEventArgs(button, 1, (int)Math.Round(x), (int)Math.Round(y), 0));
        }

        public static void Move(Control chart, MouseButtons button, float x, float y)
        {
            Raise(Pic(chart), "OnMouseMove", new MouseEventArgs(button, 0, (int)Math.Round(x), (int)Math.Round(y), 0));
        }

        public static void Up(Control chart, MouseButtons button, float x, float y)
        {
            Raise(Pic(chart), "OnMouseUp", new MouseEventArgs(button, 1, (int)Math.Round(x), (int)Math.Round(y), 0));
        }

        public static void Drag(Control chart, PointF from, PointF to)
        {
            // Only one Move between Down and Up, so the chart must act on the Up position.
            Down(chart, MouseButtons.Left, from.X, from.Y);
            Move(chart, MouseButtons.Left, to.X, to.Y);
            Up(chart, MouseButtons.Left, to.X, to.Y);
        }

        /// <summary>
        /// Whether the Graphics that the chart drew its zoom window with has been disposed.
        /// </summary>
        public static bool Released(Control chart)
        {
            return Disposed(Held(chart, "m_GPic")[0]);
        }

        /// <summary>
        /// The objects a control holds in the named fields, names separated by spaces.
        /// </summary>
        public static object[] Held(Control control, string fields)
        {
            // The field is looked up on the runtime type only. A private field of a base class is
            // not found and fails with a null reference.
            return fields.Split(' ').Select(f => control.GetType().GetField(f, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(control)).ToArray();
        }

        /// <summary>
        /// Whether a GDI+ object (graphics, pen, brush, region, matrix, string format, font) is disposed: its native handles are cleared.
        /// </summary>
        public static bool Disposed(object gdiObject)
        {
            // Walks the base classes, because the native handle may be declared on a parent type.
            // An object with no IntPtr fields at all counts as disposed.
            for (Type t = gdiObject.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(IntPtr) && (IntPtr)f.GetValue(gdiObject) != IntPtr.Zero)
                        return false;
            return true;
        }

        /// <summary>
        /// Asserts that a redraw disposes what the chart held in the fields named by drawn, and StartDraw what it held in those named by started.
        /// </summary>
        public static void DisposesWhatItReplaces(dynamic chart, string drawn, string started)
        {
            // The objects are read before the redraw, so it is the old instances that are checked.
            object[] drawnObjects = Held(chart, drawn);
            object[] startedObjects = Held(chart, started);

            Click(chart, "放大");
            Assert.All(drawnObjects, o => Assert.True(Disposed(o)));
            // A plain redraw must leave the StartDraw-only objects alive.
            Assert.All(startedObjects, o => Assert.False(Disposed(o)));
            chart.StartDraw();
            Assert.All(startedObjects, o => Assert.True(Disposed(o)));
        }

        public static void Key(Control chart, Keys key)
        {
            // Keys go to the chart itself, not to its picture box.
            Raise(chart, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Pixel of a data point on a chart's picture box, from the view the chart exposes.
        /// </summary>
        public static PointF Px(dynamic chart, float x, float y)
        {
            PictureBox pic = Pic(chart);
            int width = pic.Width - 2 * chart.XChartInset;
            int height = pic.Height - 2 * chart.YChartInset;
            float left = chart.m_XOrigin - chart.m_XExtense / 2;
            float bottom = chart.m_YOrigin - chart.m_YExtense / 2;
            // Worked: for a view 0..4 over an 800 px plot, x = 1 lands at the inset plus 200. Y is
            // flipped, so larger values sit higher.
            return new PointF(chart.XChartInset + (x - left) * width / chart.m_XExtense,
                chart.YChartInset + height - (y - bottom) * height / chart.m_YExtense);
        }

        /// <summary>
        /// Asserts that the first and the last X of the data lie inside the chart's fitted view.
        /// </summary>
        public static void InView(dynamic chart, float first, float last)
        {
            float left = chart.m_XOrigin - chart.m_XExtense / 2, right = chart.m_XOrigin + chart.m_XExtense / 2;
            Assert.InRange(first, left, right);
            Assert.InRange(last, left, right);
        }

        /// <summary>
        /// Asserts a pixel position within one pixel of rounding.
        /// </summary>
        public static void Near(float expected, float actual)
        {
            // 1.5 px covers the (int) truncation callers apply plus the chart's own rounding.
            Assert.InRange(actual, expected - 1.5f, expected + 1.5f);
        }

        /// <summary>
        /// Whether a colour is painted at a point, within one pixel of rounding.
        /// </summary>
        public static bool Shows(Image image, PointF at, Color color)
        {
            Bitmap bitmap = (Bitmap)image;
            // Scans the 3 × 3 square around the point.
            for (int x = (int)at.X - 1; x <= (int)at.X + 1; x++)
                for (int y = (int)at.Y - 1; y <= (int)at.Y + 1; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        /// <summary>
        /// Prints a chart at 400 x 300, checks its black frame on white, then that a cursor click at cursorX
        /// lands there again, in the chart's own view.
        /// </summary>
        public static Bitmap Print(dynamic chart, float cursorX)
        {
            Bitmap print = (Bitmap)chart.GeneratePrintImage(400, 300);
            Assert.Equal(new Size(400, 300), print.Size);
            // (20,20) lies in the white margin, and (40,150) lies on the left edge of the black
            // frame.
            Assert.Equal(Color.White.ToArgb(), print.GetPixel(20, 20).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), print.GetPixel(40, 150).ToArgb());

            // Clicking after printing checks that printing left the chart's own view unchanged.
            Down(chart, MouseButtons.Left, cursorX, 100);
            Near((int)cursorX, Child(chart, "lbl_CursorV").Left);
            return print;
        }

        public static Bitmap Image(Control chart)
        {
            return (Bitmap)Pic(chart).Image;
        }
    }
}
