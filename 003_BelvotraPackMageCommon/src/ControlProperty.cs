/*
 * Turns on double buffering for a control by setting its non-public DoubleBuffered property
 * through reflection, to stop flicker.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 控件属性设置
    /// </summary>
    public class ControlProperty
    {
        /// <summary>
        /// 防止窗体等控件闪烁
        /// </summary>
        public static void SetDoubleBuffered(object obj)
        {
            // Throws when the object's type has no non-public instance DoubleBuffered property.
            obj.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(obj, true, null);
        }
    }
}
