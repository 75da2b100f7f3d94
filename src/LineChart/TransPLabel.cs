/*
 * Label drawn with a transparent background over its parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LineChart
{
    /// <summary>
    /// 透明背景的标签，放在图表的图片框上时透出图表
    /// </summary>
    public class TransPLabel : Label
    {
        public TransPLabel()
        {
            // Required first; a Transparent back color otherwise throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }
}
