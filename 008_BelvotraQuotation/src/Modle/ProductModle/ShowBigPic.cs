/*
 * Modal viewer that, once loaded, shows the given bitmap at its natural size and resizes the
 * window to fit it.
 */
using System.Drawing;
using System.Windows.Forms; 

namespace Belvotra.Quotation.Modle.ProductModle
{
    public partial class ShowBigPic : Form
    {
        public ShowBigPic(Bitmap img)
        {
            InitializeComponent();
            this.Load += delegate {
                picBig.Image = img;
                picBig.SizeMode = PictureBoxSizeMode.AutoSize;//图片在pictureBox自适应大小
                // The extra 6 and 26 pixels cover the window frame.
                this.Size = new Size(picBig.Width + 6, picBig.Height + 26);
            };
        }
    }
}
