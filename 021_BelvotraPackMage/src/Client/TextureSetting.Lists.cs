using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>The pictures of the texture: one checked item per picture, its index in Tag.</summary>
    public class PicList : Form
    {
        public ListView listViewPic = new ListView() { Name = "listViewPic", Dock = DockStyle.Fill, CheckBoxes = true, View = View.LargeIcon };

        public PicList()
        {
            Name = "PicList";
            Controls.Add(listViewPic);
            // Closing the list only hides it; the texture screen keeps using it.
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }
    }

    /// <summary>The faces of the box the pictures are mapped onto.</summary>
    public class SurfaceList : Form
    {
        public ListView listViewSurface = new ListView() { Name = "listViewSurface", Dock = DockStyle.Fill, CheckBoxes = true, View = View.List };

        public SurfaceList()
        {
            Name = "SurfaceList";
            Controls.Add(listViewSurface);
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }
    }
}
