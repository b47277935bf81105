/*
 * Sets a Graphics object's TextRenderingHint to ClearTypeGridFit for the span of a using block and
 * restores the previous hint on Dispose. The old hint is captured in the constructor, so the
 * Graphics must stay usable until Dispose. Stacked instances unwind correctly only in reverse
 * order.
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
    /// [适用于using语句] 在指定的图画中使用ClearType网格填充。
    /// </summary>
    public class UseClearTypeGridFit : IDisposable
    {
        Graphics _graphics;
        TextRenderingHint _textRenderingHint;

        /// <summary>
        /// 初始化 UseClearTypeGridFit 类并指定绘图图面。
        /// </summary>
        /// <param name="graphics">指定的图画。</param>
        public UseClearTypeGridFit(Graphics graphics)
        {
            if (graphics == null)
            {
                // This check runs before any state is stored, so a null argument leaves no hint
                // changed.
                throw new ArgumentNullException("graphics", string.Format(CultureInfo.InvariantCulture, StaticResource.IDS_ArgumentException, "graphics"));
            }

            _graphics = graphics;
            _textRenderingHint = _graphics.TextRenderingHint;
            _graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        ~UseClearTypeGridFit()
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
                // This runs only from Dispose(); a finalizer call does nothing here.
                _graphics.TextRenderingHint = _textRenderingHint;
            }
        }
        #endregion
    }
}
