/*
 * Holds the view settings of the drawing control and the status-bar text lookups. The capture band
 * is kept in screen pixels and divided by the zoom for use in drawing units, so the band shrinks
 * on the drawing as the view is enlarged. The zoom setter clamps its input, and the two display
 * toggles repaint the control when set. Each msgN property asks the form for its text at the
 * moment it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign
    {
        /// <summary>
        /// 捕捉范围（屏幕像素）
        /// </summary>
        public float Band
        {
            get { return _band; }
            // Stored with no range check. _zBand and pdiagonal read the field on every use, so a
            // new band takes effect at the next snap.
            set { _band = value; }
        }
        /// <summary>
        /// 捕捉范围换算到图纸单位，随放大而变小
        /// </summary>
        private float _zBand { get { return _band / _zoom; } }
        /// <summary>
        /// 放大倍数，限制在0.01~1000之间
        /// </summary>
        public float Zoom
        {
            get { return _zoom; }
            // Values at or above 1000 become 1000, and values at or below 0.01, zero and negatives
            // included, become 0.01. For example, setting 0 gives 0.01, so _zBand is then _band *
            // 100 and never divides by zero through this setter.
            set { _zoom = value >= 1000 ? 1000 : value <= 0.01 ? 0.01F : value; }
        }
        /// <summary>
        /// 画板中心（屏幕坐标），读入图档时以它为中心摆放
        /// </summary>
        public PointF CenterP { get { return _centerP; } }
        /// <summary>
        /// 显示线的箭头
        /// </summary>
        public bool ViewArrow
        {
            get { return _ViewArrow; }
            // Invalidate makes the control repaint at once, so the arrows appear or vanish without
            // waiting for another event.
            set { _ViewArrow = value; Invalidate(); }
        }
        /// <summary>
        /// 坐标以 zwBox 原点显示
        /// </summary>
        public bool ViewZwBoxOrgPoint
        {
            get { return _ViewZwBoxOrgPoint; }
            // Repaints so the shown coordinates switch their origin immediately.
            set { _ViewZwBoxOrgPoint = value; Invalidate(); }
        }
        /// <summary>
        /// 点捕捉比线捕捉优先：点的距离减去 band*(√2-1)
        /// </summary>
        private float pdiagonal { get { return _band * 0.414f; } }

        // 状态栏文字，由窗体通过 fmsgN 提供（多语言）
        private string msg4 => fmsg4?.Invoke();
        /// <summary>
        /// Each getter calls its delegate on every read, so the text follows the form's current
        /// language; it is null while no delegate is assigned.
        /// </summary>
        private string msg5 => fmsg5?.Invoke();
        private string msg6 => fmsg6?.Invoke();
        private string msg7 => fmsg7?.Invoke();
        private string msg8 => fmsg8?.Invoke();
        private string msg9 => fmsg9?.Invoke();
        private string msg11 => fmsg11?.Invoke();
        private string msg12 => fmsg12?.Invoke();
        private string msg13 => fmsg13?.Invoke();
        private string msg14 => fmsg14?.Invoke();
        private string msg15 => fmsg15?.Invoke();
        private string msg16 => fmsg16?.Invoke();
        private string msg17 => fmsg17?.Invoke();
        private string msg19 => fmsg19?.Invoke();
        private string msg20 => fmsg20?.Invoke();
        private string msg24 => fmsg24?.Invoke();
        private string msg26 => fmsg26?.Invoke();
        private string msg28 => fmsg28?.Invoke();
        private string msg30 => fmsg30?.Invoke();
        private string msg31 => fmsg31?.Invoke();
        private string msg40 => fmsg40?.Invoke();
        private string msg41 => fmsg41?.Invoke();
        private string msg42 => fmsg42?.Invoke();
        private string msg43 => fmsg43?.Invoke();
        private string msg45 => fmsg45?.Invoke();
        private string msg46 => fmsg46?.Invoke();
        private string msg47 => fmsg47?.Invoke();
    }
}
