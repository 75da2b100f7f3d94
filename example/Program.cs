/*
 * Builds a tabbed window that shows four chart and line controls from the LineChart library, each
 * fed with generated data. Every chart goes through the same steps: it is created, its properties
 * are set, its points are given, StartDraw is called, and then Page docks it into a tab. The
 * curved-line tab is built by itself, with one TransCurvedLine per enum value. Focus follows the
 * selected tab, so key presses reach the chart that is showing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LineChart;

namespace LineChartExample
{
    /// <summary>
    /// 示例程序：一个窗体中用虚构的数据展示库中的四个控件
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add(Page("LineChartControl", DailyChart()));
            tabs.TabPages.Add(Page("XLineChart", SerialsChart()));
            tabs.TabPages.Add(Page("X3DChart", DepthChart()));
            tabs.TabPages.Add(CurvedLines());

            Form form = new Form();
            form.Text = "LineChart 示例";
            form.ClientSize = new Size(1000, 560);
            form.Controls.Add(tabs);
            // Focuses the first tab's chart at startup so that it gets key presses before any tab
            // change.
            form.ActiveControl = tabs.TabPages[0].Controls[0];
            // Each tab holds its control at index 0, so this selects the chart, or the first
            // curved line, of the tab just shown.
            tabs.SelectedIndexChanged += delegate { tabs.SelectedTab.Controls[0].Select(); };
            Application.Run(form);
        }

        /// <summary>
        /// Fills the page with the control, so the chart resizes along with the window.
        /// </summary>
        static TabPage Page(string text, Control control)
        {
            TabPage page = new TabPage(text);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            return page;
        }

        /// <summary>
        /// 一条曲线，日期X轴，每天一个点
        /// </summary>
        static LineChartControl DailyChart()
        {
            LineChartControl chart = new LineChartControl();
            chart.BackColor = Color.Black;
            DateTime first = new DateTime(2024, 3, 1);
            // The X values are float seconds from DateTimeToFloat, and a parallel array holds the
            // same days from DateTimeToDouble. Both arrays are indexed by i, so XDoubleDate lines
            // up point for point.
            PointF[] points = new PointF[14];
            double[] dates = new double[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                DateTime day = first.AddDays(i);
                // Y is 20 + 8·sin(i/2) + i mod 3. For example, i = 0 gives 20 and i = 3 gives
                // about 20 + 7.98 + 0 = 27.98.
                points[i] = new PointF(chart.DateTimeToFloat(day), 20 + 8 * (float)Math.Sin(i / 2.0) + i % 3);
                dates[i] = chart.DateTimeToDouble(day);
            }
            chart.XAxisValueType = AxisValueType.DateTime;
            chart.XDoubleDate = dates;
            chart.XFormatString = "MM-dd";
            chart.Title = "每日温度";
            chart.YUnit = "℃";
            chart.EnablePickPoints = true;
            chart.CursorCount = 1;

            ContextMenuStrip menu = new ContextMenuStrip();
            // Renders an 800×600 print image, writes it as PNG next to the executable and shows
            // the path. The using block disposes the image after the save.
            menu.Items.Add("保存打印图像", null, delegate
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LineChartPrint.png");
                using (Image print = chart.GeneratePrintImage(800, 600))
                {
                    print.Save(path, ImageFormat.Png);
                }
                MessageBox.Show(path, "打印图像已保存");
            });
            // Assigning a menu makes the toolbar's extra drop-down button available, with this
            // menu's items.
            chart.ToolBarButtonOthersMenu = menu;

            // The points must be set before StartDraw, which fits the view to them.
            chart.SetPointsValue(points);
            chart.StartDraw();
            return chart;
        }

        /// <summary>
        /// Makes 20 points at x = 0..19 with y = 10 + 4·phase + 5·sin((i + 3·phase)/3). Each phase
        /// step lifts the curve by 4 and shifts the wave by 3 samples; phase 1 at i = 0 gives 14 +
        /// 5·sin(1) ≈ 18.21.
        /// </summary>
        static XSerials Serial(string name, Color color, int phase)
        {
            XSerials serial = new XSerials();
            serial.Name = name;
            serial.LineColor = color;
            serial.PointsInput = new PointF[20];
            for (int i = 0; i < serial.PointsInput.Length; i++)
            {
                serial.PointsInput[i] = new PointF(i, 10 + phase * 4 + 5 * (float)Math.Sin((i + phase * 3) / 3.0));
            }
            return serial;
        }

        /// <summary>
        /// 三条命名的序列
        /// </summary>
        static XLineChart SerialsChart()
        {
            XLineChart chart = new XLineChart();
            chart.BackColor = Color.Black;
            chart.Serials.Add(Serial("压力", Color.Lime, 0));
            chart.Serials.Add(Serial("流量", Color.Yellow, 1));
            chart.Serials.Add(Serial("温度", Color.Magenta, 2));
            // Shows each series' name, as set in Serial, on the chart.
            chart.ShowSerialsName = true;
            chart.EnablePickPoints = true;
            chart.StartDraw();
            return chart;
        }

        /// <summary>
        /// 三条序列沿深度轴错开
        /// </summary>
        static X3DChart DepthChart()
        {
            X3DChart chart = new X3DChart();
            chart.BackColor = Color.Black;
            chart.Serials.Add(Serial("一号", Color.Lime, 0));
            chart.Serials.Add(Serial("二号", Color.Yellow, 1));
            chart.Serials.Add(Serial("三号", Color.Magenta, 2));
            chart.StartDraw();
            return chart;
        }

        /// <summary>
        /// 四种四分之一圆弧
        /// </summary>
        static TabPage CurvedLines()
        {
            TabPage page = new TabPage("TransCurvedLine");
            page.BackColor = Color.LightSteelBlue;
            // Enum.GetValues returns the four quarter types in declaration order, and each one
            // gets its own control.
            TransCurvedLineTypes[] types = (TransCurvedLineTypes[])Enum.GetValues(typeof(TransCurvedLineTypes));
            for (int i = 0; i < types.Length; i++)
            {
                TransCurvedLine line = new TransCurvedLine();
                line.CurveType = types[i];
                // The controls are 150-pixel squares placed 170 pixels apart, so the fourth spans
                // x 530 to 680 inside the 1000-pixel client area.
                line.Bounds = new Rectangle(20 + i * 170, 40, 150, 150);
                line.ForeColor = Color.DarkRed;
                line.Thickness = 4;
                line.AntiAlias = true;
                page.Controls.Add(line);
            }
            return page;
        }
    }
}
