namespace LineChart.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类，用于查找工具栏图像 (Properties/Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// 返回此类使用的缓存的 ResourceManager 实例
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LineChart.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap 全部显示
        {
            get { return (Bitmap)ResourceManager.GetObject("全部显示"); }
        }

        internal static Bitmap 适合窗口
        {
            get { return (Bitmap)ResourceManager.GetObject("适合窗口"); }
        }

        internal static Bitmap 放大
        {
            get { return (Bitmap)ResourceManager.GetObject("放大"); }
        }

        internal static Bitmap 缩小
        {
            get { return (Bitmap)ResourceManager.GetObject("缩小"); }
        }

        internal static Bitmap X轴放大
        {
            get { return (Bitmap)ResourceManager.GetObject("X轴放大"); }
        }

        internal static Bitmap X轴缩小
        {
            get { return (Bitmap)ResourceManager.GetObject("X轴缩小"); }
        }

        internal static Bitmap Y轴放大
        {
            get { return (Bitmap)ResourceManager.GetObject("Y轴放大"); }
        }

        internal static Bitmap Y轴缩小
        {
            get { return (Bitmap)ResourceManager.GetObject("Y轴缩小"); }
        }

        internal static Bitmap 窗口缩放
        {
            get { return (Bitmap)ResourceManager.GetObject("窗口缩放"); }
        }

        internal static Bitmap 平移
        {
            get { return (Bitmap)ResourceManager.GetObject("平移"); }
        }

        internal static Bitmap 游标
        {
            get { return (Bitmap)ResourceManager.GetObject("游标"); }
        }

        internal static Bitmap 热点选择
        {
            get { return (Bitmap)ResourceManager.GetObject("热点选择"); }
        }
    }
}
