/*
 * Holds one chart data series as plain mutable properties: a name, a selection flag, input points,
 * line and marker colors, and two double arrays for date-valued axes. Each property only reads or
 * writes its backing field, with no validation, so arrays are kept by reference and a caller's
 * later edits show through.
 */
using System;
using System.Drawing;

namespace LineChart
{
    /// <summary>
    /// XLineChart 和 X3DChart 的一条数据序列
    /// </summary>
    public class XSerials
    {
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        private string m_Name = "";
        /// <summary>
        /// 序列的名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Starts false, so a new series is inactive.
        /// </summary>
        private bool m_IsSelect = false;
        /// <summary>
        /// 是否为活动序列
        /// </summary>
        public bool IsSelect
        {
            get { return m_IsSelect; }
            set { m_IsSelect = value; }
        }

        /// <summary>
        /// Starts null; nothing here requires it to be set.
        /// </summary>
        private PointF[] m_PointsInput = null;
        /// <summary>
        /// 序列的数据点
        /// </summary>
        public PointF[] PointsInput
        {
            get { return m_PointsInput; }
            set { m_PointsInput = value; }
        }

        /// <summary>
        /// Defaults are cyan line, red picked points, yellow unpicked points.
        /// </summary>
        private Color m_LineColor = Color.Cyan;
        /// <summary>
        /// 曲线的颜色
        /// </summary>
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        private Color m_PickPointsColor = Color.Red;
        /// <summary>
        /// 热点被选择时的颜色
        /// </summary>
        public Color PickPointsColor
        {
            get { return m_PickPointsColor; }
            set { m_PickPointsColor = value; }
        }

        private Color m_PointsColor = Color.Yellow;
        /// <summary>
        /// 热点关闭时的颜色
        /// </summary>
        public Color PointsColor
        {
            get { return m_PointsColor; }
            set { m_PointsColor = value; }
        }

        /// <summary>
        /// Starts null; its length is not checked against PointsInput or YDoubleDate.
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

        private Double[] m_YDoubleDate = null;
        /// <summary>
        /// 日期格式Y轴的值，用于使用日期为单位的Y轴
        /// </summary>
        public Double[] YDoubleDate
        {
            get { return m_YDoubleDate; }
            set { m_YDoubleDate = value; }
        }
    }
}
