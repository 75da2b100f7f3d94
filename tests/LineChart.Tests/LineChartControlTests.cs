/*
 * Drives a LineChartControl through the Ui helpers the way a user would: it is shown on a form,
 * its toolbar buttons are clicked by their text, and mouse presses and keys are sent to its
 * picture box. Results are checked through the view fields m_XOrigin, m_XExtense, m_YOrigin and
 * m_YExtense, the cursor labels, the read-out text and painted pixels. xUnit builds a new instance
 * for each test, so every test gets a fresh chart and form, and Dispose closes that form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LineChart.Tests
{
    public class LineChartControlTests : IDisposable
    {
        /// <summary>
        /// Five points at x 0..4 with y between 2 and 10; the expected fits below are worked from
        /// these bounds.
        /// </summary>
        static readonly PointF[] Points = { new PointF(0, 2), new PointF(1, 4), new PointF(2, 8), new PointF(3, 6), new PointF(4, 10) };
        readonly LineChartControl chart = new LineChartControl();
        readonly Form form;

        public LineChartControlTests()
        {
            form = Ui.Show(chart);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        void Plot(PointF[] points)
        {
            chart.SetPointsValue(points);
            chart.StartDraw();
        }

        /// <summary>
        /// Converts through the chart's current view, so the pixel changes after each zoom or pan.
        /// </summary>
        PointF Px(int i)
        {
            return Ui.Px(chart, Points[i].X, Points[i].Y);
        }

        [Fact]
        public void StartDrawFitsTheViewToThePoints()
        {
            Plot(Points);

            // X spans 0..4, giving extent 4 and centre 2. Y runs from 2/1.5 ≈ 1.333 to 10·1.5 =
            // 15, giving extent ≈ 13.667 and centre ≈ 8.167.
            Assert.Equal(4f, chart.m_XExtense);
            Assert.Equal(2f, chart.m_XOrigin);
            Assert.Equal(10 * 1.5f - 2 / 1.5f, chart.m_YExtense, 4);
            Assert.Equal((10 * 1.5f + 2 / 1.5f) / 2, chart.m_YOrigin, 4);
            // The current string shows the last point.
            Assert.Equal("X: 4.00  Y: 10.00 ", chart.CurrentString);

            // With non-integer ends only containment is checked: both 0.2 and 3.7 must fall inside
            // the fitted X range.
            Plot(new[] { new PointF(0.2f, 2), new PointF(3.7f, 4) });
            Ui.InView(chart, 0.2f, 3.7f);
        }

        [Fact]
        public void StartDrawDrawsAxesAndCurveIntoThePictureBox()
        {
            Plot(Points);
            Bitmap image = Ui.Image(chart);
            PointF mid = Px(2);

            Assert.Equal(Ui.Pic(chart).Size, image.Size);
            // Expects white on the left inset column at mid-height, the axis position, and cyan
            // within a pixel of point 2 on the curve.
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(chart.XChartInset, image.Height / 2).ToArgb());
            Assert.True(Ui.Shows(image, mid, Color.Cyan));
        }

        [Fact]
        public void FitRulesForOnePointEqualYLogAndEmptyInput()
        {
            // A single point (3, 5) gives X extent 3. Its Y bounds are first widened to 5·0.9 − 1
            // = 3.5 and 5·1.1 + 1 = 6.5, then fitted as 9.75 − 2.333 ≈ 7.417.
            Plot(new[] { new PointF(3, 5) });
            Assert.Equal(3f, chart.m_XExtense);
            Assert.Equal((5 * 1.1f + 1) * 1.5f - (5 * 0.9f - 1) / 1.5f, chart.m_YExtense, 4);

            Plot(new[] { new PointF(0, 5), new PointF(1, 5), new PointF(2, 5) });
            // Equal Ys skip that widening: 7.5 − 3.333 ≈ 4.167.
            Assert.Equal(5 * 1.5f - 5 / 1.5f, chart.m_YExtense, 4);

            chart.SetPointsValueMax(Points, true);
            chart.StartDraw();
            float low = 2 / 1.5f;
            // After SetPointsValueMax with true, the extent is 0.2·(2/1.5) + 0.2 ≈ 0.467.
            Assert.Equal(0.2f * low + 0.2f, chart.m_YExtense, 4);

            // An empty array leaves both extents as the previous fit set them.
            Plot(new PointF[0]);
            Assert.Equal(0.2f * low + 0.2f, chart.m_YExtense, 4);
            Assert.Equal(4f, chart.m_XExtense);
        }

        [Fact]
        public void ZoomButtonsScaleTheExtentsAndFitRestoresThem()
        {
            Plot(Points);
            float x = chart.m_XExtense, y = chart.m_YExtense;

            // Each zoom button scales an extent by 1.2. One X-zoom-in followed by two X-zoom-outs
            // therefore nets x·1.2, while Y-out then Y-in returns to y.
            Ui.Click(chart, "放大");
            Assert.Equal(x / 1.2f, chart.m_XExtense, 3);
            Assert.Equal(y / 1.2f, chart.m_YExtense, 3);
            Ui.Click(chart, "缩小");
            Assert.Equal(x, chart.m_XExtense, 3);
            Assert.Equal(y, chart.m_YExtense, 3);
            Ui.Click(chart, "X轴放大");
            Assert.Equal(x / 1.2f, chart.m_XExtense, 3);
            Ui.Click(chart, "Y轴缩小");
            Assert.Equal(y * 1.2f, chart.m_YExtense, 3);
            Ui.Click(chart, "X轴缩小");
            Ui.Click(chart, "X轴缩小");
            Assert.Equal(x * 1.2f, chart.m_XExtense, 3);
            Ui.Click(chart, "Y轴放大");
            Assert.Equal(y, chart.m_YExtense, 3);

            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Px(2).X, Px(2).Y);
            // Fit restores the exact fitted extents, with no tolerance, and also hides the cursor
            // line and read-out placed just before.
            Ui.Click(chart, "适合窗口");
            Assert.Equal(x, chart.m_XExtense);
            Assert.Equal(y, chart.m_YExtense);
            Assert.False(Ui.Child(chart, "lbl_CursorV").Visible);
            Assert.False(Ui.ReadOut(chart).Visible);
        }

        [Fact]
        public void WindowZoomMakesTheDraggedRectangleTheView()
        {
            Plot(Points);
            float x = chart.m_XExtense, y = chart.m_YExtense;
            Ui.Click(chart, "窗口缩放");

            // A 3-pixel drag leaves the view unchanged, but the Graphics used to draw the zoom
            // rectangle must still be released.
            Ui.Drag(chart, Px(1), new PointF(Px(1).X + 3, Px(1).Y + 3));
            Assert.True(Ui.Released(chart));
            Assert.Equal(x, chart.m_XExtense);
            Assert.Equal(y, chart.m_YExtense);

            // Dragging from point (1, 4) to point (3, 6) makes the view 2 × 2 centred at (2, 5),
            // within rounding.
            Ui.Drag(chart, Px(1), Px(3));
            Assert.Equal(2f, chart.m_XExtense, 1);
            Assert.Equal(2f, chart.m_YExtense, 1);
            Assert.Equal(2f, chart.m_XOrigin, 1);
            Assert.Equal(5f, chart.m_YOrigin, 1);
        }

        [Fact]
        public void PanMovesTheOriginByTheDrag()
        {
            Plot(Points);
            float x = chart.m_XOrigin, y = chart.m_YOrigin;
            // Data units per pixel over the plot area inside the insets.
            float perX = chart.m_XExtense / (Ui.Pic(chart).Width - 2 * chart.XChartInset);
            float perY = chart.m_YExtense / (Ui.Pic(chart).Height - 2 * chart.YChartInset);
            Ui.Click(chart, "平移");

            // The drag moves 40 pixels right and 20 up, and each origin shifts by that pixel count
            // times its units per pixel.
            Ui.Drag(chart, new PointF(300, 200), new PointF(340, 180));

            Assert.Equal(x - 40 * perX, chart.m_XOrigin, 3);
            Assert.Equal(y - 20 * perY, chart.m_YOrigin, 3);
        }

        [Fact]
        public void CursorClicksPutCursorsOnTheNearestPointsWithTheReadOut()
        {
            Plot(Points);
            Ui.Click(chart, "游标");

            // The left button press lands 5 pixels right of point 1 and snaps to it, placing the
            // first cursor there.
            Ui.Down(chart, MouseButtons.Left, Px(1).X + 5, 100);
            Label v1 = Ui.Child(chart, "lbl_CursorV");
            Assert.True(v1.Visible);
            Ui.Near((int)Px(1).X, v1.Left);
            Assert.Equal("X:1.00,Y:4.00", Ui.ReadOut(chart).Text);
            Assert.Equal("X: 1.00  Y: 4.00 ", chart.CurrentString);

            // The right button places the second cursor on point 3. The read-out keeps cursor 1
            // and adds the differences (3 − 1, 6 − 4) = (2, 2).
            Ui.Down(chart, MouseButtons.Right, Px(3).X - 5, 100);
            Label v2 = Ui.Child(chart, "lbl_CursorV2");
            Assert.True(v2.Visible);
            Ui.Near((int)Px(3).X, v2.Left);
            Assert.Equal("X:1.00,Y:4.00  (ΔX:2.00,ΔY:2.00)", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void KeysMoveCursorOneAndWrapAtTheEnds()
        {
            Plot(Points);
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Px(0).X, 100);
            Assert.Equal("X:0.00,Y:2.00", Ui.ReadOut(chart).Text);

            // Right moves to index 1. Two Lefts go 1 → 0 → 4, wrapping, and one Right wraps 4 → 0.
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:1.00,Y:4.00", Ui.ReadOut(chart).Text);
            Ui.Near((int)Px(1).X, Ui.Child(chart, "lbl_CursorV").Left);
            Ui.Key(chart, Keys.Left);
            Ui.Key(chart, Keys.Left);
            Assert.Equal("X:4.00,Y:10.00", Ui.ReadOut(chart).Text);
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:0.00,Y:2.00", Ui.ReadOut(chart).Text);

            // Two X zooms give extent 4/1.44 ≈ 2.78 around 2, a view of about 0.61..3.39. Stepping
            // right from 0 then reaches points 1, 2 and 3 and stays at 3.
            Ui.Click(chart, "X轴放大");
            Ui.Click(chart, "X轴放大");
            Ui.Key(chart, Keys.Right);
            Ui.Key(chart, Keys.Right);
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:3.00,Y:6.00", Ui.ReadOut(chart).Text);
            Ui.Key(chart, Keys.Right);
            Assert.Equal("X:3.00,Y:6.00", Ui.ReadOut(chart).Text);
        }

        [Fact]
        public void ExtraCursorMarksStandAtMultiplesOfTheCursorIndex()
        {
            // Closes the shared form because this test shows its own chart, whose CursorCount must
            // be set before it is shown.
            form.Dispose();
            LineChartControl marked = new LineChartControl();
            marked.CursorCount = 2;
            using (Form shown = Ui.Show(marked))
            {
                marked.SetPointsValue(Points);
                marked.StartDraw();
                Ui.Click(marked, "游标");

                // With the cursor on index 1, the two marks stand at indices 2·1 and 3·1, with
                // their left edges 5 pixels left of points 2 and 3.
                Ui.Down(marked, MouseButtons.Left, Ui.Px(marked, 1, 4).X, 100);
                Label[] marks = Ui.Marks(marked);
                Assert.True(marks[0].Visible);
                Ui.Near((int)Ui.Px(marked, 2, 8).X - 5, marks[0].Left);
                Assert.True(marks[1].Visible);
                Ui.Near((int)Ui.Px(marked, 3, 6).X - 5, marks[1].Left);

                // At index 2 the marks would be at 4 and 6, and index 6 is past the last point, so
                // only the first mark stays visible.
                Ui.Key(marked, Keys.Right);
                Assert.True(marks[0].Visible);
                Assert.False(marks[1].Visible);
            }
        }

        [Fact]
        public void CurrentStringFollowsTheCursorFormats()
        {
            chart.XTitle = "t";
            chart.XUnit = "s";
            chart.YUnit = "V";
            // [Title], [Value] and [Unit] are replaced per axis, giving "t=4.00s" for X and "10.00
            // V" for Y, joined by a space.
            chart.CursorValueXFormat = "[Title]=[Value][Unit]";
            chart.CursorValueYFormat = "[Value] [Unit]";
            Plot(Points);

            Assert.Equal("t=4.00s 10.00 V", chart.CurrentString);
        }

        [Fact]
        public void HotPointClicksPickAndUnpickPoints()
        {
            chart.EnablePickPoints = true;
            Plot(Points);
            Ui.Click(chart, "热点选择");

            // A press 3 pixels off point 2 picks it and paints it red. A press 20 pixels away
            // picks nothing more, and a press on the picked point again removes it.
            Ui.Down(chart, MouseButtons.Left, Px(2).X + 3, Px(2).Y - 3);
            Assert.Equal(new object[] { Points[2] }, chart.PickPoints.ToArray());
            Assert.True(Ui.Shows(Ui.Image(chart), Px(2), Color.Red));
            Ui.Down(chart, MouseButtons.Left, Px(2).X + 20, Px(2).Y);
            Assert.Single(chart.PickPoints);

            Ui.Down(chart, MouseButtons.Left, Px(2).X, Px(2).Y);
            Assert.Empty(chart.PickPoints);
        }

        [Fact]
        public void WithoutEnablePickPointsTheButtonIsDisabledAndClicksPickNothing()
        {
            Plot(Points);
            Assert.False(Ui.Button(chart, "热点选择").Enabled);

            // Setting the mode directly still picks nothing while EnablePickPoints is off.
            chart.CurrentMouseMode = MouseMode.HotPointPickMode;
            Ui.Down(chart, MouseButtons.Left, Px(2).X, Px(2).Y);
            Assert.Empty(chart.PickPoints);
        }

        [Fact]
        public void DateConversionsCountSecondsFrom2008()
        {
            DateTime t = new DateTime(2008, 1, 2, 0, 1, 30, 700);
            // One day plus 90.7 seconds past the counting start gives 86400 + 90 + 0.7 = 86490.7
            // seconds. The reverse conversions map whole seconds back to the same instants.
            Assert.Equal(86490.7f, chart.DateTimeToFloat(t), 2);
            Assert.Equal(86490.7d, chart.DateTimeToDouble(t), 6);
            Assert.Equal(new DateTime(2008, 1, 2, 0, 1, 30), chart.DoubleToDateTime(86490));
            Assert.Equal(new DateTime(2008, 1, 1, 0, 0, 10), chart.FloatToDateTime(10));
        }

        [Fact]
        public void DateAxesShowTheDatesInTheirFormats()
        {
            DateTime day = new DateTime(2024, 3, 1);
            PointF[] points = new PointF[5];
            double[] dates = new double[5];
            for (int i = 0; i < 5; i++)
            {
                dates[i] = chart.DateTimeToDouble(day.AddDays(i));
                points[i] = new PointF(chart.DateTimeToFloat(day.AddDays(i)), Points[i].Y);
            }
            chart.XAxisValueType = AxisValueType.DateTime;
            chart.XFormatString = "MM-dd";
            chart.XDoubleDate = dates;
            chart.EnablePickPoints = true;
            Plot(points);

            // The current string shows the last point's day in the MM-dd format.
            Assert.Equal("X: 03-05  Y: 10.00 ", chart.CurrentString);
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Ui.Px(chart, points[1].X, 4).X, 100);
            Assert.Equal("X:03-02,Y:4.00", Ui.ReadOut(chart).Text);
            Ui.Down(chart, MouseButtons.Right, Ui.Px(chart, points[3].X, 4).X, 100);
            // The date difference appears as a two-day time span, while ΔY stays a plain number.
            Assert.Equal("X:03-02,Y:4.00  (ΔX:2.00:00:00,ΔY:2.00)", Ui.ReadOut(chart).Text);

            Ui.Click(chart, "热点选择");
            PointF px = Ui.Px(chart, points[2].X, points[2].Y);
            Ui.Down(chart, MouseButtons.Left, px.X, px.Y);
            // A picked point on a date axis is recorded as its double date from XDoubleDate, not
            // as the PointF.
            Assert.Equal(new object[] { dates[2] }, chart.PickPoints.ToArray());
        }

        [Fact]
        public void PrintImagesCopyTheChartWithCursorsOrDrawItBlackOnWhite()
        {
            Plot(Points);
            Ui.Click(chart, "游标");
            Ui.Down(chart, MouseButtons.Left, Px(2).X, 100);
            Label v1 = Ui.Child(chart, "lbl_CursorV");

            // The copy without arguments has the picture box's size and includes the red cursor
            // line, which the picture box image itself lacks at that column.
            Bitmap copy = (Bitmap)chart.GeneratePrintImage();
            Assert.Equal(Ui.Image(chart).Size, copy.Size);
            Assert.Equal(Color.Red.ToArgb(), copy.GetPixel(v1.Left, 200).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), Ui.Image(chart).GetPixel(v1.Left, 200).ToArgb());

            Bitmap print = Ui.Print(chart, Px(3).X);
            // The 400×300 print is expected to plot inside x 40..360 and y 40..260, so point (2,
            // 8) maps through the chart's own view to a black pixel.
            float x = 40 + 320 * (2 - (chart.m_XOrigin - chart.m_XExtense / 2)) / chart.m_XExtense;
            float y = 260 - 220 * (8 - (chart.m_YOrigin - chart.m_YExtense / 2)) / chart.m_YExtense;
            Assert.True(Ui.Shows(print, new PointF(x, y), Color.Black));
        }

        [Fact]
        public void RedrawsAndStartDrawDisposeTheDrawingObjectsTheyReplace()
        {
            Plot(Points);
            // A zoom redraw must dispose the first group of fields, and StartDraw the second
            // group.
            Ui.DisposesWhatItReplaces(chart, "m_RegionClip m_RegionAll m_ReversedTransMatrix",
                "m_BrCursor m_BrBack m_BrPickPointsOff m_TransMatrix m_LinePen m_PenCursor m_PenCursorErase m_AxisPen m_GridLinePen m_XAxisBrush m_YAxisBrush m_AxisFont m_TitleFont m_TitleBrush");
        }

        [Fact]
        public void YdivsSizesTheYLabelsOfEachChart()
        {
            // For all three chart types, Ydivs = 4 yields 5 Y labels, one per division boundary.
            foreach (Control c in new Control[] { chart, new XLineChart(), new X3DChart() })
            {
                ((dynamic)c).Ydivs = 4;
                Assert.Equal(5, ((string[])Ui.Held(c, "m_Ylabels")[0]).Length);
            }
        }

        [Fact]
        public void OthersButtonShowsTheGivenMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem("保存"));
            menu.Items.Add(new ToolStripMenuItem("导出"));
            ToolStripDropDownButton others = (ToolStripDropDownButton)Ui.Button(chart, "扩展功能");
            // The extra button stays hidden until a menu is assigned; it then takes the given text
            // and the menu's items in order.
            Assert.False(others.Available);

            chart.ToolBarButtonOthersText = "更多";
            chart.ToolBarButtonOthersMenu = menu;

            Assert.True(others.Available);
            Assert.Equal("更多", others.Text);
            Assert.Equal(new[] { "保存", "导出" }, new[] { others.DropDownItems[0].Text, others.DropDownItems[1].Text });
        }
    }
}
