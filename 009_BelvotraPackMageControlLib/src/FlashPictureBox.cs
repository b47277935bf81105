/*
 * Swaps the picture shown in a PictureBox on a timer: each 400 ms tick flips _showOri and puts
 * OriImage or ChangeImage into Image. Flash starts or stops that timer and resets the phase;
 * IsFlash reads the timer's state and writes through Flash. Stopping puts OriImage back, and
 * Dispose releases the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 可闪烁的图片框：闪烁时在 OriImage 与 ChangeImage 之间交替显示
    /// </summary>
    public class FlashPictureBox : PictureBox
    {
        /// <summary>
        /// Each image stays up for 400 ms, so one full on/off cycle takes 800 ms.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 400 };
        private bool _showOri = true;

        /// <summary>
        /// 原始图片（不闪烁时显示）
        /// </summary>
        public Image OriImage { get; set; }

        /// <summary>
        /// 闪烁时交替显示的图片
        /// </summary>
        public Image ChangeImage { get; set; }

        /// <summary>
        /// 是否正在闪烁
        /// </summary>
        public bool IsFlash
        {
            get { return _timer.Enabled; }
            set { Flash(value); }
        }

        public FlashPictureBox()
        {
            _timer.Tick += (a, b) =>
            {
                // The phase flips before the image is set, so the first tick after Flash(true)
                // shows ChangeImage.
                _showOri = !_showOri;
                Image = _showOri ? OriImage : ChangeImage;
            };
        }

        /// <summary>
        /// 开始或停止闪烁；停止时恢复原始图片
        /// </summary>
        public void Flash(bool isFlash)
        {
            // A repeated call with the current state returns at once and does not reset the phase.
            if (isFlash == _timer.Enabled)
                return;
            _timer.Enabled = isFlash;
            _showOri = true;
            // If OriImage is null when stopping, Image keeps whichever frame was last shown.
            if (!isFlash && OriImage != null)
                Image = OriImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
