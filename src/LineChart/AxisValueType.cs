namespace LineChart
{
    /// <summary>
    /// 坐标轴的数值格式类型
    /// </summary>
    public enum AxisValueType
    {
        /// <summary>
        /// 普通数值
        /// </summary>
        Normal,
        /// <summary>
        /// 日期，值为自2008-01-01起的秒数
        /// </summary>
        DateTime
    }
}
