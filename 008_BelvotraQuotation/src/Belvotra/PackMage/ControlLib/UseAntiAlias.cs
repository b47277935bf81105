/*
 * Switches a Graphics object to anti-aliased smoothing for the span of a using block, then puts
 * the earlier SmoothingMode back on Dispose. The constructor saves the current mode before
 * overwriting it, so nested instances restore correctly only when disposed in reverse order, as
 * using statements do.
 */
using System;
using System.Globalization;
using System.Drawing;
using Belvotra.PackMage.ControlLib;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// [适用于using语句] 在指定的图画中使用抗锯齿。
    /// </summary>
    public class UseAntiAlias : IDisposable
    {
        Graphics _graphics;
        SmoothingMode _smoothingMode;

        /// <summary>
        /// [适用于using语句] 在指定的图画中使用抗锯齿。
        /// </summary>
        /// <param name="graphics">待设置图画逻辑</param>
        public UseAntiAlias(Graphics graphics)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics", string.Format(CultureInfo.InvariantCulture, StaticResource.IDS_ArgumentException, "graphics"));
            }

            _graphics = graphics;
            // Captured before the overwrite below, because Dispose writes exactly this value back.
            _smoothingMode = _graphics.SmoothingMode;
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        ~UseAntiAlias()
        {
            Dispose(false);
        }

        #region 实现IDispose接口
        /// <summary>
        /// 释放资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the explicit Dispose path restores the mode. The finalizer passes false and
                // leaves the Graphics untouched.
                _graphics.SmoothingMode = _smoothingMode;
            }
        }
        #endregion
    }
}
