using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace LineChart
   {
    /// <summary>
    /// This class draws single sweep arcs, also know as quarter circles. The coordinate for the arc properties are all based off of the containing rectangle.
    /// </summary>
    public class TransCurvedLine : TransLineBase
        {

        private TransCurvedLineTypes curveType;

        /// <summary>
        /// Main initialization.
        /// </summary>
        public TransCurvedLine()
            {
            curveType = TransCurvedLineTypes.UpperLeftQuarterCirle;
            }

        /// <summary>
        /// Returns the displayed quarter circle type(different quarters) of the arc.
        /// </summary>
        [Category("Line Properties"),
        DefaultValue(typeof(TransCurvedLineTypes), "UpperLeftQuarterCirle")]
        public TransCurvedLineTypes CurveType
            {
            get { return curveType; }
            set
                {
                curveType = value;
                // Repaint so the new quarter shows at once.
                Invalidate();
                }
            }

        /// <summary>
        /// Draws arc object.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Main graphics object</param>
        protected override void LineBase_Paint(object sender, PaintEventArgs e)
            {
            // create rectangle - with width and height twice size of the size of the arc
            Rectangle origRect = new Rectangle(0, 0, Width * 2, Height * 2);

            //reduce radii by width of line
            origRect.Inflate(-Thickness / 2, -Thickness / 2);

            // creater pen object
            pen = new Pen(ForeColor, Thickness);

            // the drawing operations to anti-alias the drawing. 
            if (AntiAlias)
                {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }

            // based off of switch statement draws arc
            switch (curveType)
                {
                case TransCurvedLineTypes.UpperLeftQuarterCirle:
                    // GDI+ angles run clockwise from the positive x-axis because y grows downward,
                    // so starting at 180 and sweeping 90 traces the upper-left quarter. With Width
                    // 100 and Height 50, the 200 by 100 rectangle puts that quarter exactly over
                    // the control.
                    e.Graphics.DrawArc(pen, origRect, 180, 90);
                    break;
                case TransCurvedLineTypes.UpperRightQuarterCirle:
                    // Moving the doubled rectangle left by one Width brings its right half, which
                    // holds the 270 to 360 sweep, onto the control.
                    origRect.Offset(-Width, 0);
                    e.Graphics.DrawArc(pen, origRect, 270, 90);
                    break;
                case TransCurvedLineTypes.LowerLeftQuarterCirle:
                    origRect.Offset(0, -Height);
                    e.Graphics.DrawArc(pen, origRect, 90, 90);
                    break;
                case TransCurvedLineTypes.LowerRightQuarterCircle:
                    // Both offsets bring the lower-right quarter of the doubled rectangle into
                    // view.
                    origRect.Offset(-Width, -Height);
                    e.Graphics.DrawArc(pen, origRect, 0, 90);
                    break;
                }
            pen.Dispose();
            }




        }
    }
