/*
 * Draws one or more data series as polylines in a staggered pseudo-3D layout onto an off-screen
 * bitmap that a PictureBox shows, with axes, grid, title, and toolbar-driven zoom, pan,
 * window-zoom, cursor lines and point picking. A caller fills Serials and calls StartDraw, which
 * rebuilds the series menu, lets InitGraph fit the world extents and create the pens and fonts,
 * then RefreshGraph sizes the bitmap and calls Draw. Draw paints the axes, builds a world-to-pixel
 * matrix and its inverse, draws every series with the selected one last, and puts the bitmap on
 * screen. Mouse and key handlers map pixels back to world values through the inverse matrix and
 * work on m_PointsInput, the data of whichever series was drawn last. InitGraph must have run
 * before Draw can succeed, because it creates the matrix, pens and fonts that Draw uses.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LineChart
{
    /// <summary>
    /// The cursor bars and extra markers are children of the control, not of pic, so their
    /// positions are in control coordinates and are offset by pic.Top when placed or printed; only
    /// the readout label m_DYLabel lives inside pic.
    /// </summary>
    public class X3DChart : System.Windows.Forms.UserControl
    {
        #region 变量

        protected Font m_AxisFont;
        protected Pen m_AxisPen;
        protected SolidBrush m_BrBack, m_BrCursor, m_BrPickPointsOff;
        protected Bitmap m_ChartBitmap;
        protected int m_ChartHeight;
        protected int m_ChartWidth;
        /// <summary>
        /// Index into m_PointsInput of the sample under the active cursor; DrawSerials clamps it to
        /// the last index and the arrow keys wrap it around the ends.
        /// </summary>
        protected int m_CursorPos = 0;
        /// <summary>
        /// Pixel positions of a pan or zoom-window drag; while panning, m_Stpan is moved up to
        /// m_EndPan after each step, so each move applies only its own delta.
        /// </summary>
        protected PointF m_EndPan = new PointF();
        /// <summary>
        /// Ranges narrower than this are treated as flat and widened by InitGraph so the scale
        /// never divides by a near-zero extent.
        /// </summary>
        protected const float m_ERR = 1e-5f;
        protected Font m_TitleFont;
        protected Graphics m_GChartBitmap, m_GPic;
        protected Pen m_GridLinePen;
        protected int m_Height;
        protected bool m_IsLog = false;
        protected bool m_IsPanning = false;
        protected bool m_IsZooming = false;
        protected Pen m_LinePen;
        /// <summary>
        /// One-element array so the visible centre can go through Matrix.TransformPoints, which
        /// only accepts arrays.
        /// </summary>
        protected PointF[] m_Origin = new PointF[1];
        /// <summary>
        /// Boxed int indices into m_PointsInput of the picked samples; DecidePickPoints removes a
        /// nearby pick before it would add one, so an index never appears twice.
        /// </summary>
        public ArrayList m_PickPoints = new ArrayList();
        protected Pen m_PenCursor, m_PenCursorErase;
        /// <summary>
        /// m_PointsInput holds the world values of the series drawn last; m_Points is a same-length
        /// buffer that receives their offset, transformed pixel positions.
        /// </summary>
        protected PointF[] m_Points, m_PointsInput;
        /// <summary>
        /// m_RegionClip is the plot rectangle inside the insets, used to keep series inside it;
        /// m_RegionAll is the whole bitmap, restored after the series are drawn.
        /// </summary>
        protected Region m_RegionAll, m_RegionClip;
        /// <summary>
        /// Inverse of m_TransMatrix, mapping pixels back to world values; Draw disposes and
        /// rebuilds both on every redraw.
        /// </summary>
        protected Matrix m_ReversedTransMatrix;
        /// <summary>
        /// Pixels per world unit, recomputed by Draw as chart size divided by the visible extent.
        /// </summary>
        protected float m_ScaleX = 1, m_ScaleY = 1;
        /// <summary>
        /// Despite the name these hold the initial X and Y extents from InitGraph, which ZoomAll
        /// restores.
        /// </summary>
        protected float m_ScaleXprimary, m_ScaleYprimary;
        protected PointF m_Stpan = new PointF();
        protected SolidBrush m_TitleBrush;
        protected Matrix m_TransMatrix;
        protected int m_Width;
        protected SolidBrush m_XAxisBrush;
        protected string[] m_Xlabels;
        protected SolidBrush m_YAxisBrush;
        protected string[] m_Ylabels;


        /// <summary>
        /// Width of the visible X range in world units, centred on m_XOrigin; zooming scales it and
        /// a zoom window replaces it.
        /// </summary>
        public float m_XExtense = 100;
        /// <summary>
        /// World X value shown at the horizontal centre of the plot area; panning and zoom windows
        /// move it.
        /// </summary>
        public float m_XOrigin = 0;

        public float m_YExtense = 100;
        public float m_YOrigin = 0;
        /// <summary>
        /// Centre of the fitted data range from InitGraph, restored by ZoomAll.
        /// </summary>
        protected float m_OriginXprimary;
        protected float m_OriginYprimary;
        /// <summary>
        /// When true, InitGraph enlarges the initial extents by 5% so the data does not touch the
        /// plot edges.
        /// </summary>
        protected bool m_IsPrimaryWindowZoomMinus;
        private ToolStripDropDownButton toolBarButtonSerials;
        private Label lbl_CursorP2;
        private Label lbl_CursorV2;
        private Label lbl_CursorP;
        private Label lbl_CursorV;
        public double[] XDoubleDate
        {
            get { return m_XDoubleDate; }
            set { m_XDoubleDate = value; }
        }
        public double[] YDoubleDate
        {
            get { return m_YDoubleDate; }
            set { m_YDoubleDate = value; }
        }
        /// <summary>
        /// Extra cursor markers created in X3DChart_Load, one pair per CursorCount; they stay null
        /// when CursorCount is zero.
        /// </summary>
        private Label[] m_OtherCurrorsV = null;
        private Label[] m_OtherCurrorsP = null;
        /// <summary>
        /// Readout label for the cursor values; it is a child of pic, so its Location is relative
        /// to the picture box.
        /// </summary>
        private TransPLabel m_DYLabel = new TransPLabel();
        /// <summary>
        /// World X values at the left and right ends of the X axis, written by DrawAxis; the arrow
        /// keys refuse to step the cursor outside this range.
        /// </summary>
        private float m_XAxisMinValue = 0;
        private float m_XAxisMaxValue = 0;
        /// <summary>
        /// The cursor bar pair that DecideCursorLine moves: the left button selects the first pair,
        /// the right button the second.
        /// </summary>
        private Label m_ActiveCursorV = null;
        private Label m_ActiveCursorP = null;
        private double[] m_XDoubleDate = null;
        private double[] m_YDoubleDate = null;
        /// <summary>
        /// World offsets of the series drawn last; pointer positions are shifted back by them
        /// before being matched against unshifted sample values.
        /// </summary>
        private float m_SelectSerialXPY = 0;
        private float m_SelectSerialYPY = 0;
        //存储非选中的曲线的最大最小值。
        private float m_MinYValue = 0;
        private float m_MaxYValue = 0;
        /// <summary>
        /// Reference instant for the numeric date encoding; the constructor caches its tick count
        /// in m_BaseTicks.
        /// </summary>
        private DateTime m_BaseDate = new DateTime(2008, 1, 1);
        private long m_BaseTicks = 0;
        private double m_PuBuScale = 1;
        private float m_curHeight = 100f;
        /// <summary>
        /// Angle in radians; InitGraph stores its sine and cosine in sinx and cosx, which set the
        /// direction of the depth axis and of the per-series offsets.
        /// </summary>
        private float m_angle = Convert.ToSingle(1.099557410031076);
        /// <summary>
        /// Length in pixels of the depth axis; DrawAxis resets it to m_ChartHeight on every draw.
        /// </summary>
        private float m_lenth = 300f;
        /// <summary>
        /// Last pointer position in world units seen by DecideCursorLine; an Empty value means
        /// there is no previous position and the search starts from the first sample.
        /// </summary>
        private PointF m_ptsOld = PointF.Empty;
        private float sinx;
        private float cosx;
        /// <summary>
        /// List of XSerials drawn by the chart; after changing it, StartDraw must run so the menu,
        /// selection and fitted extents follow it.
        /// </summary>
        private ArrayList m_Serials = new ArrayList();
        public ArrayList Serials
        {
            get
            {
                return m_Serials;
            }
        }
        private bool m_ShowSerialsName = false;
        public bool ShowSerialsName
        {
            get { return m_ShowSerialsName; }
            set { m_ShowSerialsName = value; }
        }
        private bool m_SerialsNameInLeft = true;
        public bool SerialsNameInLeft
        {
            get { return m_SerialsNameInLeft; }
            set { m_SerialsNameInLeft = value; }
        }
        /// <summary>
        /// Write-only switch for the whole toolbar.
        /// </summary>
        public bool ShowToolBar
        {
            set
            {
                this.toolStrip1.Visible = value;
            }
        }
        /// <summary>
        /// Write-only; StartDraw overwrites it, showing the series menu only when there is more
        /// than one series.
        /// </summary>
        public bool AllowSelSerials
        {
            set
            {
                this.toolBarButtonSerials.Visible = value;
            }
        }
        /// <summary>
        /// Read into m_AxisPen by InitGraph, so a change shows only after the next StartDraw; the
        /// same holds for the grid, font and title colours below.
        /// </summary>
        protected Color m_AxisColor = Color.White;
        public Color AxisColor
        {
            get { return m_AxisColor; }
            set { m_AxisColor = value; }
        }
        /// <summary>
        /// Hides Control.BackColor and forwards to the picture box; DrawAxis clears the bitmap with
        /// it on every draw, while InitGraph copies it into the erase brush and pen.
        /// </summary>
        public new Color BackColor
        {
            get { return this.pic.BackColor; }
            set { this.pic.BackColor = value; }
        }
        /// <summary>
        /// Pixel margin left and right of the plot area; YChartInset is the margin above and below,
        /// and both also size the label boxes.
        /// </summary>
        protected int m_XChartInset = 80;
        public int XChartInset
        {
            get { return m_XChartInset; }
            set { m_XChartInset = value; }
        }
        protected int m_YChartInset = 50;
        public int YChartInset
        {
            get { return m_YChartInset; }
            set { m_YChartInset = value; }
        }
        protected int m_Number;
        protected MouseMode m_MouseMode = MouseMode.HotPointPickMode;
        /// <summary>
        /// Setting the mode keeps the toolbar check marks and mouse pointer in step, but unlike the
        /// toolbar handlers it neither hides the cursors nor calls ShowBitmap.
        /// </summary>
        public MouseMode CurrentMouseMode
        {
            get { return m_MouseMode; }
            set
            {
                m_MouseMode = value;
                switch (m_MouseMode)
                {
                    case MouseMode.PanMode:
                        this.pic.Cursor = System.Windows.Forms.Cursors.Hand;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = true;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.CursorLineMode:
                        this.pic.Cursor = System.Windows.Forms.Cursors.VSplit;
                        toolBarButtonCursor.Checked = true;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.HotPointPickMode:
                        this.pic.Cursor = System.Windows.Forms.Cursors.Default;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = true;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.ZoomWindowMode:
                        this.pic.Cursor = System.Windows.Forms.Cursors.Cross;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = true;
                        break;
                }
            }
        }
        protected bool m_EnablePickPoints = false;
        /// <summary>
        /// Controls whether sample dots are drawn and clicks in hot-point mode pick samples; the
        /// setter also shows or hides the hot-point button.
        /// </summary>
        public bool EnablePickPoints
        {
            get { return m_EnablePickPoints; }
            set
            {
                m_EnablePickPoints = value;
                toolBarButtonHotPoint.Visible = value;
            }
        }
        private bool m_ShowGridLine = true;
        public bool ShowGridLine
        {
            get { return m_ShowGridLine; }
            set { m_ShowGridLine = value; }
        }
        protected Color m_GridLineColor = Color.White;
        public Color GridLineColor
        {
            get { return m_GridLineColor; }
            set { m_GridLineColor = value; }
        }
        public bool IsPrimaryWindowZoomMinus
        {
            get { return m_IsPrimaryWindowZoomMinus; }
            set { m_IsPrimaryWindowZoomMinus = value; }
        }
        /// <summary>
        /// DrawOneSerial overwrites this and the two colours below from each series, so after a
        /// draw they hold the values of the series drawn last.
        /// </summary>
        protected Color m_LineColor = Color.Cyan;
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }
        protected Color m_PickPointsColor = Color.Red;
        public Color PickPointsColor
        {
            get { return m_PickPointsColor; }
            set { m_PickPointsColor = value; }
        }
        protected Color m_PointsColor = Color.Yellow;
        public Color PointsColor
        {
            get { return m_PointsColor; }
            set { m_PointsColor = value; }
        }
        protected string m_Title = "";
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        protected Color m_TitleColor = Color.White;
        public Color TitleColor
        {
            get { return m_TitleColor; }
            set { m_TitleColor = value; }
        }
        /// <summary>
        /// Number of tick intervals on the X axis; the label array holds one entry per tick, so it
        /// has Xdivs + 1 slots, and DrawAxis divides by this value.
        /// </summary>
        protected int m_Xdivs = 8;
        public int Xdivs
        {
            get { return m_Xdivs; }
            set
            {
                m_Xdivs = value;
                m_Xlabels = new string[m_Xdivs + 1];
            }
        }
        protected Color m_XFontColor = Color.White;
        public Color XFontColor
        {
            get { return m_XFontColor; }
            set { m_XFontColor = value; }
        }
        protected string m_XUnit = "";
        public string XUnit
        {
            get { return m_XUnit; }
            set { m_XUnit = value; }
        }
        protected string m_XFormatString = "#0.00";
        public string XFormatString
        {
            get { return m_XFormatString; }
            set { m_XFormatString = value; }
        }
        private AxisValueType m_XAxisValueType = AxisValueType.Normal;
        public AxisValueType XAxisValueType
        {
            get { return m_XAxisValueType; }
            set { m_XAxisValueType = value; }
        }
        private string m_XTitle = "X";
        public string XTitle
        {
            get { return m_XTitle; }
            set { m_XTitle = value; }
        }
        private StringAlignment m_TitleAlignment = StringAlignment.Center;
        public StringAlignment TitleAlignment
        {
            get { return m_TitleAlignment; }
            set { m_TitleAlignment = value; }
        }
        /// <summary>
        /// Template for GetXAxisCurrentString: "[Title]", "[Value]" and "[Unit]" are replaced by
        /// the axis title, formatted value and unit.
        /// </summary>
        private string m_CursorValueXFormat = @"[Title]: [Value] [Unit]";
        public string CursorValueXFormat
        {
            get { return m_CursorValueXFormat; }
            set { m_CursorValueXFormat = value; }
        }
        private string m_CursorValueYFormat = @"[Title]: [Value] [Unit]";
        public string CursorValueYFormat
        {
            get { return m_CursorValueYFormat; }
            set { m_CursorValueYFormat = value; }
        }
        /// <summary>
        /// Number of extra cursor markers; it is read in X3DChart_Load to build them.
        /// </summary>
        private int m_CursorCount = 1;
        public int CursorCount
        {
            get { return m_CursorCount; }
            set { m_CursorCount = value; }
        }
        protected int m_Ydivs = 8;
        public int Ydivs
        {
            get { return m_Ydivs; }
            set
            {
                m_Ydivs = value;
                m_Ylabels = new string[m_Ydivs + 1];
            }
        }
        protected Color m_YFontColor = Color.Cyan;
        public Color YFontColor
        {
            get { return m_YFontColor; }
            set { m_YFontColor = value; }
        }
        protected string m_YUnit = "";
        public string YUnit
        {
            get { return m_YUnit; }
            set { m_YUnit = value; }
        }
        protected string m_YFormatString = "#0.00";
        public string YFormatString
        {
            get { return m_YFormatString; }
            set { m_YFormatString = value; }
        }
        private AxisValueType m_YAxisValueType = AxisValueType.Normal;
        public AxisValueType YAxisValueType
        {
            get { return m_YAxisValueType; }
            set { m_YAxisValueType = value; }
        }
        private string m_YTitle = "Y";
        public string YTitle
        {
            get { return m_YTitle; }
            set { m_YTitle = value; }
        }
        public X3DChart()
        {
            InitializeComponent();
            // The readout stays hidden until DrawCursor fills and shows it.
            m_DYLabel.Visible = false;
            m_DYLabel.ForeColor = Color.White;
            m_DYLabel.Font = new Font("宋体", 12);
            m_DYLabel.BackColor = Color.Transparent;
            m_DYLabel.AutoSize = true;
            this.pic.Controls.Add(m_DYLabel);
            // Cached once so every date conversion subtracts or adds the same base tick count.
            m_BaseTicks = m_BaseDate.Ticks;
            m_Width = pic.Width;
            m_Height = pic.Height;
            this.pic.BackColor = BackColor;

            // One label slot per tick, matching what the Xdivs and Ydivs setters allocate.
            m_Xlabels = new string[m_Xdivs + 1];
            m_Ylabels = new string[m_Ydivs + 1];
            XSerials s = new XSerials();
            s.PointsInput = new PointF[] { new PointF(0, 0), new PointF(1, 5), new PointF(2, 20), new PointF(3, 10), new PointF(4, 0) };

            // With an empty Serials list StartDraw only clears the series menu and hides its
            // button; fitting and drawing wait until series are added and StartDraw is called
            // again.
            StartDraw();

            ShowBitmap();
            // Start in cursor-line mode; X3DChart_Load may switch to hot-point mode once the
            // toolbar state is known.
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = true;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.CursorLineMode;
            this.pic.Cursor = System.Windows.Forms.Cursors.VSplit;
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        #region Components

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolBarButtonZoom;
        private ToolStripButton toolBarButtonPan;
        private ToolStripButton toolBarButtonCursor;
        private ToolStripButton toolBarButtonHotPoint;
        private PictureBox pic;
        #endregion


        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout: toolbar buttons carry Tag names and click handlers, pic fills the area
        /// under the toolbar, and the four cursor labels are thin coloured bars, hidden until
        /// DrawCursor shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonZoom = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonPan = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonCursor = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonHotPoint = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonSerials = new System.Windows.Forms.ToolStripDropDownButton();
            this.pic = new System.Windows.Forms.PictureBox();
            this.lbl_CursorP2 = new System.Windows.Forms.Label();
            this.lbl_CursorV2 = new System.Windows.Forms.Label();
            this.lbl_CursorP = new System.Windows.Forms.Label();
            this.lbl_CursorV = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolBarButtonZoom,
            this.toolBarButtonPan,
            this.toolBarButtonCursor,
            this.toolBarButtonHotPoint,
            this.toolBarButtonSerials});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1200, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::LineChart.Properties.Resources.适合窗口;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(73, 22);
            this.toolStripButton1.Tag = "ZoomAll";
            this.toolStripButton1.Text = "适合窗口";
            this.toolStripButton1.ToolTipText = "适合窗口";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::LineChart.Properties.Resources.放大;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton2.Tag = "ZoomPlus";
            this.toolStripButton2.Text = "放大";
            this.toolStripButton2.ToolTipText = "放大";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::LineChart.Properties.Resources.缩小;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton3.Tag = "ZoomMinus";
            this.toolStripButton3.Text = "缩小";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::LineChart.Properties.Resources.X轴放大;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton4.Tag = "ZoomPlusX";
            this.toolStripButton4.Text = "X轴放大";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::LineChart.Properties.Resources.X轴缩小;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton5.Tag = "ZoomMinusX";
            this.toolStripButton5.Text = "X轴缩小";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = global::LineChart.Properties.Resources.Y轴放大;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton6.Tag = "ZoomPlusY";
            this.toolStripButton6.Text = "Y轴放大";
            this.toolStripButton6.ToolTipText = "Y轴放大";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = global::LineChart.Properties.Resources.Y轴缩小;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton7.Tag = "ZoomMinusY";
            this.toolStripButton7.Text = "Y轴缩小";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolBarButtonZoom
            // 
            this.toolBarButtonZoom.CheckOnClick = true;
            this.toolBarButtonZoom.Image = global::LineChart.Properties.Resources.窗口缩放;
            this.toolBarButtonZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonZoom.Name = "toolBarButtonZoom";
            this.toolBarButtonZoom.Size = new System.Drawing.Size(73, 22);
            this.toolBarButtonZoom.Tag = "ZoomWindow";
            this.toolBarButtonZoom.Text = "窗口缩放";
            this.toolBarButtonZoom.Click += new System.EventHandler(this.toolBarButtonZoom_Click);
            // 
            // toolBarButtonPan
            // 
            this.toolBarButtonPan.CheckOnClick = true;
            this.toolBarButtonPan.Image = global::LineChart.Properties.Resources.平移;
            this.toolBarButtonPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonPan.Name = "toolBarButtonPan";
            this.toolBarButtonPan.Size = new System.Drawing.Size(49, 22);
            this.toolBarButtonPan.Tag = "ZoomPan";
            this.toolBarButtonPan.Text = "平移";
            this.toolBarButtonPan.Click += new System.EventHandler(this.toolBarButtonPan_Click);
            // 
            // toolBarButtonCursor
            // 
            this.toolBarButtonCursor.Checked = true;
            this.toolBarButtonCursor.CheckOnClick = true;
            this.toolBarButtonCursor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarButtonCursor.Image = global::LineChart.Properties.Resources.游标;
            this.toolBarButtonCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonCursor.Name = "toolBarButtonCursor";
            this.toolBarButtonCursor.Size = new System.Drawing.Size(49, 22);
            this.toolBarButtonCursor.Tag = "Cursor";
            this.toolBarButtonCursor.Text = "游标";
            this.toolBarButtonCursor.Click += new System.EventHandler(this.toolBarButtonCursor_Click);
            // 
            // toolBarButtonHotPoint
            // 
            this.toolBarButtonHotPoint.CheckOnClick = true;
            this.toolBarButtonHotPoint.Image = global::LineChart.Properties.Resources.热点选择;
            this.toolBarButtonHotPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonHotPoint.Name = "toolBarButtonHotPoint";
            this.toolBarButtonHotPoint.Size = new System.Drawing.Size(73, 22);
            this.toolBarButtonHotPoint.Tag = "HotPoint";
            this.toolBarButtonHotPoint.Text = "热点选择";
            this.toolBarButtonHotPoint.Click += new System.EventHandler(this.toolBarButtonHotPoint_Click);
            // 
            // toolBarButtonSerials
            // 
            this.toolBarButtonSerials.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonSerials.Name = "toolBarButtonSerials";
            this.toolBarButtonSerials.Size = new System.Drawing.Size(66, 22);
            this.toolBarButtonSerials.Tag = "Serials";
            this.toolBarButtonSerials.Text = "活动序列";
            // 
            // pic
            // 
            this.pic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic.Location = new System.Drawing.Point(0, 25);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(1200, 428);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic.TabIndex = 6;
            this.pic.TabStop = false;
            this.pic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            this.pic.Resize += new System.EventHandler(this.pic_Resize);
            this.pic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_MouseDown);
            this.pic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_MouseUp);
            // 
            // lbl_CursorP2
            // 
            this.lbl_CursorP2.BackColor = System.Drawing.Color.Orchid;
            this.lbl_CursorP2.Enabled = false;
            this.lbl_CursorP2.Location = new System.Drawing.Point(525, 83);
            this.lbl_CursorP2.Name = "lbl_CursorP2";
            this.lbl_CursorP2.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP2.TabIndex = 18;
            this.lbl_CursorP2.Text = "label1";
            this.lbl_CursorP2.Visible = false;
            // 
            // lbl_CursorV2
            // 
            this.lbl_CursorV2.BackColor = System.Drawing.Color.Orchid;
            this.lbl_CursorV2.Enabled = false;
            this.lbl_CursorV2.Location = new System.Drawing.Point(504, -36);
            this.lbl_CursorV2.Name = "lbl_CursorV2";
            this.lbl_CursorV2.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV2.TabIndex = 17;
            this.lbl_CursorV2.Text = "label1";
            this.lbl_CursorV2.Visible = false;
            // 
            // lbl_CursorP
            // 
            this.lbl_CursorP.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorP.Enabled = false;
            this.lbl_CursorP.Location = new System.Drawing.Point(287, 107);
            this.lbl_CursorP.Name = "lbl_CursorP";
            this.lbl_CursorP.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP.TabIndex = 16;
            this.lbl_CursorP.Text = "label1";
            this.lbl_CursorP.Visible = false;
            // 
            // lbl_CursorV
            // 
            this.lbl_CursorV.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorV.Enabled = false;
            this.lbl_CursorV.Location = new System.Drawing.Point(266, -12);
            this.lbl_CursorV.Name = "lbl_CursorV";
            this.lbl_CursorV.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV.TabIndex = 15;
            this.lbl_CursorV.Text = "label1";
            this.lbl_CursorV.Visible = false;
            // 
            // X3DChart
            // 
            this.Controls.Add(this.lbl_CursorP2);
            this.Controls.Add(this.lbl_CursorV2);
            this.Controls.Add(this.lbl_CursorP);
            this.Controls.Add(this.lbl_CursorV);
            this.Controls.Add(this.pic);
            this.Controls.Add(this.toolStrip1);
            this.Name = "X3DChart";
            this.Size = new System.Drawing.Size(1200, 453);
            this.Load += new System.EventHandler(this.X3DChart_Load);
            this.Resize += new System.EventHandler(this.X3DChart_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.X3DChart_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region pic事件

        /// <summary>
        /// A new picture-box size needs a new bitmap and a redraw; the vertical cursor bars are
        /// stretched to the new height.
        /// </summary>
        private void pic_Resize(object sender, EventArgs e)
        {
            RefreshGraph();
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
        }

        /// <summary>
        /// Same work as pic_Resize, for when the control itself is resized.
        /// </summary>
        private void X3DChart_Resize(object sender, EventArgs e)
        {
            RefreshGraph();
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
        }

        /// <summary>
        /// In cursor-line mode the left button drives the first cursor pair and the right button
        /// the second; other buttons raise Click. In other modes only the left button starts a pan
        /// or zoom drag or toggles a picked sample.
        /// </summary>
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_MouseMode == MouseMode.CursorLineMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.m_ActiveCursorV = this.lbl_CursorV;
                    m_ActiveCursorP = lbl_CursorP;
                    DecideCursorLine(e.X, e.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    m_ActiveCursorV = lbl_CursorV2;
                    m_ActiveCursorP = lbl_CursorP2;
                    DecideCursorLine(e.X, e.Y);
                }
                else
                {
                    this.OnClick(new EventArgs());
                    return;
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    switch (m_MouseMode)
                    {
                        case MouseMode.PanMode:
                            m_Stpan = new PointF(e.X, e.Y);
                            m_EndPan = m_Stpan;
                            m_IsPanning = true;
                            break;
                        case MouseMode.HotPointPickMode:
                            if (m_EnablePickPoints)
                            {
                                DecidePickPoints(e.X, e.Y);
                                ShowBitmap();
                            }
                            break;
                        case MouseMode.ZoomWindowMode:
                            m_Stpan = new PointF(e.X, e.Y);
                            m_EndPan = m_Stpan;
                            m_IsZooming = true;
                            break;
                    }
                }
                else
                {
                    this.OnClick(new EventArgs());
                }
            }
        }

        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            // Cursor tracking follows the pointer while either button is held in cursor-line mode.
            if ((e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) && m_MouseMode == MouseMode.CursorLineMode)
            {
                DecideCursorLine(e.X, e.Y);
            }
            else
            {
                if (e.Button == MouseButtons.Left && m_MouseMode == MouseMode.PanMode && m_IsPanning == true)
                {
                    m_EndPan = new PointF(e.X, e.Y);
                    float dx = 0;
                    float dy = 0;
                    // Example: with m_ScaleX at 10 px per unit, dragging 50 px right moves
                    // m_XOrigin 5 units left, so the data follows the pointer.
                    dx = m_EndPan.X - m_Stpan.X;
                    dy = m_EndPan.Y - m_Stpan.Y;
                    m_XOrigin -= dx / m_ScaleX;
                    // Screen Y grows downward while world Y grows upward, hence the extra minus
                    // sign.
                    m_YOrigin -= -dy / m_ScaleY;
                    Draw();
                    m_Stpan = m_EndPan;
                }
                else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming == true)
                {
                    // The rubber band is drawn straight onto the window, not the bitmap; Refresh
                    // repaints the bitmap first so the previous rectangle disappears.
                    m_EndPan = new PointF(e.X, e.Y);
                    ShowBitmap();
                    pic.Refresh();
                    m_GPic = Graphics.FromHwnd(pic.Handle);
                    m_GPic.Clip = m_RegionClip;
                    m_GPic.DrawRectangle(m_PenCursor, GetZoomWindowRect());
                    m_GPic.Dispose();
                }
            }
        }

        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            // Applies the last pan step, exactly as a mouse move would, and ends the drag.
            if (m_MouseMode == MouseMode.PanMode && m_IsPanning == true)
            {
                m_EndPan = new PointF(e.X, e.Y);
                float dx = 0;
                float dy = 0;
                dx = m_EndPan.X - m_Stpan.X;
                dy = m_EndPan.Y - m_Stpan.Y;
                m_XOrigin -= dx / m_ScaleX;
                m_YOrigin -= -dy / m_ScaleY;
                Draw();
                m_Stpan = m_EndPan;
                m_IsPanning = false;
            }
            else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming == true)
            {
                try
                {
                    m_EndPan = new PointF(e.X, e.Y);
                    // A drag smaller than 5 px in both directions counts as a click: the view is
                    // left unchanged. The finally block still clears m_IsZooming on this early
                    // return.
                    if (Math.Abs(m_EndPan.X - m_Stpan.X) < 5 && Math.Abs(m_EndPan.Y - m_Stpan.Y) < 5)
                    {
                        ShowBitmap();
                        pic.Refresh();
                        return;
                    }
                    CalZoomWindowPara();
                    Draw();
                }
                catch (Exception)
                {
                    ZoomAll();
                }
                finally
                {
                    m_IsZooming = false;
                }
            }
        }
        /// <summary>
        /// Arrow keys step the cursor one sample; IsInputKey returning true is what lets these keys
        /// reach this handler.
        /// </summary>
        private void X3DChart_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    // A step is refused when the neighbouring sample lies outside the visible X
                    // axis. From index 0 the check is skipped and the cursor wraps to the last
                    // sample, e.g. 5 samples: 0 goes to 4.
                    if ((m_CursorPos - 1) >= 0 && (m_PointsInput[m_CursorPos - 1].X < m_XAxisMinValue || m_PointsInput[m_CursorPos - 1].X > m_XAxisMaxValue))
                    {
                        return;
                    }
                    this.m_CursorPos--;
                    if (this.m_CursorPos < 0)
                    {
                        this.m_CursorPos = this.m_PointsInput.Length - 1;
                    }

                    DrawCursor();
                    break;

                case Keys.Up:
                    break;

                case Keys.Right:
                    // Mirror of the Left case: stepping right past the last sample wraps to index
                    // 0, e.g. 5 samples: 4 goes to 0.
                    if ((m_CursorPos + 1) < m_PointsInput.Length && ((m_PointsInput[m_CursorPos + 1].X < m_XAxisMinValue || m_PointsInput[m_CursorPos + 1].X > m_XAxisMaxValue)))
                    {
                        return;
                    }
                    this.m_CursorPos++;
                    if (this.m_CursorPos >= this.m_PointsInput.Length)
                    {
                        this.m_CursorPos = 0;
                    }
                    DrawCursor();
                    break;
            }
        }
        #endregion

        #region Toolbar事件

        /// <summary>
        /// Fit-to-window also hides the cursors, since their pixel positions no longer match the
        /// data.
        /// </summary>
        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            ZoomAll();
            SetCursorsVisible(false);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ZoomPlus();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            ZoomMinus();
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            ZoomPlusX();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            ZoomMinusX();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            ZoomPlusY();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            ZoomMinusY();
        }

        /// <summary>
        /// The four mode buttons set all check marks themselves because CheckOnClick only toggles
        /// the clicked button; each one hides the cursors when it switches mode.
        /// </summary>
        private void toolBarButtonZoom_Click(object sender, System.EventArgs e)
        {
            ShowBitmap();

            toolBarButtonZoom.Checked = true;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.ZoomWindowMode;
            pic.Cursor = System.Windows.Forms.Cursors.Cross;
            SetCursorsVisible(false);
        }

        private void toolBarButtonPan_Click(object sender, System.EventArgs e)
        {
            ShowBitmap();

            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = true;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.PanMode;
            pic.Cursor = System.Windows.Forms.Cursors.Hand;
            SetCursorsVisible(false);
        }

        private void toolBarButtonCursor_Click(object sender, System.EventArgs e)
        {
            ShowBitmap();

            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = true;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.CursorLineMode;
            // m_Cursors is the custom pointer loaded in X3DChart_Load.
            pic.Cursor = m_Cursors;
            SetCursorsVisible(false);
        }

        private void toolBarButtonHotPoint_Click(object sender, System.EventArgs e)
        {
            ShowBitmap();

            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = true;
            m_MouseMode = MouseMode.HotPointPickMode;
            pic.Cursor = System.Windows.Forms.Cursors.Cross;
            SetCursorsVisible(false);
        }
        /// <summary>
        /// Makes the chosen series the only selected one; the redraw draws it last and blue, so it
        /// becomes the series that cursors and picks work on.
        /// </summary>
        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            for (int i = 0; i < m_Serials.Count; i++)
                (m_Serials[i] as XSerials).IsSelect = false;
            (item.Tag as XSerials).IsSelect = true;
            SetSerialsMenuChecked();
            SetCursorsVisible(false);
            Draw();
        }
        private void X3DChart_Load(object sender, EventArgs e)
        {
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
            // The Cursor(Type, string) constructor loads "Cursor.cur" as a manifest resource
            // scoped to this type's namespace.
            this.m_Cursors = new Cursor(this.GetType(), "Cursor.cur");
            if (this.m_CursorCount > 0)
            {
                // Each extra marker is a cross: the P label copies the horizontal bar size of
                // lbl_CursorP and the V label swaps width and height into a short vertical bar.
                // BringToFront keeps them above pic.
                m_OtherCurrorsP = new Label[m_CursorCount];
                m_OtherCurrorsV = new Label[m_CursorCount];
                for (int i = 0; i < m_CursorCount; i++)
                {
                    m_OtherCurrorsP[i] = new Label();
                    m_OtherCurrorsP[i].Visible = false;
                    m_OtherCurrorsP[i].BackColor = this.lbl_CursorP.BackColor;
                    m_OtherCurrorsP[i].Width = this.lbl_CursorP.Width;
                    m_OtherCurrorsP[i].Height = this.lbl_CursorP.Height;
                    this.Controls.Add(m_OtherCurrorsP[i]);
                    m_OtherCurrorsP[i].BringToFront();

                    m_OtherCurrorsV[i] = new Label();
                    m_OtherCurrorsV[i].Visible = false;
                    m_OtherCurrorsV[i].BackColor = this.lbl_CursorP.BackColor;
                    m_OtherCurrorsV[i].Width = this.lbl_CursorP.Height;
                    m_OtherCurrorsV[i].Height = this.lbl_CursorP.Width;
                    this.Controls.Add(m_OtherCurrorsV[i]);
                    m_OtherCurrorsV[i].BringToFront();

                }
            }
            //选中PickPoints
            if (toolBarButtonHotPoint.Visible)
            {
                ShowBitmap();

                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = false;
                toolBarButtonHotPoint.Checked = true;
                m_MouseMode = MouseMode.HotPointPickMode;
                pic.Cursor = System.Windows.Forms.Cursors.Cross;
                SetCursorsVisible(false);
            }
            else//选中游标线模式
            {
                ShowBitmap();

                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = true;
                toolBarButtonHotPoint.Checked = false;
                m_MouseMode = MouseMode.CursorLineMode;
                pic.Cursor = m_Cursors;
            }
        }
        /// <summary>
        /// Hides or shows every cursor bar, the readout and the extra markers together.
        /// </summary>
        private void SetCursorsVisible(bool visible)
        {
            this.lbl_CursorP.Visible = visible;
            lbl_CursorP2.Visible = visible;
            this.lbl_CursorV.Visible = visible;
            lbl_CursorV2.Visible = visible;
            this.m_DYLabel.Visible = visible;
            for (int i = 0; i < m_CursorCount; i++)
                if (m_OtherCurrorsP != null)
                {
                    m_OtherCurrorsP[i].Visible = visible;
                    m_OtherCurrorsV[i].Visible = visible;
                }
        }
        #endregion

        #region 功能函数

        /// <summary>
        /// Copies the on-screen bitmap and paints the visible cursor bars and readout onto it.
        /// pic.Image must already be set, which happens after a successful draw.
        /// </summary>
        public System.Drawing.Image GeneratePrintImage()
        {
            System.Drawing.Image image = (Image)this.pic.Image.Clone();
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
            if (lbl_CursorP.Visible)
            {
                Pen cursorPen = new Pen(this.lbl_CursorP.BackColor);
                // The bars' Top is in control coordinates; subtracting pic.Top converts it to
                // bitmap coordinates. Lefts are used as they are because pic sits at x = 0.
                g.DrawLine(cursorPen, lbl_CursorP.Left, lbl_CursorP.Top - pic.Top, lbl_CursorP.Right, lbl_CursorP.Top - pic.Top);
                g.DrawLine(cursorPen, lbl_CursorV.Left, lbl_CursorV.Top - pic.Top, lbl_CursorV.Left, lbl_CursorV.Bottom - pic.Top);
                // Uses the marker arrays built in X3DChart_Load for every CursorCount entry.
                for (int i = 0; i < this.m_CursorCount; i++)
                {
                    g.DrawLine(cursorPen, this.m_OtherCurrorsP[i].Left, this.m_OtherCurrorsP[i].Top - pic.Top, this.m_OtherCurrorsP[i].Right, this.m_OtherCurrorsP[i].Top - pic.Top);
                    g.DrawLine(cursorPen, this.m_OtherCurrorsV[i].Left, this.m_OtherCurrorsV[i].Top - pic.Top, this.m_OtherCurrorsV[i].Left, this.m_OtherCurrorsV[i].Bottom - pic.Top);
                }
                cursorPen.Dispose();
            }
            if (lbl_CursorP2.Visible)
            {
                Pen cursorPen = new Pen(this.lbl_CursorP2.BackColor);
                g.DrawLine(cursorPen, lbl_CursorP2.Left, lbl_CursorP2.Top - pic.Top, lbl_CursorP2.Right, lbl_CursorP2.Top - pic.Top);
                g.DrawLine(cursorPen, lbl_CursorV2.Left, lbl_CursorV2.Top - pic.Top, lbl_CursorV2.Left, lbl_CursorV2.Bottom - pic.Top);
                cursorPen.Dispose();
            }
            if (m_DYLabel.Visible)
            {
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(m_DYLabel.ForeColor);
                // The readout's Location is already relative to pic, so no offset is needed.
                g.DrawString(m_DYLabel.Text, m_DYLabel.Font, brush, m_DYLabel.Location);
                brush.Dispose();
            }

            g.Dispose();
            return image;
        }
        /// <summary>
        /// 生成已经缩放的图形
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public System.Drawing.Image GeneratePrintImage(int width, int height)
        {
            // Renders only m_PointsInput, the series drawn last, in black on white at the
            // requested size, with a fixed 40 px inset and its own ticks and labels.
            try
            {
                //预先生成打印的图像
                Pen penX = new Pen(System.Drawing.Color.Black);
                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                int x = 0;
                float opStartX = 0;
                string s = "";
                Font font = new System.Drawing.Font("宋体", 8);
                int inset = 40;
                int chartWidth = width - 2 * inset;
                int chartHeight = height - 2 * inset;
                Bitmap printImage = new Bitmap(width, height);
                Graphics gp = Graphics.FromImage(printImage);
                Region regionClip = new System.Drawing.Region(new Rectangle(inset, inset, chartWidth, chartHeight));
                Region regionAll = new System.Drawing.Region(new System.Drawing.Rectangle(0, 0, width, height));
                gp.Clear(Color.White);
                gp.DrawRectangle(penX, inset, inset, chartWidth, chartHeight);
                for (x = 0; x <= m_Xdivs; x++)
                {
                    // Integer division: with width 800, chartWidth is 720 and Xdivs 8 gives ticks
                    // every 90 px starting at x = 40.
                    opStartX = inset + x * chartWidth / m_Xdivs;
                    s = GetXAxisString(m_XOrigin - m_XExtense / 2 + m_XExtense * x / m_Xdivs);
                    gp.DrawString(s, font, sb, opStartX - 4, height - inset + 10);
                    gp.DrawLine(penX, opStartX, height - inset + 2, opStartX, height - inset - 2);
                }
                float opStartY;
                opStartX = inset + chartWidth;
                gp.DrawString("(" + m_XUnit + ")", font, sb, opStartX + 5, height - inset - 6);
                opStartX = inset;
                for (x = 0; x <= m_Ydivs; x++)
                {
                    opStartY = height - inset - x * chartHeight / m_Ydivs;
                    s = GetYAxisString(m_YOrigin - m_YExtense / 2 + m_YExtense * x / m_Ydivs);
                    gp.DrawString(s, font, sb, 5, opStartY - 6);
                    gp.DrawLine(penX, opStartX + 2, opStartY, opStartX - 2, opStartY);
                }
                opStartY = inset;
                gp.DrawString("(" + m_YUnit + ")", font, sb, 5, opStartY - 20);
                m_Origin[0].X = m_XOrigin;
                m_Origin[0].Y = m_YOrigin;
                float ratio_x = chartWidth / m_XExtense;
                float ratio_y = chartHeight / m_YExtense;
                // Same centring transform as Draw, but with the 40 px inset and the print scale;
                // it overwrites the shared matrices, so Draw is called at the end to rebuild them
                // for the screen.
                m_TransMatrix.Reset();
                m_TransMatrix.Scale(ratio_x, -ratio_y, MatrixOrder.Append);
                m_TransMatrix.TransformPoints(m_Origin);
                m_TransMatrix.Translate(inset, inset, MatrixOrder.Append);
                m_TransMatrix.Translate(0, chartHeight, MatrixOrder.Append);
                m_TransMatrix.Translate(-m_Origin[0].X, -m_Origin[0].Y, MatrixOrder.Append);
                m_TransMatrix.Translate(chartWidth / 2, -chartHeight / 2, MatrixOrder.Append);
                m_ReversedTransMatrix?.Dispose();
                m_ReversedTransMatrix = m_TransMatrix.Clone();
                m_ReversedTransMatrix.Invert();
                gp.Clip = regionClip;
                // m_Points must be at least as long as m_PointsInput; DrawOneSerial allocates it
                // at the same length.
                m_PointsInput.CopyTo(m_Points, 0);
                m_TransMatrix.TransformPoints(m_Points);
                if (m_Points.Length > 1) gp.DrawLines(penX, m_Points);
                if (m_EnablePickPoints)
                {
                    for (x = 0; x < m_Points.Length; x++)
                    {
                        gp.FillEllipse(sb, m_Points[x].X - 2.5f, m_Points[x].Y - 2.5f, 5, 5);
                    }
                }
                gp.Clip = regionAll;
                gp.Dispose();
                sb.Dispose();
                penX.Dispose();
                font.Dispose();
                regionAll.Dispose();
                regionClip.Dispose();
                Draw();
                return printImage;
            }
            catch (Exception ex)
            {
                // On failure the message is shown and null is returned, so callers must check the
                // result.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Only replaces m_PointsInput; DrawOneSerial reloads it from the series on the next draw,
        /// so the change lasts until then.
        /// </summary>
        public void SetPointsValue(PointF[] points)
        {
            m_PointsInput = points;
        }
        /// <summary>
        /// Converts to seconds since m_BaseDate, narrowed to float.
        /// </summary>
        public float DateTimeToFloat(DateTime dt)
        {
            return (float)DateTimeToDouble(dt);
        }
        /// <summary>
        /// DateTime ticks per second, so the numeric date encoding counts seconds.
        /// </summary>
        private const int m_DateRatio = 10000000;
        /// <summary>
        /// Example: a DateTime 90 seconds after m_BaseDate differs by 900,000,000 ticks, and
        /// dividing by 10,000,000 gives 90.0.
        /// </summary>
        public double DateTimeToDouble(DateTime dt)
        {
            return (DateTimeToLong(dt) - m_BaseTicks) / (double)m_DateRatio;
        }
        public long DateTimeToLong(DateTime dt)
        {
            return dt.Ticks;
        }
        public DateTime FloatToDateTime(float fdata)
        {
            // Inverse of DateTimeToDouble: seconds times 10,000,000 plus the base ticks, truncated
            // to whole ticks.
            long trueData = (long)((double)fdata * m_DateRatio + m_BaseTicks);
            DateTime dt = new DateTime(trueData);
            return dt;
        }
        public DateTime DoubleToDateTime(double fdata)
        {
            long trueData = (long)(fdata * m_DateRatio + m_BaseTicks);
            DateTime dt = new DateTime(trueData);
            return dt;
        }
        /// <summary>
        /// The isLog flag makes InitGraph set the Y maximum to the absolute value of the Y minimum.
        /// </summary>
        public void SetPointsValueMax(PointF[] points, bool isLog)
        {
            m_PointsInput = points;
            this.m_IsLog = isLog;
        }
        /// <summary>
        /// Rebuilds the series menu, resets the selection, fits the extents, clears the picks and
        /// redraws; any exception is shown in a message box and not rethrown.
        /// </summary>
        public void StartDraw()
        {
            try
            {
                this.toolBarButtonSerials.DropDownItems.Clear();
                for (int i = 0; i < m_Serials.Count; i++)
                {
                    XSerials serial = m_Serials[i] as XSerials;
                    serial.IsSelect = false;
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Name = "toolStripMenuItem" + i.ToString();
                    // Unnamed series are given names such as "Serial0" or "Serial1" from their
                    // index, written back onto the series itself.
                    if (serial.Name == null || serial.Name.Length <= 0)
                        serial.Name = "Serial" + i.ToString();
                    item.Text = serial.Name;
                    item.Tag = serial;
                    item.Click += new EventHandler(toolStripMenuItem_Click);
                    this.toolBarButtonSerials.DropDownItems.Add(item);
                }
                if (m_Serials.Count > 1)
                    this.AllowSelSerials = true;
                else
                    this.AllowSelSerials = false;
                // A series is pre-selected only when there are several; with one series none is
                // selected, and that series is the one drawn last.
                if (this.m_Serials.Count > 1)
                    (m_Serials[0] as XSerials).IsSelect = true;
                SetSerialsMenuChecked();
                // Order matters: InitGraph creates the matrix and pens Draw needs, and the picks
                // are cleared before the redraw so old indices are not drawn.
                if (this.m_Serials.Count > 0)
                {
                    InitGraph();
                    ClearPickPoints();
                    RefreshGraph();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 刷新图形
        /// </summary>
        private void RefreshGraph()
        {
            try
            {
                m_Width = pic.Width;
                m_Height = pic.Height;
                if (m_ChartBitmap != null)
                {
                    m_ChartBitmap.Dispose();
                    m_ChartBitmap = null;
                }
                if (m_GChartBitmap != null)
                {
                    m_GChartBitmap.Dispose();
                }
                // Bitmap needs positive sizes, so a collapsed picture box still gets a 1×1 bitmap.
                if (m_Width <= 0) m_Width = 1;
                if (m_Height <= 0) m_Height = 1;
                m_ChartBitmap = new Bitmap(m_Width, m_Height);
                m_GChartBitmap = Graphics.FromImage(m_ChartBitmap);
                Draw();
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// Turns the dragged rectangle into a new view: its centre mapped to world units becomes
        /// the origin, and its pixel size divided by the current scale becomes the extent. Example:
        /// a 100 px wide box at m_ScaleX 4 gives m_XExtense 25.
        /// </summary>
        private void CalZoomWindowPara()
        {
            Rectangle zoomRectangle = GetZoomWindowRect();
            PointF[] zoomPoints = new PointF[1];
            zoomPoints[0] = new PointF((zoomRectangle.Right + zoomRectangle.X) / 2, (zoomRectangle.Y + zoomRectangle.Bottom) / 2);
            m_ReversedTransMatrix.TransformPoints(zoomPoints);
            m_XExtense = zoomRectangle.Width / m_ScaleX;
            m_XOrigin = zoomPoints[0].X;
            m_YExtense = zoomRectangle.Height / m_ScaleY;
            m_YOrigin = zoomPoints[0].Y;
        }

        private void ClearPickPoints()
        {
            m_PickPoints.Clear();
            if (m_EnablePickPoints)
            {
                toolBarButtonHotPoint.Enabled = true;
            }
            else
            {
                toolBarButtonHotPoint.Enabled = false;
            }
        }
        /// <summary>
        /// Moves the active cursor to the sample nearest the pointer's world X. The pointer is
        /// clamped to the plot width, and the search starts from m_CursorPos in the direction the
        /// pointer moved; the samples must be in ascending X order.
        /// </summary>
        private void DecideCursorLine(int x, int y)
        {
            if (x < m_XChartInset)
                x = m_XChartInset;
            if (x > m_ChartWidth + m_XChartInset)
                x = m_ChartWidth + m_XChartInset;
            PointF[] ptsCurr = new PointF[] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptsCurr);
            ptsCurr[0].X -= m_SelectSerialXPY;
            // First use: scan from the start. A pointer right of the last sample snaps to it; one
            // left of the first sample moves nothing.
            if (m_ptsOld.IsEmpty)
            {
                m_ptsOld = ptsCurr[0];
                for (int i = 0; i < m_PointsInput.Length - 1; i++)
                {
                    if (ptsCurr[0].X >= m_PointsInput[i].X && ptsCurr[0].X <= m_PointsInput[i + 1].X)
                    {
                        // Nearest neighbour with ties going right. Example: samples at X 1 and 2
                        // with the pointer at 1.4 give distances 0.4 and 0.6, so the cursor lands
                        // on the sample at 1.
                        if (Math.Abs(m_PointsInput[i].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptsCurr[0].X))
                            m_CursorPos = i;
                        else
                            m_CursorPos = i + 1;
                        DrawCursor();
                        return;
                    }
                    if (ptsCurr[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                    {
                        m_CursorPos = m_PointsInput.Length - 1;
                        DrawCursor();
                        return;
                    }
                }
            }
            else if (m_ptsOld.X > ptsCurr[0].X)
            {
                m_ptsOld = ptsCurr[0];
                for (int i = m_CursorPos; i > 0; i--)
                {
                    if (ptsCurr[0].X >= m_PointsInput[i - 1].X && ptsCurr[0].X <= m_PointsInput[i].X)
                    {
                        if (Math.Abs(m_PointsInput[i - 1].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i].X - ptsCurr[0].X))
                            m_CursorPos = i - 1;
                        else
                            m_CursorPos = i;
                        DrawCursor();
                        return;
                    }
                    if (ptsCurr[0].X < m_PointsInput[0].X)
                    {
                        m_CursorPos = 0;
                        DrawCursor();
                        return;
                    }
                }
            }
            else if (m_ptsOld.X < ptsCurr[0].X)
            {
                m_ptsOld = ptsCurr[0];
                for (int i = m_CursorPos; i < m_PointsInput.Length - 1; i++)
                {
                    if (ptsCurr[0].X >= m_PointsInput[i].X && ptsCurr[0].X <= m_PointsInput[i + 1].X)
                    {
                        if (Math.Abs(m_PointsInput[i].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptsCurr[0].X))
                            m_CursorPos = i;
                        else
                            m_CursorPos = i + 1;
                        DrawCursor();
                        return;
                    }
                    if (ptsCurr[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                    {
                        m_CursorPos = m_PointsInput.Length - 1;
                        DrawCursor();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles the pick of the sample within 5 px of the click, on the series drawn last. An
        /// existing pick near the click is removed first; otherwise the first sample in range is
        /// added.
        /// </summary>
        private void DecidePickPoints(int x, int y)
        {
            PointF[] ptsCurr = new PointF[] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptsCurr);
            ptsCurr[0].X -= m_SelectSerialXPY;
            ptsCurr[0].Y -= m_SelectSerialYPY;
            // 5 px in world units, e.g. at m_ScaleX 10 a sample must be within 0.5 units in X.
            float minX = Math.Abs(5 / m_ScaleX);
            float minY = Math.Abs(5 / m_ScaleY);
            for (int i = 0; i < m_PickPoints.Count; i++)
            {
                PointF p = m_PointsInput[(int)m_PickPoints[i]];
                float x1 = Math.Abs(p.X - ptsCurr[0].X);
                float y1 = Math.Abs(p.Y - ptsCurr[0].Y);
                if (x1 < minX && y1 < minY)
                {
                    // Repaints all pick dots in the normal point colour, removes the index, then
                    // repaints the remaining picks, so the removed one reverts to an ordinary dot.
                    DrawPoints(true);
                    m_PickPoints.RemoveAt(i);
                    DrawPoints(false);
                    return;
                }
            }
            for (int i = 0; i < m_PointsInput.Length; i++)
            {
                PointF p = m_PointsInput[i];
                float x1 = Math.Abs(p.X - ptsCurr[0].X);
                float y1 = Math.Abs(p.Y - ptsCurr[0].Y);
                if (x1 < minX && y1 < minY)
                {
                    m_PickPoints.Add(i);
                    DrawPoints(false);
                    return;
                }
            }
        }
        /// <summary>
        /// 画图
        /// </summary>
        private void Draw()
        {
            // Paints the axes, rebuilds the world-to-pixel matrix, draws every series clipped to
            // the plot area and shows the bitmap. OverflowException is rethrown; any other
            // exception is swallowed, which skips ShowBitmap.
            try
            {
                // DrawAxis runs first because it computes m_ChartWidth and m_ChartHeight, which
                // the scales below depend on.
                DrawAxis();
                m_Origin[0].X = m_XOrigin;
                m_Origin[0].Y = m_YOrigin;
                m_ScaleX = m_ChartWidth / m_XExtense;
                m_ScaleY = m_ChartHeight / m_YExtense;
                // Net mapping: px = XChartInset + m_ChartWidth/2 + m_ScaleX·(x − m_XOrigin) and py
                // = YChartInset + m_ChartHeight/2 − m_ScaleY·(y − m_YOrigin). Example: width 1040,
                // inset 80, origin 50, extent 100 gives scale 10.4, so x = 0 lands at 80, the left
                // edge.
                m_TransMatrix.Reset();
                m_TransMatrix.Scale(m_ScaleX, -m_ScaleY, MatrixOrder.Append);
                m_TransMatrix.TransformPoints(m_Origin);
                m_TransMatrix.Translate(XChartInset, YChartInset, MatrixOrder.Append);
                m_TransMatrix.Translate(0, m_ChartHeight, MatrixOrder.Append);
                m_TransMatrix.Translate(-m_Origin[0].X, -m_Origin[0].Y, MatrixOrder.Append);
                m_TransMatrix.Translate(m_ChartWidth / 2, -m_ChartHeight / 2, MatrixOrder.Append);
                m_ReversedTransMatrix?.Dispose();
                m_ReversedTransMatrix = m_TransMatrix.Clone();
                m_ReversedTransMatrix.Invert();
                m_GChartBitmap.Clip = m_RegionClip;
                DrawSerials();
                m_GChartBitmap.Clip = m_RegionAll;
                ShowBitmap();
            }
            catch (OverflowException ex)
            {
                throw ex;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads one series into the shared fields (colours, pens, m_PointsInput, date arrays,
        /// offsets, m_Points) and draws it. These fields stay set afterwards, which is why the
        /// series drawn last drives cursors and picks.
        /// </summary>
        private void DrawOneSerial(XSerials s, int serialIndex)
        {
            // The selected series is always drawn blue, whatever its own line colour.
            if (s.IsSelect)
            {
                m_LineColor = Color.Blue;
            }
            else
            {
                m_LineColor = s.LineColor;
            }
            m_PickPointsColor = s.PickPointsColor;
            m_PointsColor = s.PointsColor;
            m_BrPickPointsOff?.Dispose();
            m_BrPickPointsOff = new SolidBrush(m_PointsColor);
            m_PenCursor?.Dispose();
            m_PenCursor = new Pen(this.PickPointsColor, 1);
            m_BrCursor?.Dispose();
            m_BrCursor = new SolidBrush(this.PickPointsColor);
            m_LinePen?.Dispose();
            m_LinePen = new Pen(LineColor, 1);
            m_PointsInput = s.PointsInput;
            m_XDoubleDate = s.XDoubleDate;
            m_YDoubleDate = s.YDoubleDate;
            m_Points = new PointF[m_PointsInput.Length];
            if (serialIndex == 0)
            {
                m_SelectSerialXPY = 0;
                m_SelectSerialYPY = 0;
                m_PointsInput.CopyTo(m_Points, 0);
            }
            else
            {
                // Series i is shifted by i/(2·m_Number) of the depth vector (m_lenth·cosx,
                // m_lenth·sinx), turned into world units. With 4 series, index 2 sits half way
                // along the depth axis that DrawAxis draws from the plot's bottom-left corner.
                m_SelectSerialXPY = serialIndex * (m_lenth * cosx) / (m_Number * 2) / m_ScaleX;
                m_SelectSerialYPY = serialIndex * m_lenth * sinx / (m_Number * 2) / m_ScaleY;
                for (int i = 0; i < m_PointsInput.Length; i++)
                {
                    m_Points[i].X = m_SelectSerialXPY + m_PointsInput[i].X;
                    m_Points[i].Y = m_SelectSerialYPY + m_PointsInput[i].Y;
                }
            }
            m_TransMatrix.TransformPoints(m_Points);
            if (m_Points.Length > 1)
            {
                m_GChartBitmap.DrawLines(m_LinePen, m_Points);
            }
            if (m_EnablePickPoints)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    m_GChartBitmap.FillEllipse(m_BrPickPointsOff, m_Points[i].X - 2.5f, m_Points[i].Y - 2.5f, 5, 5);
                }
                // Redraws the picked samples in the pick colour on top of the plain dots, using
                // this series' offset.
                DrawPoints(false);
            }
            if (m_ShowSerialsName)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;

                // The name box starts at the first point, or with SerialsNameInLeft false it ends
                // at the last point and is right-aligned; its width is the X inset and it sits 20
                // px above the point.
                RectangleF layoutRect = new RectangleF(m_Points[0].X, m_Points[0].Y - 20, m_XChartInset, m_YChartInset - 10);
                if (!this.SerialsNameInLeft)//右侧显示
                {
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    layoutRect = new RectangleF(m_Points[m_Points.Length - 1].X - m_XChartInset, m_Points[m_Points.Length - 1].Y - 20, m_XChartInset, m_YChartInset - 10);
                }
                SolidBrush nameBrush = new SolidBrush(s.LineColor);
                m_GChartBitmap.DrawString(s.Name, m_TitleFont, nameBrush, layoutRect, sf);
                nameBrush.Dispose();
                sf.Dispose();
            }
        }
        /// <summary>
        /// Draws the unselected series in list order, then the selected one, so it ends on top and
        /// leaves its data in the shared fields for cursor and pick handling.
        /// </summary>
        private void DrawSerials()
        {
            if (m_Serials.Count <= 0) return;
            XSerials selSerial = null;
            int selSerialIndex = -1;
            for (int i = 0; i < m_Serials.Count; i++)
            {
                XSerials s = m_Serials[i] as XSerials;
                if (!s.IsSelect)
                    DrawOneSerial(s, i);
                else
                {
                    selSerialIndex = i;
                    selSerial = s;
                }
            }
            if (selSerial != null)
                DrawOneSerial(selSerial, selSerialIndex);
            // The series drawn last may be shorter than the one the cursor index came from, so the
            // index is clamped to its last sample.
            if (m_CursorPos >= m_PointsInput.Length)
                m_CursorPos = m_PointsInput.Length - 1;
        }
        /// <summary>
        /// 画坐标轴
        /// </summary>
        private void DrawAxis()
        {
            // Clears the bitmap, sets the plot size from the bitmap minus both insets, and draws
            // the axes, title, ticks, labels, grid and depth axis.
            m_GChartBitmap.Clear(BackColor);//设置底色
            m_ChartWidth = m_Width - 2 * XChartInset;
            m_ChartHeight = m_Height - 2 * YChartInset;
            //Y轴
            m_GChartBitmap.DrawLine(m_AxisPen, XChartInset, YChartInset, XChartInset, m_ChartHeight + YChartInset);
            // drawArrow puts the tip half way between its two points, so the arrow ends half a
            // division beyond the axis end.
            drawArrow(new Point(XChartInset, YChartInset), new Point(XChartInset, YChartInset - m_ChartHeight / Ydivs), m_AxisPen);
            //X轴
            m_GChartBitmap.DrawLine(m_AxisPen, XChartInset, (float)m_ChartHeight + YChartInset, (float)m_ChartWidth + XChartInset, (float)(m_ChartHeight + YChartInset));
            drawArrow(new Point(m_ChartWidth + XChartInset, (int)(m_ChartHeight + YChartInset)), new Point((int)(m_ChartWidth + XChartInset + m_ChartWidth / Xdivs), (int)(m_ChartHeight + YChartInset)), m_AxisPen);
            
            //需要输入m_ChartWidth和m_ChartHeigh。构造clip region和整个区域的region
            m_RegionClip?.Dispose();
            m_RegionClip = new Region(new Rectangle(XChartInset, YChartInset, m_ChartWidth, m_ChartHeight));
            m_RegionAll?.Dispose();
            m_RegionAll = new Region(new Rectangle(0, 0, m_Width, m_Height));
            int x = 0;
            float opStartX;
            string s;
            StringFormat sf = new StringFormat();
            sf.Alignment = m_TitleAlignment;
            sf.LineAlignment = StringAlignment.Center;
            // The title spans the band above the plot, aligned with TitleAlignment.
            RectangleF layoutRect = new RectangleF(0, 0, m_ChartWidth + m_XChartInset, m_YChartInset - 10);
            m_GChartBitmap.DrawString(Title, m_TitleFont, m_TitleBrush, layoutRect, sf);
            {
                float opStartY = m_ChartHeight + YChartInset;
                for (x = 0; x <= m_Xdivs; x++)
                {
                    opStartX = XChartInset + x * m_ChartWidth / m_Xdivs;
                    // Tick x shows m_XOrigin − m_XExtense/2 + m_XExtense·x/m_Xdivs; with origin
                    // 50, extent 100 and 8 divisions the ticks read 0, 12.5 … 100, and the end
                    // values are stored for the arrow keys.
                    if (x == 0) m_XAxisMinValue = m_XOrigin - m_XExtense / 2 + m_XExtense * x / m_Xdivs;
                    if (x == m_Xdivs) m_XAxisMaxValue = m_XOrigin - m_XExtense / 2 + m_XExtense * x / m_Xdivs;
                    s = GetXAxisString(m_XOrigin - m_XExtense / 2 + m_XExtense * x / m_Xdivs);
                    sf.Dispose();
                    sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    // Each X label is centred on its tick in a box one division wide, 10 px below
                    // the axis.
                    layoutRect = new RectangleF(opStartX - m_ChartWidth / (2 * m_Xdivs), opStartY + 10, m_ChartWidth / m_Xdivs, 40);
                    m_GChartBitmap.DrawString(s, m_AxisFont, m_XAxisBrush, layoutRect, sf);
                    m_GChartBitmap.DrawLine(m_AxisPen, opStartX, opStartY + 2, opStartX, opStartY - 2);
                    if (m_ShowGridLine)
                    {
                        m_GChartBitmap.DrawLine(m_GridLinePen, opStartX, opStartY + 2, opStartX, YChartInset);
                    }
                }
                opStartX = XChartInset + m_ChartWidth;
                sf.Dispose();
                sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Far;
                // The unit label sits right of the X axis end, in a box one division wide.
                layoutRect = new RectangleF(opStartX, opStartY - 40, m_ChartWidth / m_Xdivs, 35);
                m_GChartBitmap.DrawString("(" + m_XUnit + ")", m_AxisFont, m_XAxisBrush, layoutRect, sf);
                opStartX = XChartInset;
                int y = 0;
                for (y = 0; y <= m_Ydivs; y++)
                {
                    // Y ticks run upward from the bottom edge, each label right-aligned in the
                    // left inset and centred on its tick.
                    opStartY = m_ChartHeight + YChartInset - y * m_ChartHeight / m_Ydivs;
                    s = GetYAxisString(m_YOrigin - m_YExtense / 2 + m_YExtense * y / m_Ydivs);
                    sf.Dispose();
                    sf = new StringFormat();
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    layoutRect = new RectangleF(0, opStartY - m_ChartHeight / (2 * m_Ydivs), m_XChartInset - 10, m_ChartHeight / m_Ydivs);
                    m_GChartBitmap.DrawString(s, m_AxisFont, m_YAxisBrush, layoutRect, sf);
                    m_GChartBitmap.DrawLine(m_AxisPen, opStartX + 2, opStartY, opStartX - 2, opStartY);
                    if (m_ShowGridLine)
                    {
                        m_GChartBitmap.DrawLine(m_GridLinePen, XChartInset + m_ChartWidth, opStartY, opStartX - 2, opStartY);
                    }
                }
                opStartY = YChartInset;
                sf.Dispose();
                sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
                // The Y unit label sits one division above the top of the plot.
                layoutRect = new RectangleF(0, opStartY - m_ChartHeight / m_Ydivs, m_XChartInset - 10, m_ChartHeight / m_Ydivs);
                m_GChartBitmap.DrawString("(" + m_YUnit + ")", m_AxisFont, m_YAxisBrush, layoutRect, sf);
                sf.Dispose();
            }
            m_lenth = m_ChartHeight;
            // Depth axis from the bottom-left corner, reaching m_lenth·cosx/2 right and
            // m_lenth·sinx/2 up, the line along which DrawOneSerial spreads the series.
            m_GChartBitmap.DrawLine(m_AxisPen, (float)XChartInset, (float)(m_ChartHeight + YChartInset), m_lenth * cosx / 2 + XChartInset, m_lenth * (1 - sinx) / 2 + m_ChartHeight / 2 + YChartInset);
        }

        /// <summary>
        /// 绘制一个箭头。
        /// </summary>
        /// <param name="pointFrom">起始点坐标</param>
        /// <param name="pointTo">箭头顶点的坐标</param>
        /// <param name="pen">箭头的样式</param>
        private void drawArrow(System.Drawing.Point pointFrom, System.Drawing.Point pointTo, System.Drawing.Pen pen)
        {
            drawArrow(pointFrom.X, pointFrom.Y, pointTo.X, pointTo.Y, pen);
        }

        /// <summary>
        /// 绘制一个箭头。
        /// </summary>
        /// <param name="xFrom">起始点坐标x</param>
        /// <param name="yFrom">起始点坐标y</param>
        /// <param name="xTo">箭头顶点的坐标x</param>
        /// <param name="yTo">箭头顶点的坐标y</param>
        /// <param name="pen">箭头的样式</param>
        private void drawArrow(int xFrom, int yFrom, int xTo, int yTo, System.Drawing.Pen pen)
        {
            System.Drawing.Graphics g = m_GChartBitmap;

            int xMid = (xFrom + xTo) / 2;
            int yMid = (yFrom + yTo) / 2;
            int headLength = 12;   // 角的长度个人喜好

            double angle = 0.0;
            double headAngle = Math.PI / 8;

            int xResult = 0, yResult = 0;
            int disX = 0, disY = 0;

            int xDif1 = xFrom - xMid;
            int yDif1 = yFrom - yMid;

            // A vertical arrow gets ±π/2 directly; when the start and midpoint coincide, the angle
            // is −π/2.
            if (xDif1 == 0)                // 有一个为0就会产生异常
            {
                if (yDif1 > 0)
                {
                    angle = Math.PI / 2;
                }
                else
                {
                    angle = -Math.PI / 2;
                }
            }
            else
            {
                angle = Math.Atan2(yDif1, xDif1);
            }

            disX = (int)(headLength * Math.Cos(angle - headAngle));
            disY = (int)(headLength * Math.Sin(angle - headAngle));
            xResult = xMid + disX;
            yResult = yMid + disY;

            g.DrawLine(pen, xMid, yMid, xResult, yResult);

            disX = (int)(headLength * Math.Cos(angle + headAngle));
            disY = (int)(headLength * Math.Sin(angle + headAngle));
            xResult = xMid + disX;
            yResult = yMid + disY;

            g.DrawLine(pen, xMid, yMid, xResult, yResult);

            // 最后连接线
            g.DrawLine(pen, xFrom, yFrom, xMid, yMid);
        }

        /// <summary>
        /// Places the active cursor bars on sample m_CursorPos and updates the readout; it returns
        /// at once if no cursor has been activated by a mouse press.
        /// </summary>
        private void DrawCursor()
        {
            int i = this.m_CursorPos;
            string sx = string.Empty, sy = string.Empty, dx = string.Empty, dy = string.Empty;
            if (this.m_ActiveCursorV == null)
                return;
            // The bars live in the control, so pic.Top is added to picture-box y values; the
            // vertical bar starts at the top of the plot area.
            m_ActiveCursorV.Location = new Point((int)m_Points[i].X, pic.Top + YChartInset);
            m_ActiveCursorP.Location = new Point((int)m_Points[i].X - m_ActiveCursorP.Width / 2, (int)m_Points[i].Y + pic.Top);
            // The sample index is kept in Tag so the difference readout can find both cursors'
            // samples.
            m_ActiveCursorP.Tag = i;
            m_ActiveCursorV.Visible = true;
            m_ActiveCursorP.Visible = true;
            // With both cursors visible the readout shows the first cursor's values and the second
            // minus the first. Date axes turn the seconds difference into a TimeSpan, e.g. 90
            // becomes "00:01:30".
            if (this.lbl_CursorP.Visible && this.lbl_CursorP2.Visible)
            {
                int index2 = (int)this.lbl_CursorP2.Tag;
                int index1 = (int)this.lbl_CursorP.Tag;
                if (this.m_XAxisValueType == AxisValueType.DateTime)
                {
                    sx = GetXAxisString(m_XDoubleDate[index1]);
                    dx = TimeSpan.FromSeconds(m_XDoubleDate[index2] - m_XDoubleDate[index1]).ToString();
                }
                else
                {
                    sx = GetXAxisString(this.m_PointsInput[index1].X);
                    dx = GetXAxisString(this.m_PointsInput[index2].X - this.m_PointsInput[index1].X);
                }

                if (this.m_YAxisValueType == AxisValueType.DateTime)
                {
                    sy = GetYAxisString(m_YDoubleDate[index1]);
                    dy = TimeSpan.FromSeconds(m_YDoubleDate[index2] - m_YDoubleDate[index1]).ToString();
                }
                else
                {
                    sy = GetYAxisString(this.m_PointsInput[index1].Y);
                    dy = GetYAxisString(this.m_PointsInput[index2].Y - this.m_PointsInput[index1].Y);
                }

                this.m_DYLabel.Text = "X:" + sx + ",Y:" + sy + "  (ΔX:" + dx + ",ΔY:" + dy + ")";
                // The difference readout is centred between the two vertical bars, 30 px from the
                // top of pic.
                this.m_DYLabel.Location = new Point((this.lbl_CursorV.Location.X + this.lbl_CursorV2.Location.X - m_DYLabel.Width) / 2, 30);
            }
            else
            {
                if (this.m_XAxisValueType == AxisValueType.DateTime)
                {
                    sx = GetXAxisString(m_XDoubleDate[i]);
                }
                else
                {
                    sx = GetXAxisString(this.m_PointsInput[i].X);
                }

                if (this.m_YAxisValueType == AxisValueType.DateTime)
                {
                    sy = GetYAxisString(m_YDoubleDate[i]);
                }
                else
                {
                    sy = GetYAxisString(this.m_PointsInput[i].Y);
                }
                this.m_DYLabel.Text = "X:" + sx + ",Y:" + sy;
                this.m_DYLabel.Location = new Point(m_ActiveCursorV.Location.X - m_DYLabel.Width / 2, 30);
            }
            m_DYLabel.Visible = true;
            //显示其他（多）游标。
            if (m_ActiveCursorV == this.lbl_CursorV)//只有在一个游标被按下滑动时才会显示其他游标
            {
                for (int j = 0; j < m_CursorCount; j++)
                {
                    // Extra markers sit at whole multiples of the cursor index: with m_CursorPos
                    // 10 and two markers they go to samples 20 and 30, and any past the end are
                    // hidden.
                    i = (j + 2) * this.m_CursorPos;
                    if (i < this.m_Points.Length)
                    {
                        m_OtherCurrorsP[j].Location = new Point((int)m_Points[i].X - lbl_CursorP.Width / 2, (int)m_Points[i].Y - lbl_CursorP.Height / 2 + pic.Top);
                        m_OtherCurrorsP[j].Visible = true;
                        m_OtherCurrorsV[j].Location = new Point((int)m_Points[i].X - lbl_CursorP.Height / 2, (int)m_Points[i].Y - lbl_CursorP.Width / 2 + pic.Top);
                        m_OtherCurrorsV[j].Visible = true;
                    }
                    else
                    {
                        m_OtherCurrorsP[j].Visible = false;
                        m_OtherCurrorsV[j].Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Paints dots at the picked samples, offset by the current series' shift, in the pick
        /// colour, or with IsErase in the plain point colour to hide them. Errors are shown in a
        /// message box.
        /// </summary>
        private void DrawPoints(bool IsErase)
        {
            try
            {
                if (m_PickPoints.Count > 0)
                {
                    PointF[] ptsMarker = new PointF[m_PickPoints.Count];
                    for (int i = 0; i < m_PickPoints.Count; i++)
                    {
                        ptsMarker[i] = new PointF(m_PointsInput[(int)m_PickPoints[i]].X + m_SelectSerialXPY, m_PointsInput[(int)m_PickPoints[i]].Y + m_SelectSerialYPY);
                    }
                    m_TransMatrix.TransformPoints(ptsMarker);
                    if (IsErase)
                        for (int i = 0; i < ptsMarker.Length; i++)
                        {
                            m_GChartBitmap.FillEllipse(m_BrPickPointsOff, (float)(ptsMarker[i].X - 2.5), (float)(ptsMarker[i].Y - 2.5), 5, 5);
                        }
                    else
                        for (int i = 0; i < ptsMarker.Length; i++)
                        {
                            m_GChartBitmap.FillEllipse(m_BrCursor, (float)(ptsMarker[i].X - 2.5), (float)(ptsMarker[i].Y - 2.5), 5, 5);
                        }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Example with the default template: title "X", value "1.50" and unit "s" give "X: 1.50
        /// s".
        /// </summary>
        protected virtual string GetXAxisCurrentString(double Xnum)
        {
            string s = GetXAxisString(Xnum);
            return this.m_CursorValueXFormat.Replace("[Title]", this.m_XTitle).Replace("[Value]", s).Replace("[Unit]", this.m_XUnit);
        }
        /// <summary>
        /// In date mode the value counts seconds from m_BaseDate and is formatted as a DateTime;
        /// otherwise it is formatted as a number. Both use m_XFormatString.
        /// </summary>
        protected virtual string GetXAxisString(double Xnum)
        {
            if (this.m_XAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Xnum).ToString(m_XFormatString);
            }
            else
            {
                return Xnum.ToString(m_XFormatString);
            }
        }

        protected virtual string GetYAxisCurrentString(double Ynum)
        {
            string s = GetYAxisString(Ynum);
            return this.m_CursorValueYFormat.Replace("[Title]", this.m_YTitle).Replace("[Value]", s).Replace("[Unit]", this.m_YUnit);
        }
        protected virtual string GetYAxisString(double Ynum)
        {
            if (this.m_YAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Ynum).ToString(m_YFormatString);
            }
            else
            {
                return Ynum.ToString(m_YFormatString);
            }
        }

        /// <summary>
        /// Normalises the drag so the rectangle is right however the user dragged; coordinates are
        /// truncated to whole pixels.
        /// </summary>
        private Rectangle GetZoomWindowRect()
        {
            int x = (int)Math.Min(m_Stpan.X, m_EndPan.X);
            int y = (int)Math.Min(m_Stpan.Y, m_EndPan.Y);
            int r = (int)Math.Max(m_Stpan.X, m_EndPan.X);
            int b = (int)Math.Max(m_Stpan.Y, m_EndPan.Y);
            return new Rectangle(x, y, r - x, b - y);
        }
        /// <summary>
        /// 遍历，找出最大值和最小值，而且不同Serial的值应该可以不同；
        /// </summary>
        private void CalMinAndMaxValue(ref float maxXValue, ref float minXValue, ref float maxYValue, ref float minYValue)
        {
            for (int k = 0; k < m_Serials.Count; k++)
            {
                XSerials ser = m_Serials[k] as XSerials;
                m_PointsInput = ser.PointsInput;
                if (m_PointsInput.Length == 1)
                {
                    float Y = m_PointsInput[0].Y;
                    float X = m_PointsInput[0].X;
                    // A single point is padded by 10% of its value plus 1, e.g. X = 10 gives
                    // bounds 8 and 12.
                    maxXValue = Math.Max(maxXValue, X + X * 0.1f + 1);
                    minXValue = Math.Min(minXValue, X - X * 0.1f - 1);
                    maxYValue = Math.Max(maxYValue, Y + Y * 0.1f + 1);
                    minYValue = Math.Min(minYValue, Y - Y * 0.1f - 1);
                }
                else
                {
                    for (int i = 0; i < m_PointsInput.Length; i++)
                    {
                        float Y = m_PointsInput[i].Y;
                        float X = m_PointsInput[i].X;
                        if (k > 0)
                        {
                            Y = m_PointsInput[i].Y;
                            X = m_PointsInput[i].X;
                        }
                        maxXValue = maxXValue >= X ? maxXValue : X;
                        minXValue = minXValue <= X ? minXValue : X;
                        maxYValue = maxYValue >= Y ? maxYValue : Y;
                        minYValue = minYValue <= Y ? minYValue : Y;
                    }
                    // After each multi-point series the Y minimum is reset to 0, so unless a later
                    // single-point series lowers it, the fitted range starts at 0.
                    minYValue = 0;
                }
            }
            // Extra headroom on Y and room on the right for the series shifted up and right along
            // the depth axis.
            maxYValue = maxYValue + sinx * Math.Abs(minYValue - maxYValue);
            maxXValue = maxXValue + cosx * Math.Abs(minXValue - maxXValue) / 2;
        }
        /// <summary>
        /// Fits the view to all series and rebuilds every pen, brush, font and the matrix from the
        /// current colour properties; errors are shown in a message box.
        /// </summary>
        private void InitGraph()
        {
            try
            {
                m_lenth = m_ChartHeight;
                sinx = Convert.ToSingle(Math.Sin(m_angle));
                cosx = Convert.ToSingle(Math.Cos(m_angle));
                m_Number = m_Serials.Count;
                m_Width = pic.Width;
                m_Height = pic.Height;
                float maxXValue = float.MinValue;
                float minXValue = float.MaxValue;
                //计算最小曲线的值。选取纵坐标的值，赋值给最小纵坐标.在计算之前赋值最小值和最大值。
                float maxYValue = float.MinValue;
                float minYValue = float.MaxValue;
                CalMinAndMaxValue(ref maxXValue, ref minXValue, ref maxYValue, ref minYValue);
                if (m_IsLog)
                {
                    maxYValue = Math.Abs(minYValue);//绝对值设置成最小值
                }
                // A flat range is widened by 10% of its size plus 0.1 on each side, e.g. 5 and 5
                // become 4.4 and 5.6.
                if (Math.Abs(maxYValue - minYValue) <= m_ERR)
                {
                    maxYValue = maxYValue + Math.Abs(maxYValue) * 0.1f + 0.1f;
                    minYValue = minYValue - Math.Abs(minYValue) * 0.1f - 0.1f;
                }
                if (Math.Abs(maxXValue - minXValue) <= m_ERR)
                {
                    maxXValue = maxXValue + Math.Abs(maxXValue) * 0.1f + 0.1f;
                    minXValue = minXValue - Math.Abs(minXValue) * 0.1f - 0.1f;
                }
                // The X extent is rounded up to a whole number, e.g. a span of 7.3 becomes 8,
                // while the centre stays at the raw midpoint.
                m_XExtense = (float)Math.Ceiling(Math.Abs(maxXValue - minXValue));
                m_YExtense = Math.Abs(maxYValue - minYValue);//前曲线最大值减去最小值。
                m_MinYValue = minYValue;
                m_MaxYValue = maxYValue;
                m_ScaleXprimary = m_XExtense;
                m_ScaleYprimary = m_YExtense;
                m_OriginXprimary = (maxXValue + minXValue) / 2;
                m_OriginYprimary = (minYValue + maxYValue) / 2;
                m_XOrigin = m_OriginXprimary;
                m_YOrigin = m_OriginYprimary;
                if (m_IsPrimaryWindowZoomMinus)
                {
                    m_XExtense *= 1.05f;
                    m_YExtense *= 1.05f;
                }
                m_ScaleXprimary = m_XExtense;
                m_ScaleYprimary = m_YExtense;
                // Starts the cursor on the last sample of the series CalMinAndMaxValue read last,
                // or 0 for an empty series.
                m_CursorPos = m_PointsInput.Length - 1;
                if (this.m_CursorPos < 0)
                {
                    this.m_CursorPos = 0;
                }

                m_BrBack?.Dispose();
                m_BrBack = new SolidBrush(BackColor);
                m_TransMatrix?.Dispose();
                m_TransMatrix = new Matrix();
                m_PenCursorErase?.Dispose();
                m_PenCursorErase = new Pen(BackColor, 1);

                m_AxisPen?.Dispose();
                m_AxisPen = new Pen(AxisColor, 1);
                // Grid lines use the grid colour at half opacity (alpha 128).
                Color gridColor = Color.FromArgb(128, m_GridLineColor);
                m_GridLinePen?.Dispose();
                m_GridLinePen = new Pen(gridColor, 1);
                m_XAxisBrush?.Dispose();
                m_XAxisBrush = new SolidBrush(m_XFontColor);
                m_YAxisBrush?.Dispose();
                m_YAxisBrush = new SolidBrush(m_YFontColor);
                m_AxisFont?.Dispose();
                m_AxisFont = new Font("宋体", 8);
                m_TitleFont?.Dispose();
                m_TitleFont = new Font("宋体", 12);
                m_TitleBrush?.Dispose();
                m_TitleBrush = new SolidBrush(m_TitleColor);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returning true for every key lets the arrow keys reach X3DChart_KeyDown instead of
        /// moving focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }
        private void ShowBitmap()
        {
            pic.Image = m_ChartBitmap;
        }

        /// <summary>
        /// Restores the extents and centre saved by InitGraph, including the optional 5% margin.
        /// </summary>
        public void ZoomAll()
        {
            m_XExtense = m_ScaleXprimary;
            m_XOrigin = m_OriginXprimary;
            m_YExtense = m_ScaleYprimary;
            m_YOrigin = m_OriginYprimary;
            Draw();
        }

        /// <summary>
        /// Zooming keeps the centre and scales the extent; 0.833333 is roughly 1/1.2, so a zoom-out
        /// then a zoom-in takes an extent of 100 to 120 and back to about 100.
        /// </summary>
        public void ZoomMinus()
        {
            m_XExtense *= 1.2f;
            m_YExtense *= 1.2f;
            Draw();
        }

        public void ZoomMinusX()
        {
            m_XExtense *= 1.2f;
            Draw();
        }

        public void ZoomMinusY()
        {
            m_YExtense *= 1.2f;
            Draw();
        }

        public void ZoomPlus()
        {
            m_XExtense *= 0.833333f;
            m_YExtense *= 0.833333f;
            Draw();
        }

        public void ZoomPlusX()
        {
            m_XExtense *= 0.833333f;
            Draw();
        }

        public void ZoomPlusY()
        {
            m_YExtense *= 0.833333f;
            Draw();
        }

        /// <summary>
        /// Relies on the menu items being in the same order and number as m_Serials, which
        /// StartDraw ensures when it rebuilds the menu.
        /// </summary>
        private void SetSerialsMenuChecked()
        {
            for (int i = 0; i < m_Serials.Count; i++)
                (this.toolBarButtonSerials.DropDownItems[i] as ToolStripMenuItem).Checked = (m_Serials[i] as XSerials).IsSelect;
        }

        #endregion

        /// <summary>
        /// Default pointer for cursor-line mode until X3DChart_Load replaces it with the embedded
        /// cursor.
        /// </summary>
        private Cursor m_Cursors = Cursors.VSplit;


        /// <summary>
        /// For date X axes it returns the picked samples' X values in seconds from XDoubleDate;
        /// otherwise it returns their PointF values from the series drawn last.
        /// </summary>
        public ArrayList PickPoints
        {
            get
            {
                ArrayList points = new ArrayList();
                for (int i = 0; i < m_PickPoints.Count; i++)
                {
                    if (m_XAxisValueType == AxisValueType.DateTime)
                        points.Add(m_XDoubleDate[(int)m_PickPoints[i]]);
                    else
                        points.Add(m_PointsInput[(int)m_PickPoints[i]]);
                }
                return points;
            }
        }

        public string CurrentString
        {
            get
            {
                // Combines both axis templates for the sample under the cursor, separated by a
                // space.
                return GetXAxisCurrentString(m_PointsInput[m_CursorPos].X) + " " + GetYAxisCurrentString(m_PointsInput[m_CursorPos].Y);
            }
        }

    }
}
