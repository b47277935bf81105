using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// The layer texts of one finished PDF page, kept by PdfCreate.ClearAiData and written into
    /// the page's Illustrator private data (one layer per line kind, or per colour).
    /// </summary>
    internal class LyData
    {
        public string LySolid;
        public string LyDash;
        public string LyA;
        public string LyB;
        public string LyC;
        public string LySign;
        public string LyBleed;
        public string LyAlignment;
        public List<byte[]> LyImg;
        /// <summary>Colour layer name by colour key.</summary>
        public Dictionary<string, string> DicLyColor;
        public Dictionary<string, Color> DicColor;
    }

    /// <summary>
    /// A box picture already embedded as an image XObject: its pixel size and its compressed
    /// colour (and alpha) data, reused for the image layer of every copy of the box.
    /// </summary>
    internal class AiImg
    {
        public int Width;
        public int Height;
        public byte[] ImgData;
        public int ImgDataLength;
    }

    /// <summary>
    /// A picture placed on a PDF page: its XObject name, the bitmap, and its place and size in
    /// millimetres.
    /// </summary>
    public struct BmpStruct
    {
        public string name;
        public Bitmap Bmp;
        public PointF Pt;
        public float DisplayWidth;
        public float DisplayHeight;
    }

    /// <summary>
    /// One entry of a quotation sheet: its label and value, its type ("Image" for a picture key,
    /// "Array" for a list of sub-entries in BArray, empty for text) and a note.
    /// </summary>
    public class BaoJia
    {
        public string BLable;
        public string BValue;
        public string BType;
        public string BNote;
        public List<BaoJia> BArray = new List<BaoJia>();
    }
}
