using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LineChart.Tests
{
    public class LineChartControlTests
    {
        static readonly PointF[] Points = { new PointF(0, 2), new PointF(1, 4), new PointF(2, 8), new PointF(3, 6), new PointF(4, 10) };

        [Fact]
        public void StartDrawFitsTheViewToThePoints()
        {
            LineChartControl chart = new LineChartControl();
            using (Form form = Ui.Show(chart))
            {
                chart.SetPointsValue(Points);
                chart.StartDraw();

                Assert.Equal(4f, chart.m_XExtense);
                Assert.Equal(2f, chart.m_XOrigin);
                Assert.Equal(10 * 1.5f - 2 / 1.5f, chart.m_YExtense, 4);
                Assert.Equal((10 * 1.5f + 2 / 1.5f) / 2, chart.m_YOrigin, 4);
                Assert.Equal("X: 4.00  Y: 10.00 ", chart.CurrentString);
            }
        }
    }
}
