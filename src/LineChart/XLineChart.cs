/*
 * Implements a Windows Forms line-chart control that plots one or more XSerials point series into
 * an off-screen bitmap shown in a PictureBox, with axes, ticks, grid lines and a title drawn
 * around a plot rectangle inset from the control edges. Callers fill Serials and call StartDraw,
 * which builds the series menu, runs InitGraph to size the full view and create pens, fonts and
 * the transform matrix, then RefreshGraph to allocate the bitmap and Draw. Draw lays out the axes,
 * rebuilds the data-to-pixel matrix and its inverse from the shared origin, extent and inset
 * fields, and renders every series. Zoom buttons, panning, window zoom and resizing only change
 * those shared fields and redraw, while cursor lines, picked points and the value readout are
 * driven by the current mouse mode and the inverse matrix.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LineChart
{
    /// <summary>
    /// Chart control whose view state lives in shared fields: m_XOrigin/m_YOrigin give the data
    /// value at the centre of the plot area and m_XExtense/m_YExtense the data span across it, and
    /// Draw turns them into m_TransMatrix each time.
    /// </summary>
    public class XLineChart : UserControl
    {
        /// <summary>
        /// Tolerance used by InitGraph to decide that a data range has collapsed to a single value
        /// and needs padding.
        /// </summary>
        protected const float m_ERR = 0.00001F;
        /// <summary>
        /// DateTime ticks are 100 ns, so dividing a tick difference by this gives seconds; date
        /// axes store values as seconds since m_BaseDate.
        /// </summary>
        private const int m_DateRatio = 10000000;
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
        private IContainer components;
        private Label lbl_CursorP2;
        private Label lbl_CursorV2;
        private Label lbl_CursorP;
        private Label lbl_CursorV;
        private ToolStripDropDownButton toolBarButtonSerials;
        /// <summary>
        /// Readout label showing the cursor value or the delta between two cursors; it is a child
        /// of pic, so its Location is already in bitmap coordinates.
        /// </summary>
        private TransPLabel m_DYLabel = new TransPLabel();
        /// <summary>
        /// Pointer shown over the chart in cursor-line mode; XLineChart_Load replaces it with the
        /// embedded cursor resource.
        /// </summary>
        private Cursor m_Cursors = Cursors.VSplit;
        /// <summary>
        /// Last mouse position in data coordinates, used by DecideCursorLine to search for the
        /// nearest point in the direction the mouse moved; PointF.Empty means no previous position.
        /// </summary>
        private PointF m_ptsOld = PointF.Empty;
        protected Font m_AxisFont;
        protected Pen m_AxisPen;
        protected SolidBrush m_BrBack;
        protected SolidBrush m_BrCursor;
        protected SolidBrush m_BrPickPointsOff;
        protected Bitmap m_ChartBitmap;
        protected int m_ChartHeight;
        protected int m_ChartWidth;
        /// <summary>
        /// Index into m_PointsInput of the point the active cursor sits on; keyboard and mouse both
        /// move it.
        /// </summary>
        protected int m_CursorPos = 0;
        protected PointF m_EndPan;
        protected Font m_TitleFont;
        protected Graphics m_GChartBitmap;
        protected Graphics m_GPic;
        protected Pen m_GridLinePen;
        protected int m_Height;
        protected bool m_IsLog = false;
        protected bool m_IsPanning = false;
        protected bool m_IsZooming = false;
        protected Pen m_LinePen;
        protected float m_OriginXprimary;
        protected float m_OriginYprimary;
        /// <summary>
        /// One-element array because Matrix.TransformPoints only accepts arrays; Draw uses it to
        /// scale the view origin into pixel units.
        /// </summary>
        protected PointF[] m_Origin = new PointF[1];
        protected Pen m_PenCursor;
        protected Pen m_PenCursorErase;
        /// <summary>
        /// Pixel positions of the series drawn last, kept the same length as m_PointsInput so
        /// cursor indexes work on both.
        /// </summary>
        protected PointF[] m_Points;
        /// <summary>
        /// Data points of the series drawn last; after DrawSerials this is the selected series if
        /// one is selected, else the last series in the list.
        /// </summary>
        protected PointF[] m_PointsInput;
        /// <summary>
        /// Boxed int indexes into m_PointsInput of the points the user picked; DecidePickPoints
        /// toggles entries and never adds an index twice.
        /// </summary>
        public ArrayList m_PickPoints = new ArrayList();
        protected Region m_RegionAll;
        protected Region m_RegionClip;
        /// <summary>
        /// Inverse of m_TransMatrix, mapping mouse pixels back to data values; rebuilt whenever the
        /// forward matrix changes.
        /// </summary>
        protected Matrix m_ReversedTransMatrix;
        /// <summary>
        /// Pixels per data unit on each axis, set in Draw as chart size divided by extent; e.g. a
        /// 1040 px plot width over an extent of 4 gives 260.
        /// </summary>
        protected float m_ScaleX = 1.0f;
        /// <summary>
        /// Despite the name, these hold the full-view extents computed in InitGraph, which ZoomAll
        /// restores.
        /// </summary>
        protected float m_ScaleXprimary;
        protected float m_ScaleY = 1.0f;
        protected float m_ScaleYprimary;
        protected PointF m_Stpan;
        protected SolidBrush m_TitleBrush;
        /// <summary>
        /// Data-to-pixel transform: scale with Y flipped, then translate so (m_XOrigin, m_YOrigin)
        /// lands at the centre of the plot rectangle.
        /// </summary>
        protected Matrix m_TransMatrix;
        protected int m_Width;
        protected SolidBrush m_XAxisBrush;
        /// <summary>
        /// Data span shown across the plot width; zoom in divides it by 1.2, zoom out multiplies it
        /// by 1.2.
        /// </summary>
        public float m_XExtense = 100.0f;
        /// <summary>
        /// Data X value drawn at the horizontal centre of the plot; panning and window zoom move
        /// it.
        /// </summary>
        public float m_XOrigin = 0.0f;
        protected string[] m_Xlabels;
        protected SolidBrush m_YAxisBrush;
        public float m_YExtense = 100.0f;
        public float m_YOrigin = 0.0f;
        protected string[] m_Ylabels;
        protected bool m_IsPrimaryWindowZoomMinus;

        /// <summary>
        /// Per-point X values in seconds since the base date, used instead of the float X when the
        /// X axis is DateTime; DrawOneSerial replaces it with the drawn series' array on every
        /// draw.
        /// </summary>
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
        /// Live list of XSerials; after changing it, call StartDraw so the menu, view range and
        /// bitmap are rebuilt.
        /// </summary>
        public ArrayList Serials
        {
            get { return m_Serials; }
        }
        public bool ShowToolBar
        {
            set
            {
                this.toolStrip1.Visible = value;
            }
        }
        /// <summary>
        /// Shows the series drop-down; StartDraw sets it to true only when there is more than one
        /// series.
        /// </summary>
        public bool AllowSelSerials
        {
            set
            {
                this.toolBarButtonSerials.Visible = value;
            }
        }
        bool m_ShowSerialsName = false;

        public bool ShowSerialsName
        {
            get { return m_ShowSerialsName; }
            set { m_ShowSerialsName = value; }
        }
        bool m_SerialsNameInLeft = true;

        public bool SerialsNameInLeft
        {
            get { return m_SerialsNameInLeft; }
            set { m_SerialsNameInLeft = value; }
        }
        /// <summary>
        /// Axis, grid, font and title colours are read only in InitGraph, so changes appear after
        /// the next StartDraw.
        /// </summary>
        protected Color m_AxisColor = Color.White;
        /// <summary>
        /// Pixel margins between the control edge and the plot rectangle; X is used on the left and
        /// right, Y on the top and bottom.
        /// </summary>
        protected int m_XChartInset = 80;
        protected int m_YChartInset = 50;
        public Color AxisColor
        {
            get
            {
                return m_AxisColor;
            }
            set
            {
                m_AxisColor = value;
            }
        }
        /// <summary>
        /// Hides the inherited BackColor and forwards to the picture box, so DrawAxis clearing with
        /// BackColor uses the picture box colour.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                return pic.BackColor;
            }
            set
            {
                pic.BackColor = value;
            }
        }
        public int XChartInset
        {
            get
            {
                return m_XChartInset;
            }
            set
            {
                m_XChartInset = value;
            }
        }
        public int YChartInset
        {
            get
            {
                return m_YChartInset;
            }
            set
            {
                m_YChartInset = value;
            }
        }
        protected MouseMode m_MouseMode = MouseMode.HotPointPickMode;
        /// <summary>
        /// Switches mouse mode and keeps exactly one mode button checked; unlike the toolbar
        /// handlers it leaves cursor labels visible and does not re-show the bitmap.
        /// </summary>
        public MouseMode CurrentMouseMode
        {
            get
            {
                return m_MouseMode;
            }
            set
            {
                m_MouseMode = value;
                switch (m_MouseMode)
                {
                    case MouseMode.PanMode:
                        this.pic.Cursor = Cursors.Hand;
                        this.toolBarButtonCursor.Checked = false;
                        this.toolBarButtonHotPoint.Checked = false;
                        this.toolBarButtonPan.Checked = true;
                        this.toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.CursorLineMode:
                        this.pic.Cursor = Cursors.VSplit;
                        this.toolBarButtonCursor.Checked = true;
                        this.toolBarButtonHotPoint.Checked = false;
                        this.toolBarButtonPan.Checked = false;
                        this.toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.HotPointPickMode:
                        this.pic.Cursor = Cursors.Default;
                        this.toolBarButtonCursor.Checked = false;
                        this.toolBarButtonHotPoint.Checked = true;
                        this.toolBarButtonPan.Checked = false;
                        this.toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.ZoomWindowMode:
                        this.pic.Cursor = Cursors.Cross;
                        this.toolBarButtonCursor.Checked = false;
                        this.toolBarButtonHotPoint.Checked = false;
                        this.toolBarButtonPan.Checked = false;
                        this.toolBarButtonZoom.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }
        protected bool m_EnablePickPoints = false;
        /// <summary>
        /// Also shows or hides the hot-point button; XLineChart_Load starts in pick mode when that
        /// button is visible, and DrawOneSerial draws every point as a dot while this is true.
        /// </summary>
        public bool EnablePickPoints
        {
            get
            {
                return m_EnablePickPoints;
            }
            set
            {
                m_EnablePickPoints = value;
                toolBarButtonHotPoint.Visible = value;
            }
        }
        private bool m_ShowGridLine = true;
        public bool ShowGridLine
        {
            get
            {
                return m_ShowGridLine;
            }
            set
            {
                m_ShowGridLine = value;
            }
        }
        /// <summary>
        /// Applied in InitGraph with alpha 128, so grid lines are drawn half transparent over the
        /// background.
        /// </summary>
        protected Color m_GridLineColor = Color.White;
        public Color GridLineColor
        {
            get
            {
                return m_GridLineColor;
            }
            set
            {
                m_GridLineColor = value;
            }
        }
        /// <summary>
        /// When true, InitGraph widens the full view by 5 percent on each axis so the curve does
        /// not touch the plot border.
        /// </summary>
        public bool IsPrimaryWindowZoomMinus
        {
            get { return m_IsPrimaryWindowZoomMinus; }
            set { m_IsPrimaryWindowZoomMinus = value; }
        }
        /// <summary>
        /// DrawOneSerial overwrites these three from each series on every draw, so after a draw
        /// they hold the values of the series drawn last.
        /// </summary>
        protected Color m_LineColor = Color.Cyan;
        protected Color m_PickPointsColor = Color.Red;
        protected Color m_PointsColor = Color.Yellow;
        public Color LineColor
        {
            get
            {
                return m_LineColor;
            }
            set
            {
                m_LineColor = value;
            }
        }
        public Color PickPointsColor
        {
            get
            {
                return m_PickPointsColor;
            }
            set
            {
                m_PickPointsColor = value;
            }
        }
        /// <summary>
        /// Returns a new list of the picked values: doubles from XDoubleDate when the X axis is
        /// DateTime, otherwise the PointF data points, so the element type depends on the axis
        /// type.
        /// </summary>
        public ArrayList PickPoints
        {
            get
            {
                ArrayList arrayList = new ArrayList();
                for (int i = 0; i < m_PickPoints.Count; i++)
                {
                    if (m_XAxisValueType == AxisValueType.DateTime)
                        arrayList.Add(m_XDoubleDate[(int)m_PickPoints[i]]);
                    else
                        arrayList.Add(m_PointsInput[(int)m_PickPoints[i]]);
                }
                return arrayList;
            }
        }
        public Color PointsColor
        {
            get
            {
                return m_PointsColor;
            }
            set
            {
                m_PointsColor = value;
            }
        }
        protected string m_Title = "";
        protected Color m_TitleColor = Color.White;
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        public Color TitleColor
        {
            get
            {
                return m_TitleColor;
            }
            set
            {
                m_TitleColor = value;
            }
        }
        protected int m_Xdivs = 8;
        protected Color m_XFontColor = Color.White;
        protected string m_XUnit = "";
        protected string m_XFormatString = "#0.00";
        AxisValueType m_XAxisValueType = AxisValueType.Normal;
        string m_XTitle = "X";

        StringAlignment m_TitleAlignment = StringAlignment.Center;
        /// <summary>
        /// Templates for CurrentString where [Title], [Value] and [Unit] are replaced; e.g. title
        /// X, value 1.50 and unit s give "X: 1.50 s".
        /// </summary>
        private string m_CursorValueXFormat = "[Title]: [Value] [Unit]";
        private string m_CursorValueYFormat = "[Title]: [Value] [Unit]";
        public int CursorCount
        {
            get { return m_CursorCount; }
            set { m_CursorCount = value; }
        }
        /// <summary>
        /// Number of extra cursor markers; XLineChart_Load sizes the marker arrays from it, so it
        /// has to be set before the control loads.
        /// </summary>
        private int m_CursorCount = 1;
        /// <summary>
        /// DrawAxis divides the plot width by this, so it must be at least 1; the setter also
        /// reallocates the label array.
        /// </summary>
        public int Xdivs
        {
            get
            {
                return m_Xdivs;
            }
            set
            {
                m_Xdivs = value;
                m_Xlabels = new string[m_Xdivs + 1];
            }
        }
        public Color XFontColor
        {
            get
            {
                return m_XFontColor;
            }
            set
            {
                m_XFontColor = value;
            }
        }
        public string XUnit
        {
            get
            {
                return m_XUnit;
            }
            set
            {
                m_XUnit = value;
            }
        }
        public string XFormatString
        {
            get { return m_XFormatString; }
            set { m_XFormatString = value; }
        }
        /// <summary>
        /// With DateTime, axis values are treated as seconds since the base date and formatted with
        /// XFormatString through DateTime.ToString.
        /// </summary>
        public AxisValueType XAxisValueType
        {
            get { return m_XAxisValueType; }
            set { m_XAxisValueType = value; }
        }
        public string XTitle
        {
            get { return m_XTitle; }
            set { m_XTitle = value; }
        }
        public StringAlignment TitleAlignment
        {
            get { return m_TitleAlignment; }
            set { m_TitleAlignment = value; }
        }
        public string CursorValueXFormat
        {
            get { return m_CursorValueXFormat; }
            set { m_CursorValueXFormat = value; }
        }
        public string CursorValueYFormat
        {
            get { return m_CursorValueYFormat; }
            set { m_CursorValueYFormat = value; }
        }
        protected int m_Ydivs = 8;
        protected Color m_YFontColor = Color.Cyan;
        protected string m_YUnit = "";
        protected string m_YFormatString = "#0.00";
        AxisValueType m_YAxisValueType = AxisValueType.Normal;
        string m_YTitle = "Y";
        /// <summary>
        /// Number of Y divisions; DrawAxis divides the plot height by it, so it must be at least 1.
        /// </summary>
        public int Ydivs
        {
            get
            {
                return m_Ydivs;
            }
            set
            {
                m_Ydivs = value;
                m_Ylabels = new string[m_Ydivs + 1];
            }
        }
        public Color YFontColor
        {
            get
            {
                return m_YFontColor;
            }
            set
            {
                m_YFontColor = value;
            }
        }
        public string YUnit
        {
            get
            {
                return m_YUnit;
            }
            set
            {
                m_YUnit = value;
            }
        }
        public string YFormatString
        {
            get { return m_YFormatString; }
            set { m_YFormatString = value; }
        }
        public AxisValueType YAxisValueType
        {
            get { return m_YAxisValueType; }
            set { m_YAxisValueType = value; }
        }
        public string YTitle
        {
            get { return m_YTitle; }
            set { m_YTitle = value; }
        }
        /// <summary>
        /// Formats the raw float coordinates of the point under the cursor through the cursor value
        /// templates.
        /// </summary>
        public string CurrentString
        {
            get
            {
                return GetXAxisCurrentString(m_PointsInput[m_CursorPos].X) + " " + GetYAxisCurrentString(m_PointsInput[m_CursorPos].Y);
            }
        }
        double[] m_XDoubleDate = null;
        double[] m_YDoubleDate = null;
        /// <summary>
        /// Reference instant for date axes; every stored date value is seconds relative to it.
        /// </summary>
        DateTime m_BaseDate = new DateTime(2008, 1, 1);
        long m_BaseTicks = 0;
        /// <summary>
        /// Extra marker label pairs created in XLineChart_Load, null while m_CursorCount is zero.
        /// </summary>
        private Label[] m_OtherCurrorsP = null;
        private Label[] m_OtherCurrorsV = null;
        /// <summary>
        /// Data X range visible on the axis, recorded by DrawAxis; keyboard cursor moves stop at
        /// points outside it.
        /// </summary>
        private float m_XAxisMinValue = 0f;
        private float m_XAxisMaxValue = 0f;
        /// <summary>
        /// The label pair the mouse or keyboard currently moves: the primary pair for the left
        /// button, the secondary pair for the right button.
        /// </summary>
        private Label m_ActiveCursorV = null;
        private Label m_ActiveCursorP = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 新增序列显示相关代码
        ArrayList m_Serials = new ArrayList();

        #endregion
        #region 构造函数
        /// <summary>
        /// With an empty Serials list the StartDraw call here only clears the menu, so nothing is
        /// plotted until a caller adds series and calls StartDraw again.
        /// </summary>
        public XLineChart()
        {
            this.InitializeComponent();

            m_DYLabel.Visible = false;
            m_DYLabel.ForeColor = System.Drawing.Color.White;
            m_DYLabel.Font = new System.Drawing.Font("宋体", 12F);
            m_DYLabel.BackColor = System.Drawing.Color.Transparent;
            m_DYLabel.AutoSize = true;
            // Parented to pic rather than the UserControl, so its coordinates share the bitmap's
            // origin.
            this.pic.Controls.Add(this.m_DYLabel);

            //  base value
            m_BaseTicks = m_BaseDate.Ticks;
            //  Set the size of the display frame
            m_Width = pic.Width;
            m_Height = pic.Height;

            pic.BackColor = this.BackColor;
            //  Create arrays

            m_Xlabels = new string[m_Xdivs + 1];
            m_Ylabels = new string[m_Ydivs + 1];


            XSerials defaultSerial = new XSerials();
            defaultSerial.PointsInput = new PointF[]{	
										 new PointF(0,0),
										 new PointF(1,5),
										 new PointF(2,20),
										 new PointF(3,10),
										 new PointF(4,0)
									 };

            // ShowBitmap assigns whatever bitmap exists so far, which may be none before series
            // are added.
            StartDraw();
            ShowBitmap();
            // Starts in cursor-line mode; XLineChart_Load may switch to pick mode later.
            this.toolBarButtonZoom.Checked = false;
            this.toolBarButtonPan.Checked = false;
            this.toolBarButtonCursor.Checked = true;
            this.toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.CursorLineMode;
            this.pic.Cursor = Cursors.VSplit;
        }
        /// <summary>
        /// Designer layout: toolbar buttons wired to zoom and mode handlers, the docked picture box
        /// wired to mouse and resize events, and four thin hidden labels used as cursor lines and
        /// point markers.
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
            this.pic.Size = new System.Drawing.Size(1200, 641);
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
            this.lbl_CursorP2.Location = new System.Drawing.Point(476, 174);
            this.lbl_CursorP2.Name = "lbl_CursorP2";
            this.lbl_CursorP2.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP2.TabIndex = 14;
            this.lbl_CursorP2.Text = "label1";
            this.lbl_CursorP2.Visible = false;
            // 
            // lbl_CursorV2
            // 
            this.lbl_CursorV2.BackColor = System.Drawing.Color.Orchid;
            this.lbl_CursorV2.Enabled = false;
            this.lbl_CursorV2.Location = new System.Drawing.Point(455, 55);
            this.lbl_CursorV2.Name = "lbl_CursorV2";
            this.lbl_CursorV2.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV2.TabIndex = 13;
            this.lbl_CursorV2.Text = "label1";
            this.lbl_CursorV2.Visible = false;
            // 
            // lbl_CursorP
            // 
            this.lbl_CursorP.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorP.Enabled = false;
            this.lbl_CursorP.Location = new System.Drawing.Point(238, 198);
            this.lbl_CursorP.Name = "lbl_CursorP";
            this.lbl_CursorP.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP.TabIndex = 12;
            this.lbl_CursorP.Text = "label1";
            this.lbl_CursorP.Visible = false;
            // 
            // lbl_CursorV
            // 
            this.lbl_CursorV.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorV.Enabled = false;
            this.lbl_CursorV.Location = new System.Drawing.Point(217, 79);
            this.lbl_CursorV.Name = "lbl_CursorV";
            this.lbl_CursorV.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV.TabIndex = 11;
            this.lbl_CursorV.Text = "label1";
            this.lbl_CursorV.Visible = false;
            // 
            // XLineChart
            // 
            this.Controls.Add(this.lbl_CursorP2);
            this.Controls.Add(this.lbl_CursorV2);
            this.Controls.Add(this.lbl_CursorP);
            this.Controls.Add(this.lbl_CursorV);
            this.Controls.Add(this.pic);
            this.Controls.Add(this.toolStrip1);
            this.Name = "XLineChart";
            this.Size = new System.Drawing.Size(1200, 666);
            this.Load += new System.EventHandler(this.XLineChart_Load);
            this.Resize += new System.EventHandler(this.XLineChart_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XLineChart_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region 鼠标和键盘事件

        /// <summary>
        /// Rebuilds the bitmap at the new size and stretches both vertical cursor lines to the
        /// picture height.
        /// </summary>
        private void pic_Resize(object sender, EventArgs e)
        {
            RefreshGraph();
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
        }
        /// <summary>
        /// In cursor mode the left button drives the primary cursor and the right button the
        /// secondary one; in other modes only the left button acts, according to the current mode.
        /// </summary>
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_MouseMode == MouseMode.CursorLineMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_ActiveCursorV = this.lbl_CursorV;
                    m_ActiveCursorP = this.lbl_CursorP;
                    DecideCursorLine(e.X, e.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    m_ActiveCursorV = this.lbl_CursorV2;
                    m_ActiveCursorP = this.lbl_CursorP2;
                    DecideCursorLine(e.X, e.Y);
                }
                else
                {
                    // Other buttons are forwarded as a Click event on the control.
                    this.OnClick(new System.EventArgs());
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (m_MouseMode == MouseMode.PanMode)
                {
                    //  Use user space coordinates for panning
                    m_Stpan = new PointF(e.X, e.Y);
                    // End equals start so the first move or a zero-length zoom rectangle starts
                    // from nothing.
                    m_EndPan = m_Stpan;
                    m_IsPanning = true;
                }
                else if (m_MouseMode == MouseMode.HotPointPickMode && m_EnablePickPoints)
                {
                    DecidePickPoints(e.X, e.Y);
                    ShowBitmap();
                }
                else if (m_MouseMode == MouseMode.ZoomWindowMode)
                {
                    //  Save the starting point of the zoom window
                    m_Stpan = new PointF(e.X, e.Y);
                    m_EndPan = m_Stpan;
                    m_IsZooming = true;
                }
            }
            else
            {
                this.OnClick(new System.EventArgs());
            }

        }
        /// <summary>
        /// Left or right dragging moves a cursor, left dragging in pan mode scrolls the view, and
        /// in zoom mode any move redraws the rubber-band rectangle.
        /// </summary>
        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) && m_MouseMode == MouseMode.CursorLineMode)
            {
                DecideCursorLine(e.X, e.Y);
            }
            else if (e.Button == MouseButtons.Left && m_MouseMode == MouseMode.PanMode && m_IsPanning)
            {
                //  Update panning
                m_EndPan = new PointF(e.X, e.Y);
                float dX = m_EndPan.X - m_Stpan.X;
                float dY = m_EndPan.Y - m_Stpan.Y;

                // Pixel drag is converted to data units and subtracted from the origin so the
                // curve follows the mouse; Y is negated because screen Y grows downward. E.g.
                // dragging 26 px right at 260 px/unit lowers m_XOrigin by 0.1.
                m_XOrigin -= dX / m_ScaleX;
                m_YOrigin -= -dY / m_ScaleY;
                Draw();
                // Resetting the start point makes each move apply only the delta since the
                // previous event.
                m_Stpan = m_EndPan;
            }
            else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming)
            {
                m_EndPan = new PointF(e.X, e.Y);
                //  Draw the zoom window rectangle to the PictureBox
                ShowBitmap();
                // Re-showing the bitmap and refreshing wipes the previous rubber band, since the
                // rectangle is never written into the bitmap.
                pic.Refresh();
                // Draws straight onto the picture box window, clipped to the plot rectangle, so
                // the overlay vanishes on the next refresh.
                m_GPic = Graphics.FromHwnd(pic.Handle);
                m_GPic.Clip = m_RegionClip;
                m_GPic.DrawRectangle(m_PenCursor, this.GetZoomWindowRect());
                m_GPic.Dispose();
            }
        }
        /// <summary>
        /// Finishes a pan with the last delta, or applies a window zoom when the mouse is released.
        /// </summary>
        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MouseMode == MouseMode.PanMode && m_IsPanning)
            {
                //  Update panning
                m_EndPan = new PointF(e.X, e.Y);
                float dX = m_EndPan.X - m_Stpan.X;
                float dY = m_EndPan.Y - m_Stpan.Y;

                m_XOrigin -= dX / m_ScaleX;
                m_YOrigin -= -dY / m_ScaleY;
                Draw();
                m_Stpan = m_EndPan;
                m_IsPanning = false;
            }
            else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming)
            {
                try
                {
                    m_EndPan = new PointF(e.X, e.Y);
                    // A release within 5 px of the start on both axes counts as a click, so the
                    // view is just restored without zooming.
                    if (Math.Abs(m_EndPan.X - m_Stpan.X) < 5 && Math.Abs(m_EndPan.Y - m_Stpan.Y) < 5)
                    {
                        ShowBitmap();
                        pic.Refresh();
                    }
                    else
                    {
                        this.CalZoomWindowPara();
                        Draw();
                    }
                }
                catch (Exception)
                {
                    // Any failure while zooming, including OverflowException rethrown by Draw,
                    // falls back to the full view.
                    ZoomAll();
                }
                finally
                {
                    // Clears the flag in every case so later moves stop drawing the rubber band.
                    m_IsZooming = false;
                }
            }
        }
        /// <summary>
        /// Left and Right step the active cursor one point; IsInputKey returning true is what lets
        /// arrow keys reach this handler.
        /// </summary>
        private void XLineChart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                // Refuses to step onto a neighbour whose X lies outside the visible axis range; at
                // index 0 the check is skipped, so Left wraps to the last point.
                if ((m_CursorPos > 0) && ((m_PointsInput[m_CursorPos - 1].X < m_XAxisMinValue) ||
                     (m_PointsInput[m_CursorPos - 1].X > m_XAxisMaxValue)))
                    return;
                --m_CursorPos;
                // Wraps from -1 to the last index, and the Right branch wraps past the end back to
                // 0.
                if (m_CursorPos < 0)
                {
                    m_CursorPos = m_PointsInput.Length - 1;
                }
                // Does nothing visible until a mouse click has chosen an active cursor, because
                // DrawCursor returns while m_ActiveCursorV is null.
                DrawCursor();
            }
            else if (e.KeyCode == Keys.Up)
            {
            }
            else if (e.KeyCode == Keys.Right)
            {
                if ((m_CursorPos < m_PointsInput.Length - 1) && ((m_PointsInput[m_CursorPos + 1].X < m_XAxisMinValue) ||
                    (m_PointsInput[m_CursorPos + 1].X > m_XAxisMaxValue)))
                    return;
                ++m_CursorPos;
                if (m_CursorPos >= m_PointsInput.Length)
                {
                    m_CursorPos = 0;
                }
                DrawCursor();
            }
        }
        #endregion

        #region 图形动作

        /// <summary>
        /// Restores the full view and hides cursors, whose pixel positions would no longer match
        /// the redrawn curve.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ZoomAll();
            this.SetCursorsVisible(false);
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
        /// Mode buttons set all four check states explicitly because CheckOnClick alone would let a
        /// second click leave no mode checked.
        /// </summary>
        private void toolBarButtonZoom_Click(object sender, EventArgs e)
        {
            // Re-showing the bitmap clears any overlay drawn directly on the window.
            this.ShowBitmap();
            toolBarButtonZoom.Checked = true;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.ZoomWindowMode;
            this.pic.Cursor = Cursors.Cross;
            this.SetCursorsVisible(false);
        }
        private void toolBarButtonPan_Click(object sender, EventArgs e)
        {
            this.ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = true;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            m_MouseMode = MouseMode.PanMode;
            this.pic.Cursor = Cursors.Hand;
            this.SetCursorsVisible(false);
        }
        private void toolBarButtonCursor_Click(object sender, EventArgs e)
        {
            this.ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = true;
            toolBarButtonHotPoint.Checked = false;
            // Uses the custom pointer loaded in XLineChart_Load rather than the VSplit default
            // used by the CurrentMouseMode setter.
            this.pic.Cursor = m_Cursors;
            m_MouseMode = MouseMode.CursorLineMode;
            this.SetCursorsVisible(false);
        }
        /// <summary>
        /// Shows or hides both cursor pairs, the readout and every extra marker together.
        /// </summary>
        private void SetCursorsVisible(bool visible)
        {
            this.lbl_CursorP.Visible = visible;
            this.lbl_CursorP2.Visible = visible;
            this.lbl_CursorV.Visible = visible;
            this.lbl_CursorV2.Visible = visible;
            this.m_DYLabel.Visible = visible;
            for (int i = 0; i < this.m_CursorCount; i++)
            {
                // The marker arrays stay null when m_CursorCount is zero at load time.
                if (m_OtherCurrorsP != null)
                {
                    this.m_OtherCurrorsP[i].Visible = visible;
                    this.m_OtherCurrorsV[i].Visible = visible;
                }
            }
        }

        private void toolBarButtonHotPoint_Click(object sender, EventArgs e)
        {
            this.ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = true;
            m_MouseMode = MouseMode.HotPointPickMode;
            this.pic.Cursor = Cursors.Cross;
            this.SetCursorsVisible(false);
        }
        /// <summary>
        /// Makes the clicked series the only selected one; its menu item's Tag holds the XSerials
        /// instance set in StartDraw.
        /// </summary>
        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            for (int i = 0; i < m_Serials.Count; i++)
                ((XSerials)m_Serials[i]).IsSelect = false;
            ((XSerials)item.Tag).IsSelect = true;
            // Keeps menu check marks in step with IsSelect.
            this.SetSerialsMenuChecked();
            // Cursor indexes belong to the previously drawn series, so cursors are hidden before
            // the redraw switches m_PointsInput.
            this.SetCursorsVisible(false);
            Draw();
        }

        #endregion
        //生成供打印用的图象
        #region Image
        private void XLineChart_Load(object sender, EventArgs e)
        {
            // Vertical cursor lines span the whole picture height so they look like full-height
            // lines.
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
            // Loads the pointer from a manifest resource named Cursor.cur in this type's
            // namespace; a missing resource throws here.
            m_Cursors = new Cursor(this.GetType(), "Cursor.cur");
            // Each extra marker is a pair of labels: one the size of the point marker and one with
            // width and height swapped, so together they form a small cross.
            if (m_CursorCount > 0)
            {
                m_OtherCurrorsP = new Label[m_CursorCount];
                m_OtherCurrorsV = new Label[m_CursorCount];
                for (int i = 0; i < m_CursorCount; ++i)
                {
                    m_OtherCurrorsP[i] = new Label();
                    m_OtherCurrorsP[i].Visible = false;
                    m_OtherCurrorsP[i].BackColor = this.lbl_CursorP.BackColor;
                    m_OtherCurrorsP[i].Width = this.lbl_CursorP.Width;
                    m_OtherCurrorsP[i].Height = this.lbl_CursorP.Height;
                    this.Controls.Add(this.m_OtherCurrorsP[i]);
                    // Markers are children of the UserControl and must be brought in front of the
                    // picture box to be seen.
                    this.m_OtherCurrorsP[i].BringToFront();
                    m_OtherCurrorsV[i] = new Label();
                    m_OtherCurrorsV[i].Visible = false;
                    m_OtherCurrorsV[i].BackColor = this.lbl_CursorP.BackColor;
                    m_OtherCurrorsV[i].Width = this.lbl_CursorP.Height;
                    m_OtherCurrorsV[i].Height = this.lbl_CursorP.Width;
                    this.Controls.Add(this.m_OtherCurrorsV[i]);
                    this.m_OtherCurrorsV[i].BringToFront();
                }
            }
            // The hot-point button is visible only when pick points are enabled, so its visibility
            // chooses the starting mode.
            if (toolBarButtonHotPoint.Visible)
            {
                this.ShowBitmap();
                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = false;
                toolBarButtonHotPoint.Checked = true;
                m_MouseMode = MouseMode.HotPointPickMode;
                pic.Cursor = Cursors.Cross;
                SetCursorsVisible(false);
            }
            else
            {
                this.ShowBitmap();
                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = true;
                toolBarButtonHotPoint.Checked = false;
                m_MouseMode = MouseMode.CursorLineMode;
                this.pic.Cursor = m_Cursors;
            }
        }
        /// <summary>
        /// Copies the on-screen chart and burns the label-based overlays (cursor lines, markers,
        /// readout) into the copy, since they are separate controls and not part of the bitmap.
        /// </summary>
        public Image GeneratePrintImage()
        {
            // Requires a bitmap already shown in pic; the clone leaves the live bitmap untouched.
            Image myImage = (Image)pic.Image.Clone();
            Graphics gp = Graphics.FromImage(myImage);

            if (lbl_CursorP.Visible)
            {
                Pen pen = new Pen(lbl_CursorP.BackColor);
                // Cursor labels live in UserControl coordinates, so pic.Top is subtracted to reach
                // image coordinates.
                gp.DrawLine(pen, lbl_CursorP.Left, lbl_CursorP.Top - pic.Top, lbl_CursorP.Right, lbl_CursorP.Top - pic.Top);
                gp.DrawLine(pen, lbl_CursorV.Left, lbl_CursorV.Top - pic.Top, lbl_CursorV.Left, lbl_CursorV.Bottom - pic.Top);

                // Extra markers are drawn as lines in the primary cursor colour only when the
                // primary cursor is visible.
                for (int i = 0; i < m_CursorCount; ++i)
                {
                    gp.DrawLine(pen, m_OtherCurrorsP[i].Left, m_OtherCurrorsP[i].Top - pic.Top, m_OtherCurrorsP[i].Right, m_OtherCurrorsP[i].Top - pic.Top);
                    gp.DrawLine(pen, m_OtherCurrorsV[i].Left, m_OtherCurrorsV[i].Top - pic.Top, m_OtherCurrorsV[i].Left, m_OtherCurrorsV[i].Bottom - pic.Top);
                }
                pen.Dispose();
            }
            if (lbl_CursorP2.Visible)
            {
                Pen pen = new Pen(lbl_CursorP2.BackColor);
                gp.DrawLine(pen, lbl_CursorP2.Left, lbl_CursorP2.Top - pic.Top, lbl_CursorP2.Right, lbl_CursorP2.Top - pic.Top);
                gp.DrawLine(pen, lbl_CursorV2.Left, lbl_CursorV2.Top - pic.Top, lbl_CursorV2.Left, lbl_CursorV2.Bottom - pic.Top);
                pen.Dispose();
            }
            // The readout is parented to pic, so its Location is used unchanged.
            if (m_DYLabel.Visible)
            {
                System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(this.m_DYLabel.ForeColor);
                gp.DrawString(this.m_DYLabel.Text, this.m_DYLabel.Font, solidBrush, this.m_DYLabel.Location);
                solidBrush.Dispose();
            }
            gp.Dispose();
            return myImage;
        }
        /// <summary>
        /// Renders a separate black-on-white chart of the given size using the current origin and
        /// extents, with a fixed 40 px inset on every side; only the series in m_PointsInput is
        /// plotted.
        /// </summary>
        public Image GeneratePrintImage(int width, int height)
        {
            try
            {
                Pen p = new Pen(Color.Black);
                SolidBrush sb = new SolidBrush(Color.Black);
                Font f = new Font("宋体", 8);
                Bitmap printImage = new Bitmap(width, height);
                Graphics gp = Graphics.FromImage(printImage);
                gp.Clear(Color.White);
                // E.g. an 800×600 image gives a 720×520 plot rectangle.
                int inset = 40;
                int chartWidth = width - 2 * inset;
                int chartHeight = height - 2 * inset;
                gp.DrawRectangle(p, inset, inset, chartWidth, chartHeight);


                Region regionClip = new Region(new Rectangle(inset, inset, chartWidth, chartHeight));
                Region regionAll = new Region(new Rectangle(0, 0, width, height));
                int i;
                float x;
                float y = chartHeight + inset;
                string s;
                for (i = 0; i <= Xdivs; i++)
                {
                    // Integer arithmetic: with a plot width of 720 and 8 divisions, ticks fall
                    // every 90 px.
                    x = inset + i * chartWidth / Xdivs;
                    // Label value steps from origin minus half the extent to origin plus half the
                    // extent.
                    s = GetXAxisString(m_XOrigin - m_XExtense / 2 + m_XExtense * i / Xdivs);
                    gp.DrawString(s, f, sb, x - 4, y + 10);
                    gp.DrawLine(p, x, y + 2, x, y - 2);
                }
                x = inset + chartWidth;
                gp.DrawString("(" + XUnit + ")", f, sb, x + 5, y - 6);

                x = inset;
                for (i = 0; i <= Ydivs; i++)
                {
                    y = chartHeight + inset - i * chartHeight / Ydivs;
                    s = GetYAxisString(m_YOrigin - m_YExtense / 2 + m_YExtense * i / Ydivs);
                    gp.DrawString(s, f, sb, 5, y - 6);
                    gp.DrawLine(p, x + 2, y, x - 2, y);
                }
                y = inset;
                gp.DrawString("(" + YUnit + ")", f, sb, 5, y - 20);

                // Rebuilds the shared matrix and its inverse for the print size using the same
                // steps as Draw, which is why Draw is called at the end.
                m_Origin[0].X = m_XOrigin;
                m_Origin[0].Y = m_YOrigin;
                float scaleX = chartWidth / m_XExtense;
                float scaleY = chartHeight / m_YExtense;

                m_TransMatrix.Reset();
                m_TransMatrix.Scale(scaleX, -scaleY, MatrixOrder.Append);
                m_TransMatrix.TransformPoints(m_Origin);
                m_TransMatrix.Translate(inset, inset, MatrixOrder.Append);
                m_TransMatrix.Translate(0, chartHeight, MatrixOrder.Append);
                m_TransMatrix.Translate(-m_Origin[0].X, -m_Origin[0].Y, MatrixOrder.Append);
                m_TransMatrix.Translate(chartWidth / 2, -chartHeight / 2, MatrixOrder.Append);
                m_ReversedTransMatrix?.Dispose();
                m_ReversedTransMatrix = m_TransMatrix.Clone();
                m_ReversedTransMatrix.Invert();

                gp.Clip = regionClip;
                // m_Points must already have m_PointsInput's length, which DrawOneSerial
                // guarantees after a normal draw.
                m_PointsInput.CopyTo(m_Points, 0);
                m_TransMatrix.TransformPoints(m_Points);
                if (m_Points.Length > 1)
                {
                    gp.DrawLines(p, m_Points);
                }

                if (m_EnablePickPoints)
                {
                    for (i = 0; i < m_Points.Length; i++)
                    {
                        gp.FillEllipse(sb, m_Points[i].X - 2.5F, m_Points[i].Y - 2.5F, 5.0F, 5.0F);
                    }
                }
                gp.Clip = regionAll;
                gp.Dispose();

                sb.Dispose();
                p.Dispose();
                f.Dispose();
                regionAll.Dispose();
                regionClip.Dispose();
                // Restores the screen matrix, inverse and bitmap overwritten by the print
                // rendering.
                Draw();
                return printImage;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and the caller receives null.
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Only replaces the point array; the next DrawOneSerial overwrites it from the series
        /// being drawn.
        /// </summary>
        public void SetPointsValue(PointF[] points)
        {
            m_PointsInput = points;
        }
        /// <summary>
        /// A float keeps about seven significant digits, so large second counts are rounded when
        /// passed through this.
        /// </summary>
        public float DateTimeToFloat(DateTime dt)
        {
            return (float)this.DateTimeToDouble(dt);
        }
        /// <summary>
        /// Seconds since the base date: ticks minus base ticks divided by 10,000,000. E.g. a moment
        /// 90 seconds after the base gives 90.0; earlier moments give negative values.
        /// </summary>
        public double DateTimeToDouble(DateTime dt)
        {
            return (this.DateTimeToLong(dt) - m_BaseTicks) / (double)m_DateRatio;
        }
        public long DateTimeToLong(DateTime dt)
        {
            return dt.Ticks;
        }
        /// <summary>
        /// Inverse of DateTimeToFloat: seconds times 10,000,000 plus base ticks, truncated to a
        /// whole tick.
        /// </summary>
        public DateTime FloatToDateTime(float fdata)
        {
            long tickes = (long)((double)fdata * m_DateRatio + m_BaseTicks);
            return new DateTime(tickes);
        }
        public DateTime DoubleToDateTime(double fdata)
        {
            long tickes = (long)(fdata * m_DateRatio + m_BaseTicks);
            return new DateTime(tickes);
        }
        /// <summary>
        /// Also sets the flag that makes InitGraph use the absolute minimum Y as the maximum.
        /// </summary>
        public void SetPointsValueMax(PointF[] points, bool isLog)
        {
            m_PointsInput = points;
            this.m_IsLog = isLog;
        }

        #endregion

        /// <summary>
        /// 开始准备绘制图片
        /// </summary>
        public void StartDraw()
        {
            // Order matters: the menu is rebuilt first, then the view range, pens and matrix from
            // InitGraph, and only then the bitmap and drawing; errors are shown in a message box.
            try
            {
                //把序列添加到菜单中
                toolBarButtonSerials.DropDownItems.Clear();
                // Every series is deselected and gets one menu item whose Tag points back to it.
                for (int i = 0; i < m_Serials.Count; i++)
                {
                    XSerials xSerials = (XSerials)m_Serials[i];
                    xSerials.IsSelect = false;

                    ToolStripMenuItem toolStripMenuItem =
                       new ToolStripMenuItem();
                    toolStripMenuItem.Name = "toolStripMenuItem" + i.ToString();
                    // A series without a name is given "Serial" plus its index, changing the
                    // series object itself.
                    if (xSerials.Name == null || xSerials.Name.Length <= 0)
                        xSerials.Name = "Serial" + i.ToString();
                    toolStripMenuItem.Text = xSerials.Name;
                    toolStripMenuItem.Tag = xSerials;
                    toolStripMenuItem.Click += new System.EventHandler(toolStripMenuItem_Click);
                    toolBarButtonSerials.DropDownItems.Add(toolStripMenuItem);

                }
                // The drop-down appears only when there is a choice to make.
                AllowSelSerials = m_Serials.Count > 1;
                // With several series the first starts selected, so it is drawn last in red; a
                // lone series stays unselected and keeps its own colour.
                if (m_Serials.Count > 1)
                    ((XSerials)m_Serials[0]).IsSelect = true;
                this.SetSerialsMenuChecked();
                // Pick indexes refer to the previous data, so they are cleared between computing
                // the view and drawing it.
                if (m_Serials.Count > 0)
                {
                    InitGraph();
                    ClearPickPoints();

                    RefreshGraph();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Reallocates the chart bitmap and its Graphics to the picture box size and redraws;
        /// called on every resize.
        /// </summary>
        void RefreshGraph()
        {
            try
            {
                m_Width = this.pic.Width;
                m_Height = this.pic.Height;
                //  Setup the bitmap and graphics objects to represent it
                if (m_ChartBitmap != null)
                {
                    m_ChartBitmap.Dispose();
                    m_ChartBitmap = null;
                }
                if (m_GChartBitmap != null)
                    m_GChartBitmap.Dispose();
                // Bitmap rejects zero or negative sizes, so a collapsed picture box still gets a
                // 1×1 bitmap.
                if (m_Width <= 0) m_Width = 1;
                if (m_Height <= 0) m_Height = 1;
                m_ChartBitmap = new Bitmap(m_Width, m_Height);
                m_GChartBitmap = Graphics.FromImage(this.m_ChartBitmap);
                Draw();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Turns the rubber-band rectangle into a new view whose centre and extents match the
        /// rectangle.
        /// </summary>
        private void CalZoomWindowPara()
        {
            //  Determine the rectangular coordinates of the zoom window
            Rectangle rect = this.GetZoomWindowRect();

            //  Determine the zoom center (in user space coordinates) from rectangle
            PointF[] ptsZoomCenter = new PointF[] { new PointF(
                (rect.Right + rect.X) / 2,
                (rect.Y + rect.Bottom) / 2) };

            // The rectangle centre, computed with integer division, is mapped back to data space
            // to become the new origin, and the extents become rectangle size divided by the
            // current scale. E.g. a 130 px wide rectangle at 260 px/unit gives an X extent of 0.5.
            m_ReversedTransMatrix.TransformPoints(ptsZoomCenter);

            //  Zoom about the x axis so the width of the selected rectangle 
            // took the full width of the chart slot (between the axes)
            m_XExtense = rect.Width / m_ScaleX;

            //  New x axis origin at the center of the zoom rectangle
            m_XOrigin = ptsZoomCenter[0].X;

            //  Zoom about the y axis so the height of the selected rectangle 
            // took the full height of the chart slot (between the axes)
            m_YExtense = rect.Height / m_ScaleY;

            //  New y axis origin at the center of the zoom rectangle
            m_YOrigin = ptsZoomCenter[0].Y;
        }
        /// <summary>
        /// Drops every pick and enables the hot-point button only when picking is allowed.
        /// </summary>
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
        /// Moves the active cursor to the point nearest the mouse X; the search assumes points are
        /// sorted by ascending X.
        /// </summary>
        private void DecideCursorLine(int x, int y)
        {
            // Clamps the mouse to the horizontal span of the plot rectangle before converting to
            // data space.
            if (x < m_XChartInset) x = m_XChartInset;
            if (x > m_ChartWidth + m_XChartInset) x = m_ChartWidth + m_XChartInset;
            PointF[] ptsCurr = new PointF[] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptsCurr);
            // PointF.IsEmpty is true whenever both coordinates are zero, so the first call, or a
            // mouse mapping to exactly (0,0), scans from the start.
            if (m_ptsOld.IsEmpty)
            {
                m_ptsOld = ptsCurr[0];
                for (int i = 0; i < m_PointsInput.Length - 1; i++)
                {

                    // Between two neighbours the closer one wins and ties go to the right. E.g.
                    // with X values 1 and 2 and the mouse at 1.4, index 1 is chosen.
                    if ((ptsCurr[0].X >= m_PointsInput[i].X) && (ptsCurr[0].X <= m_PointsInput[i + 1].X))
                    {
                        if (Math.Abs(m_PointsInput[i].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptsCurr[0].X))
                            m_CursorPos = i;
                        else
                            m_CursorPos = i + 1;
                        DrawCursor();
                        return;
                    }
                    else if (ptsCurr[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                    {
                        // A mouse beyond the last point snaps to the last index.
                        m_CursorPos = m_PointsInput.Length - 1;
                        DrawCursor();
                        return;
                    }
                }
            }
            else if (m_ptsOld.X > ptsCurr[0].X)
            {
                // Moving left searches backwards from the current cursor, so long series are not
                // rescanned from the start.
                m_ptsOld = ptsCurr[0];
                // A mouse left of the first point snaps to index 0; if the X has not changed at
                // all, no branch runs and the cursor stays.
                for (int i = m_CursorPos; i > 0; --i)
                {

                    if ((ptsCurr[0].X >= m_PointsInput[i - 1].X) && (ptsCurr[0].X <= m_PointsInput[i].X))
                    {
                        if (Math.Abs(m_PointsInput[i - 1].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i].X - ptsCurr[0].X))
                            m_CursorPos = i - 1;
                        else
                            m_CursorPos = i;
                        DrawCursor();
                        return;
                    }
                    else if (ptsCurr[0].X < m_PointsInput[0].X)
                    {
                        m_CursorPos = 0;
                        DrawCursor();
                        return;
                    }
                }
            }
            else if (m_ptsOld.X < ptsCurr[0].X)
            {
                // Moving right searches forwards from the current cursor with the same
                // nearest-neighbour rule.
                m_ptsOld = ptsCurr[0];
                for (int i = m_CursorPos; i < m_PointsInput.Length - 1; ++i)
                {

                    if ((ptsCurr[0].X >= m_PointsInput[i].X) && (ptsCurr[0].X <= m_PointsInput[i + 1].X))
                    {
                        if (Math.Abs(m_PointsInput[i].X - ptsCurr[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptsCurr[0].X))
                            m_CursorPos = i;
                        else
                            m_CursorPos = i + 1;
                        DrawCursor();
                        return;
                    }
                    else if (ptsCurr[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                    {
                        m_CursorPos = m_PointsInput.Length - 1;
                        DrawCursor();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the point under the mouse: an already picked point within range is unpicked,
        /// otherwise the first unpicked point within range is picked.
        /// </summary>
        private void DecidePickPoints(int x, int y)
        {
            PointF[] ptsCurr = new PointF[] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptsCurr);
            // The hit tolerance is 5 px converted to data units per axis. E.g. at 260 px/unit X
            // and 18 px/unit Y it is about 0.019 in X and 0.28 in Y.
            float minX = Math.Abs(5 / m_ScaleX);
            float minY = Math.Abs(5 / m_ScaleY);
            for (int i = 0; i < m_PickPoints.Count; i++)
            {
                PointF pt = m_PointsInput[(int)m_PickPoints[i]];
                float x1 = Math.Abs(pt.X - ptsCurr[0].X);
                float y1 = Math.Abs(pt.Y - ptsCurr[0].Y);
                // To unpick, all markers are repainted in the normal point colour, the index is
                // removed, and the remaining picks are painted again.
                if (x1 < minX && y1 < minY)
                {
                    //取消选中
                    this.DrawPoints(true);
                    m_PickPoints.RemoveAt(i);
                    this.DrawPoints(false);
                    return;
                }
            }
            // Only reached when no picked point is within range, so the index added here is never
            // already in the list.
            for (int i = 0; i < m_PointsInput.Length; i++)
            {
                float x1 = Math.Abs(m_PointsInput[i].X - ptsCurr[0].X);
                float y1 = Math.Abs(m_PointsInput[i].Y - ptsCurr[0].Y);
                if (x1 < minX && y1 < minY)
                {
                    //选中
                    m_PickPoints.Add(i);
                    this.DrawPoints(false);
                    return;
                }
            }
        }
        /// <summary>
        /// Full redraw: axes and layout first, then the transform and its inverse, then the series
        /// clipped to the plot rectangle, then the bitmap is shown.
        /// </summary>
        private void Draw()
        {
            try
            {
                // DrawAxis must run first because it sets m_ChartWidth, m_ChartHeight and the clip
                // regions used below.
                DrawAxis();
                m_Origin[0].X = m_XOrigin;
                m_Origin[0].Y = m_YOrigin;
                // E.g. a 1040×541 plot with extents 4 and 30 gives about 260 and 18.03 px per
                // unit.
                m_ScaleX = m_ChartWidth / m_XExtense;
                m_ScaleY = m_ChartHeight / m_YExtense;

                //  Build the matrix that will perform both the scale and the translations and flip the y axis

                m_TransMatrix.Reset();
                // Negative Y scale flips the axis so larger values appear higher on screen.
                m_TransMatrix.Scale(m_ScaleX, -m_ScaleY, MatrixOrder.Append);

                //  Next translate the result by the X and Y chart insets along with the origin points

                //  Finally, translate the result by half the width and height of the chart (with negative values),

                m_TransMatrix.TransformPoints(m_Origin);
                // The origin was transformed after scaling but before any translation, so it holds
                // only scaled units; subtracting it and adding half the plot size puts the origin
                // at the centre. E.g. with insets 80/50 and a 1040×541 plot it lands at (600,
                // 321).
                m_TransMatrix.Translate(XChartInset, YChartInset, MatrixOrder.Append);
                m_TransMatrix.Translate(0, m_ChartHeight, MatrixOrder.Append);
                m_TransMatrix.Translate(-m_Origin[0].X, -m_Origin[0].Y, MatrixOrder.Append);
                m_TransMatrix.Translate(m_ChartWidth / 2, -m_ChartHeight / 2, MatrixOrder.Append);

                // The inverse is rebuilt each time so mouse mapping always matches what is drawn.
                m_ReversedTransMatrix?.Dispose();
                m_ReversedTransMatrix = m_TransMatrix.Clone();
                m_ReversedTransMatrix.Invert();

                // Series are clipped to the plot rectangle; the clip is widened again afterwards.
                m_GChartBitmap.Clip = m_RegionClip;
                DrawSerials();
                m_GChartBitmap.Clip = m_RegionAll;
                ShowBitmap();
            }
            catch (OverflowException ex)
            {
                // OverflowException propagates to the caller, where pic_MouseUp falls back to
                // ZoomAll; any other exception is swallowed and leaves the bitmap as drawn so far.
                throw ex;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Draws one series and leaves the shared pens, brushes and point arrays set for it, which
        /// later cursor and pick code relies on.
        /// </summary>
        private void DrawOneSerial(XSerials s)
        {
            if (s.IsSelect)
            {
                m_LineColor = Color.Red;
            }
            else
            {
                m_LineColor = s.LineColor;
            }
            m_PickPointsColor = s.PickPointsColor;
            m_PointsColor = s.PointsColor;
            // Old pens and brushes are disposed before being replaced for this series' colours.
            m_BrPickPointsOff?.Dispose();
            m_BrPickPointsOff = new SolidBrush(m_PointsColor);
            m_PenCursor?.Dispose();
            m_PenCursor = new Pen(PickPointsColor, 1);
            m_BrCursor?.Dispose();
            m_BrCursor = new SolidBrush(PickPointsColor);
            m_LinePen?.Dispose();
            m_LinePen = new Pen(LineColor, 1);

            // Makes this series the current one for cursors, picks and date lookups.
            m_PointsInput = s.PointsInput;

            m_XDoubleDate = s.XDoubleDate;
            m_YDoubleDate = s.YDoubleDate;
            // Pixel positions are computed from a copy so the data points stay in data units.
            m_Points = new PointF[m_PointsInput.Length];
            m_PointsInput.CopyTo(m_Points, 0);
            m_TransMatrix.TransformPoints(m_Points);
            if (m_Points.Length > 1)
            {
                m_GChartBitmap.DrawLines(m_LinePen, m_Points);
            }
            if (m_EnablePickPoints)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    m_GChartBitmap.FillEllipse(m_BrPickPointsOff, m_Points[i].X - 2.5F, m_Points[i].Y - 2.5F, 5.0F, 5.0F);
                }
                // Repaints picked points in the pick colour over the plain dots just drawn.
                DrawPoints(false);
            }
            // The name is drawn in the series colour at its first point, or right-aligned at its
            // last point when SerialsNameInLeft is false.
            if (m_ShowSerialsName)
            {
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;
                RectangleF rectF = new RectangleF(m_Points[0].X, m_Points[0].Y, m_XChartInset, m_YChartInset - 10);
                if (!this.SerialsNameInLeft)
                {
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    rectF = new RectangleF(m_Points[m_Points.Length - 1].X - m_XChartInset,
                        m_Points[m_Points.Length - 1].Y, m_XChartInset, m_YChartInset - 10);
                }
                SolidBrush nameBrush = new SolidBrush(s.LineColor);
                m_GChartBitmap.DrawString(s.Name, m_TitleFont,
                                    nameBrush, rectF, stringFormat);
                nameBrush.Dispose();
                stringFormat.Dispose();
            }

        }
        /// <summary>
        /// Draws unselected series first and the selected one last, so it ends on top and stays the
        /// current series for cursors and picks.
        /// </summary>
        void DrawSerials()
        {
            if (m_Serials.Count <= 0)
                return;
            XSerials S = null;
            for (int i = 0; i < m_Serials.Count; i++)
            {
                XSerials s = (XSerials)m_Serials[i];
                if (!s.IsSelect)
                    DrawOneSerial(s);
                else
                    S = s;
            }
            if (S != null)
                DrawOneSerial(S);
            // The current series may have fewer points than the one the cursor was on, so the
            // index is pulled back into range.
            if (m_CursorPos >= m_PointsInput.Length)
                m_CursorPos = m_PointsInput.Length - 1;

        }
        /// <summary>
        /// Clears the bitmap, computes the plot size from the insets, and draws axes with arrows,
        /// title, tick labels, grid lines and unit captions, also rebuilding the clip regions.
        /// </summary>
        void DrawAxis()
        {
            //  Clear background
            m_GChartBitmap.Clear(this.BackColor);
            //  Calculate chart width and height
            m_ChartWidth = m_Width - 2 * m_XChartInset;
            // E.g. a 1200×641 picture box with insets 80 and 50 gives a 1040×541 plot.
            m_ChartHeight = m_Height - 2 * m_YChartInset;
            //  Draw vertical line from start of y axis to top
            m_GChartBitmap.DrawLine(m_AxisPen, m_XChartInset, m_YChartInset,
                m_XChartInset, m_ChartHeight + m_YChartInset);
            //用箭头表示最大值
            drawArrow(new Point(m_XChartInset, m_YChartInset),
                new Point(m_XChartInset, m_YChartInset - m_ChartHeight / Ydivs), m_AxisPen);

            //  Draw horizontal line from start of x axis to right
            m_GChartBitmap.DrawLine(m_AxisPen, m_XChartInset, m_ChartHeight + m_YChartInset,
                m_ChartWidth + m_XChartInset, m_ChartHeight + m_YChartInset);
            // Each axis gets an arrow reaching one division past its end.
            drawArrow(new Point(m_ChartWidth + m_XChartInset, m_ChartHeight + m_YChartInset),
                new Point(m_ChartWidth + m_XChartInset + m_ChartWidth / Xdivs, m_ChartHeight + m_YChartInset), m_AxisPen);
            //新建一个整个图形区域
            m_RegionClip?.Dispose();
            // Clip region for series and the rubber band, plus a full-size region to restore
            // afterwards.
            m_RegionClip = new Region(new Rectangle(m_XChartInset,
                                                               m_YChartInset, m_ChartWidth, m_ChartHeight));
            m_RegionAll?.Dispose();
            m_RegionAll = new Region(new Rectangle
                                              (0, 0, m_Width, m_Height));


            //Draw title
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = m_TitleAlignment;
            stringFormat.LineAlignment = StringAlignment.Center;
            // The title fits the band above the plot, 10 px shorter than the top inset.
            RectangleF rectF = new RectangleF(0, 0, m_ChartWidth + m_XChartInset, m_YChartInset - 10);
            m_GChartBitmap.DrawString(this.Title, m_TitleFont, m_TitleBrush, rectF, stringFormat);


            //Draw x axis labels and tick marks
            int i;
            float x;
            float y = m_ChartHeight + m_YChartInset;
            string s;

            // Labels run from origin minus half the extent to origin plus half, one per division.
            // E.g. origin 2, extent 4 and 8 divisions give 0, 0.5, through 4.
            for (i = 0; i <= Xdivs; i++)
            {
                x = m_XChartInset + i * m_ChartWidth / Xdivs;
                // Records the visible X range so keyboard moves stay within it.
                if (i == 0)
                    this.m_XAxisMinValue = m_XOrigin - m_XExtense / 2 + m_XExtense * i / Xdivs;
                if (i == Xdivs)
                    this.m_XAxisMaxValue = m_XOrigin - m_XExtense / 2 + m_XExtense * i / Xdivs;
                s = GetXAxisString(m_XOrigin - m_XExtense / 2 + m_XExtense * i / Xdivs);
                stringFormat.Dispose();
                stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;

                // Each label is centred on its tick in a box one division wide, 10 px below the
                // axis.
                rectF = new RectangleF(x - m_ChartWidth / (2 * Xdivs), y + 10, m_ChartWidth / Xdivs, 40);
                m_GChartBitmap.DrawString(s, m_AxisFont, m_XAxisBrush, rectF, stringFormat);

                m_GChartBitmap.DrawLine(m_AxisPen, x, y + 2, x, y - 2);
                if (m_ShowGridLine)
                {
                    // Grid lines run from the tick up to the top of the plot.
                    m_GChartBitmap.DrawLine(m_GridLinePen, x, y + 2, x, m_YChartInset);
                }
            }
            x = m_XChartInset + m_ChartWidth;
            stringFormat.Dispose();
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Far;
            // Unit caption sits just past the right end of the X axis.
            rectF = new RectangleF(x, y - 40, m_ChartWidth / Xdivs, 35);
            m_GChartBitmap.DrawString("(" + XUnit + ")", m_AxisFont, m_XAxisBrush, rectF, stringFormat);

            // Draw Y axis labels and tick marks
            x = m_XChartInset;
            for (i = 0; i <= Ydivs; i++)
            {
                // Integer division: with plot height 541 and 8 divisions, i=1 gives 524 and i=3
                // gives 389.
                y = m_ChartHeight + m_YChartInset - i * m_ChartHeight / Ydivs;
                s = GetYAxisString(m_YOrigin - m_YExtense / 2 + m_YExtense * i / Ydivs);
                stringFormat.Dispose();
                stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Far;
                stringFormat.LineAlignment = StringAlignment.Center;
                rectF = new RectangleF(0, y - m_ChartHeight / (2 * Ydivs), m_XChartInset - 10, m_ChartHeight / Ydivs);
                m_GChartBitmap.DrawString(s, m_AxisFont, m_YAxisBrush, rectF, stringFormat);

                m_GChartBitmap.DrawLine(m_AxisPen, x + 2, y, x - 2, y);

                if (m_ShowGridLine)
                {
                    m_GChartBitmap.DrawLine(m_GridLinePen, (m_XChartInset + m_ChartWidth), y, x - 2, y);
                }
            }
            y = m_YChartInset;
            stringFormat.Dispose();
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            // The Y unit caption sits one division above the plot top, inside the left margin.
            rectF = new RectangleF(0, y - m_ChartHeight / (Ydivs), m_XChartInset - 10, m_ChartHeight / Ydivs);
            m_GChartBitmap.DrawString("(" + YUnit + ")", m_AxisFont, m_YAxisBrush, rectF, stringFormat);
            stringFormat.Dispose();

        }

        /// <summary>
        /// Point overload that forwards to the coordinate version.
        /// </summary>
        private void drawArrow(Point pointFrom, Point pointTo, Pen pen)
        {
            this.drawArrow(pointFrom.X, pointFrom.Y,
                pointTo.X, pointTo.Y, pen);
        }
        /// <summary>
        /// Draws a line from the start to the midpoint of the two points and puts the arrow head at
        /// that midpoint, pointing towards the end point. E.g. from (80,50) to (80,-17) the line
        /// ends at (80,16) with head strokes back to (84,27) and (76,27).
        /// </summary>
        private void drawArrow(int xFrom, int yFrom,
            int xTo, int yTo, Pen pen)
        {
            Graphics g = this.m_GChartBitmap;
            int xMid = (xFrom + xTo) / 2;
            int yMid = (yFrom + yTo) / 2;
            int headLength = 12;
            double theta = 0.0;
            // Head strokes are 12 px long and 22.5 degrees either side of the shaft.
            double phi = Math.PI / 8;

            int xResult = 0, yResult = 0;
            int xDif = 0, yDif = 0;
            int xDif1=xFrom-xMid;
            int yDif1=yFrom-yMid;

            // Theta points from the midpoint back towards the start, so the strokes spread back
            // along the shaft.
            if (xDif1 == 0)
            {
                if (yDif1 > 0)
                {
                    theta = Math.PI / 2;
                }
                else
                {
                    theta = (-Math.PI / 2);
                }
            }
            else
                theta = Math.Atan2(yDif1,xDif1);

            xDif = (int)(headLength * Math.Cos(theta - phi));
            yDif = (int)(headLength * Math.Sin(theta - phi));

            xResult = (xMid + xDif);
            yResult = (yMid + yDif);

            g.DrawLine(pen, xMid, yMid, xResult, yResult);
            xDif = (int)(headLength * Math.Cos(theta + phi));
            yDif = (int)(headLength * Math.Sin(theta + phi));

            xResult = (xMid + xDif);
            yResult = (yMid + yDif);
            g.DrawLine(pen, xMid, yMid, xResult, yResult);

            // The shaft stops at the midpoint, so the part between the midpoint and the end point
            // is never drawn.
            g.DrawLine(pen, xFrom, yFrom, xMid, yMid);
        }
        /// <summary>
        /// Places the active cursor's vertical line and point marker on point m_CursorPos and
        /// updates the readout with that point's values, or with both cursors' values and
        /// difference when both are shown.
        /// </summary>
        void DrawCursor()
        {
            int pos = this.m_CursorPos;
            string sX = string.Empty;
            string sY = string.Empty;
            string sdX = string.Empty;
            string sdY = string.Empty;
            // Returns until a mouse click has chosen which cursor pair to move.
            if (m_ActiveCursorV == null)
                return;
            // Cursor labels are children of the UserControl, so pic.Top converts bitmap Y to
            // control coordinates; the vertical line starts at the top of the plot.
            m_ActiveCursorV.Location = new Point((int)m_Points[pos].X, pic.Top + YChartInset);
            m_ActiveCursorP.Location = new Point((int)m_Points[pos].X - m_ActiveCursorP.Width / 2, (int)m_Points[pos].Y + pic.Top);
            // The point index is stored in the marker's Tag so the two-cursor readout can look it
            // up later.
            m_ActiveCursorP.Tag = pos;
            m_ActiveCursorV.Visible = true;
            m_ActiveCursorP.Visible = true;
            // With both cursors shown, the readout gives the primary cursor's values and the
            // second minus the first.
            if (lbl_CursorP.Visible && lbl_CursorP2.Visible)
            {
                int index2 = (int)lbl_CursorP2.Tag;
                int index1 = (int)lbl_CursorP.Tag;
                if (m_XAxisValueType == AxisValueType.DateTime)
                {
                    sX = this.GetXAxisString(m_XDoubleDate[index1]);
                    // Date values are seconds, so their difference is shown as a TimeSpan.
                    sdX = TimeSpan.FromSeconds(m_XDoubleDate[index2] - m_XDoubleDate[index1]).ToString();
                }
                else
                {
                    sX = this.GetXAxisString(m_PointsInput[index1].X);
                    sdX = this.GetXAxisString(m_PointsInput[index2].X - m_PointsInput[index1].X);
                }
                if (m_YAxisValueType == AxisValueType.DateTime)
                {
                    sY = this.GetYAxisString(m_YDoubleDate[index1]);
                    sdY = TimeSpan.FromSeconds(m_YDoubleDate[index2] - m_YDoubleDate[index1]).ToString();
                }
                else
                {
                    sY = this.GetYAxisString(m_PointsInput[index1].Y);
                    sdY = this.GetYAxisString(m_PointsInput[index2].Y - m_PointsInput[index1].Y);
                }
                this.m_DYLabel.Text = "X:" + sX +
                    ",Y:" + sY +
                    "  (ΔX:" + sdX +
                    ",ΔY:" + sdY + ")";
                // The two-cursor readout is centred between the two vertical lines, 30 px from the
                // top.
                this.m_DYLabel.Location = new Point((lbl_CursorV.Location.X + lbl_CursorV2.Location.X - m_DYLabel.Width) / 2, 30);
            }
            else
            {
                if (m_XAxisValueType == AxisValueType.DateTime)
                {
                    sX = this.GetXAxisString(m_XDoubleDate[pos]);
                }
                else
                {
                    sX = this.GetXAxisString(m_PointsInput[pos].X);
                }
                if (m_YAxisValueType == AxisValueType.DateTime)
                {
                    sY = this.GetYAxisString(m_YDoubleDate[pos]);
                }
                else
                {
                    sY = this.GetYAxisString(m_PointsInput[pos].Y);
                }
                this.m_DYLabel.Text = "X:" + sX +
                    ",Y:" + sY;
                this.m_DYLabel.Location = new Point(m_ActiveCursorV.Location.X - m_DYLabel.Width / 2, 30);
            }
            this.m_DYLabel.Visible = true;
            // Extra markers follow only the primary cursor.
            if (m_ActiveCursorV == lbl_CursorV)
            {
                for (int i = 0; i < m_CursorCount; ++i)
                {
                    // Marker i sits at index (i+2) times the cursor index, e.g. cursor at 10 puts
                    // the first marker at 20; markers past the last point are hidden.
                    pos = (i + 2) * m_CursorPos;
                    if (pos < m_Points.Length)
                    {
                        m_OtherCurrorsP[i].Location = new Point((int)m_Points[pos].X - lbl_CursorP.Width / 2, (int)m_Points[pos].Y - lbl_CursorP.Height / 2 + pic.Top);
                        m_OtherCurrorsP[i].Visible = true;
                        m_OtherCurrorsV[i].Location = new Point((int)m_Points[pos].X - lbl_CursorP.Height / 2, (int)m_Points[pos].Y - lbl_CursorP.Width / 2 + pic.Top);
                        m_OtherCurrorsV[i].Visible = true;
                    }
                    else
                    {
                        m_OtherCurrorsP[i].Visible = false;
                        m_OtherCurrorsV[i].Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Paints 5 px dots on every picked point: in the pick colour normally, or in the plain
        /// point colour when erasing, which restores the unpicked look.
        /// </summary>
        void DrawPoints(bool IsErase)
        {
            try
            {
                if (m_PickPoints.Count > 0)
                {
                    PointF[] ptsMarker = new PointF[m_PickPoints.Count];
                    for (int i = 0; i < m_PickPoints.Count; i++)
                    {
                        ptsMarker[i] =
                            new PointF(
                                m_PointsInput[(int)m_PickPoints[i]].X,
                                m_PointsInput[(int)m_PickPoints[i]].Y);
                    }
                    m_TransMatrix.TransformPoints(ptsMarker);

                    // Erasing paints over with the point brush, not the background, because the
                    // plain dot must stay visible.
                    if (IsErase)
                        for (int i = 0; i < ptsMarker.Length; i++)
                        {
                            m_GChartBitmap.FillEllipse(m_BrPickPointsOff,
                            ptsMarker[i].X - 2.5F, ptsMarker[i].Y - 2.5F, 5.0F, 5.0F);
                        }
                    else
                        for (int i = 0; i < ptsMarker.Length; i++)
                        {
                            m_GChartBitmap.FillEllipse(m_BrCursor,
                            ptsMarker[i].X - 2.5F, ptsMarker[i].Y - 2.5F, 5.0F, 5.0F);
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the X cursor template with the axis title, formatted value and unit.
        /// </summary>
        protected virtual string GetXAxisCurrentString(double Xnum)
        {
            string str = this.GetXAxisString(Xnum);
            return m_CursorValueXFormat.
                Replace("[Title]", this.m_XTitle).
                Replace("[Value]", str).
                Replace("[Unit]", this.m_XUnit);
        }
        /// <summary>
        /// On a DateTime axis the value is read as seconds since the base date. E.g. 3600 becomes
        /// one hour after the base, formatted with XFormatString.
        /// </summary>
        protected virtual string GetXAxisString(double Xnum)
        {
            if (m_XAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Xnum).ToString(m_XFormatString);
            }
            else
                return Xnum.ToString(m_XFormatString);
        }
        /// <summary>
        /// Y counterpart of GetXAxisCurrentString, using the Y title, unit and template.
        /// </summary>
        protected virtual string GetYAxisCurrentString(double Ynum)
        {
            string str = this.GetYAxisString(Ynum);
            return m_CursorValueYFormat.
                Replace("[Title]", this.m_YTitle).
                Replace("[Value]", str).
                Replace("[Unit]", this.m_YUnit);
        }
        /// <summary>
        /// Y counterpart of GetXAxisString, using YFormatString.
        /// </summary>
        protected virtual string GetYAxisString(double Ynum)
        {
            if (m_YAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Ynum).ToString(m_YFormatString);
            }
            else
                return Ynum.ToString(m_YFormatString);
        }
        /// <summary>
        /// Normalises the drag start and end into a rectangle with non-negative size, whatever the
        /// drag direction.
        /// </summary>
        private Rectangle GetZoomWindowRect()
        {
            int xMin = (int)Math.Min(m_Stpan.X, m_EndPan.X);
            int yMin = (int)Math.Min(m_Stpan.Y, m_EndPan.Y);
            int xMax = (int)Math.Max(m_Stpan.X, m_EndPan.X);
            int yMax = (int)Math.Max(m_Stpan.Y, m_EndPan.Y);

            return new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
        }
        /// <summary>
        /// Scans every series for the data range, then pads Y outward so the curve does not touch
        /// the top or bottom.
        /// </summary>
        private void CalMinAndMaxValue(ref float maxXValue, ref float minXValue, ref float maxYValue, ref float minYValue)
        {
            for (int k = 0; k < m_Serials.Count; k++)
            {
                XSerials ser = (XSerials)m_Serials[k];
                // Leaves m_PointsInput pointing at the last series in the list, which InitGraph
                // then uses for the starting cursor index.
                this.m_PointsInput = ser.PointsInput;
                // A single point gets a range of 10 percent plus 1 on each side. E.g. X=10 gives 8
                // to 12.
                if (m_PointsInput.Length == 1)
                {
                    float tempX = m_PointsInput[0].X;
                    float tempY = m_PointsInput[0].Y;
                    maxXValue = Math.Max(maxXValue, tempX + tempX * 0.1F + 1);
                    minXValue = Math.Min(minXValue, tempX - tempX * 0.1F - 1);
                    maxYValue = Math.Max(maxYValue, tempY + tempY * 0.1F + 1);
                    minYValue = Math.Min(minYValue, tempY - tempY * 0.1F - 1);
                }
                else
                {
                    for (int i = 0; i < m_PointsInput.Length; i++)
                    {
                        float y = m_PointsInput[i].Y;
                        float x = m_PointsInput[i].X;
                        maxXValue = maxXValue >= x ? maxXValue : x;
                        minXValue = minXValue <= x ? minXValue : x;
                        maxYValue = maxYValue >= y ? maxYValue : y;
                        minYValue = minYValue <= y ? minYValue : y;
                    }
                }
            }
            // E.g. Y from 0 to 20 becomes 0 to 30; a maximum below 0.01 is first raised to 0.01,
            // then scaled by 1.5.
            if (maxYValue < 0.01f) maxYValue = 0.01F;
            if (maxYValue >= 0)
                maxYValue = (float)(maxYValue * 1.5);
            else
                maxYValue = (float)(maxYValue / 1.5);
            if (minYValue >= 0)
                minYValue = (float)(minYValue / 1.5);
            else
                minYValue = (float)(minYValue * 1.5);
        }
        /// <summary>
        /// Computes the full view from all series and recreates the pens, brushes, fonts and
        /// identity matrix that Draw needs; errors are shown in a message box.
        /// </summary>
        private void InitGraph()
        {
            try
            {
                m_Width = pic.Width;
                m_Height = pic.Height;
                // Extremes start at opposite ends so the first point sets both bounds.
                float maxXValue = float.MinValue;
                float minXValue = float.MaxValue;
                float maxYValue = float.MinValue;
                float minYValue = float.MaxValue;
                this.CalMinAndMaxValue(ref maxXValue, ref minXValue, ref maxYValue, ref minYValue);

                // In log mode the maximum becomes the absolute value of the minimum.
                if (m_IsLog)
                {
                    maxYValue = Math.Abs(minYValue);
                }

                // A flat range is widened by 10 percent plus 0.1 on each side. E.g. both 5 give
                // 4.4 to 5.6.
                if (Math.Abs(maxYValue - minYValue) <= m_ERR)
                {
                    maxYValue = maxYValue + Math.Abs(maxYValue) * 0.1F + 0.1F;
                    minYValue = minYValue - Math.Abs(minYValue) * 0.1F - 0.1F;
                }
                if (Math.Abs(maxXValue - minXValue) <= m_ERR)
                {
                    maxXValue = maxXValue + Math.Abs(maxXValue) * 0.1F + 0.1F;
                    minXValue = minXValue - Math.Abs(minXValue) * 0.1F - 0.1F;
                }


                // The X span is rounded up to a whole number; e.g. X 0 to 4 gives 4 and 0 to 3.2
                // gives 4.
                this.m_XExtense = (float)Math.Ceiling(Math.Abs(maxXValue - minXValue));
                this.m_YExtense = Math.Abs(maxYValue - minYValue);
                m_ScaleXprimary = m_XExtense;
                m_ScaleYprimary = m_YExtense;

                // The view is centred on the middle of the data range, e.g. X 0 to 4 and Y 0 to 30
                // give origin (2, 15).
                m_OriginXprimary = (maxXValue + minXValue) / 2;
                m_OriginYprimary = (minYValue + maxYValue) / 2;

                this.m_XOrigin = this.m_OriginXprimary;
                this.m_YOrigin = this.m_OriginYprimary;

                // The optional 5 percent widening changes only the extents, so the centre stays
                // put.
                if (m_IsPrimaryWindowZoomMinus)
                {
                    m_XExtense *= 1.05F;
                    m_YExtense *= 1.05F;
                }
                m_ScaleXprimary = m_XExtense;
                m_ScaleYprimary = m_YExtense;

                // The cursor starts on the last point of the series left in m_PointsInput.
                m_CursorPos = m_PointsInput.Length - 1;
                if (m_CursorPos < 0)
                {
                    m_CursorPos = 0;
                }
                //  Creating objects that are used in the plotting and transform operations
                m_BrBack?.Dispose();
                m_BrBack = new SolidBrush(this.BackColor);
                m_TransMatrix?.Dispose();
                // Draw resets this matrix each time, so its initial value only matters until the
                // first draw.
                m_TransMatrix = new Matrix(1, 0, 0, 1, 0, 0);
                m_PenCursorErase?.Dispose();
                m_PenCursorErase = new Pen(this.BackColor, 1);
                m_AxisPen?.Dispose();
                m_AxisPen = new Pen(this.AxisColor, 1);
                // Half-transparent grid colour so lines stay faint over the background.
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
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 遇到IsInput~函数返回TRUE
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Treats every key as input so arrow keys reach KeyDown instead of moving focus
            // between controls.
            return true;
        }
        /// <summary>
        /// Re-assigning the chart bitmap also hides any overlay drawn straight onto the window.
        /// </summary>
        void ShowBitmap()
        {
            this.pic.Image = m_ChartBitmap;
        }
        /// <summary>
        /// Restores the origin and extents computed by InitGraph.
        /// </summary>
        public void ZoomAll()
        {
            this.m_XExtense = m_ScaleXprimary;
            this.m_XOrigin = m_OriginXprimary;
            this.m_YExtense = m_ScaleYprimary;
            this.m_YOrigin = m_OriginYprimary;
            Draw();
        }
        /// <summary>
        /// Widens both extents by 1.2 around the current centre, e.g. 30 becomes 36.
        /// </summary>
        public void ZoomMinus()
        {
            this.m_XExtense *= 1.2f;
            this.m_YExtense *= 1.2f;
            Draw();
        }
        /// <summary>
        /// Widens only the X extent by 1.2.
        /// </summary>
        public void ZoomMinusX()
        {
            this.m_XExtense *= 1.2f;
            Draw();
        }
        /// <summary>
        /// Widens only the Y extent by 1.2.
        /// </summary>
        public void ZoomMinusY()
        {
            this.m_YExtense *= 1.2f;
            Draw();
        }
        /// <summary>
        /// Shrinks both extents by 1.2 around the current centre, e.g. 30 becomes 25.
        /// </summary>
        public void ZoomPlus()
        {
            this.m_XExtense *= 1 / 1.2f;
            this.m_YExtense *= 1 / 1.2f;
            Draw();
        }
        /// <summary>
        /// Shrinks only the X extent by 1.2.
        /// </summary>
        public void ZoomPlusX()
        {
            this.m_XExtense *= 1 / 1.2f;
            Draw();
        }
        /// <summary>
        /// Shrinks only the Y extent by 1.2.
        /// </summary>
        public void ZoomPlusY()
        {
            this.m_YExtense *= 1 / 1.2f;
            Draw();
        }
        /// <summary>
        /// Relies on menu items matching m_Serials one to one and in order, as StartDraw builds
        /// them.
        /// </summary>
        private void SetSerialsMenuChecked()
        {
            for (int i = 0; i < m_Serials.Count; i++)
                ((ToolStripMenuItem)toolBarButtonSerials.DropDownItems[i]).Checked = ((XSerials)m_Serials[i]).IsSelect;
        }
        /// <summary>
        /// Control resize does the same as a picture box resize: rebuild the bitmap and stretch the
        /// vertical cursor lines.
        /// </summary>
        private void XLineChart_Resize(object sender, EventArgs e)
        {
            RefreshGraph();
            this.lbl_CursorV.Height = this.pic.Height;
            this.lbl_CursorV2.Height = this.pic.Height;
        }
    }
}
