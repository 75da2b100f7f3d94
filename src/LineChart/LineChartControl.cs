/*
 * Draws one polyline of PointF data into an off-screen bitmap shown by a PictureBox, and adds
 * toolbar and mouse tools for zooming, panning, two draggable cursor pairs and picking points.
 * SetPointsValue stores the data, and StartDraw runs InitGraph, then ClearPickPoints, then
 * RefreshGraph. InitGraph finds the bounds, the initial centre and span, and builds the pens,
 * brushes, matrix and m_Points. RefreshGraph makes a bitmap the size of the picture box and calls
 * Draw, which paints the axes and builds the world-to-pixel matrix from the shared centre and span
 * fields. Mouse and key handlers either change that centre or span and redraw, or map pixels back
 * through the inverted matrix to a point index. Values on date axes are seconds counted from a
 * base date.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LineChart
{
    /// <summary>
    /// Two parallel arrays hold the chart's state: m_PointsInput in data units and m_Points, the
    /// same points in pixels, refilled by every Draw. Cursor, pick and label code pass one index
    /// between them, so both must keep the same length.
    /// </summary>
    public class LineChartControl : UserControl
    {
        /// <summary>
        /// Tolerance below which InitGraph treats an axis minimum and maximum as equal and widens
        /// the range.
        /// </summary>
        protected const float m_ERR = 0.00001f;
        /// <summary>
        /// DateTime ticks are 100 ns, so dividing a tick difference by this gives seconds. The date
        /// conversion methods below use it, and DrawCursor relies on it when it turns date
        /// differences into a TimeSpan.
        /// </summary>
        private const int m_DateRatio = 10000000;
        /// <summary>
        /// Floating text label placed on the picture box. It shows the X and Y of the active cursor
        /// and, when both cursor pairs are visible, their differences.
        /// </summary>
        private TransPLabel m_DYLabel = new TransPLabel();

        private System.ComponentModel.IContainer components;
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
        private Label lbl_CursorV;
        private Label lbl_CursorP;
        private Label lbl_CursorP2;
        private Label lbl_CursorV2;
        private ToolStripDropDownButton toolStripButtonOthers;
        private ContextMenuStrip _ToolBarButtonOthersMenu;

        /// <summary>
        /// Pointer shown in cursor-line mode. LineChartControl_Load replaces it with the embedded
        /// "Cursor.cur" resource.
        /// </summary>
        private Cursor m_Cursors = System.Windows.Forms.Cursors.VSplit;
        /// <summary>
        /// Data-space position last handled by DecideCursorLine. While it is Empty, the next call
        /// scans every segment. After that, the search starts at m_CursorPos and runs only in the
        /// direction the mouse moved.
        /// </summary>
        private PointF m_ptsOld = System.Drawing.PointF.Empty;
        /// <summary>
        /// Index into m_PointsInput and m_Points of the point under the active cursor. InitGraph
        /// sets it to the last point, and the arrow keys wrap it around the ends.
        /// </summary>
        protected int m_CursorPos = 0;
        protected bool m_IsLog = false;
        protected bool m_IsPanning = false;
        protected bool m_IsZooming = false;
        /// <summary>
        /// A one-element array because Matrix.TransformPoints works on arrays. Draw fills it with
        /// the view centre in data units and turns it into scaled pixel units before it is used as
        /// a translation.
        /// </summary>
        protected PointF[] m_Origin = new PointF[1];
        /// <summary>
        /// Boxed int indices into m_PointsInput, kept in the order they were picked. They stay
        /// valid only for the current data array, so StartDraw clears them.
        /// </summary>
        public ArrayList m_PickPoints = new ArrayList();
        /// <summary>
        /// Pixels per data unit on each axis, recomputed by Draw as plot size divided by span. Pan,
        /// pick tolerance and window zoom all divide by these values.
        /// </summary>
        protected float m_ScaleX = 1.0F;
        protected float m_ScaleY = 1.0F;
        /// <summary>
        /// Visible span (Extense) and centre (Origin) in data units. Draw maps the centre to the
        /// middle of the plot area. For example, origin 2 and extent 4 show X from 0 to 4.
        /// </summary>
        public float m_XExtense = 100F;
        public float m_XOrigin = 0F;
        public float m_YExtense = 100F;
        public float m_YOrigin = 0F;

        /// <summary>
        /// Extra cursor markers, one horizontal and one vertical Label per slot. They are created
        /// in LineChartControl_Load only when CursorCount is above zero, and stay null otherwise.
        /// </summary>
        private Label[] m_OtherCurrorsP = null;
        private Label[] m_OtherCurrorsV = null;

        protected Font m_AxisFont;

        protected Pen m_AxisPen;
        protected SolidBrush m_BrBack;
        protected SolidBrush m_BrCursor;
        protected SolidBrush m_BrPickPointsOff;
        /// <summary>
        /// Off-screen image and its drawing surface. RefreshGraph recreates both whenever the size
        /// changes, and every draw method paints through m_GChartBitmap.
        /// </summary>
        protected Bitmap m_ChartBitmap;
        /// <summary>
        /// Plot area size in pixels, which is the control area minus an inset on both sides.
        /// DrawAxis sets it, so Draw must call DrawAxis before building the matrix.
        /// </summary>
        protected int m_ChartHeight;
        protected int m_ChartWidth;
        /// <summary>
        /// Pixel positions of the drag start and current end, shared by pan and window zoom. In pan
        /// mode the start moves forward after each step.
        /// </summary>
        protected PointF m_EndPan;
        protected Font m_TitleFont;

        /// <summary>
        /// Temporary Graphics on the picture box's window, used only to draw the rubber-band
        /// rectangle during a zoom drag. It is disposed right after each use.
        /// </summary>
        protected Graphics m_GChartBitmap;
        protected Graphics m_GPic;
        protected Pen m_GridLinePen;
        protected int m_Height;
        protected Pen m_LinePen;
        /// <summary>
        /// Centre and span recorded by InitGraph for ZoomAll to restore. The
        /// ScaleXprimary/ScaleYprimary fields hold spans in data units, not pixels-per-unit.
        /// </summary>
        protected float m_OriginXprimary;
        protected float m_OriginYprimary;
        protected Pen m_PenCursor;
        protected Pen m_PenCursorErase;
        /// <summary>
        /// Pixel coordinates of m_PointsInput, allocated with the same length in InitGraph and
        /// rewritten by each Draw.
        /// </summary>
        protected PointF[] m_Points;
        protected PointF[] m_PointsInput;
        /// <summary>
        /// m_RegionClip is the plot rectangle that clips the curve. m_RegionAll is the full bitmap,
        /// restored after the curve so that labels can be drawn outside the plot.
        /// </summary>
        protected Region m_RegionAll;
        protected Region m_RegionClip;
        /// <summary>
        /// Inverse of m_TransMatrix, used to turn mouse pixels back into data units for cursors,
        /// picking and window zoom.
        /// </summary>
        protected Matrix m_ReversedTransMatrix;
        protected float m_ScaleXprimary;
        protected float m_ScaleYprimary;
        protected PointF m_Stpan;
        protected SolidBrush m_TitleBrush;
        /// <summary>
        /// World-to-pixel transform rebuilt on each Draw. GeneratePrintImage(int, int) overwrites
        /// it for the page, then calls Draw to restore it.
        /// </summary>
        protected Matrix m_TransMatrix;
        protected int m_Width;
        protected SolidBrush m_XAxisBrush;
        protected string[] m_Xlabels;
        protected SolidBrush m_YAxisBrush;
        protected string[] m_Ylabels;
        protected bool m_IsPrimaryWindowZoomMinus;//是否一开始不适合窗口

        /// <summary>
        /// Data X values at the left and right edges of the plot, recorded by DrawAxis. The
        /// arrow-key handler will not move the cursor onto a point outside this range.
        /// </summary>
        private float m_XAxisMinValue = 0f;//X轴的显示起始值
        private float m_XAxisMaxValue = 0f;//X轴的显示截止值

        /// <summary>
        /// Date values parallel to m_PointsInput and read with the same index, used when
        /// XAxisValueType is DateTime. The caller must keep it at least as long as the point array.
        /// </summary>
        private Double[] m_XDoubleDate = null;
        /// <summary>
        /// 日期格式X轴的值，用于使用日期为单位的X轴
        /// </summary>
        public Double[] XDoubleDate
        {
            get { return m_XDoubleDate; }
            set { m_XDoubleDate = value; }
        }

        /// <summary>
        /// Y counterpart of XDoubleDate, read when YAxisValueType is DateTime.
        /// </summary>
        private Double[] m_YDoubleDate = null;
        /// <summary>
        /// 日期格式Y轴的值，用于使用日期为单位的Y轴
        /// </summary>
        public Double[] YDoubleDate
        {
            get { return m_YDoubleDate; }
            set { m_YDoubleDate = value; }
        }

        /// <summary>
        /// 图表坐标起始日期
        /// </summary>
        private DateTime m_BaseDate = new DateTime(2008, 1, 1);
        /// <summary>
        /// 图表坐标起始日期的刻度数
        /// </summary>
        private Int64 m_BaseTicks = 0;

        /// <summary>
        /// The cursor pair a mouse button is dragging: the left button selects the first pair and
        /// the right button the second. DrawCursor does nothing while these are null, so the arrow
        /// keys have no effect until a cursor has been placed with the mouse.
        /// </summary>
        private Label m_ActiveCursorV = null;
        private Label m_ActiveCursorP = null;

        #region Property

        /// <summary>
        /// Each colour property below only stores a value. The pens and brushes built from them are
        /// created in InitGraph, so a change appears only after the next StartDraw.
        /// </summary>
        protected Color m_AxisColor = Color.White;
        /// <summary>
        /// 获取或设置坐标轴线颜色
        /// </summary>
        public Color AxisColor
        {
            get { return m_AxisColor; }
            set { m_AxisColor = value; }
        }

        /// <summary>
        /// 设置image的背景颜色的属性
        /// </summary>
        public new Color BackColor
        {
            // Reads and writes the picture box's colour, which DrawAxis uses to clear the bitmap
            // on every redraw.
            get { return this.pic.BackColor; }
            set { this.pic.BackColor = value; }
        }

        /// <summary>
        /// Used as both the left and the right margin, so the plot width is control width minus
        /// twice this value. Draw and DrawAxis read it on every redraw, so a change applies at the
        /// next one.
        /// </summary>
        protected int m_XChartInset = 80;
        /// <summary>
        /// 获取或设置Y坐标轴与左边的距离
        /// </summary>
        public int XChartInset
        {
            get { return m_XChartInset; }
            set { m_XChartInset = value; }
        }

        /// <summary>
        /// Used as both the top and the bottom margin. The title is drawn in the top band, whose
        /// height is this value minus 10.
        /// </summary>
        protected int m_YChartInset = 50;
        /// <summary>
        /// 获取或设置X坐标轴与上边的距离
        /// </summary>
        public int YChartInset
        {
            get { return m_YChartInset; }
            set { m_YChartInset = value; }
        }

        protected MouseMode m_MouseMode = MouseMode.HotPointPickMode;
        /// <summary>
        /// 获取或设置鼠标功能模式
        /// </summary>
        public MouseMode CurrentMouseMode
        {
            get { return m_MouseMode; }
            // Selecting a mode here syncs the toolbar check marks and the mouse pointer. Unlike
            // the toolbar handlers, it does not hide the cursors or reassign the bitmap. Pick mode
            // gets the default pointer here, while its toolbar button uses a cross.
            set {
                m_MouseMode = value;
                switch(m_MouseMode)
                {
                    case MouseMode.PanMode:
                        pic.Cursor = Cursors.Hand;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = true;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.CursorLineMode:
                        pic.Cursor = m_Cursors;
                        toolBarButtonCursor.Checked = true;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.HotPointPickMode:
                        pic.Cursor = Cursors.Default;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = true;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = false;
                        break;
                    case MouseMode.ZoomWindowMode:
                        pic.Cursor = Cursors.Cross;
                        toolBarButtonCursor.Checked = false;
                        toolBarButtonHotPoint.Checked = false;
                        toolBarButtonPan.Checked = false;
                        toolBarButtonZoom.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Controls both whether points are drawn as dots and whether clicks in pick mode toggle
        /// hot points. ClearPickPoints copies it into the enabled state of the hot-point button.
        /// </summary>
        protected bool m_EnablePickPoints = false;
        /// <summary>
        /// 获取或设置热点属性是否可以被设置
        /// </summary>
        public bool EnablePickPoints
        {
            get { return m_EnablePickPoints; }
            set
            {
                m_EnablePickPoints = value;
                // Only hides or shows the button. Whether it is enabled is decided later, when
                // StartDraw calls ClearPickPoints.
                toolBarButtonHotPoint.Visible = value;
            }
        }

        private bool m_ShowGridLine = true;
        /// <summary>
        /// 是否显示XY网格线
        /// </summary>
        public bool ShowGridLine
        {
            get { return m_ShowGridLine; }
            set { m_ShowGridLine = value; }
        }

        protected Color m_GridLineColor = Color.White;
        /// <summary>
        /// 获取或设置图表网格的颜色
        /// </summary>
        public Color GridLineColor
        {
            get { return m_GridLineColor; }
            set { m_GridLineColor = value; }
        }

        /// <summary>
        /// 获取或设置自动适应时是否向外扩一定距离,图形刚开始显示时的比例
        /// </summary>
        public bool IsPrimaryWindowZoomMinus
        {
            get { return m_IsPrimaryWindowZoomMinus; }
            set { m_IsPrimaryWindowZoomMinus = value; }
        }

        protected Color m_LineColor = Color.Cyan;
        /// <summary>
        /// 获取或设置曲线的颜色
        /// </summary>
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        protected Color m_PickPointsColor = Color.Red;
        /// <summary>
        /// 获取或设置热点被选择时的颜色
        /// </summary>
        public Color PickPointsColor
        {
            get { return m_PickPointsColor; }
            set { m_PickPointsColor = value; }
        }

        protected Color m_PointsColor = Color.Yellow;
        /// <summary>
        /// 获取或设置热点关闭是的颜色
        /// </summary>
        public Color PointsColor
        {
            get { return m_PointsColor; }
            set { m_PointsColor = value; }
        }

        protected string m_Title = "";
        /// <summary>
        /// 获取或设置图表的名称
        /// </summary>
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        protected Color m_TitleColor = Color.White;
        /// <summary>
        /// 获取或设置图表名称的颜色
        /// </summary>
        public Color TitleColor
        {
            get { return m_TitleColor; }
            set { m_TitleColor = value; }
        }

        /// <summary>
        /// Number of grid divisions on X, and it must be positive. DrawAxis divides plot widths by
        /// it in integer arithmetic, so the tick spacing is truncated.
        /// </summary>
        protected int m_Xdivs = 8;
        /// <summary>
        /// X轴所分网格个数
        /// </summary>
        public int Xdivs
        {
            get { return m_Xdivs; }
            // The label array is recreated on every set, so any text it held is dropped.
            set
            {
                m_Xdivs = value;
                // Resizes the label array to one entry per tick, including both ends.
                m_Xlabels = new string[m_Xdivs + 1];
            }
        }

        protected Color m_XFontColor = Color.White;
        /// <summary>
        /// 获取或设置X轴字体的颜色
        /// </summary>
        public Color XFontColor
        {
            get { return m_XFontColor; }
            set { m_XFontColor = value; }
        }

        protected string m_XUnit = "";
        /// <summary>
        /// X轴的单位
        /// </summary>
        public string XUnit
        {
            get { return m_XUnit; }
            set { m_XUnit = value; }
        }

        protected string m_XFormatString = "#0.00";
        /// <summary>
        /// 获取或设置X轴的格式串
        /// </summary>
        public string XFormatString
        {
            get { return m_XFormatString; }
            set { m_XFormatString = value; }
        }

        private AxisValueType m_XAxisValueType = AxisValueType.Normal;
        /// <summary>
        /// X轴的数值格式类型设置
        /// </summary>
        public AxisValueType XAxisValueType
        {
            get { return m_XAxisValueType; }
            set { m_XAxisValueType = value; }
        }

        private string m_XTitle = "X";
        /// 获取或设置X坐标轴的名称
        public string XTitle
        {
            get { return m_XTitle; }
            set { m_XTitle = value; }
        }

        private StringAlignment m_TitleAlignment = StringAlignment.Center;
        /// <summary>
        /// 图表名称的排版
        /// </summary>
        public StringAlignment TitleAlignment
        {
            get { return m_TitleAlignment; }
            set { m_TitleAlignment = value; }
        }


        /// <summary>
        /// Template for GetXAxisCurrentString: [Title], [Value] and [Unit] are replaced by XTitle,
        /// the formatted value and XUnit. With the defaults, title "X", value "1.50" and unit "s"
        /// give "X: 1.50 s".
        /// </summary>
        private string m_CursorValueXFormat = "[Title]: [Value] [Unit]";
        /// <summary>
        /// 游标显示当前值的格式 -X轴
        /// </summary>
        public string CursorValueXFormat
        {
            get { return m_CursorValueXFormat; }
            set { m_CursorValueXFormat = value; }
        }

        private string m_CursorValueYFormat = "[Title]: [Value] [Unit]";
        /// <summary>
        /// 游标显示当前值的格式 -Y轴
        /// </summary>
        public string CursorValueYFormat
        {
            get { return m_CursorValueYFormat; }
            set { m_CursorValueYFormat = value; }
        }

        /// <summary>
        /// Number of extra cursor markers. It must be set before the control loads, because
        /// LineChartControl_Load sizes the marker arrays from it once and DrawCursor indexes them
        /// up to this count.
        /// </summary>
        private int m_CursorCount = 0;
        /// <summary>
        /// 设置游标个数
        /// </summary>
        public int CursorCount
        {
            get { return m_CursorCount; }
            set { m_CursorCount = value; }
        }

        protected int m_Ydivs = 8;
        /// <summary>
        /// Y轴所分网格个数
        /// </summary>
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
        /// <summary>
        /// 获取或设置Y轴字体的颜色
        /// </summary>
        public Color YFontColor
        {
            get { return m_YFontColor; }
            set { m_YFontColor = value; }
        }

        protected string m_YUnit = "";
        /// <summary>
        /// Y轴的单位
        /// </summary>
        public string YUnit
        {
            get { return m_YUnit; }
            set { m_YUnit = value; }
        }

        protected string m_YFormatString = "#0.00";
        /// <summary>
        /// 获取或设置Y轴的格式串
        /// </summary>
        public string YFormatString
        {
            get { return m_YFormatString; }
            set { m_YFormatString = value; }
        }

        private AxisValueType m_YAxisValueType = AxisValueType.Normal;
        /// <summary>
        /// Y轴的数值格式类型设置
        /// </summary>
        public AxisValueType YAxisValueType
        {
            get { return m_YAxisValueType; }
            set { m_YAxisValueType = value; }
        }

        private string m_YTitle = "Y";
        /// 获取或设置Y坐标轴的名称
        public string YTitle
        {
            get { return m_YTitle; }
            set { m_YTitle = value; }
        }

        /// <summary>
        /// 返回热点的在坐标的值
        /// </summary>
        public ArrayList PickPoints
        {
            // Builds a new list each time, in pick order. On a date X axis the entries are doubles
            // from XDoubleDate; otherwise they are the picked PointF values in data units.
            get
            {
                ArrayList alist = new ArrayList();
                for (int i = 0; i < m_PickPoints.Count; i++)
                {
                    if (m_XAxisValueType == AxisValueType.DateTime)
                        alist.Add(m_XDoubleDate[(int)m_PickPoints[i]]);
                    else
                        alist.Add(m_PointsInput[(int)m_PickPoints[i]]);
                }
                return alist;
            }
        }


        /// <summary>
        /// 返回当前值的字符串
        /// </summary>
        public string CurrentString
        {
            // Formats the point under m_CursorPos with the X and Y cursor templates, separated by
            // a space.
            get
            {
                return this.GetXAxisCurrentString(this.m_PointsInput[m_CursorPos].X) + ' ' + this.GetYAxisCurrentString(this.m_PointsInput[m_CursorPos].Y);
            }
        }

        /// <summary>
        /// 增加“其他”按钮到工具栏
        /// </summary>
        public string ToolBarButtonOthersText
        {
            // Write-only: setting any text also makes the extra drop-down button visible.
            set
            {
                toolStripButtonOthers.Text = value;
                toolStripButtonOthers.Visible = true;
            }
        }

        /// <summary>
        /// 其他按钮对应的菜单
        /// </summary>
        public ContextMenuStrip ToolBarButtonOthersMenu
        {
            set
            {
                _ToolBarButtonOthersMenu = value;
                // The items are copied to an array first, because adding a ToolStripItem to
                // another owner removes it from its original collection. Iterating the live
                // collection would therefore skip items. The menu ends up empty and its items move
                // into the toolbar drop-down.
                int count = _ToolBarButtonOthersMenu.Items.Count;
                ToolStripItem[] items = new ToolStripItem[count];
                _ToolBarButtonOthersMenu.Items.CopyTo(items, 0);
                for (int i = 0; i < count; i++)
                {
                    toolStripButtonOthers.DropDownItems.Add(items[i] as ToolStripMenuItem);
                }
                toolStripButtonOthers.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Sets up the date/value label and the base ticks, seeds five sample points and draws
        /// them, so the control shows a chart before any data is supplied.
        /// </summary>
        public LineChartControl()
        {
            InitializeComponent();
            // The label starts hidden and appears only once DrawCursor has a cursor to describe.
            m_DYLabel.Visible = false;
            m_DYLabel.ForeColor = Color.White;
            m_DYLabel.Font = new Font("宋体", 12);
            m_DYLabel.BackColor = Color.Transparent;
            m_DYLabel.AutoSize = true;
           
            // The label is a child of the picture box, so its Location is relative to the picture
            // box. The cursor Labels are children of the control itself.
            pic.Controls.Add(m_DYLabel);
            // Must run before any date conversion, because every date double is an offset from
            // these ticks.
            m_BaseTicks = DateTimeToLong(m_BaseDate);
            
            m_Width = pic.Width;
            m_Height = pic.Height;
            pic.BackColor = this.BackColor;
            m_Xlabels = new string[m_Xdivs + 1];
            m_Ylabels = new string[m_Ydivs + 1];
            // Sample data: X 0 to 4 with Y 0, 5, 20, 10, 0. With these values InitGraph yields an
            // X span of 4 centred on 2 and a Y span of 30 centred on 15.
            this.m_PointsInput = new PointF[] { new PointF(0.0F, 0.0F), new PointF(1F, 5F), new PointF(2F, 20F), new PointF(3F, 10F), new PointF(4F, 0.0F) };
            this.StartDraw();
        }

        /// <summary>
        /// Releases designer components. The pens, brushes, bitmap and matrices created in
        /// InitGraph and RefreshGraph are not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The four cursor Labels are 1-pixel-wide or 1-pixel-tall coloured bars
        /// laid over the picture box: red for the first pair and orchid for the second. The picture
        /// box fills the area below the toolbar, and its mouse, resize and paint events drive the
        /// chart.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineChartControl));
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
            this.lbl_CursorV = new System.Windows.Forms.Label();
            this.lbl_CursorP = new System.Windows.Forms.Label();
            this.lbl_CursorP2 = new System.Windows.Forms.Label();
            this.lbl_CursorV2 = new System.Windows.Forms.Label();
            this.pic = new System.Windows.Forms.PictureBox();
            this.toolStripButtonOthers = new System.Windows.Forms.ToolStripDropDownButton();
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
            this.toolStripButtonOthers});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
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
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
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
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton3.Tag = "ZoomMinus";
            this.toolStripButton3.Text = "缩小";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton4.Tag = "ZoomPlusX";
            this.toolStripButton4.Text = "X轴放大";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton5.Tag = "ZoomMinusX";
            this.toolStripButton5.Text = "X轴缩小";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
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
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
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
            this.toolBarButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButtonZoom.Image")));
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
            this.toolBarButtonPan.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButtonPan.Image")));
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
            this.toolBarButtonCursor.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButtonCursor.Image")));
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
            this.toolBarButtonHotPoint.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButtonHotPoint.Image")));
            this.toolBarButtonHotPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButtonHotPoint.Name = "toolBarButtonHotPoint";
            this.toolBarButtonHotPoint.Size = new System.Drawing.Size(73, 22);
            this.toolBarButtonHotPoint.Tag = "HotPoint";
            this.toolBarButtonHotPoint.Text = "热点选择";
            this.toolBarButtonHotPoint.Click += new System.EventHandler(this.toolBarButtonHotPoint_Click);
            // 
            // lbl_CursorV
            // 
            this.lbl_CursorV.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorV.Enabled = false;
            this.lbl_CursorV.Location = new System.Drawing.Point(200, 0);
            this.lbl_CursorV.Name = "lbl_CursorV";
            this.lbl_CursorV.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV.TabIndex = 7;
            this.lbl_CursorV.Text = "label1";
            this.lbl_CursorV.Visible = false;
            // 
            // lbl_CursorP
            // 
            this.lbl_CursorP.BackColor = System.Drawing.Color.Red;
            this.lbl_CursorP.Enabled = false;
            this.lbl_CursorP.Location = new System.Drawing.Point(221, 119);
            this.lbl_CursorP.Name = "lbl_CursorP";
            this.lbl_CursorP.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP.TabIndex = 8;
            this.lbl_CursorP.Text = "label1";
            this.lbl_CursorP.Visible = false;
            // 
            // lbl_CursorP2
            // 
            this.lbl_CursorP2.BackColor = System.Drawing.Color.Orchid;
            this.lbl_CursorP2.Enabled = false;
            this.lbl_CursorP2.Location = new System.Drawing.Point(459, 95);
            this.lbl_CursorP2.Name = "lbl_CursorP2";
            this.lbl_CursorP2.Size = new System.Drawing.Size(10, 1);
            this.lbl_CursorP2.TabIndex = 10;
            this.lbl_CursorP2.Text = "label1";
            this.lbl_CursorP2.Visible = false;
            // 
            // lbl_CursorV2
            // 
            this.lbl_CursorV2.BackColor = System.Drawing.Color.Orchid;
            this.lbl_CursorV2.Enabled = false;
            this.lbl_CursorV2.Location = new System.Drawing.Point(438, -24);
            this.lbl_CursorV2.Name = "lbl_CursorV2";
            this.lbl_CursorV2.Size = new System.Drawing.Size(1, 500);
            this.lbl_CursorV2.TabIndex = 9;
            this.lbl_CursorV2.Text = "label1";
            this.lbl_CursorV2.Visible = false;
            // 
            // pic
            // 
            this.pic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic.Location = new System.Drawing.Point(0, 25);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(900, 428);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic.TabIndex = 6;
            this.pic.TabStop = false;
            this.pic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            this.pic.Click += new System.EventHandler(this.pic_Click);
            this.pic.Resize += new System.EventHandler(this.pic_Resize);
            this.pic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_MouseDown);
            this.pic.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_Paint);
            this.pic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_MouseUp);
            // 
            // toolStripButtonOthers
            // 
            this.toolStripButtonOthers.Image = global::LineChart.Properties.Resources.全部显示;
            this.toolStripButtonOthers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOthers.Name = "toolStripButtonOthers";
            this.toolStripButtonOthers.Size = new System.Drawing.Size(82, 22);
            this.toolStripButtonOthers.Text = "扩展功能";
            this.toolStripButtonOthers.Visible = false;
            // 
            // LineChartControl
            // 
            this.Controls.Add(this.lbl_CursorP2);
            this.Controls.Add(this.lbl_CursorV2);
            this.Controls.Add(this.lbl_CursorP);
            this.Controls.Add(this.lbl_CursorV);
            this.Controls.Add(this.pic);
            this.Controls.Add(this.toolStrip1);
            this.Name = "LineChartControl";
            this.Size = new System.Drawing.Size(900, 453);
            this.Load += new System.EventHandler(this.LineChartControl_Load);
            this.Resize += new System.EventHandler(this.LineChartControl_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LineChartControl_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A new size needs a new bitmap, so the chart is rebuilt, and the vertical cursor bars are
        /// stretched to the new height.
        /// </summary>
        private void pic_Resize(object sender, EventArgs e)
        {
            this.RefreshGraph();
            this.lbl_CursorV.Height = pic.Height;
            this.lbl_CursorV2.Height = pic.Height;
        }

        /// <summary>
        /// In cursor mode the left button drives the first cursor pair and the right button the
        /// second. In the other modes only the left button acts, starting a pan, a zoom rectangle
        /// or a pick. Any other button raises the control's Click event.
        /// </summary>
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_MouseMode == MouseMode.CursorLineMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_ActiveCursorV = this.lbl_CursorV;
                    m_ActiveCursorP = this.lbl_CursorP;
                    this.DecideCursorLine(e.X, e.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    m_ActiveCursorV = this.lbl_CursorV2;
                    m_ActiveCursorP = this.lbl_CursorP2;
                    this.DecideCursorLine(e.X, e.Y);
                }
                else
                    this.OnClick(new EventArgs());
            }
            else
            {
                // Pan and zoom start with start and end at the same pixel. The flags set here let
                // MouseMove and MouseUp ignore drags that began in another mode.
                if (e.Button == MouseButtons.Left)
                {
                    if (m_MouseMode == MouseMode.PanMode)
                    {
                        this.m_Stpan = new PointF(e.X, e.Y);
                        this.m_EndPan = this.m_Stpan;
                        this.m_IsPanning = true;
                    }
                    else if ((m_MouseMode == MouseMode.HotPointPickMode) && m_EnablePickPoints)
                    {
                        // A pick changes only the bitmap, so it is reassigned to the picture box
                        // afterwards.
                        this.DecidePickPoints(e.X, e.Y);
                        ShowBitmap();
                    }
                    else if (m_MouseMode == MouseMode.ZoomWindowMode)
                    {
                        this.m_Stpan = new PointF(e.X, e.Y);
                        this.m_EndPan = this.m_Stpan;
                        this.m_IsZooming = true;
                    }
                }
                else
                    this.OnClick(new EventArgs());
            }
        }

        /// <summary>
        /// Cursor drags follow the mouse with either button. Panning redraws on every move, and a
        /// window zoom redraws only the rubber band.
        /// </summary>
        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            if (((e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) && (m_MouseMode == MouseMode.CursorLineMode)))
            {
                this.DecideCursorLine(e.X, e.Y);
            }
            else if ((e.Button == MouseButtons.Left) && (m_MouseMode == MouseMode.PanMode) && m_IsPanning)
            {
                float x;
                float y;
                // The pixel delta divided by the scale gives the delta in data units. Y is negated
                // because pixel Y grows downward. At 10 px per unit, a 20 px drag to the right
                // lowers m_XOrigin by 2, so the curve follows the mouse.
                this.m_EndPan = new PointF(e.X, e.Y);
                x = this.m_EndPan.X - this.m_Stpan.X;
                y = this.m_EndPan.Y - this.m_Stpan.Y;
                this.m_XOrigin -= x / this.m_ScaleX;
                this.m_YOrigin -= -y / this.m_ScaleY;
                this.Draw();
                // Resetting the start point means each move applies only the distance since the
                // previous move.
                this.m_Stpan = this.m_EndPan;
            }
            else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming)
            {
                // Reassigning and refreshing the bitmap erases the previous rubber band. The new
                // rectangle is drawn straight onto the window, clipped to the plot, so it is never
                // stored in the bitmap.
                this.m_EndPan = new PointF(e.X, e.Y);
                this.ShowBitmap();
                this.pic.Refresh();
                this.m_GPic = Graphics.FromHwnd(this.pic.Handle);
                m_GPic.Clip = this.m_RegionClip;
                this.m_GPic.DrawRectangle(m_PenCursor, GetZoomWindowRect());
                this.m_GPic.Dispose();
            }
        }

        /// <summary>
        /// Finishes a pan with the last delta, or applies the zoom rectangle.
        /// </summary>
        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MouseMode == MouseMode.PanMode && m_IsPanning)
            {
                float x;
                float y;
                this.m_EndPan = new PointF(e.X, e.Y);
                x = this.m_EndPan.X - this.m_Stpan.X;
                y = this.m_EndPan.Y - this.m_Stpan.Y;
                this.m_XOrigin -= x / this.m_ScaleX;
                this.m_YOrigin -= -y / this.m_ScaleY;
                this.Draw();
                this.m_Stpan = this.m_EndPan;
                m_IsPanning = false;
            }
            else if (m_MouseMode == MouseMode.ZoomWindowMode && m_IsZooming)
            {
                try
                {

                    this.m_EndPan = new PointF(e.X, e.Y);
                    // A drag under 5 px on both axes counts as a click: the view is only repainted
                    // and the zoom is left unchanged.
                    if (Math.Abs(this.m_EndPan.X - this.m_Stpan.X) < 5 && Math.Abs(this.m_EndPan.Y - this.m_Stpan.Y) < 5)
                    {
                        this.ShowBitmap();
                        this.pic.Refresh();
                    }
                    else
                    {
                        // Sets the new centre and span from the rectangle and redraws. An overflow
                        // or any other exception here falls back to ZoomAll.
                        this.CalZoomWindowPara();
                        this.Draw();
                    }
                }
                catch (Exception)
                {
                    // Draw rethrows OverflowException, which ends up here for extreme zooms, so
                    // the view returns to its initial extent.
                    this.ZoomAll();
                }
                finally
                {
                    m_IsZooming = false;
                }


            }

        }

        private void pic_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pic_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Arrow keys arrive here because IsInputKey accepts every key. Left and Right step the
        /// active cursor one point at a time.
        /// </summary>
        private void LineChartControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Refuses to step onto a neighbour outside the visible X range. At index 0 this
                // check is skipped and the index wraps to the last point: with five points, 0
                // becomes 4.
                case Keys.Left:
                    //向左移动
                    if (m_CursorPos > 0 && (m_PointsInput[m_CursorPos - 1].X < m_XAxisMinValue || m_PointsInput[m_CursorPos - 1].X > m_XAxisMaxValue))
                        return;
                    else
                        m_CursorPos--;

                    if (m_CursorPos < 0)
                    {
                        m_CursorPos = m_PointsInput.Length - 1;
                    }

                    this.DrawCursor();
                    break;
                case Keys.None:
                    break;
                case Keys.Up:
                    break;
                // Mirror of Left: a step past the last index wraps to 0.
                case Keys.Right:
                    //向右移动
                    if (m_CursorPos < m_PointsInput.Length - 1 && (m_PointsInput[m_CursorPos + 1].X < m_XAxisMinValue || m_PointsInput[m_CursorPos + 1].X > m_XAxisMaxValue))
                        return;
                    else
                        m_CursorPos++;

                    if (m_CursorPos >= m_PointsInput.Length)
                    {
                        m_CursorPos = 0;
                    }
                    this.DrawCursor();
                    break;

            }
        }




        #region Pic_MouseDown
        /// <summary>
        /// 垂直游标跟随鼠标位置不变
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DecideCursorLine(int x, int y)
        {
            // Clamps the mouse X to the plot edges before converting to data units, so dragging
            // past the axes pins the cursor to the edge. The segment search expects m_PointsInput
            // to be ordered by ascending X.
            if (x < this.m_XChartInset)
                x = this.m_XChartInset;
            else if (x > m_ChartWidth + this.m_XChartInset)
                x = m_ChartWidth + this.m_XChartInset;
            // Matrix.TransformPoints works on arrays, so the pixel position is wrapped in a
            // one-element array and converted in place.
            PointF[] ptf = new PointF[1] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptf);
            // The first call scans from index 0. Later calls search only from the current index in
            // the direction of movement, and a position with the same X as the last one changes
            // nothing.
            if (m_ptsOld.IsEmpty)
            {
                m_ptsOld = ptf[0];
                for (int i = 0; i < m_PointsInput.Length - 1; i++)
                {
                    if (ptf[0].X >= m_PointsInput[i].X && ptf[0].X <= m_PointsInput[i + 1].X)
                    {
                        // Picks the nearer end of the segment. With X values 1 and 2 and the mouse
                        // at 1.4, the distances are 0.4 and 0.6, so index 1 is chosen. An exact
                        // midpoint goes to the right-hand point.
                        if (Math.Abs(m_PointsInput[i].X - ptf[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptf[0].X))
                            m_CursorPos = i;
                        else
                            m_CursorPos = i + 1;
                        this.DrawCursor();
                        return;
                    }
                    else if (ptf[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                    {
                        // Beyond the last point, the cursor snaps to the last index. A position
                        // left of the first point matches no segment on this first scan and leaves
                        // the cursor where it was.
                        m_CursorPos = m_PointsInput.Length - 1;
                        this.DrawCursor();
                        return;
                    }
                }
            }
            else
            {
                if (m_ptsOld.X > ptf[0].X)
                {
                    m_ptsOld = ptf[0];
                    // Moving left: walks segments backward from the current index and snaps to
                    // index 0 once the mouse is left of the first point.
                    for (int i = m_CursorPos; i > 0; i--)
                    {
                        if (ptf[0].X >= m_PointsInput[i - 1].X && ptf[0].X <= m_PointsInput[i].X)
                        {
                            if (Math.Abs(m_PointsInput[i - 1].X - ptf[0].X) < Math.Abs(m_PointsInput[i].X - ptf[0].X))
                                m_CursorPos = i - 1;
                            else
                                m_CursorPos = i;
                            this.DrawCursor();
                            return;
                        }
                        else if (ptf[0].X < m_PointsInput[0].X)
                        {
                            m_CursorPos = 0;
                            this.DrawCursor();
                            return;
                        }
                    }
                }
                else if (m_ptsOld.X < ptf[0].X)
                {
                    // Moving right: walks segments forward from the current index, and snaps to
                    // the last point beyond the data.
                    m_ptsOld = ptf[0];
                    for (int i = m_CursorPos; i < m_PointsInput.Length - 1; i++)
                    {
                        if (ptf[0].X >= m_PointsInput[i].X && ptf[0].X <= m_PointsInput[i + 1].X)
                        {
                            if (Math.Abs(m_PointsInput[i].X - ptf[0].X) < Math.Abs(m_PointsInput[i + 1].X - ptf[0].X))
                                m_CursorPos = i;
                            else
                                m_CursorPos = i + 1;
                            this.DrawCursor();
                            return;
                        }
                        else if (ptf[0].X > m_PointsInput[m_PointsInput.Length - 1].X)
                        {
                            m_CursorPos = m_PointsInput.Length - 1;
                            this.DrawCursor();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles a hot point near the click. A hit within 5 pixels of an existing pick removes
        /// it; otherwise the first data point within 5 pixels is added. Because removal is checked
        /// first, a point is never added twice.
        /// </summary>
        private void DecidePickPoints(int x, int y)
        {
            PointF[] ptf = new PointF[1] { new PointF(x, y) };
            m_ReversedTransMatrix.TransformPoints(ptf);
            // The 5-pixel tolerance converted to data units on each axis. At 50 px per unit it is
            // 0.1 units.
            float xx = Math.Abs(5 / m_ScaleX);
            float yy = Math.Abs(5 / m_ScaleY);
            for (int i = 0; i < m_PickPoints.Count; i++)
            {
                PointF pt = m_PointsInput[(int)m_PickPoints[i]];
                float X = Math.Abs(pt.X - ptf[0].X);
                float Y = Math.Abs(pt.Y - ptf[0].Y);
                if ((X < xx) && (Y < yy))
                {
                    // Repaints every pick in the unpicked colour, removes this one, then repaints
                    // the rest in the pick colour, so the removed dot goes back to normal.
                    this.DrawPoints(true);
                    m_PickPoints.RemoveAt(i);
                    this.DrawPoints(false);
                    return;
                }
            }
            // Only the first point inside the tolerance box is added, even when several overlap.
            for (int i = 0; i < m_PointsInput.Length; i++)
            {
                float X = Math.Abs(m_PointsInput[i].X - ptf[0].X);
                float Y = Math.Abs(m_PointsInput[i].Y - ptf[0].Y);
                if ((X < xx) && (Y < yy))
                {
                    m_PickPoints.Add(i);
                    this.DrawPoints(false);
                    return;
                }
            }
        }
        #endregion
        #region Draw
        /// <summary>
        /// Repaints the whole chart. DrawAxis runs first because it sets the plot size and clip
        /// regions used below. Draw then builds the transform, plots the curve and dots, and hands
        /// the bitmap to the picture box.
        /// </summary>
        private void Draw()
        {
            try
            {
                this.DrawAxis();
                this.m_Origin[0].X = this.m_XOrigin;
                this.m_Origin[0].Y = this.m_YOrigin;
                // Pixels per data unit. A 640 px plot showing a span of 4 gives 160.
                this.m_ScaleX = m_ChartWidth / m_XExtense;
                this.m_ScaleY = m_ChartHeight / m_YExtense;
                this.m_TransMatrix.Reset();
                // The chain scales with Y flipped, then shifts so the view centre lands mid-plot.
                // With inset 80, plot width 640, span 4 and centre 2: x = 2 gives 320 + 80 - 320 +
                // 320 = 400, the plot's middle, and x = 0 gives 80, its left edge.
                this.m_TransMatrix.Scale(this.m_ScaleX, -this.m_ScaleY, MatrixOrder.Append);
                // Converts the centre into scaled pixel units now, because the translation below
                // has to subtract it after scaling.
                this.m_TransMatrix.TransformPoints(this.m_Origin);
                this.m_TransMatrix.Translate(this.XChartInset, this.YChartInset, MatrixOrder.Append);
                this.m_TransMatrix.Translate(0F, this.m_ChartHeight, MatrixOrder.Append);
                this.m_TransMatrix.Translate(-this.m_Origin[0].X, -this.m_Origin[0].Y, MatrixOrder.Append);
                this.m_TransMatrix.Translate(this.m_ChartWidth / 2, -this.m_ChartHeight / 2, MatrixOrder.Append);
                // The inverse is rebuilt from the final matrix, so mouse hit-testing always
                // matches what was just drawn.
                this.m_ReversedTransMatrix?.Dispose();
                this.m_ReversedTransMatrix = this.m_TransMatrix.Clone();
                this.m_ReversedTransMatrix.Invert();
                // The curve and dots are clipped to the plot rectangle. The full region is
                // restored afterwards so the next DrawAxis can draw titles and labels outside it.
                this.m_GChartBitmap.Clip = this.m_RegionClip;
                // m_Points was allocated with the input's length in InitGraph, so StartDraw must
                // run again whenever the array is replaced.
                m_PointsInput.CopyTo(m_Points, 0);
                this.m_TransMatrix.TransformPoints(this.m_Points);
                // DrawLines needs at least two points, so a single point draws no line and appears
                // only as a dot when picking is enabled.
                if (this.m_Points.Length > 1)
                {
                    this.m_GChartBitmap.DrawLines(this.m_LinePen, this.m_Points);
                }
                // Every point is drawn as a 5 px dot in the unpicked colour, and the picked ones
                // are then overdrawn in the pick colour.
                if (this.m_EnablePickPoints)
                {
                    for (int i = 0; i < this.m_Points.Length; i++)
                    {
                        this.m_GChartBitmap.FillEllipse(this.m_BrPickPointsOff, this.m_Points[i].X - 2.5F, this.m_Points[i].Y - 2.5F, 5F, 5F);
                    }
                    this.DrawPoints(false);
                }
                this.m_GChartBitmap.Clip = this.m_RegionAll;
                this.ShowBitmap();
            }
            catch (OverflowException e)
            {
                // Overflow is passed up to the caller, and pic_MouseUp answers it with ZoomAll.
                // Any other exception ends the redraw silently.
                throw e;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Clears the bitmap and draws the axes, title, tick labels, grid and unit captions. It
        /// also records the visible X range that the arrow keys use.
        /// </summary>
        private void DrawAxis()
        {
            this.m_GChartBitmap.Clear(this.BackColor);
            // The insets are applied on both sides. An 800 by 500 area with insets 80 and 50
            // leaves a 640 by 400 plot.
            this.m_ChartWidth = this.m_Width - 2 * this.XChartInset;
            this.m_ChartHeight = this.m_Height - 2 * this.YChartInset;
            #region 坐标轴绘制
            //竖轴
            this.m_GChartBitmap.DrawLine(this.m_AxisPen, this.XChartInset, this.YChartInset, this.XChartInset, this.m_ChartHeight + this.YChartInset);
            // Adds an arrowhead above the Y axis: the axis is extended by half a grid step and the
            // head sits at the end of that extension.
            drawArrow(new Point(XChartInset, YChartInset), new Point(XChartInset, YChartInset - m_ChartHeight / Ydivs), this.m_AxisPen);
            //横轴
            this.m_GChartBitmap.DrawLine(this.m_AxisPen, this.XChartInset, this.m_ChartHeight + this.YChartInset, this.m_ChartWidth + this.XChartInset, this.m_ChartHeight + this.YChartInset);
            drawArrow(new Point(m_ChartWidth + XChartInset, m_ChartHeight + YChartInset), new Point(m_ChartWidth + XChartInset + m_ChartWidth / Xdivs, m_ChartHeight + YChartInset), this.m_AxisPen);
            // The regions are rebuilt at every redraw so that they follow the current size.
            this.m_RegionClip?.Dispose();
            this.m_RegionClip = new Region(new Rectangle(this.XChartInset, this.YChartInset, this.m_ChartWidth, this.m_ChartHeight));
            this.m_RegionAll?.Dispose();
            this.m_RegionAll = new Region(new Rectangle(0, 0, this.m_Width, this.m_Height));
            #endregion

            int i;
            #region X轴绘制
            float xx;
            string str;
            StringFormat sf = new StringFormat();
            sf.Alignment = m_TitleAlignment;
            sf.LineAlignment = StringAlignment.Center;
            // The title band runs from the control's left edge to the plot's right edge, with the
            // height of the top inset minus 10.
            RectangleF rf = new RectangleF(0, 0, m_ChartWidth + m_XChartInset, m_YChartInset - 10);
            m_GChartBitmap.DrawString(Title, m_TitleFont, m_TitleBrush, rf, sf);
            float yy = m_ChartHeight + YChartInset;
            for (i = 0; i <= Xdivs; i++)
            {
                // Tick positions use integer division, so with 8 divisions of a 645 px plot each
                // step is truncated.
                xx = XChartInset + i * m_ChartWidth / Xdivs;
                // The first and last tick values bound the visible X range checked by the
                // arrow-key handler.
                if (i == 0)
                    m_XAxisMinValue = m_XOrigin - m_XExtense / 2F + m_XExtense * i / Xdivs;
                if (i == Xdivs)
                    m_XAxisMaxValue = m_XOrigin - m_XExtense / 2F + m_XExtense * i / Xdivs;
                // Tick value is centre - span/2 + span*i/divs. With centre 2, span 4 and 8
                // divisions, the labels run 0, 0.5, ..., 4.
                str = GetXAxisString(m_XOrigin - m_XExtense / 2F + m_XExtense * i / Xdivs);
                sf.Dispose();
                sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                // Each label box is one division wide and centred on its tick, with room for two
                // lines below the axis.
                rf = new RectangleF(xx - m_ChartWidth / (2 * Xdivs), yy + 10, m_ChartWidth / Xdivs, 40);
                m_GChartBitmap.DrawString(str, m_AxisFont, m_XAxisBrush, rf, sf);
                m_GChartBitmap.DrawLine(m_AxisPen, xx, yy + 2, xx, yy - 2);
                // Vertical grid lines run from just below the axis up to the top of the plot.
                if (ShowGridLine)
                {
                    m_GChartBitmap.DrawLine(m_GridLinePen, xx, yy + 2, xx, YChartInset);
                }
            }
            //绘制X的单位
            xx = XChartInset + m_ChartWidth;
            sf.Dispose();
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Far;
            // The unit caption sits just right of the plot, bottom-aligned in a box above the X
            // axis.
            rf = new RectangleF(xx, yy - 40, m_ChartWidth / Xdivs, 35);
            m_GChartBitmap.DrawString("(" + XUnit + ")", m_AxisFont, m_XAxisBrush, rf, sf);
            #endregion

            #region Y轴绘制
            float yv;
            xx = this.XChartInset;
            for (i = 0; i <= Ydivs; ++i)
            {
                // Y ticks count upward from the bottom of the plot, using the same value formula
                // as X.
                yy = m_ChartHeight + YChartInset - i * m_ChartHeight / Ydivs;
                str = GetYAxisString(m_YOrigin - m_YExtense / 2F + m_YExtense * i / Ydivs);
                sf.Dispose();
                sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
                // Labels are right-aligned in the left inset, 10 px short of the axis, and
                // vertically centred on their tick.
                rf = new RectangleF(0, yy - m_ChartHeight / (2 * Ydivs), m_XChartInset - 10, m_ChartHeight / Ydivs);
                m_GChartBitmap.DrawString(str, m_AxisFont, m_YAxisBrush, rf, sf);
                m_GChartBitmap.DrawLine(m_AxisPen, xx + 2, yy, xx - 2, yy);
                if (this.ShowGridLine)
                {
                    // Horizontal grid lines run from the plot's right edge to just left of the Y
                    // axis.
                    m_GChartBitmap.DrawLine(m_GridLinePen, XChartInset + m_ChartWidth, yy, xx - 2, yy);
                }
            }
            //绘制Y轴单位
            yv = YChartInset;
            sf.Dispose();
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            // The unit caption is drawn one grid step above the top of the Y axis.
            rf = new RectangleF(0, yv - m_ChartHeight / (Ydivs), m_XChartInset - 10, m_ChartHeight / Ydivs);
            m_GChartBitmap.DrawString("(" + YUnit + ")", m_AxisFont, m_YAxisBrush, rf, sf);
            sf.Dispose();
            #endregion
        }

        /// <summary>
        /// Convenience overload that unpacks the two points.
        /// </summary>
        private void drawArrow(Point pointFrom, Point pointTo, Pen pen)
        {
            drawArrow(pointFrom.X, pointFrom.Y, pointTo.X, pointTo.Y, pen);
        }

        /// <summary>
        /// Draws a line from the start to the midpoint of the two points and puts a 12 px arrowhead
        /// at that midpoint, pointing toward the end point. The half from the midpoint to the end
        /// point is not drawn.
        /// </summary>
        private void drawArrow(int xFrom, int yFrom, int xTo, int yTo, Pen pen)
        {
            Graphics g = m_GChartBitmap;
            // Integer midpoint, so odd distances round toward zero.
            int xMid = (xFrom + xTo) / 2;
            int yMid = (yFrom + yTo) / 2;
            int headLength = 12;

            // theta is 22.5 degrees, half the opening angle of the head. rho is the direction from
            // the midpoint back toward the start.
            double x, y, rho = 0d, theta = Math.PI / 8;
            int x4 = 0, y4 = 0, X, Y;
            x = xFrom - xMid;
            y = yFrom - yMid;
            // A vertical segment gets its angle directly as plus or minus 90 degrees. Equal points
            // fall into the minus case.
            if (x == 0)
            {
                if (y > 0)
                {
                    rho = Math.PI / 2d;
                }
                else
                {
                    rho = -Math.PI / 2d;
                }
            }
            else
            {
                rho = Math.Atan2(y, x);
            }
            // Each head stroke leaves the midpoint at rho minus or plus theta, so both strokes
            // point back toward the start and form a V that opens away from the end point.
            x4 = (int)(headLength * Math.Cos(rho - theta));
            y4 = (int)(headLength * Math.Sin(rho - theta));
            X = xMid + x4;
            Y = yMid + y4;
            g.DrawLine(pen, xMid, yMid, X, Y);
            x4 = (int)(headLength * Math.Cos(rho + theta));
            y4 = (int)(headLength * Math.Sin(rho + theta));
            X = xMid + x4;
            Y = yMid + y4;
            g.DrawLine(pen, xMid, yMid, X, Y);
            g.DrawLine(pen, xFrom, yFrom, xMid, yMid);
        }

        /// <summary>
        /// Moves the active cursor pair to the point at m_CursorPos, updates the value label, and
        /// positions the extra markers. The Labels are children of the control, so pic.Top is added
        /// to convert from picture-box coordinates.
        /// </summary>
        private void DrawCursor()
        {
            int index = m_CursorPos;
            string strShowX = string.Empty;
            string strShowY = string.Empty;
            string strShowXDV = string.Empty;
            string strShowYDV = string.Empty;//用于显示游标值
            // No cursor has been chosen with the mouse yet, so there is nothing to move.
            if (m_ActiveCursorV == null)//若无激活的游标则直接返回
                return;
            // The vertical bar starts at the top of the plot, at the point's pixel X.
            m_ActiveCursorV.Location = new Point((int)m_Points[index].X, this.pic.Top + this.YChartInset);
            // The short horizontal marker is centred on the point.
            m_ActiveCursorP.Location = new Point(((int)m_Points[index].X) - m_ActiveCursorP.Width / 2, ((int)m_Points[index].Y) + pic.Top);
            // The index is stored on the marker so the other pair's position can be read back when
            // both are shown.
            m_ActiveCursorP.Tag = index;
            m_ActiveCursorV.Visible = true;
            m_ActiveCursorP.Visible = true;

            // Both pairs are visible only after each has been placed, so both Tags hold indices by
            // then. Differences are always second pair minus first.
            if (lbl_CursorP.Visible && lbl_CursorP2.Visible)
            {
                //同时显示两个游标时的处理
                int index2 = (int)lbl_CursorP2.Tag;
                int index1 = (int)lbl_CursorP.Tag; 
                if (this.m_XAxisValueType == AxisValueType.DateTime)
                {
                    strShowX = this.GetXAxisString(m_XDoubleDate[index1]);
                    // Date values are seconds, so the difference is shown as a TimeSpan. A
                    // 90-second gap prints as 00:01:30.
                    strShowXDV = TimeSpan.FromSeconds(m_XDoubleDate[index2] - m_XDoubleDate[index1]).ToString();
                }
                else
                {
                    strShowX = GetXAxisString(m_PointsInput[index1].X);
                    strShowXDV = GetXAxisString(m_PointsInput[index2].X - m_PointsInput[index1].X);
                }
                if (this.YAxisValueType == AxisValueType.DateTime)
                {
                    strShowY = this.GetYAxisString(m_YDoubleDate[index1]);
                    strShowYDV = TimeSpan.FromSeconds(m_YDoubleDate[index2] - m_YDoubleDate[index1]).ToString();
                }
                else
                {
                    strShowY = GetYAxisString(m_PointsInput[index1].Y);
                    strShowYDV = GetYAxisString(m_PointsInput[index2].Y - m_PointsInput[index1].Y);
                }
                this.m_DYLabel.Text = "X:" + strShowX + ",Y:" + strShowY + "  (ΔX:" + strShowXDV + ",ΔY:" + strShowYDV + ")";
                // The label is centred between the two bars, 30 px below the top of the picture
                // box.
                m_DYLabel.Location = new Point((lbl_CursorV.Location.X + lbl_CursorV2.Location.X - m_DYLabel.Width) / 2, 30);

            }
            else
            {
                if (this.m_XAxisValueType == AxisValueType.DateTime)
                {
                    strShowX = this.GetXAxisString(m_XDoubleDate[index]);
                }
                else
                {
                    strShowX = GetXAxisString(m_PointsInput[index].X);
                }
                if (this.YAxisValueType == AxisValueType.DateTime)
                {
                    strShowY = this.GetYAxisString(m_YDoubleDate[index]);
                }
                else
                {
                    strShowY = GetYAxisString(m_PointsInput[index].Y);
                }
                this.m_DYLabel.Text = "X:" + strShowX + ",Y:" + strShowY;
                // With one pair, the label is centred over the active bar.
                this.m_DYLabel.Location = new Point(m_ActiveCursorV.Location.X - m_DYLabel.Width / 2, 30);
            }
            m_DYLabel.Visible = true;
            //组合游标的显示
            if(m_ActiveCursorV == lbl_CursorV)//只响应第一游标的移动
            {
                // Extra markers follow only the first pair. Each is placed at an index that is a
                // multiple of the cursor index.
                for (int i = 0; i < m_CursorCount; i++)
                {
                    // Slot i uses (i+2) times the cursor index: with the cursor at 3 and two
                    // slots, the markers go to points 6 and 9. Markers whose index falls past the
                    // data are hidden.
                    index = (i + 2) * (m_CursorPos);
                    if (index < m_Points.Length)
                    {
                        // The P label is 10x1 and the V label 1x10 (sizes swapped in Load). Both
                        // are centred on the point, so together they draw a small plus sign.
                        m_OtherCurrorsP[i].Location = new Point((int)m_Points[index].X - lbl_CursorP.Width / 2, (int)m_Points[index].Y - lbl_CursorP.Height / 2 + pic.Top);
                        m_OtherCurrorsP[i].Visible = true;
                        m_OtherCurrorsV[i].Location = new Point((int)m_Points[index].X - lbl_CursorP.Height / 2, (int)m_Points[index].Y - lbl_CursorP.Width / 2 + pic.Top);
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
        /// Repaints every picked point, in the unpicked colour when erasing and the pick colour
        /// otherwise. It draws only into the bitmap and relies on the current m_TransMatrix, so it
        /// must follow a Draw.
        /// </summary>
        private void DrawPoints(bool IsErase)
        {
            try
            {
                if (this.m_PickPoints.Count > 0)
                {
                    PointF[] ptsf = new PointF[this.m_PickPoints.Count];
                    for (int i = 0; i < this.m_PickPoints.Count; i++)
                    {
                        ptsf[i] = new PointF(this.m_PointsInput[(int)this.m_PickPoints[i]].X, this.m_PointsInput[(int)this.m_PickPoints[i]].Y);
                    }
                    // Converts data units to pixels with the matrix from the latest Draw.
                    this.m_TransMatrix.TransformPoints(ptsf);
                    // Erasing paints over the dots in the normal point colour rather than the
                    // background, so the points remain visible as unpicked.
                    if (IsErase)
                    {
                        for (int j = 0; j < ptsf.Length; j++)
                        {
                            this.m_GChartBitmap.FillEllipse(this.m_BrPickPointsOff, ptsf[j].X - 2.5F, ptsf[j].Y - 2.5F, 5F, 5F);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < ptsf.Length; j++)
                        {
                            this.m_GChartBitmap.FillEllipse(this.m_BrCursor, ptsf[j].X - 2.5F, ptsf[j].Y - 2.5F, 5F, 5F);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 返回当前X值的字符串
        /// </summary>
        /// <param name="Xnum"></param>
        /// <returns></returns>
        protected virtual string GetXAxisCurrentString(double Xnum)
        {
            // Formats the value, then fills the cursor template.
            string strRetuen = GetXAxisString(Xnum);
            return m_CursorValueXFormat.Replace("[Title]", m_XTitle).Replace("[Value]", strRetuen).Replace("[Unit]",m_XUnit);
        }

        /// <summary>
        /// 获取要显示的图表X轴
        /// </summary>
        /// <param name="Xnum"></param>
        /// <returns></returns>
        protected virtual string GetXAxisString(double Xnum)
        {
            // On a date axis the number is read as seconds from the base date, so XFormatString
            // must be a DateTime format there and a numeric format otherwise.
            if (m_XAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Xnum).ToString(m_XFormatString);
            } else
            {
                return Xnum.ToString(m_XFormatString);
            }
        }

        /// <summary>
        /// 返回当前Y值的字符串
        /// </summary>
        /// <param name="Ynum"></param>
        /// <returns></returns>
        protected virtual string GetYAxisCurrentString(double Ynum)
        {
            // Y counterpart of GetXAxisCurrentString.
            string strRetuen = GetYAxisString(Ynum);
            return m_CursorValueYFormat.Replace("[Title]", m_YTitle).Replace("[Value]", strRetuen).Replace("[Unit]",m_YUnit);
        }

        /// <summary>
        /// 获取要显示的图表Y轴
        /// </summary>
        /// <param name="Ynum"></param>
        /// <returns></returns>
        protected virtual string GetYAxisString(double Ynum)
        {
            // On a date axis the number is read as seconds from the base date, so YFormatString
            // must be a DateTime format there and a numeric format otherwise.
            if (m_YAxisValueType == AxisValueType.DateTime)
            {
                return DoubleToDateTime(Ynum).ToString(m_YFormatString);
            }
            else
            {
                return Ynum.ToString(m_YFormatString);
            }
        }

        /// <summary>
        /// Normalises the drag so it works in any direction. Start (300,200) with end (100,50)
        /// gives x 100, y 50, width 200, height 150.
        /// </summary>
        private Rectangle GetZoomWindowRect()
        {
            int X = (int)Math.Min(m_Stpan.X, m_EndPan.X);
            int Y = (int)Math.Min(m_Stpan.Y, m_EndPan.Y);
            int RX = (int)Math.Max(m_Stpan.X, m_EndPan.X);
            int BY = (int)Math.Max(m_Stpan.Y, m_EndPan.Y);
            return new Rectangle(X, Y, RX - X, BY - Y);
        }

        /// <summary>
        /// The picture box and the chart share one bitmap object, so drawing into m_ChartBitmap
        /// changes what the picture box shows.
        /// </summary>
        private void ShowBitmap()
        {
            pic.Image = m_ChartBitmap;
        }

        /// <summary>
        /// Turns the drag rectangle into a new centre and span. The rectangle's centre, computed
        /// with integer division, is mapped to data units through the inverse matrix.
        /// </summary>
        private void CalZoomWindowPara()
        {
            Rectangle rect = GetZoomWindowRect();
            PointF[] pts = new PointF[]
            {
                new PointF(((rect.Right + rect.X) / 2),((rect.Y + rect.Bottom) / 2))
            };
            this.m_ReversedTransMatrix.TransformPoints(pts);
            // Pixel size divided by the current scale gives the new span. A 320 px wide box at 160
            // px per unit gives a span of 2.
            m_XExtense = rect.Width / m_ScaleX;
            m_XOrigin = pts[0].X;
            m_YExtense = rect.Height / m_ScaleY;
            m_YOrigin = pts[0].Y;
        }

        /// <summary>
        /// Restores the centre and span recorded by InitGraph, including its optional 5% margin.
        /// </summary>
        private void ZoomAll()
        {
            m_XExtense = m_ScaleXprimary;
            m_XOrigin = m_OriginXprimary;
            m_YExtense = m_ScaleYprimary;
            m_YOrigin = m_OriginYprimary;
            Draw();
        }
        /// <summary>
        /// Widening the span by 1.2 shows more data around the same centre.
        /// </summary>
        private void ZoomMinus()
        {
            this.m_XExtense *= 1.2F;
            this.m_YExtense *= 1.2F;
            this.Draw();
        }
        private void ZoomMinusX()
        {
            this.m_XExtense *= 1.2F;
            this.Draw();
        }
        private void ZoomMinusY()
        {
            this.m_YExtense *= 1.2F;
            this.Draw();
        }
        /// <summary>
        /// 0.833333 is about 1/1.2, so one zoom-in followed by one zoom-out returns almost exactly
        /// to the previous span.
        /// </summary>
        private void ZoomPlus()
        {
            this.m_XExtense *= 0.833333F;
            this.m_YExtense *= 0.833333F;
            this.Draw();
        }
        private void ZoomPlusX()
        {
            this.m_XExtense *= 0.833333F;
            this.Draw();
        }
        private void ZoomPlusY()
        {
            this.m_YExtense *= 0.833333F;
            this.Draw();
        }


        #region 操作接口
        /// <summary>
        /// 把日期类型转换为float
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public float DateTimeToFloat(DateTime dt)
        {
            // A float keeps about seven significant digits, so offsets of millions of seconds are
            // rounded to whole seconds or coarser.
            return (float)DateTimeToDouble(dt);
        }

        /// <summary>
        /// 把日期类型转换为double
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public double DateTimeToDouble(DateTime dt)
        {
            // Seconds since the base date: a time one minute after the base gives 60, and earlier
            // dates give negative values.
            return (DateTimeToLong(dt) - this.m_BaseTicks) / (double)m_DateRatio;
        }

        /// <summary>
        /// 把日期类型转换为表示刻度的long
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public Int64 DateTimeToLong(DateTime dt)
        {
            // Raw DateTime ticks (100 ns units).
            return dt.Ticks;
        }

        /// <summary>
        /// 把float类型转换为日期
        /// </summary>
        /// <param name="fdata"></param>
        /// <returns></returns>
        public DateTime FloatToDateTime(float fdata)
        {
            // Inverse of DateTimeToFloat. The DateTime constructor throws when the tick count
            // falls outside its range.
            Int64 ticks = (Int64)((double)fdata * m_DateRatio + m_BaseTicks);
            DateTime dtret = new DateTime(ticks);
            return dtret;
        }

        /// <summary>
        /// 把double类型转换为日期
        /// </summary>
        /// <param name="fdata"></param>
        /// <returns></returns>
        public DateTime DoubleToDateTime(double fdata)
        {
            // Inverse of DateTimeToDouble. The cast truncates to whole ticks.
            Int64 ticks = (Int64)(fdata * m_DateRatio + m_BaseTicks);
            DateTime dtret = new DateTime(ticks);
            return dtret;
        }

        /// <summary>
        /// 使用这种方式设置画图数据。
        /// </summary>
        /// <param name="points">数据</param>
        public void SetPointsValue(PointF[] points)
        {
            // Stores the array reference only. Nothing is recalculated or drawn until StartDraw.
            m_PointsInput = points;
        }

        /// <summary>
        /// Same as SetPointsValue, but also sets the flag that makes InitGraph size the top of the
        /// Y range from the bottom.
        /// </summary>
        public void SetPointsValueMax(PointF[] points, bool isLog)
        {
            this.m_PointsInput = points;
            this.m_IsLog = isLog;
        }

        /// <summary>
        /// 开始画图
        /// </summary>
        public void StartDraw()
        {
            // Recomputes the whole chart for the current points. A null or empty array returns at
            // once and leaves the previous chart in place.
            try
            {
                //如果点集为空，表示画图不成功或者点集没有被初始化。这里判断一个是否为空是必须的。
                if (m_PointsInput == null || m_PointsInput.Length <= 0)
                    return;
                else
                {
                    // Must precede RefreshGraph: the matrix, pens and m_Points that Draw uses are
                    // created here.
                    this.InitGraph();

                    // Old pick indices refer to the previous array, so they are discarded.
                    this.ClearPickPoints();

                    this.RefreshGraph();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        ///刷新图像 
        /// </summary>
        private void RefreshGraph()
        {
            // Rebuilds the bitmap at the picture box's current size and redraws. The centre and
            // span are kept, so the current zoom survives a resize.
            try
            {
                this.m_Width = this.pic.Width;
                this.m_Height = this.pic.Height;

                // The old bitmap and Graphics are released before new ones are made for the new
                // size.
                if (this.m_ChartBitmap != null)
                {
                    this.m_ChartBitmap.Dispose();
                    this.m_ChartBitmap = null;
                }

                if (this.m_GChartBitmap != null)
                {
                    this.m_GChartBitmap.Dispose();
                }

                // A Bitmap cannot have a zero dimension, and the picture box can be zero-sized
                // when the control is collapsed, so the minimum is 1.
                if (this.m_Width <= 0)
                    m_Width = 1;
                if (this.m_Height <= 0)
                    m_Height = 1;

                this.m_ChartBitmap = new Bitmap(this.m_Width, this.m_Height);
                this.m_GChartBitmap = Graphics.FromImage(this.m_ChartBitmap);

                //执行画图
                this.Draw();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Empties the pick list and enables the hot-point button only when picking is allowed.
        /// </summary>
        private void ClearPickPoints()
        {
            m_PickPoints.Clear();
            if (m_EnablePickPoints)
            {
                this.toolBarButtonHotPoint.Enabled = true;
            }
            else
            {
                this.toolBarButtonHotPoint.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化画图的参数
        /// </summary>
        private void InitGraph()
        {
            // Derives the initial view from the data, then rebuilds all drawing resources. With
            // the sample data (X 0 to 4, Y 0 to 20) it ends with span 4 by 30, centred on (2, 15).
            try
            {
                this.m_Width = this.pic.Width;
                this.m_Height = this.pic.Height;

                //以下为X,Y的最大最小值，
                float fxmax = float.MinValue;
                // The scan starts from the opposite extremes, so the first point sets every bound.
                float fxmin = float.MaxValue;
                float fymax = float.MinValue;
                float fymin = float.MaxValue;

                float fy, fx, fxa, fya;

                //如果点集只有一个点，表示只是这个坐标，要画这个坐标必须把上面的值赋给全局变量
                if (m_PointsInput.Length == 1)
                {
                    // A single point gets a box of plus or minus 10% plus 1 around it: (5, 20)
                    // gives X 3.5 to 6.5 and Y 17 to 23 before the later Y widening.
                    fxa = m_PointsInput[0].X;
                    fya = m_PointsInput[0].Y;

                    fxmax = fxa + fxa * 0.1f + 1.0f;
                    fxmin = fxa - fxa * 0.1f - 1.0f;
                    fymax = fya + fya * 0.1f + 1.0f;
                    fymin = fya - fya * 0.1f - 1.0f;
                }
                else
                {
                    //找到最大与最小的X,Y轴的值。
                    for (int i = 0; i < m_PointsInput.Length; ++i)
                    {
                        fy = m_PointsInput[i].Y;
                        fx = m_PointsInput[i].X;


                        // Plain minimum and maximum over all points.
                        fxmax = fxmax >= fx ? fxmax : fx;
                        fxmin = fxmin <= fx ? fxmin : fx;
                        fymax = fymax >= fy ? fymax : fy;
                        fymin = fymin <= fy ? fymin : fy;
                    }
                }

                //如果最大值过小，就设一个0.01的极小值
                if (fymax < 0.01f)
                    fymax = 0.01f;

                // Stretches the top of the Y range away from zero by 1.5: 20 becomes 30, and -20
                // becomes about -13.3.
                if (fymax >= 0f)
                    fymax *= 1.5f;
                else
                    fymax /= 1.5f;

                // Stretches the bottom the same way: a positive minimum of 3 becomes 2, a negative
                // one of -4 becomes -6, and 0 stays 0.
                if (fymin >= 0f)
                    fymin /= 1.5f;
                else
                    fymin *= 1.5f;


                // In log mode the top of the range is the size of the bottom, so -6 gives a Y
                // range of -6 to 6.
                if (m_IsLog)
                {
                    fymax = Math.Abs(fymin);
                }

                //如果最大值==最小值也不对,全部加一个极小值
                if (Math.Abs(fymin - fymax) <= m_ERR)
                {
                    // A flat axis is widened by 10% of its value plus 0.1 on each side, so the
                    // span is never zero and Draw never divides by zero.
                    fymax = fymax + Math.Abs(fymax) * 0.1f + 0.1f;
                    fymin = fymin - Math.Abs(fymin) * 0.1f - 0.1f;
                }

                if (Math.Abs(fxmin - fxmax) <= m_ERR)
                {
                    fxmax = fxmax + Math.Abs(fxmax) * 0.1f + 0.1f;
                    fxmin = fxmin - Math.Abs(fxmin) * 0.1f - 0.1f;
                }

                //放比例因子
                m_XExtense = (float)Math.Ceiling(Math.Abs(fxmax - fxmin));
                // The X span is rounded up to a whole number (0 to 4.2 gives 5); the Y span is
                // not.
                m_YExtense = Math.Abs(fymin - fymax);

                // The span is recorded here and recorded again below after the optional margin, so
                // ZoomAll restores whichever value is final.
                m_ScaleXprimary = this.m_XExtense;
                m_ScaleYprimary = this.m_YExtense;

                //放缩中心点位置 -- 由于图是颠倒的，所以需要反向后为正常时的中心点
                m_OriginXprimary = (float)((fxmax + fxmin) / 2.0);
                // The initial centre is the midpoint of the bounds. Assigning it to the live
                // origin discards any zoom or pan from before.
                m_OriginYprimary = (fymin + fymax) / 2.0f;

                //为什么还要赋值？ 原因：在自动刷新的情况下，虽然有缩放的值，但是后面缩放后的值不能再用了。只能用原始的值。
                m_XOrigin = m_OriginXprimary;
                m_YOrigin = m_OriginYprimary;

                // Optionally adds a 5% margin so the curve does not touch the plot edges.
                if (m_IsPrimaryWindowZoomMinus)
                {
                    m_XExtense *= 1.05f;
                    m_YExtense *= 1.05f;
                }
                m_ScaleXprimary = this.m_XExtense;
                m_ScaleYprimary = this.m_YExtense;

                // The cursor starts on the last point. An empty array would give -1, which is
                // clamped to 0.
                m_CursorPos = m_PointsInput.Length -1;

                if (m_CursorPos < 0)
                {
                    m_CursorPos = 0;
                }

                //画笔，画刷，变换矩阵等
                m_BrCursor?.Dispose();
                // Each resource is disposed before it is replaced, so repeated StartDraw calls do
                // not leak the previous set. Colour changes made through the properties take
                // effect here.
                m_BrCursor = new SolidBrush(PickPointsColor);
                m_BrBack?.Dispose();
                m_BrBack = new SolidBrush(BackColor);
                m_BrPickPointsOff?.Dispose();
                m_BrPickPointsOff = new SolidBrush(m_PointsColor);
                m_TransMatrix?.Dispose();
                m_TransMatrix = new Matrix();
                m_LinePen?.Dispose();
                m_LinePen = new Pen(LineColor, 1.0f);
                m_PenCursor?.Dispose();
                m_PenCursor = new Pen(PickPointsColor, 1.0f);
                m_PenCursorErase?.Dispose();
                m_PenCursorErase = new Pen(BackColor, 1.0f);
                m_AxisPen?.Dispose();
                m_AxisPen = new Pen(AxisColor, 1.0F);

                // Grid lines use the grid colour at half opacity (alpha 128) so they stay behind
                // the curve visually.
                Color sC = Color.FromArgb(128, m_GridLineColor);
                m_GridLinePen?.Dispose();
                m_GridLinePen = new Pen(sC, 1.0f);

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

                // Sized to the input. Draw copies into it, so its length must match m_PointsInput.
                m_Points = new PointF[m_PointsInput.Length];
            }catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion


        /// <summary>
        /// Resets the view and hides the cursors, whose pixel positions would no longer match the
        /// redrawn curve.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ZoomAll();
            SetCursorsVisible(false);
        }

        /// <summary>
        /// Zoom buttons keep the centre and change only the span.
        /// </summary>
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
        /// Each mode button reassigns the bitmap, which also erases any rubber band, sets the check
        /// marks and pointer, and hides the cursor overlays.
        /// </summary>
        private void toolBarButtonZoom_Click(object sender, EventArgs e)
        {
            ShowBitmap();
            toolBarButtonZoom.Checked = true;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            this.m_MouseMode = MouseMode.ZoomWindowMode;
            this.pic.Cursor = System.Windows.Forms.Cursors.Cross;
            SetCursorsVisible(false);
        }

        private void toolBarButtonPan_Click(object sender, EventArgs e)
        {
            ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = true;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = false;
            this.m_MouseMode = MouseMode.PanMode;
            this.pic.Cursor = System.Windows.Forms.Cursors.Hand;
            SetCursorsVisible(false);
        }

        private void toolBarButtonCursor_Click(object sender, EventArgs e)
        {
            ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = true;
            toolBarButtonHotPoint.Checked = false;
            this.m_MouseMode = MouseMode.CursorLineMode;
            this.pic.Cursor = m_Cursors;
            SetCursorsVisible(false);
        }

        /// <summary>
        /// Pick mode uses a cross pointer from the toolbar, whereas the CurrentMouseMode setter
        /// gives it the default pointer.
        /// </summary>
        private void toolBarButtonHotPoint_Click(object sender, EventArgs e)
        {
            ShowBitmap();
            toolBarButtonZoom.Checked = false;
            toolBarButtonPan.Checked = false;
            toolBarButtonCursor.Checked = false;
            toolBarButtonHotPoint.Checked = true;
            this.m_MouseMode = MouseMode.HotPointPickMode;
            this.pic.Cursor = System.Windows.Forms.Cursors.Cross;
            SetCursorsVisible(false);
        }

        /// <summary>
        /// Shows or hides both cursor pairs, the value label and any extra markers together.
        /// </summary>
        private void SetCursorsVisible(bool visible)
        {
            this.lbl_CursorP.Visible = visible;
            this.lbl_CursorP2.Visible = visible;
            this.lbl_CursorV.Visible = visible;
            this.lbl_CursorV2.Visible = visible;
            this.m_DYLabel.Visible = visible;
            // Extra markers exist only after Load created them, hence the null check.
            for (int i = 0; i < m_CursorCount; i++)
            {
                if (m_OtherCurrorsP != null)
                {
                    this.m_OtherCurrorsP[i].Visible = visible;
                    this.m_OtherCurrorsV[i].Visible = visible;
                }
            }
        }

        /// <summary>
        /// 生成打印图像
        /// </summary>
        /// <returns></returns>
        public Image GeneratePrintImage()
        {
            // Copies the on-screen chart and paints the cursor Labels into it, because they are
            // separate controls and not part of the bitmap. Their control coordinates are shifted
            // up by pic.Top to match the image. It needs a displayed image, which ShowBitmap
            // provides.
            Image imgTmp = (Image)pic.Image.Clone();
            Graphics cg = Graphics.FromImage(imgTmp);
            // Extra markers are drawn in the first pair's colour, and only when that pair is
            // visible.
            if (lbl_CursorP.Visible)
            {
                Pen pen = new Pen(lbl_CursorP.BackColor);
                cg.DrawLine(pen, lbl_CursorP.Left, lbl_CursorP.Top - pic.Top, lbl_CursorP.Right, lbl_CursorP.Top - pic.Top);
                cg.DrawLine(pen, lbl_CursorV.Left, lbl_CursorV.Top - pic.Top, lbl_CursorV.Left, lbl_CursorV.Bottom - pic.Top);
                // Each extra marker becomes a short horizontal line (P) and a short vertical line
                // (V).
                for (int i = 0; i < m_CursorCount; i++)
                {
                    cg.DrawLine(pen, m_OtherCurrorsP[i].Left, m_OtherCurrorsP[i].Top - pic.Top, m_OtherCurrorsP[i].Right, m_OtherCurrorsP[i].Top - pic.Top);
                    cg.DrawLine(pen, m_OtherCurrorsV[i].Left, m_OtherCurrorsV[i].Top - pic.Top, m_OtherCurrorsV[i].Left, m_OtherCurrorsV[i].Bottom - pic.Top);
                }
                pen.Dispose();
            }
            if (lbl_CursorP2.Visible)
            {
                Pen pen = new Pen(lbl_CursorP2.BackColor);
                cg.DrawLine(pen, lbl_CursorP2.Left, lbl_CursorP2.Top - pic.Top, lbl_CursorP2.Right, lbl_CursorP2.Top - pic.Top);
                cg.DrawLine(pen, lbl_CursorV2.Left, lbl_CursorV2.Top - pic.Top, lbl_CursorV2.Left, lbl_CursorV2.Bottom - pic.Top);
                pen.Dispose();
            }
            if (m_DYLabel.Visible)
            {
                SolidBrush br = new SolidBrush(m_DYLabel.ForeColor);
                cg.DrawString(m_DYLabel.Text, m_DYLabel.Font, br, m_DYLabel.Location);
                br.Dispose();
            }
            cg.Dispose();
            return imgTmp;
        }

        /// <summary>
        /// 生成打印图像
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns>打印图像</returns>
        public Image GeneratePrintImage(int width, int height)
        {
            // Renders a black-on-white version of the current view at any size, with a 40 px
            // border, ticks and labels but no grid, title or arrows. It reuses the shared matrix
            // and m_Points, so Draw is called at the end to restore the screen state. It returns
            // null after showing the message if anything throws.
            try
            {
                Pen pen = new Pen(Color.Black);
                SolidBrush sbr = new SolidBrush(Color.Black);
                Font font = new Font("宋体", 8);

                Bitmap bmp = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(Color.White);
                // The plot rectangle is the page minus 40 px on every side.
                int offsetBorder = 40;
                int pw = width - 2 * offsetBorder;
                int ph = height - 2 * offsetBorder;
                g.DrawRectangle(pen, offsetBorder, offsetBorder, pw, ph);
                Region rgn = new Region(new Rectangle(offsetBorder, offsetBorder, pw, ph));
                Region orgn = new Region(new Rectangle(0, 0, width, height));

                int i;
                //X轴
                float xx, yy = ph + offsetBorder;
                string str;
                for (i = 0; i <= Xdivs; i++)
                {
                    xx = offsetBorder + i * pw / Xdivs;
                    // Uses the same tick formula as DrawAxis, so the printed labels match the
                    // on-screen view.
                    str = GetXAxisString(m_XOrigin - m_XExtense / 2F + m_XExtense * i / Xdivs);
                    g.DrawString(str, font, sbr, xx - 4, yy + 10);
                    g.DrawLine(pen, xx, yy + 2, xx, yy - 2);
                }
                xx = offsetBorder + pw;
                g.DrawString("(" + XUnit + ")", font, sbr, xx + 5, yy - 6);

                //Y轴
                xx = offsetBorder;
                for (i = 0; i <= Ydivs; i++)
                {
                    yy = ph + offsetBorder - i * ph / Ydivs;
                    str = GetYAxisString(m_YOrigin - m_YExtense / 2F + m_YExtense * i / Ydivs);
                    g.DrawString(str, font, sbr, 5, yy - 6);
                    g.DrawLine(pen, xx + 2, yy, xx - 2, yy);
                }
                yy = offsetBorder;
                g.DrawString("(" + YUnit + ")", font, sbr, 5, yy - 20);

                //数据曲线
                float scx, scy; //当前的缩放因子
                // Builds the transform exactly as Draw does, but for the page's border and plot
                // size.
                m_Origin[0].X = m_XOrigin;
                m_Origin[0].Y = m_YOrigin;

                scx = pw / m_XExtense;
                scy = ph / m_YExtense;

                // This overwrites the screen matrix and its inverse. Mouse hit-testing stays wrong
                // until the Draw call below rebuilds them.
                m_TransMatrix.Reset();
                m_TransMatrix.Scale(scx, -scy, MatrixOrder.Append);
                m_TransMatrix.TransformPoints(m_Origin);
                m_TransMatrix.Translate(offsetBorder, offsetBorder, MatrixOrder.Append);
                m_TransMatrix.Translate(0.0F, ph, MatrixOrder.Append);
                m_TransMatrix.Translate(-m_Origin[0].X, -m_Origin[0].Y, MatrixOrder.Append);
                m_TransMatrix.Translate(pw / 2, -ph / 2, MatrixOrder.Append);
                m_ReversedTransMatrix?.Dispose();
                m_ReversedTransMatrix = m_TransMatrix.Clone();
                m_ReversedTransMatrix.Invert();

                g.Clip = rgn;

                m_PointsInput.CopyTo(m_Points, 0);
                m_TransMatrix.TransformPoints(m_Points);

                if (m_Points.Length > 1)
                {
                    g.DrawLines(pen, m_Points);
                }
                if (m_EnablePickPoints)
                {
                    for (i = 0; i < m_Points.Length; i++)
                    {
                        g.FillEllipse(sbr, (float)(m_Points[i].X - 2.5), (float)(m_Points[i].Y - 2.5), 5, 5);
                    }
                }
                g.Clip = orgn;

                g.Dispose();
                sbr.Dispose();
                pen.Dispose();
                font.Dispose();
                orgn.Dispose();
                rgn.Dispose();
                // Restores the screen transform, m_Points and the displayed bitmap after the page
                // was rendered.
                this.Draw();
                return bmp;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Marks every key as an input key, so arrow keys reach LineChartControl_KeyDown instead of
        /// moving focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        #region 控件加载过程事件

        /// <summary>
        /// Finishes setup that needs a loaded control: cursor bar heights, the cursor pointer, the
        /// extra markers, and the initial mouse mode.
        /// </summary>
        private void LineChartControl_Load(object sender, EventArgs e)
        {
            this.lbl_CursorV.Height = pic.Height;
            this.lbl_CursorV2.Height = pic.Height;
            // Loads "Cursor.cur" embedded next to this type. It throws if that resource is absent.
            m_Cursors = new Cursor(this.GetType(), "Cursor.cur");
            // Extra markers are created only here, so CursorCount must be set before the control
            // loads.
            if (m_CursorCount > 0)
            {
                m_OtherCurrorsP = new Label[this.m_CursorCount];
                m_OtherCurrorsV = new Label[this.m_CursorCount];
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
                    // The vertical marker swaps the first marker's width and height, so it forms
                    // the upright stroke of the plus sign drawn by DrawCursor.
                    m_OtherCurrorsV[i].Width = this.lbl_CursorP.Height;
                    m_OtherCurrorsV[i].Height = this.lbl_CursorP.Width;
                    this.Controls.Add(m_OtherCurrorsV[i]);
                    m_OtherCurrorsV[i].BringToFront();
                }
            }

            // The control starts in pick mode when the hot-point button is shown, and in
            // cursor-line mode otherwise.
            if (toolBarButtonHotPoint.Visible)
            {
                this.ShowBitmap();
                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = false;
                toolBarButtonHotPoint.Checked = true;
                this.m_MouseMode = MouseMode.HotPointPickMode;
                this.pic.Cursor = System.Windows.Forms.Cursors.Cross;
                SetCursorsVisible(false);
            }
            else
            {
                this.ShowBitmap();
                toolBarButtonZoom.Checked = false;
                toolBarButtonPan.Checked = false;
                toolBarButtonCursor.Checked = true;
                toolBarButtonHotPoint.Checked = false;
                this.m_MouseMode = MouseMode.CursorLineMode;
                this.pic.Cursor = m_Cursors;
            }

        }

        #endregion

        /// <summary>
        /// Same work as pic_Resize: rebuild the bitmap at the new size and stretch the cursor bars.
        /// </summary>
        private void LineChartControl_Resize(object sender, EventArgs e)
        {
            this.RefreshGraph();
            this.lbl_CursorV.Height = pic.Height;
            this.lbl_CursorV2.Height = pic.Height; 
        }
    }
}
