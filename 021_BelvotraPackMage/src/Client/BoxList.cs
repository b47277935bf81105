using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>The boxes in work, one picture each, shown beside the editor, layout and texture screens.</summary>
    public class BoxList : Form
    {
        public ImageList imageListBox = new ImageList() { ImageSize = new System.Drawing.Size(120, 120), ColorDepth = ColorDepth.Depth32Bit };
        public ListView listViewBox = new ListView() { Name = "listViewBox", Dock = DockStyle.Fill, View = View.LargeIcon, MultiSelect = false };

        public BoxList()
        {
            Name = "BoxList";
            listViewBox.LargeImageList = imageListBox;
            Controls.Add(listViewBox);
        }
    }

    /// <summary>The mouse tool of a drawing screen; NoChange keeps the tool as it is.</summary>
    public enum MouseMode
    {
        None,
        Zoom,
        Drag,
        SizeSelect,
        Cut,
        NoChange
    }
}
