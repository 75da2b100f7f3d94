namespace LineChart
{
    /// <summary>
    /// 鼠标功能模式
    /// </summary>
    public enum MouseMode
    {
        /// <summary>
        /// 平移
        /// </summary>
        PanMode,
        /// <summary>
        /// 游标
        /// </summary>
        CursorLineMode,
        /// <summary>
        /// 热点选择
        /// </summary>
        HotPointPickMode,
        /// <summary>
        /// 窗口缩放
        /// </summary>
        ZoomWindowMode
    }
}
