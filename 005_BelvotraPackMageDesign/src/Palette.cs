/*
 * Builds a borderless strip of colour swatch rows, one for each PaletteStruct given to the
 * constructor, and lets the user recolour each one. The rows are only created when the form's Load
 * event fires, and each row holds a name label and a clickable swatch. Clicking a swatch opens a
 * colour dialog and passes the choice through the entry's optional ColorChange hook. The result is
 * then stored on the struct, painted on the swatch and reported through ColorSetBack.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 画板
    /// </summary>
    public class Palette : Form
    {
        /// <summary>
        /// 顺序重命名
        /// </summary>
        int _name = 0;

        private IContainer components = null;

        /// <summary>
        /// 设置所有颜色梯度自定义菜单
        /// </summary>
        public Palette(PaletteStruct[] lsps)
        {
            InitializeComponent();

            // Rows are built on Load rather than here, so the array is only read once the form
            // loads.
            this.Load += (a, b) =>
                {
                    foreach (var item in lsps)
                    {
                        SetControl(item);
                    }
                };
        }

        /// <summary>
        /// 构造颜色梯度菜单
        /// </summary>
        /// <param name="ps">梯度</param>
        public void SetControl(PaletteStruct ps)
        {
            Panel panel = new Panel();

            Label lbl = new Label();

            PictureBox pic = new PictureBox();

            panel.Controls.Add(pic);//图片添加进Panel里面去
            panel.Controls.Add(lbl);//文字添加进panel里面去 

            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            // _name is bumped three times per row, so the first row gets panel0, lbl1 and pic2,
            // and the next gets panel3, lbl4 and pic5, which keeps names unique across the form.
            panel.Name = "panel" + _name++;
            panel.Size = new Size(156, 26);
            panel.TabIndex = 0;

            lbl.Location = new Point(3, 3);
            lbl.Name = "lbl" + _name++;
            lbl.Size = new Size(124, 20);
            lbl.TabIndex = 0;
            lbl.Text = ps.Name;//文字内容
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;//文字居中

            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Cursor = Cursors.Hand;
            pic.Location = new Point(133, 3);
            pic.Name = "pic" + _name++;
            pic.Size = new Size(20, 20);
            pic.TabIndex = 1;
            pic.TabStop = false;
            pic.BackColor = ps.TheColor;//颜色
            //单击事件
            pic.Click += (a, b) =>
                {
                    ColorDialog cd = new ColorDialog();
                    var normalColor = 14474390;
                    var choseColor = 16763080;
                    // The third custom slot packs the current colour as R + G*256 + B*65536, the
                    // blue-green-red integer layout ColorDialog uses; pure red (255,0,0) gives
                    // 255.
                    cd.CustomColors = new int[] { normalColor, choseColor, ps.TheColor.R + ps.TheColor.G * 256 + ps.TheColor.B * 256 * 256 };
                    cd.Color = ps.TheColor;//当前颜色
                    if (cd.ShowDialog() == DialogResult.OK)
                    {
                        var newColor = cd.Color;

                        // ColorChange may adjust the picked colour, and the adjusted value is what
                        // gets stored, shown and reported.
                        if (ps.ColorChange != null)
                            newColor = ps.ColorChange(cd.Color);

                        // Updating the captured ps means a later click seeds the dialog with this
                        // latest colour.
                        ps.TheColor = newColor;
                        pic.BackColor = newColor;//设置显示颜色

                        ps.ColorSetBack(newColor);//颜色切换到全局设置
                    }
                };
            this.Controls.Add(panel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Palette));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(156, 580);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Palette";
            this.Text = "Palette";
            this.ResumeLayout(false);
        }
    }
}
