using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace LineChart
   {
    /// <summary>
    /// Base class of the transparent line controls: a control with a transparent background that draws its line in its Paint event.
    /// </summary>
    public class TransLineBase : Control
        {

        /// <summary>
        /// Pen the line is drawn with.
        /// </summary>
        protected Pen pen;

        private int thickness;

        private bool antiAlias;

        /// <summary>
        /// Main initialization.
        /// </summary>
        public TransLineBase()
            {
            thickness = 1;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Paint += new PaintEventHandler(LineBase_Paint);
            }

        /// <summary>
        /// Returns the width of the line in pixels.
        /// </summary>
        [Category("Line Properties"), DefaultValue(1)]
        public int Thickness
            {
            get { return thickness; }
            set
                {
                thickness = value;
                Invalidate();
                }
            }

        /// <summary>
        /// Returns whether the line is drawn anti-aliased.
        /// </summary>
        [Category("Line Properties"), DefaultValue(false)]
        public bool AntiAlias
            {
            get { return antiAlias; }
            set
                {
                antiAlias = value;
                Invalidate();
                }
            }

        /// <summary>
        /// Draws the line; the derived controls override it.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Main graphics object</param>
        protected virtual void LineBase_Paint(object sender, PaintEventArgs e)
            {
            }
        }
    }
