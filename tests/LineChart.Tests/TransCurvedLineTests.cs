/*
 * Paints each quarter-circle type on a navy form, with a red 5-pixel pen over a 100-pixel control,
 * and reads the result back through DrawToBitmap. A point on the expected arc must be red, while
 * the opposite corner and the centre must show the form's navy through the transparent background.
 * After the paint, the pen the control holds must be disposed.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LineChart.Tests
{
    public class TransCurvedLineTests
    {
        /// <summary>
        /// Each row gives a pixel on that type's arc and one at the diagonally opposite corner,
        /// which the arc does not reach.
        /// </summary>
        [Theory]
        [InlineData(TransCurvedLineTypes.UpperLeftQuarterCirle, 29, 29, 70, 70)]
        [InlineData(TransCurvedLineTypes.UpperRightQuarterCirle, 70, 29, 29, 70)]
        [InlineData(TransCurvedLineTypes.LowerLeftQuarterCirle, 29, 70, 70, 29)]
        [InlineData(TransCurvedLineTypes.LowerRightQuarterCircle, 70, 70, 29, 29)]
        public void DrawsItsQuarterInItsForeColorOverTheForm(TransCurvedLineTypes type, int arcX, int arcY, int otherX, int otherY)
        {
            TransCurvedLine line = new TransCurvedLine();
            line.Bounds = new Rectangle(10, 10, 100, 100);
            line.ForeColor = Color.Red;
            line.Thickness = 5;
            using (Form form = new Form())
            {
                form.BackColor = Color.Navy;
                form.ClientSize = new Size(120, 120);
                form.Controls.Add(line);
                form.Show();
                line.CurveType = type;
                // Lets the form process the pending paint before the control is captured.
                Application.DoEvents();

                Bitmap painted = new Bitmap(100, 100);
                line.DrawToBitmap(painted, new Rectangle(0, 0, 100, 100));

                Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(arcX, arcY).ToArgb());
                Assert.Equal(Color.Navy.ToArgb(), painted.GetPixel(otherX, otherY).ToArgb());
                Assert.Equal(Color.Navy.ToArgb(), painted.GetPixel(50, 50).ToArgb());
                // The pen field read after painting must have its native handles cleared.
                Assert.True(Ui.Disposed(Ui.Held(line, "pen")[0]));
            }
        }
    }
}
