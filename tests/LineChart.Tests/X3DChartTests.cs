/*
 * Drives an X3DChart shown in a form through xUnit facts. Each test adds series built by
 * XLineChartTests.Serial and calls StartDraw. It then works the toolbar, mouse downs and keys, and
 * checks extents, readout text, picked points and pixel colours. Series after the first are drawn
 * shifted along a slanted depth axis, so the Deep helper turns a data point into the pixel it
 * should land on for series i of n. The expected extents include the depth's sine and cosine
 * terms. The form is disposed after each test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LineChart.Tests
{
    public class X3DChartTests : IDisposable
    {
        /// <summary>
        /// Angle in radians. Its cosine and sine give the horizontal and vertical shares of the
        /// depth shift in Deep and in the expected extents of the first test.
        /// </summary>
        const double Angle = 1.099557410031076;
        /// <summary>
        /// A new chart for each test, since xUnit builds one instance of the class per fact.
        /// </summary>
        readonly X3DChart chart = new X3DChart();
        readonly Form form;

        public X3DChartTests()
        {
            form = Ui.Show(chart);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Adds the series in the given order, so the first one is the active series after
        /// StartDraw. Returns them so tests can compare picked points with their PointsInput.
        /// </summary>
        XSerials[] Plot(params XSerials[] serials)
        {
            foreach (XSerials s in serials)
                chart.Serials.Add(s);
            chart.StartDraw();
            return serials;
        }

        XSerials[] PlotTwo()
        {
            // Series a is (0,1),(1,3),(2,2) and series b is (0,2),(1,6),(2,4); b sits one depth
            // step back.
            return Plot(XLineChartTests.Serial("a", Color.Lime, 1, 3, 2), XLineChartTests.Serial("b", Color.Magenta, 2, 6, 4));
        }

        PointF Px(float x, float y)
        {
            return Ui.Px(chart, x, y);
        }

        /// <summary>
        /// Pixel of a point of series i of n, moved along the depth axis.
        /// </summary>
        PointF Deep(float x, float y, int i, int n)
        {
            // Plot height in pixels; the full depth axis is that long and series i of n moves
            // i/(2n) of it. For i=1, n=2 that is a quarter of the length: cos(Angle) of it to the
            // right and sin(Angle) of it upward, since pixel y grows downward.
            float length = Ui.Pic(chart).Height - 2 * chart.YChartInset;
            PointF p = Px(x, y);
            return new PointF(p.X + i * length * (float)Math.Cos(Angle) / (2 * n), p.Y - i * length * (float)Math.Sin(Angle) / (2 * n));
        }

        ToolStripDropDownButton SerialsMenu()
        {
            // The drop-down whose items list the series and mark the active one with Checked.
            return (ToolStripDropDownButton)Ui.Button(chart, "活动序列");
        }

        [Fact]
        public void StartDrawFitsTheDepthAndStaggersTheSeries()
        {
            chart.ShowSerialsName = true;
            PlotTwo();
            float sin = (float)Math.Sin(Angle), cos = (float)Math.Cos(Angle);

            // X data runs 0..2 and the depth adds cos(Angle) units, so the extent is that sum
            // rounded up to a whole number and the origin sits at the middle of the sum.
            Assert.Equal((float)Math.Ceiling(2 + cos), chart.m_XExtense);
            Assert.Equal((2 + cos) / 2, chart.m_XOrigin, 4);
            Ui.InView(chart, 0, 2 + cos);
            // Y data tops out at 6 and the depth adds 6·sin(Angle) on top; the origin is half of
            // that total.
            Assert.Equal(6 + 6 * sin, chart.m_YExtense, 3);
            Assert.Equal((6 + 6 * sin) / 2, chart.m_YOrigin, 3);
            Bitmap image = Ui.Image(chart);
            // The active series a is drawn blue; at x=0.5 its line is halfway between 1 and 3, at
            // 2.
            Assert.True(Ui.Shows(image, Px(0.5f, 2), Color.Blue));
            // b is drawn in its own colour one depth step back: (2+6)/2 = 4 at x=0.5, and (6+4)/2
            // = 5 at x=1.5.
            Assert.True(Ui.Shows(image, Deep(0.5f, 4, 1, 2), Color.Magenta));
            Assert.True(Ui.Shows(image, Deep(1.5f, 5, 1, 2), Color.Magenta));
            float length = Ui.Pic(chart).Height - 2 * chart.YChartInset;
            // A quarter of the way along the depth axis from the bottom-left corner of the plot,
            // where the axis line is expected in white.
            PointF depth = new PointF(chart.XChartInset + length * cos / 4, chart.YChartInset + length - length * sin / 4);
            Assert.True(Ui.Shows(image, depth, Color.White));
            PointF name = Deep(0, 2, 1, 2);
            // The name of b is looked for up to 60 pixels right of and 15 pixels above its first
            // point at depth.
            Assert.Contains(Enumerable.Range(1, 60), x => Enumerable.Range(-15, 10).Any(y => image.GetPixel((int)name.X + x, (int)name.Y + y).ToArgb() == Color.Magenta.ToArgb()));
            // A second StartDraw must rebuild the series menu rather than append to it, so two
            // items remain.
            chart.StartDraw();
            Assert.Equal(2, SerialsMenu().DropDownItems.Count);
        }

        [Fact]
        public void AOnePointSeriesDoesNotNarrowTheFitOfTheOthers()
        {
            Plot(XLineChartTests.Serial("a", Color.Lime, 1, 3, 2, 2), XLineChartTests.Serial("b", Color.Magenta, 5));
            // Series b has a single point at x=0; the fit is still checked against a's x range of
            // 0..3.
            Ui.InView(chart, 0, 3);
        }

        [Fact]
        public void WithoutSeriesStartDrawDrawsNothing()
        {
            chart.StartDraw();

            Bitmap image = Ui.Image(chart);
            // With no series the image may be absent; otherwise the pixel at the plot's left inset
            // must match the corner pixel, so nothing was drawn there.
            Assert.True(image == null || image.GetPixel(chart.XChartInset, image.Height / 2) == image.GetPixel(1, 1));
            Assert.False(SerialsMenu().Available);
        }

        [Fact]
        public void TheChosenSeriesIsDrawnBlueAtItsOwnDepth()
        {
            PlotTwo();
            Assert.True(SerialsMenu().Available);
            // The first series starts out checked as the active one.
            Assert.Equal(new[] { true, false }, SerialsMenu().DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));

            SerialsMenu().DropDownItems[1].PerformClick();

            Assert.Equal(new[] { false, true }, SerialsMenu().DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            // After the switch, a goes back to lime and b turns blue at its depth.
            Assert.True(Ui.Shows(Ui.Image(chart), Px(0.5f, 2), Color.Lime));
            Assert.True(Ui.Shows(Ui.Image(chart), Deep(0.5f, 4, 1, 2), Color.Blue));
            Ui.Click(chart, "游标");
            // Only the x of the pixel matters for the cursor; it snaps to b's point at index 1,
            // whose y is 6.
            Ui.Down(chart, MouseButtons.Left, Deep(1, 6, 1, 2).X, 100);
            Assert.Equal("X:1.00,Y:6.00", Ui.ReadOut(chart).Text);
            // StartDraw makes the first series active again.
            chart.StartDraw();
            Assert.Equal(new[] { true, false }, SerialsMenu().DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
        }

        [Fact]
        public void CursorAndHotPointClicksOnADeeperSeriesFindItsOwnPoints()
        {
            chart.EnablePickPoints = true;
            // Twenty points whose y cycles 0,1,2,3; b is the same plus 5. At x=10, 10 mod 4 = 2,
            // so b's y there is 7.
            float[] ys = Enumerable.Range(0, 20).Select(i => (float)(i % 4)).ToArray();
            XSerials[] s = Plot(XLineChartTests.Serial("a", Color.Lime, ys), XLineChartTests.Serial("b", Color.Magenta, ys.Select(y => y + 5).ToArray()));
            SerialsMenu().DropDownItems[1].PerformClick();
            Ui.Click(chart, "游标");

            Ui.Down(chart, MouseButtons.Left, Deep(10, 0, 1, 2).X, 100);
            Assert.Equal("X:10.00,Y:7.00", Ui.ReadOut(chart).Text);
            Ui.Click(chart, "热点选择");
            // Clicking at b's point at depth picks that PointsInput entry, not a's point below it,
            // and marks it red.
            Ui.Down(chart, MouseButtons.Left, Deep(10, 7, 1, 2).X, Deep(10, 7, 1, 2).Y);
            Assert.Equal(new object[] { s[1].PointsInput[10] }, chart.PickPoints.ToArray());
            Assert.True(Ui.Shows(Ui.Image(chart), Deep(10, 7, 1, 2), Color.Red));
        }

        [Fact]
        public void TheCursorStaysOnTheActiveSeriesWhenTheSeriesDifferInLength()
        {
            // a has three points and b has five, so x=3 and x=4 exist only in b.
            Plot(XLineChartTests.Serial("a", Color.Lime, 1, 3, 2), XLineChartTests.Serial("b", Color.Magenta, 2, 6, 4, 5, 3));
            Ui.Click(chart, "游标");
            Ui.Key(chart, Keys.Left);

            SerialsMenu().DropDownItems[1].PerformClick();
            Ui.Down(chart, MouseButtons.Left, Deep(4, 0, 1, 2).X, 100);
            Ui.Down(chart, MouseButtons.Right, Deep(1, 0, 1, 2).X, 100);
            // First cursor on b at (4,3), second at (1,6). The deltas are second minus first: 1-4
            // = -3 and 6-3 = 3.
            Assert.Equal("X:4.00,Y:3.00  (ΔX:-3.00,ΔY:3.00)", Ui.ReadOut(chart).Text);
            SerialsMenu().DropDownItems[0].PerformClick();
            // Changing the active series hides the readout.
            Assert.False(Ui.ReadOut(chart).Visible);
            Ui.Key(chart, Keys.Left);
            // Back on a, the Left key lands on a's first point (0,1), not on an index beyond a's
            // three points.
            Assert.Equal("X:0.00,Y:1.00", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void ZoomButtonsWindowZoomAndPanChangeTheViewAndFitHidesTheCursors()
        {
            PlotTwo();
            float x = chart.m_XExtense, y = chart.m_YExtense;
            Ui.Click(chart, "放大");
            Ui.Click(chart, "Y轴缩小");
            // The first button divides both extents by 1.2 and the second multiplies only Y by
            // 1.2, so X ends at x/1.2 and Y at y.
            Assert.Equal(x / 1.2f, chart.m_XExtense, 3);
            Assert.Equal(y, chart.m_YExtense, 3);
            Ui.Click(chart, "X轴缩小");
            Ui.Click(chart, "缩小");
            Ui.Click(chart, "X轴放大");
            Ui.Click(chart, "Y轴放大");
            // X out, both out, X in and Y in undo those steps, up to rounding.
            Assert.Equal(x, chart.m_XExtense, 3);
            Assert.Equal(y, chart.m_YExtense, 3);

            Ui.Click(chart, "窗口缩放");
            Ui.Drag(chart, Px(0, 2), Px(2, 6));
            Assert.True(Ui.Released(chart));
            // Dragging from data (0,2) to (2,6) makes the view 2 wide and 4 tall.
            Assert.Equal(2f, chart.m_XExtense, 1);
            Assert.Equal(4f, chart.m_YExtense, 1);

            Ui.Click(chart, "平移");
            float origin = chart.m_YOrigin;
            // Data units per Y pixel; dragging 30 pixels down must raise the Y origin by 30 of
            // them.
            float per = chart.m_YExtense / (Ui.Pic(chart).Height - 2 * chart.YChartInset);
            Ui.Drag(chart, new PointF(300, 200), new PointF(300, 230));
            Assert.Equal(origin + 30 * per, chart.m_YOrigin, 3);

            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, 150, 100);
            Ui.Down(chart, MouseButtons.Right, 700, 100);
            Assert.True(Ui.Child(chart, "lbl_CursorV2").Visible);
            Assert.True(Ui.Marks(chart).Single().Visible);
            Ui.Click(chart, "适合窗口");
            // Fitting the window restores the StartDraw extents exactly and hides both cursor
            // labels, the readout and the mark.
            Assert.Equal(x, chart.m_XExtense);
            Assert.Equal(y, chart.m_YExtense);
            Assert.False(Ui.Child(chart, "lbl_CursorV").Visible);
            Assert.False(Ui.Child(chart, "lbl_CursorV2").Visible);
            Assert.False(Ui.ReadOut(chart).Visible);
            Assert.False(Ui.Marks(chart).Single().Visible);
        }

        [Fact]
        public void CursorsKeysAndTheExtraMarkWorkOnTheActiveSeries()
        {
            PlotTwo();
            Ui.Click(chart, "游标");

            Ui.Down(chart, MouseButtons.Left, Px(1, 0).X, 100);
            // The cursor snaps to a's point at x=1.
            Assert.Equal("X:1.00,Y:3.00", Ui.ReadOut(chart).Text);
            Label mark = Ui.Marks(chart).Single();
            Assert.True(mark.Visible);
            // The mark sits 5 pixels left of x=2, and is hidden once the cursor moves to x=2.
            Ui.Near((int)Px(2, 2).X - 5, mark.Left);
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:2.00,Y:2.00", Ui.ReadOut(chart).Text);
            Assert.False(mark.Visible);
            Ui.Key(chart, Keys.Right);
            // Another Right from the last point, x=2, wraps to the first point (0,1);
            // CurrentString uses a spaced format unlike the readout.
            Assert.Equal("X: 0.00  Y: 1.00 ", chart.CurrentString);

            Ui.Down(chart, MouseButtons.Right, Px(2, 0).X, 100);
            // Second cursor at (2,2): ΔX = 2-0 = 2 and ΔY = 2-1 = 1.
            Assert.Equal("X:0.00,Y:1.00  (ΔX:2.00,ΔY:1.00)", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void HotPointsArePickedOnTheActiveSeries()
        {
            chart.EnablePickPoints = true;
            XSerials[] s = PlotTwo();
            Ui.Click(chart, "热点选择");

            Ui.Down(chart, MouseButtons.Left, Px(2, 2).X, Px(2, 2).Y);
            // Clicking on a's point (2,2) picks a[2] and paints it red.
            Assert.Equal(new object[] { s[0].PointsInput[2] }, chart.PickPoints.ToArray());
            Assert.True(Ui.Shows(Ui.Image(chart), Px(2, 2), Color.Red));
            Ui.Down(chart, MouseButtons.Left, Px(2, 2).X, Px(2, 2).Y + 2);
            // A click 2 pixels below the same point leaves no points picked.
            Assert.Empty(chart.PickPoints);
        }

        [Fact]
        public void DateAxesReadTheDatesOfTheActiveSeries()
        {
            XSerials a = XLineChartTests.Serial("a", Color.Lime, 1, 3, 2), b = XLineChartTests.Serial("b", Color.Magenta, 2, 6, 4);
            DateTime day = new DateTime(2024, 3, 1);
            a.XDoubleDate = new[] { 0, 1, 2 }.Select(i => chart.DateTimeToDouble(day.AddDays(i))).ToArray();
            // b's dates start ten days after a's, so each index of b reads ten days later than the
            // same index of a.
            b.XDoubleDate = new[] { 0, 1, 2 }.Select(i => chart.DateTimeToDouble(day.AddDays(10 + i))).ToArray();
            chart.XAxisValueType = AxisValueType.DateTime;
            chart.XFormatString = "MM-dd";
            chart.EnablePickPoints = true;
            Plot(a, b);
            SerialsMenu().DropDownItems[1].PerformClick();
            Ui.Click(chart, "游标");

            Ui.Down(chart, MouseButtons.Left, Deep(1, 6, 1, 2).X, 100);
            // The X readout shows b's date at index 1 in the MM-dd format, while Y stays numeric.
            Assert.Equal("X:03-12,Y:6.00", Ui.ReadOut(chart).Text);
            Ui.Down(chart, MouseButtons.Right, Deep(2, 4, 1, 2).X, 100);
            // ΔX is one day, written as a time span of days and hours; ΔY is 4-6 = -2.
            Assert.Equal("X:03-12,Y:6.00  (ΔX:1.00:00:00,ΔY:-2.00)", Ui.ReadOut(chart).Text);
            // The double form is checked to six decimals and the float form only to two, since a
            // float keeps fewer significant digits at this size.
            Assert.Equal(86490.7, chart.DateTimeToDouble(new DateTime(2008, 1, 2, 0, 1, 30, 700)), 6);
            Assert.Equal(86490.7f, chart.DateTimeToFloat(new DateTime(2008, 1, 2, 0, 1, 30, 700)), 2);
        }

        [Fact]
        public void RedrawsAndStartDrawDisposeTheDrawingObjectsTheyReplace()
        {
            PlotTwo();
            // The drawing-object field names are passed as they stand, in two space-separated
            // groups.
            Ui.DisposesWhatItReplaces(chart, "m_RegionClip m_RegionAll m_ReversedTransMatrix m_LinePen m_PenCursor m_BrCursor m_BrPickPointsOff",
                "m_BrBack m_TransMatrix m_PenCursorErase m_AxisPen m_GridLinePen m_XAxisBrush m_YAxisBrush m_AxisFont m_TitleFont m_TitleBrush");
        }

        [Fact]
        public void PrintImagesCopyTheChartOrDrawItBlackOnWhite()
        {
            PlotTwo();
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Px(1, 0).X, 100);
            Label v1 = Ui.Child(chart, "lbl_CursorV");

            Bitmap copy = (Bitmap)chart.GeneratePrintImage();
            // The print copy keeps the first cursor's red line at the x of the cursor label.
            Assert.Equal(Color.Red.ToArgb(), copy.GetPixel(v1.Left, 200).ToArgb());

            Ui.Print(chart, Px(2, 0).X);
        }

        [Fact]
        public void ShowToolBarFalseHidesTheToolbar()
        {
            // Single requires the chart to hold exactly one ToolStrip child.
            ToolStrip strip = chart.Controls.OfType<ToolStrip>().Single();
            chart.ShowToolBar = false;
            Assert.False(strip.Visible);
        }
    }
}
