/*
 * Drives a flat XLineChart shown in a form through xUnit facts, in the same way as the 3D tests.
 * Each test adds series and calls StartDraw, then uses toolbar buttons, mouse downs and keys, and
 * checks extents, readouts, picked points and pixel colours. Serial builds the series for both
 * test classes, placing each y at an x equal to its index. Here the active series is drawn red
 * over the others, and every point maps straight to Px with no depth shift.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LineChart.Tests
{
    public class XLineChartTests : IDisposable
    {
        /// <summary>
        /// One chart per test instance, shown in a form that Dispose frees.
        /// </summary>
        readonly XLineChart chart = new XLineChart();
        readonly Form form;

        public XLineChartTests()
        {
            form = Ui.Show(chart);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Shared with the 3D tests. Values 1, 3, 2 become the points (0,1), (1,3), (2,2).
        /// </summary>
        internal static XSerials Serial(string name, Color color, params float[] ys)
        {
            XSerials s = new XSerials();
            s.Name = name;
            s.LineColor = color;
            s.PointsInput = ys.Select((y, i) => new PointF(i, y)).ToArray();
            return s;
        }

        /// <summary>
        /// Series are added in the given order, so the first becomes active after StartDraw.
        /// </summary>
        XSerials[] Plot(params XSerials[] serials)
        {
            foreach (XSerials s in serials)
                chart.Serials.Add(s);
            chart.StartDraw();
            return serials;
        }

        PointF Px(float x, float y)
        {
            return Ui.Px(chart, x, y);
        }

        [Fact]
        public void StartDrawFitsAllSeriesAndDrawsEachInItsColour()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2, 2), Serial("b", Color.Magenta, 2, 6, 4, 5));

            // X runs 0..3, so the extent is 3 with the origin at 1.5.
            Assert.Equal(3f, chart.m_XExtense);
            Assert.Equal(1.5f, chart.m_XOrigin);
            Ui.InView(chart, 0, 3);
            // Y data spans 1..6. The top is stretched to 6·1.5 = 9 and the bottom shrunk to 1/1.5
            // ≈ 0.667, giving an extent of about 8.33 centred near 4.83.
            Assert.Equal(6 * 1.5f - 1 / 1.5f, chart.m_YExtense, 4);
            Assert.Equal((6 * 1.5f + 1 / 1.5f) / 2, chart.m_YOrigin, 4);
            // The active series a is drawn red, at (1+3)/2 = 2 for x=0.5; b stays magenta at
            // (2+6)/2 = 4.
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Red));
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 4), Color.Magenta));
            chart.StartDraw();
            // A second StartDraw leaves exactly one menu item per series, each named after it.
            Assert.Equal(new[] { "a", "b" }, ((ToolStripDropDownButton)Ui.Button(chart, "活动序列")).DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Text));
        }

        [Fact]
        public void AOnePointSeriesDoesNotNarrowTheFitOfTheOthers()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2, 2), Serial("b", Color.Magenta, 5));
            // b's single point must not shrink the view below a's x range of 0..3.
            Ui.InView(chart, 0, 3);
        }

        [Fact]
        public void SeriesNamesAreDefaultedAndDrawnAtTheFirstOrLastPoint()
        {
            chart.ShowSerialsName = true;
            // Empty and null names are replaced with Serial plus the series' index.
            XSerials[] s = Plot(Serial("", Color.Lime, 5, 5, 5), Serial(null, Color.Magenta, 1, 1, 1));
            Assert.Equal("Serial0", s[0].Name);
            Assert.Equal("Serial1", s[1].Name);
            // By default the name is drawn just right of the first point, not left of the last.
            Assert.True(NameDrawn(Px(0, 5), Color.Lime));
            Assert.False(NameDrawn(new PointF(Px(2, 5).X - 80, Px(2, 5).Y), Color.Lime));

            // Moving names to the last point only shows after a redraw, here done by ZoomAll.
            chart.SerialsNameInLeft = false;
            chart.ZoomAll();
            Assert.False(NameDrawn(Px(0, 5), Color.Lime));
            Assert.True(NameDrawn(new PointF(Px(2, 5).X - 80, Px(2, 5).Y), Color.Lime));
        }

        /// <summary>
        /// Looks for the colour in a box of about 78 by 22 pixels, starting 1 pixel right of and 3
        /// pixels below the given corner.
        /// </summary>
        bool NameDrawn(PointF corner, Color color)
        {
            for (int x = (int)corner.X + 1; x < corner.X + 79; x++)
                for (int y = (int)corner.Y + 3; y < corner.Y + 25; y++)
                    if (Ui.Image(chart).GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void WithoutSeriesStartDrawDrawsNothing()
        {
            chart.StartDraw();

            Bitmap image = Ui.Image(chart);
            Assert.True(image == null || image.GetPixel(chart.XChartInset, image.Height / 2) == image.GetPixel(1, 1));
            Assert.False(Ui.Button(chart, "活动序列").Available);
        }

        [Fact]
        public void ChoosingTheActiveSeriesDrawsItRedAndLastAndMovesTheCursorToIt()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2), Serial("b", Color.Magenta, 2, 6, 4), Serial("c", Color.Yellow, 1, 2, 5));
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Ui.Button(chart, "活动序列");
            Assert.True(menu.Available);
            Assert.Equal(new[] { "a", "b", "c" }, menu.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Text));
            Assert.Equal(new[] { true, false, false }, menu.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            // a is active at first and drawn red.
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Red));

            menu.DropDownItems[2].PerformClick();

            Assert.Equal(new[] { false, false, true }, menu.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Lime));
            // With c active, a returns to lime and c is red: (1+2)/2 = 1.5 at x=0.5 and (2+5)/2 =
            // 3.5 at x=1.5.
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 1.5f), Color.Red));
            Assert.True(Ui.Shows(Ui.Image(chart), Px(1.5f, 3.5f), Color.Red));
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Px(1, 2).X, 100);
            // The cursor now reads c's point at x=1.
            Assert.Equal("X:1.00,Y:2.00", Ui.ReadOut(chart).Text);
            chart.StartDraw();
            // StartDraw resets the active series to the first and draws it red again.
            Assert.Equal(new[] { true, false, false }, menu.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Red));
        }

        [Fact]
        public void TheCursorStaysOnTheActiveSeriesWhenTheSeriesDifferInLength()
        {
            // Only b has points at x=3 and x=4.
            Plot(Serial("a", Color.Lime, 1, 3, 2), Serial("b", Color.Magenta, 2, 6, 4, 5, 3));
            Ui.Click(chart, "游标");
            Ui.Key(chart, Keys.Left);

            ToolStripDropDownButton menu = (ToolStripDropDownButton)Ui.Button(chart, "活动序列");
            menu.DropDownItems[1].PerformClick();
            Ui.Down(chart, MouseButtons.Left, Px(4, 0).X, 100);
            Ui.Down(chart, MouseButtons.Right, Px(1, 0).X, 100);
            // Deltas are second cursor minus first: (1,6) minus (4,3) gives -3 and 3.
            Assert.Equal("X:4.00,Y:3.00  (ΔX:-3.00,ΔY:3.00)", Ui.ReadOut(chart).Text);
            menu.DropDownItems[0].PerformClick();
            Assert.False(Ui.ReadOut(chart).Visible);
            Ui.Key(chart, Keys.Left);
            // Back on a, Left lands on a's first point rather than on an index past a's end.
            Assert.Equal("X:0.00,Y:1.00", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void OneSeriesHidesTheSeriesMenu()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2));
            // With one series the menu is hidden, and the series keeps its own colour instead of
            // red.
            Assert.False(Ui.Button(chart, "活动序列").Available);
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Lime));
        }

        [Fact]
        public void ZoomButtonsWindowZoomAndPanChangeTheView()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2, 2, 4), Serial("b", Color.Magenta, 2, 6, 4, 5, 3));
            float x = chart.m_XExtense, y = chart.m_YExtense;
            Ui.Click(chart, "放大");
            // The zoom-in button divides both extents by 1.2.
            Assert.Equal(x / 1.2f, chart.m_XExtense, 3);
            Assert.Equal(y / 1.2f, chart.m_YExtense, 3);
            Ui.Click(chart, "X轴缩小");
            Ui.Click(chart, "Y轴缩小");
            Ui.Click(chart, "缩小");
            // X out and Y out each multiply one axis by 1.2 and zoom out multiplies both, so each
            // extent ends at 1.2 times its start.
            Assert.Equal(x * 1.2f, chart.m_XExtense, 3);
            Assert.Equal(y * 1.2f, chart.m_YExtense, 3);
            Ui.Click(chart, "X轴放大");
            Ui.Click(chart, "Y轴放大");
            Ui.Click(chart, "适合窗口");
            // Fit window returns the exact starting extents.
            Assert.Equal(x, chart.m_XExtense);
            Assert.Equal(y, chart.m_YExtense);

            Ui.Click(chart, "窗口缩放");
            Ui.Drag(chart, Px(1, 2), Px(3, 4));
            Assert.True(Ui.Released(chart));
            // Dragging from data (1,2) to (3,4) gives a 2 by 2 view centred on y = 3.
            Assert.Equal(2f, chart.m_XExtense, 1);
            Assert.Equal(2f, chart.m_YExtense, 1);
            Assert.Equal(3f, chart.m_YOrigin, 1);

            Ui.Click(chart, "平移");
            float origin = chart.m_XOrigin;
            // Data units per X pixel; dragging 50 pixels left must raise the X origin by 50 of
            // them.
            float per = chart.m_XExtense / (Ui.Pic(chart).Width - 2 * chart.XChartInset);
            Ui.Drag(chart, new PointF(300, 200), new PointF(250, 200));
            Assert.Equal(origin + 50 * per, chart.m_XOrigin, 3);
        }

        [Fact]
        public void CursorsKeysAndTheExtraMarkWorkOnTheActiveSeries()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2, 2, 4), Serial("b", Color.Magenta, 2, 6, 4, 5, 3));
            Ui.Click(chart, "游标");

            Ui.Down(chart, MouseButtons.Left, Px(1, 0).X, 100);
            // a is 1,3,2,2,4, so x=1 reads y=3.
            Assert.Equal("X:1.00,Y:3.00", Ui.ReadOut(chart).Text);
            Label mark = Ui.Marks(chart).Single();
            Assert.True(mark.Visible);
            // With the cursor at x=1 the mark sits 5 pixels left of x=2. After Right to x=2 it
            // moves to 5 pixels left of x=4, and after another Right to x=3 it is hidden.
            Ui.Near((int)Px(2, 4).X - 5, mark.Left);
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:2.00,Y:2.00", Ui.ReadOut(chart).Text);
            Ui.Near((int)Px(4, 4).X - 5, mark.Left);
            Ui.Key(chart, Keys.Right);
            Assert.False(mark.Visible);
            Assert.Equal("X: 3.00  Y: 2.00 ", chart.CurrentString);

            Ui.Down(chart, MouseButtons.Right, Px(4, 0).X, 100);
            // Second cursor at (4,4): ΔX = 4-3 = 1 and ΔY = 4-2 = 2.
            Assert.Equal("X:3.00,Y:2.00  (ΔX:1.00,ΔY:2.00)", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void HotPointsArePickedOnTheActiveSeries()
        {
            chart.EnablePickPoints = true;
            XSerials[] s = Plot(Serial("a", Color.Lime, 1, 3, 2), Serial("b", Color.Magenta, 2, 6, 4));
            Ui.Click(chart, "热点选择");

            Ui.Down(chart, MouseButtons.Left, Px(1, 3).X, Px(1, 3).Y);
            // Clicking a's point (1,3) picks a[1] and paints it red.
            Assert.Equal(new object[] { s[0].PointsInput[1] }, chart.PickPoints.ToArray());
            Assert.True(Ui.Shows(Ui.Image(chart), Px(1, 3), Color.Red));
            Ui.Down(chart, MouseButtons.Left, Px(1, 6).X, Px(1, 6).Y);
            // A click on b's point (1,6) adds nothing, since b is not the active series.
            Assert.Single(chart.PickPoints);
            Ui.Down(chart, MouseButtons.Left, Px(1, 3).X + 2, Px(1, 3).Y);
            // A click 2 pixels right of the picked point leaves no points picked.
            Assert.Empty(chart.PickPoints);
        }

        [Fact]
        public void DateAxesReadTheDatesOfTheActiveSeries()
        {
            XSerials a = Serial("a", Color.Lime, 1, 3, 2), b = Serial("b", Color.Magenta, 2, 6, 4);
            DateTime day = new DateTime(2024, 3, 1);
            a.XDoubleDate = new[] { 0, 1, 2 }.Select(i => chart.DateTimeToDouble(day.AddDays(i))).ToArray();
            b.XDoubleDate = new[] { 0, 1, 2 }.Select(i => chart.DateTimeToDouble(day.AddDays(10 + i))).ToArray();
            // Both series share Y dates one hour apart, so Y reads as a time of day by index.
            a.YDoubleDate = b.YDoubleDate = new[] { 0, 1, 2 }.Select(i => chart.DateTimeToDouble(day.AddHours(i))).ToArray();
            chart.XAxisValueType = chart.YAxisValueType = AxisValueType.DateTime;
            chart.XFormatString = "MM-dd";
            chart.YFormatString = "HH:mm";
            Plot(a, b);
            Ui.Click(chart, "游标");

            Ui.Down(chart, MouseButtons.Left, Px(1, 0).X, 100);
            // At x=1 on a, X shows a's date at index 1 and Y shows the hour at index 1, formatted
            // as 01:00.
            Assert.Equal("X:03-02,Y:01:00", Ui.ReadOut(chart).Text);
            ((ToolStripDropDownButton)Ui.Button(chart, "活动序列")).DropDownItems[1].PerformClick();
            Ui.Down(chart, MouseButtons.Left, Px(2, 0).X, 100);
            // Once b is active, index 2 reads b's date, ten days later than a's at the same index,
            // together with the hour at index 2.
            Assert.Equal("X:03-13,Y:02:00", Ui.ReadOut(chart).Text);
            Ui.Down(chart, MouseButtons.Right, Px(0, 0).X, 100);
            // Second cursor at index 0: ΔX is minus two days and ΔY is minus two hours, both
            // written as time spans.
            Assert.Equal("X:03-13,Y:02:00  (ΔX:-2.00:00:00,ΔY:-02:00:00)", Ui.ReadOut(chart).Text);
            // The double form is checked to six decimals and the float form only to two, since a
            // float keeps fewer significant digits at this size.
            Assert.Equal(86490.7, chart.DateTimeToDouble(new DateTime(2008, 1, 2, 0, 1, 30, 700)), 6);
            Assert.Equal(86490.7f, chart.DateTimeToFloat(new DateTime(2008, 1, 2, 0, 1, 30, 700)), 2);
        }

        [Fact]
        public void RedrawsAndStartDrawDisposeTheDrawingObjectsTheyReplace()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2), Serial("b", Color.Magenta, 2, 6, 4));
            Ui.DisposesWhatItReplaces(chart, "m_RegionClip m_RegionAll m_ReversedTransMatrix m_LinePen m_PenCursor m_BrCursor m_BrPickPointsOff",
                "m_BrBack m_TransMatrix m_PenCursorErase m_AxisPen m_GridLinePen m_XAxisBrush m_YAxisBrush m_AxisFont m_TitleFont m_TitleBrush");
        }

        [Fact]
        public void PrintImagesCopyTheChartOrDrawItBlackOnWhite()
        {
            Plot(Serial("a", Color.Lime, 1, 3, 2), Serial("b", Color.Magenta, 2, 6, 4));
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Right, Px(1, 0).X, 100);
            Label v2 = Ui.Child(chart, "lbl_CursorV2");

            Bitmap copy = (Bitmap)chart.GeneratePrintImage();
            // The print copy keeps the second cursor's orchid line at the x of its label.
            Assert.Equal(Color.Orchid.ToArgb(), copy.GetPixel(v2.Left, 200).ToArgb());

            Ui.Print(chart, Px(2, 0).X);
        }

        [Fact]
        public void ShowToolBarFalseHidesTheToolbar()
        {
            ToolStrip strip = chart.Controls.OfType<ToolStrip>().Single();
            // The toolbar is visible by default.
            Assert.True(strip.Visible);
            chart.ShowToolBar = false;
            Assert.False(strip.Visible);
        }
    }
}
