/*
 * Builds a PDF file as one StringBuilder, with binary stream data stored one char per byte, and
 * records object offsets in _xref so a cross-reference table can be written at the end. The
 * constructor writes the header and reserves object 1 for a font that FontCreate(int) or
 * Font1Create later fills in. Image, font and other object writers append objects whose numbers
 * come from _xref.Count. TrailerCreate runs last: for each page in _contentsBmp it writes
 * contents, layer (OCG) objects, Illustrator private data, resources and the page, then the Pages
 * tree, Catalog, Info, xref table and trailer. ClearAiData moves the layer text collected for the
 * current page into _lyDataList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// PDF操作類
    /// </summary>
    internal partial class PdfCreate
    {
        /// <summary>
        /// Converts millimetres to PDF points: 72 points per inch divided by 25.4 mm per inch,
        /// about 2.8346, so a 210 mm width becomes about 595.3 points.
        /// </summary>
        public float Ratio = 72F / 25.4F;
        /// <summary>
        /// 輸出PDF使用的字體倍率
        /// </summary>
        private Single _fontZoom = 1.0f;
        /// <summary>
        /// Supplies the font file bytes, ToUnicode data and CID font text for the Font1Create
        /// chain; the constructor loads its character data with ReadCharFile before any of these
        /// are used.
        /// </summary>
        Belvotra.PackMage.CommonPdf.PdfFont pdfFont = new Belvotra.PackMage.CommonPdf.PdfFont();
        /// <summary>
        /// 檔頭數據字符串
        /// </summary>
        private StringBuilder _doc;
        /// <summary>
        /// 聲明圖層
        /// </summary>
        List<int> _OCGs;
        /// <summary>
        /// 聲明字體
        /// </summary>
        private Int32 _idxFC = -1;
        /// <summary>
        /// 'MC0 BDC
        /// </summary>
        private Int32 _idxMC = 0;
        /// <summary>
        /// 路徑
        /// </summary>
        private String _filePath;
        /// <summary>
        /// 每個物件的索引那信息
        /// </summary>
        private List<Int32> _xref;
        /// <summary>
        /// PDF文檔字符串
        /// </summary>
        private List<char[]> _contentsBmp;
        /// <summary>
        /// 每一頁關聯的XObj物件索引號集
        /// </summary>
        private Dictionary<Int32, List<String>> _xObjList;
        /// <summary>
        /// 每一頁關聯的字體物件索引號集
        /// </summary>
        private Dictionary<Int32, List<String>> _fontList;
        /// <summary>
        /// 每一頁關聯的折線
        /// </summary>
        private Dictionary<Int32, LyData> _lyDataList;
        /// <summary>
        /// 存取其他附屬PDF資料
        /// </summary>
        private List<KeyValuePair<Int32, byte[]>> _accessories = new List<KeyValuePair<int, byte[]>>();
        /// <summary>
        /// AI標籤字典Key為_VenusAccessories名稱，Value為該附屬PDF在所有附屬內容檔之中的順序編號+界次
        /// </summary>
        private List<KeyValuePair<string, Int32>> _accIdx = new List<KeyValuePair<string, int>>();
        /// <summary>
        /// 頁面寬高
        /// </summary>
        private Single _width;
        /// <summary>
        /// Both values are in PDF points, because the constructor multiplies the millimetre
        /// arguments by Ratio; PageCreate writes them as the MediaBox.
        /// </summary>
        private Single _height;
        /// <summary>
        /// 圖片用的字符串
        /// </summary>
        private StringBuilder _tempLine;

        /// <summary>
        /// One buffer per drawing layer of the current page; ClearAiData copies their text into a
        /// LyData for that page and then empties them.
        /// </summary>
        private StringBuilder _lySolid;
        private StringBuilder _lyDash;
        private StringBuilder _lyA;
        private StringBuilder _lyB;
        private StringBuilder _lyC;
        private StringBuilder _lySign;
        private StringBuilder _lyBleed;
        private StringBuilder _lyAlignment;
        /// <summary>
        /// When false, TrailerCreate writes the Illustrator private data objects for each page and
        /// links them through /PieceInfo; when true it writes none of them.
        /// </summary>
        private bool _hasText;
        /// <summary>
        /// Public default colours whose names match the Solid, Dash, A, B, C and Sign layer
        /// buffers; callers can replace them.
        /// </summary>
        public Color ColorSolid = Color.Blue;
        public Color ColorDash = Color.Red;
        public Color ColorA = Color.Gray;
        public Color ColorB = Color.Orange;
        public Color ColorC = Color.OrangeRed;
        public Color ColorSign = Color.LimeGreen;
        /// <summary>
        /// Set by XObjectCreate to the compressed RGB bytes, followed by the alpha bytes when they
        /// are kept; _imgDataLength holds the byte count before compression. ClearAiData resets it
        /// to null.
        /// </summary>
        private byte[] _imgData;
        private Int32 _imgDataLength;
        private Dictionary<Int32, AiImg> _usedAiImg;
        /// <summary>
        /// Layer key/value pairs for the current page; ClearAiData copies them into
        /// LyData.DicLyColor, and Acrobat4OCProperties turns each key of the first stored page into
        /// an OCG named "Ly" plus the key.
        /// </summary>
        private Dictionary<string, string> _dicColorLayer;
        private Dictionary<string, Color> _dicColor;
        private PointF _oep = PointF.Empty;
        private Single _oepX = 999999;
        private Single _oepY = 999999;
        /// <summary>
        /// 方法建構器
        /// </summary>
        public PdfCreate(String filePath, Single w, Single h)
        {
            _idxFC = -1;
            _idxMC = 0;
            _width = w * Ratio;
            _height = h * Ratio;
            _doc = new StringBuilder();
            _filePath = filePath;
            _contentsBmp = new List<char[]>();
            _xObjList = new Dictionary<Int32, List<String>>();
            _fontList = new Dictionary<Int32, List<String>>();
            _OCGs = new List<int>();
            _tempLine = new StringBuilder();
            _lySolid = new StringBuilder();
            _lyDash = new StringBuilder();
            _lyA = new StringBuilder();
            _lyB = new StringBuilder();
            _lyC = new StringBuilder();
            _lySign = new StringBuilder();
            _lyBleed = new StringBuilder();
            _lyAlignment = new StringBuilder();
            _hasText = false;
            _lyImg = new List<byte[]>();
            _lyDataList = new Dictionary<Int32, LyData>();
            _usedAiImg = new Dictionary<int, AiImg>();
            _dicColorLayer = new Dictionary<string, string>();
            _dicColor = new Dictionary<string, Color>();
            _xref = new List<int>();
            // The header must come first, because every offset in _xref is read from _doc.Length
            // and so counts from the start of the file.
            HeaderCreate();
            // _xref[k] holds the file offset of object k+1, and its last entry is the offset where
            // the next object will start. This first entry stands for object 1 and stays 0, which
            // is written as a free entry, until a font is written into that slot.
            _xref.Add(0);
            pdfFont.ReadCharFile(); 
            // _idxFC was just set to -1, so this block always runs. It reserves object number 1
            // for the font and pushes the header length as the start of object 2, so object 1 has
            // no bytes until FontCreate(int) or Font1Create patches slot 0.
            if (_idxFC == -1)
            {
                _idxFC = _xref.Count;
                _xref.Add(_doc.Length);
            }
        }

        /// <summary>
        /// 寫入PDF檔頭
        /// </summary>
        private void HeaderCreate()
        {
            _doc.Append("%PDF-1.5\n%???ò\n\0\0\0\0");
        }

        /// <summary>
        /// Catalog物件與每一頁的檔索引
        /// </summary>
        private void CatalogCreate(Int32 idx)
        {
            // Written as object number _xref.Count, which TrailerCreate records as CatalogIdx; idx
            // is the Pages object number.
            _doc.Append(_xref.Count);
            _doc.Append(" 0 obj\n<<\n/Type /Catalog\n");
            // After Acrobat4OCProperties, _OCGs holds at least LyImg and LyAlignment, so both
            // lists built below have content.
            if (_OCGs.Count > 0)
            {
                StringBuilder strOCGs = new StringBuilder();
                // ON lists every OCG, so all layers start visible.
                for (int i = 0;  i< _OCGs.Count; i++)
            strOCGs.AppendFormat("{0} 0 R ", _OCGs[i]);
            strOCGs.Remove(strOCGs.Length - 1, 1);

                StringBuilder strOrder = new StringBuilder();
                // Order runs from the last OCG down to index 1. It leaves out _OCGs[0] (LyImg) and
                // reverses the rest: with OCGs 5, 8, 11 this gives ON [5 0 R 8 0 R 11 0 R] and
                // Order [11 0 R 8 0 R].
                for (int i = _OCGs.Count - 1; i > 0; i--)
                    strOrder.AppendFormat("{0} 0 R ", _OCGs[i]);
                strOrder.Remove(strOrder.Length - 1, 1);
                _doc.AppendFormat("/OCProperties<</D<</ON[{0}]/Order[{1}]/RBGroups[]>>/OCGs[{0}]>>\n", strOCGs, strOrder);
            }
            _doc.Append("/Pages ");
            _doc.Append(idx);
            _doc.Append(" 0 R\n>>\nendobj\n");
            // This trailing entry is the start of the Info object that follows.
            _xref.Add(_doc.Length);
        }
        /// <summary>
        /// 物件與每一頁的檔索引
        /// </summary>
        private void PagesCreate(List<Int32> idx)
        {
            // The caller writes the object number first; this method adds only the rest. Page
            // references are joined with spaces, and the last space is removed before the closing
            // bracket.
            _doc.Append(" 0 obj\n<<\n/Type /Pages\n/Kids [");
            for (Int32 i = 0; i < idx.Count; i++)
            {
                _doc.Append(idx[i]);
                _doc.Append(" 0 R ");
            }
            _doc.Remove(_doc.Length - 1, 1);
            _doc.Append("]\n/Count ");
            _doc.Append(idx.Count);
            _doc.Append("\n>>\nendobj\n");
        }

        /// <summary>
        /// 寫入頁座標資訊
        /// </summary>
        private void PageCreate(Int32 ParentIdx, Int32 ContentsIdx, Int32 ResourcesIdx, Int32 AiIdx)
        {
            // The caller appends the object number just before this call. ParentIdx is the Pages
            // object; ContentsIdx and ResourcesIdx are the objects TrailerCreate wrote for this
            // page.
            _doc.Append(" 0 obj\n<<\n/Type /Page\n/Parent ");
            _doc.Append(ParentIdx);
            _doc.Append(" 0 R\n");
            _doc.Append("/MediaBox [0 0 ");
            _doc.Append(_width);
            _doc.Append(" ");
            _doc.Append(_height);
            _doc.Append("]\n");
            _doc.Append("/Contents ");
            _doc.Append(ContentsIdx);
            _doc.Append(" 0 R\n");
            _doc.Append("/Resources ");
            _doc.Append(ResourcesIdx);
            _doc.Append(" 0 R\n");
            // /PieceInfo is written when there is Illustrator data (AiIdx of 0 or more) or any
            // accessory entry. Each _accIdx pair becomes /Name << /Private n 0 R >>, where the
            // value is an object number.
            if (AiIdx >= 0 || _accIdx.Count > 0)
            {
                _doc.Append("/PieceInfo\n");
                _doc.Append("<<");
                if (AiIdx >= 0)
                    _doc.AppendFormat("/Illustrator {0} 0 R\n", AiIdx);
                foreach (KeyValuePair<string, Int32> s in _accIdx)
                    _doc.AppendFormat("/{0}\n<</Private {1} 0 R\n>>\n", s.Key, s.Value);
                _doc.Append(">>\n");
            }
            _doc.Append(">>\nendobj\n");
        }

        /// <summary>
        /// 寫入物件編號以及資料流
        /// </summary>
        private void ContentsCreate(Int32 i)
        {
            // The content chars are written unchanged under /FlateDecode, so _contentsBmp[i] must
            // already be compressed, one char per byte. /Length is its char count, and no line
            // break comes before endstream.
            _doc.Append(" 0 obj\n<<\n/Filter /FlateDecode\n/Length ");
            _doc.Append(_contentsBmp[i].Length);
            _doc.Append("\n>>\nstream\n");
            _doc.Append(_contentsBmp[i]);
            _doc.Append("endstream\nendobj\n");
        }
        /// <summary>
        /// 通用化的字符串格式片段
        /// </summary>
        private String PdfTypeFormat(String name, Int32 idx)
        {
            // Builds one resource dictionary entry; for example, PdfTypeFormat("F1", 7) returns
            // /F1 7 0 R followed by a newline.
            StringBuilder str = new StringBuilder("/");
            str.Append(name);
            str.Append(" ");
            str.Append(idx);
            str.Append(" 0 R\n");
            return str.ToString();
        }
        /// <summary>
        /// 寫入資源表信息
        /// </summary>
        private void ResourcesCreate(ProcSetType t, List<String> xObjList, List<String> fontList)
        {
            // The caller writes the object number first. Each list entry is a ready-made reference
            // line and is copied unchanged; the list passed as null for a case is never read.
            _doc.Append(" 0 obj\n<<\n/ProcSet [/PDF");
            switch (t)
            {
                case ProcSetType.ImageCAndText:
                    _doc.Append("/ImageC/Text]\n/Font<<\n");
                    for (Int32 i = 0; i < fontList.Count; i++)
                        _doc.Append(fontList[i]);
                    _doc.Append(">>\n/XObject<<\n");
                    for (Int32 i = 0; i < xObjList.Count; i++)
                        _doc.Append(xObjList[i]);
                    break;
                case ProcSetType.ImageC:
                    _doc.Append("/ImageC]\n/XObject<<\n");
                    for (Int32 i = 0; i < xObjList.Count; i++)
                        _doc.Append(xObjList[i]);
                    break;
                case ProcSetType.Text:
                    _doc.Append("/Text]\n/Font<<\n");
                    for (Int32 i = 0; i < fontList.Count; i++)
                        _doc.Append(fontList[i]);
                    break;
                default:
                    break;
            }
            // Closes whichever of /Font or /XObject was opened last.
            _doc.Append(">>\n");
            StringBuilder Str = new StringBuilder();
            // Maps the marked-content names MC0, MC1 and so on to OCGs by position, so MC0 always
            // names _OCGs[0].
            for (int i =0;i < _OCGs.Count; i++)
            {
                Str.AppendFormat("/MC{0} {1} 0 R", i, _OCGs[i]);
            }
            _doc.AppendFormat("/Properties<<{0}>>\n", Str);
            _doc.Append(">>\nendobj\n");
        }

        /// <summary>
        /// 寫入位圖資訊
        /// </summary>
        private void XObjectCreate(Bitmap tbmp)
        {
            // DrawBmp fills wi, hi, SMask and data, and the code reads them after it returns.
            Int32 wi = 0;
            Int32 hi = 0;
            byte[] SMask = new byte[0];
            byte[] data = new byte[0];
            Action<Bitmap> DrawBmp=(bmp) =>
            {
                wi = bmp.Width;
                hi = bmp.Height;          
                SMask = new byte[wi * hi];            
                data = new byte[wi * hi * 3];
                // Copies the locked pixels into pixdata. Rows are Stride bytes apart and may carry
                // padding, so every index below uses m * strip rather than m * wi.
                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, wi, hi), ImageLockMode.ReadOnly, bmp.PixelFormat);
                IntPtr ptr = bmpData.Scan0;
                int strip = bmpData.Stride;
                Int32 totalByte = strip * hi;
                byte[] pixdata = new byte[totalByte];
                System.Runtime.InteropServices.Marshal.Copy(ptr, pixdata, 0, totalByte);
                bmp.UnlockBits(bmpData);
                // Any other pixel format leaves data and SMask all zero.
                switch (bmp.PixelFormat)
                {
                    // GDI+ stores 32bpp ARGB pixels as B, G, R, A in memory. Byte 3 goes to the
                    // alpha mask, and bytes 2, 1, 0 are written out as R, G, B.
                    case PixelFormat.Format32bppArgb:
                        {
                            for (int m = 0, n1 = 0, n2 = 0, pixel = 0; m < hi; m++)
                            {
                                for (int x = 0; x < wi; x++)
                                {
                                    pixel = x * 4;
                                    SMask[n1++] = pixdata[m * strip + pixel+3];
                                    data[n2++] = pixdata[m * strip + pixel + 2];
                                    data[n2++] = pixdata[m * strip + pixel + 1];
                                    data[n2++] = pixdata[m * strip + pixel];
                                }
                            }
                        }
                        break;

                    // 24bpp pixels are B, G, R with no alpha, so every mask byte is set to 255
                    // (opaque). For a width of 3, a row holds 9 pixel bytes but Stride is 12, and
                    // the three padding bytes are skipped.
                    case PixelFormat.Format24bppRgb:
                        {
                            for (int m = 0, n1 = 0, n2 = 0, pixel = 0; m < hi; m++)
                            {
                                for (int x = 0; x < wi; x++)
                                {
                                    pixel = x * 3;
                                    SMask[n1++] = 255;
                                    data[n2++] = pixdata[m * strip + pixel + 2];
                                    data[n2++] = pixdata[m * strip + pixel + 1];
                                    data[n2++] = pixdata[m * strip + pixel];
                                }
                            }
                        }
                        break;
                }
                pixdata = null;
            };
            DrawBmp(tbmp);
            List<byte> bmpBytes = new List<byte>();
            bmpBytes.AddRange(data);
            // Only the first pixel's alpha is tested. When it is 255, the mask bytes are left out
            // of _imgData, even if later pixels are transparent.
            if (SMask[0] != 255) //避免設定全部資料為255過濾
                bmpBytes.AddRange(SMask);
            _imgDataLength = bmpBytes.Count;
            _imgData = Compress(bmpBytes.ToArray());
            SMask = Compress(SMask);
            data = Compress(data);
            // Convert.ToChar on a byte keeps its value 0–255, so each char stands for one byte and
            // /Length equals the char count.
            char[] data2 = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
                data2[i] = Convert.ToChar(data[i]);
            char[] SMask2 = new char[SMask.Length];  
            for (int i = 0; i < SMask.Length; i++)
                SMask2[i] = Convert.ToChar(SMask[i]);
            SMask = null;
            data = null; //釋放記憶體            
            // The image object takes number _xref.Count and points /SMask at _xref.Count + 1, the
            // mask object written right after it; the two must stay in this order.
            _doc.Append(_xref.Count);
            _doc.Append(" 0 obj\n<<\n/BitsPerComponent 8/ColorSpace/DeviceRGB/DecodeParms<</BitsPerComponent 4/Colors 3/Columns ");
            _doc.Append(wi);
            _doc.Append(">>/Filter/FlateDecode/Height ");
            _doc.Append(hi);
            _doc.Append("/Intent/Perceptual/Length ");
            _doc.Append(data2.Length);
            _doc.Append("/Name/X/SMask ");
            _doc.Append(_xref.Count + 1);
            _doc.Append(" 0 R/Subtype/Image/Type/XObject/Width ");
            _doc.Append(wi);
            _doc.Append("\n>>\nstream\n");
            _doc.Append(data2);
            // The newline after the stream data is not counted in /Length.
            _doc.Append("\nendstream\nendobj\n");
            _xref.Add(_doc.Length);
            data2 = null;

            // The mask object has the number the image's /SMask refers to and holds one gray byte
            // per pixel, from 0 (transparent) to 255 (opaque).
            _doc.Append(_xref.Count);
            _doc.Append(" 0 obj\n<<\n/BitsPerComponent 8/ColorSpace/DeviceGray/DecodeParms<</BitsPerComponent 4/Colors 1/Columns ");
            _doc.Append(wi);
            _doc.Append(">>/Filter/FlateDecode/Height ");
            _doc.Append(hi);
            _doc.Append("/Intent/Perceptual/Length ");
            _doc.Append(SMask2.Length);
            _doc.Append("/Name/X/Subtype/Image/Type/XObject/Width ");
            _doc.Append(wi);
            _doc.Append("\n>>\nstream\n");
            _doc.Append(SMask2);
            _doc.Append("\nendstream\nendobj\n");
            _xref.Add(_doc.Length);

            SMask2 = null;
        }

        /// <summary>
        /// 創建 FontDescriptor 信息 用的子函數
        /// 將此函數視為 半個FontCreate 函數
        /// </summary>
        /// <returns></returns>
        private Int32 FontDescriptorCreate()
        {
            // Writes a fixed Arial descriptor at the next free number and returns that number, so
            // the font object can point to it.
            Int32 idx = _xref.Count;
            _doc.Append(idx);
            _doc.Append(" 0 obj\n<<\n/Type /FontDescriptor\n/FontName /Arial\n/Flags 32\n/FontBBox [-665 -325 2000 1006]\n/Ascent 0\n/CapHeight 666\n/Descent 0\n/ItalicAngle 0\n/StemV 50\n>>\nendobj\n");
            _xref.Add(_doc.Length);
            return idx;
        }
        /// <summary>
        /// 寫入字型資訊
        /// </summary>
        private void FontCreate(Int32 idx)
        {
            // Writes the descriptor first, at the end of the file. It then drops the trailing
            // entry the descriptor added, stores the font's start offset in the reserved slot idx
            // - 1, and writes the font; the Add afterwards restores a trailing entry. With idx 1,
            // _xref[0] changes from 0 to the font offset, so object 1 is no longer listed as free.
            Int32 FontDescriptor = FontDescriptorCreate();
            _xref.RemoveAt(_xref.Count - 1);
            _xref[idx - 1] = _doc.Length;
            _doc.Append(idx);
            // /Widths has 256 entries, one for each character code from 0 to 255, in thousandths
            // of the text size.
            _doc.Append(" 0 obj\n<<\n/Type /Font\n/Subtype /TrueType\n/Name /F0\n/BaseFont /Arial\n/FirstChar 0\n/LastChar 255\n/Widths [\n 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750\n 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750\n 277 277 354 556 556 889 666 190 333 333 389 583 277 333 277 277\n 556 556 556 556 556 556 556 556 556 556 277 277 583 583 583 556\n 1015 666 666 722 722 666 610 777 722 277 500 666 556 833 722 777\n 666 777 722 666 610 722 666 943 666 666 610 277 277 277 469 556\n 333 556 556 500 556 556 277 556 556 222 222 500 222 833 556 556\n 556 556 333 500 277 556 500 722 500 500 500 333 259 333 583 350\n 556 350 222 556 333 1000 556 556 333 1000 666 333 1000 350 610 350\n 350 222 222 333 333 350 556 1000 333 1000 500 333 943 350 500 666\n 277 333 556 556 556 556 259 556 333 736 370 556 583 333 736 552\n 399 548 333 333 333 576 537 277 333 333 365 556 833 833 833 610\n 666 666 666 666 666 666 1000 722 666 666 666 666 277 277 277 277\n 722 722 777 777 777 777 777 583 777 722 722 722 722 666 666 610\n 556 556 556 556 556 556 889 500 556 556 556 556 277 277 277 277\n 556 556 556 556 556 556 556 548 610 556 556 556 556 500 556 500\n]\n/Encoding /WinAnsiEncoding\n/FontDescriptor ");
            _doc.Append(FontDescriptor);
            _doc.Append(" 0 R\n>>\nendobj\n");
            _xref.Add(_doc.Length);
        }

        /// <summary>
        /// 創建一種位圖匹配的新字型
        /// </summary>
        /// <returns></returns>
        private Int32 FontCreate()
        {
            // Writes the same font text as FontCreate(int), but as a new object after its
            // descriptor, and returns the font's object number.
            Int32 FontDescriptor = FontDescriptorCreate();
            Int32 idx = _xref.Count;
            _doc.Append(idx);
            _doc.Append(" 0 obj\n<<\n/Type /Font\n/Subtype /TrueType\n/Name /F0\n/BaseFont /Arial\n/FirstChar 0\n/LastChar 255\n/Widths [\n 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750\n 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750 750\n 277 277 354 556 556 889 666 190 333 333 389 583 277 333 277 277\n 556 556 556 556 556 556 556 556 556 556 277 277 583 583 583 556\n 1015 666 666 722 722 666 610 777 722 277 500 666 556 833 722 777\n 666 777 722 666 610 722 666 943 666 666 610 277 277 277 469 556\n 333 556 556 500 556 556 277 556 556 222 222 500 222 833 556 556\n 556 556 333 500 277 556 500 722 500 500 500 333 259 333 583 350\n 556 350 222 556 333 1000 556 556 333 1000 666 333 1000 350 610 350\n 350 222 222 333 333 350 556 1000 333 1000 500 333 943 350 500 666\n 277 333 556 556 556 556 259 556 333 736 370 556 583 333 736 552\n 399 548 333 333 333 576 537 277 333 333 365 556 833 833 833 610\n 666 666 666 666 666 666 1000 722 666 666 666 666 277 277 277 277\n 722 722 777 777 777 777 777 583 777 722 722 722 722 666 666 610\n 556 556 556 556 556 556 889 500 556 556 556 556 277 277 277 277\n 556 556 556 556 556 556 556 548 610 556 556 556 556 500 556 500\n]\n/Encoding /WinAnsiEncoding\n/FontDescriptor ");
            _doc.Append(FontDescriptor);
            _doc.Append(" 0 R\n>>\nendobj\n");
            _xref.Add(_doc.Length);
            return idx;
        }
        /// <summary>
        /// 創建 content中使用Ф字符 的CID字體格式
        /// </summary>
        /// <param name="name"></param>
        /// <param name="idx"></param>
        /// <returns>字體引用</returns>
        private bool Font1Create(String name, Int32 idx)
        {
            // Writes the ToUnicode object, then the CIDFontType2 chain, then fills the reserved
            // object idx with the base font text that pdfFont builds from those two numbers. A
            // return of 0 marks failure, because object 0 is never a real object. On failure the
            // method returns false and idx stays unfilled, though any objects already appended
            // remain.
            Int32 ToUniode = ToUnicodeCreate1();
            if (ToUniode == 0)
                return false; //中途退出
            Int32 CIDFontType2 = CIDFontType2Create();
            if (CIDFontType2 == 0)
                return false; //中途退出
            // Uses the same slot patch as FontCreate(int): the trailing entry is removed, the
            // offset is stored at idx - 1, and a trailing entry is added back afterwards.
            _xref.RemoveAt(_xref.Count - 1);
            _xref[idx - 1] = _doc.Length;
            _doc.Append(idx); //obj
            _doc.Append(pdfFont.GetFontBaseType(CIDFontType2, ToUniode));
            _xref.Add(_doc.Length);
            return true;
        }
        /// <summary>
        /// 創建 content中使用Ф字符 Step1解壓Ф的CID字體格式
        /// </summary>
        /// <returns></returns>
        private Int32 CIDFontType2Create()
        {
            Int32 idx;
            // The font file and its descriptor are written before this object so their numbers are
            // known; the CID font object takes the next number.
            Int32 FontDescriptor = Font1DescriptorCreate();
            if (FontDescriptor == 0)
                return 0; //中途退出
            idx = _xref.Count;
            _doc.Append(idx);
            _doc.Append(pdfFont.GetCIDFontType2(FontDescriptor));
            _xref.Add(_doc.Length);
            return idx;
        }
        /// <summary>
        /// 創建 content中使用Ф字符 Step2Ф字符字庫 並將ttf檔數據Ф字符轉clonligong數據封裝Fast1(Fast)
        /// </summary>
        /// <returns></returns>
        private Int32 Font1DescriptorCreate()
        {
            Int32 idx;
            // The font file object is written first, and its number is passed into the descriptor
            // text.
            Int32 FontFile2 = FontFile2Create1();
            idx = _xref.Count;
            _doc.Append(idx);
            _doc.Append(pdfFont.GetFontDescriptor(FontFile2));
            _xref.Add(_doc.Length);
            return idx;
        }
        /// <summary>
        /// 創建 content中使用Ф字符 Step3Ф字符 並轉換ID對應關係
        /// </summary>
        /// <returns></returns>
        private Int32 FontFile2Create1()
        {
            Int32 idx = _xref.Count;
            // A null from pdfFont means there is no font data; the method returns 0 and writes
            // nothing.
            byte[] FontFile2 = pdfFont.FontFile2();
            if (FontFile2 == null)
                return 0;
            // /Length is the compressed byte count and /Length1 the uncompressed font size. The
            // bytes are written one char each, with no line break before endstream.
            byte[] compressedCode = Compress(FontFile2);
            char[] code = new char[compressedCode.Length];
            for (int i = 0; i < compressedCode.Length; i++)
            {
                code[i] = Convert.ToChar(compressedCode[i]);
            }
            _doc.Append(idx);
            _doc.Append(" 0 obj\r\n<<\r\n/Filter /FlateDecode\r\n/Length ");
            _doc.Append(compressedCode.Length);
            _doc.Append("\r\n/Length1 ");
            _doc.Append(FontFile2.Length);
            _doc.Append("\r\n>>\r\nstream");
            _doc.Append("\n");
            _doc.Append(code);
            _doc.Append("endstream\r\nendobj\r\n");
            _xref.Add(_doc.Length);
            return idx;
        }

        /// <summary>
        /// 創建 content中使用Ф字符 Step2-3 轉換ID對應關係
        /// </summary>
        /// <returns></returns>
        private Int32 ToUnicodeCreate1()
        {
            Int32 idx = _xref.Count;
            // The chars are written unchanged under /FlateDecode, so they must already be
            // compressed, one char per byte. A null result means no data, and the method returns 0
            // without writing.
            char[] ToUnicodeReturn = pdfFont.GetToUnicode();
            if (ToUnicodeReturn == null)
                return 0;
            _doc.Append(idx);
            _doc.Append(" 0 obj\r\n<<\r\n/Filter /FlateDecode\r\n/Length ");
            _doc.Append(ToUnicodeReturn.Length);
            _doc.Append("\r\n>>\r\nstream");
            _doc.Append("\n");
            _doc.Append(ToUnicodeReturn);
            _doc.Append("endstream\r\nendobj\r\n");
            _xref.Add(_doc.Length);

            return idx;
        }

        /// <summary>
        /// info物件
        /// </summary>
        private void InfoCreate()
        {
            _doc.Append(_xref.Count);
            _doc.Append(" 0 obj\n<<\n/Creator (Sample Box Works - www.boxworks.example)");
            _doc.Append("\n/CreationDate (D:");
            // Local time without a time zone, in the form D:YYYYMMDDHHmmss; the "0#" format pads
            // one-digit values, so 5 becomes 05.
            DateTime dt = DateTime.Now;
            _doc.Append(dt.Year.ToString());
            _doc.Append(dt.Month.ToString("0#"));
            _doc.Append(dt.Day.ToString("0#"));
            _doc.Append(dt.Hour.ToString("0#"));
            _doc.Append(dt.Minute.ToString("0#"));
            _doc.Append(dt.Second.ToString("0#"));
            _doc.Append(")");
            _doc.Append("\n>>\nendobj\n");
            _xref.Add(_doc.Length);
        }

        /// <summary>
        /// 將xram物件的索引號以及檔索引碼寫入
        /// </summary>
        private void TrailerCreate()
        {
            // Pages takes the current free number but is written last. Until then, each object
            // here takes number _xref.Count + 1, with its start offset added just before it, which
            // leaves _xref one slot short; the Insert after the loop fills slot PagesIdx - 1 and
            // lines the numbers up again. For example, with _xref.Count at 10, Pages is 10, and
            // the first contents object is 11 and starts at the trailing offset _xref[9], which
            // moves to _xref[10] after the Insert.
            Int32 PagesIdx = _xref.Count;
            List<Int32> PageIdxs = new List<Int32>();
            Int32 ContentsIdx = 0;
            Int32 ResourcesIdx = 0;
            Int32 AiPdfPrivateDataIdx = 0;
            Int32 AiIdx = -1;
            for (int i = 0; i < _contentsBmp.Count; i++)
            {
                // Page 0 starts at the trailing offset already in _xref; each later page first
                // adds its own start offset.
                if (i != 0) _xref.Add(_doc.Length);
                ContentsIdx = _xref.Count + 1;
                _doc.Append(ContentsIdx);
                ContentsCreate(i);

                // Called once per page and not cleared in this method, so _OCGs grows with each
                // page and each Resources /Properties lists the layers of all pages written so
                // far.
                Acrobat4OCProperties();
                if (!_hasText)
                {
                    // The second argument is true when page i has no image XObjects. AiPdfCreate
                    // writes the returned map into the private data object, the Illustrator object
                    // points to that object, and AiIdx becomes the page's /Illustrator entry.
                    Dictionary<int, Int32> nameObj = AiPdfPrivateDataCreate(i, !_xObjList.ContainsKey(i) || _xObjList[i].Count <= 0);
                    _xref.Add(_doc.Length);
                    AiPdfPrivateDataIdx = _xref.Count + 1;
                    _doc.Append(AiPdfPrivateDataIdx);
                    AiPdfCreate(nameObj);
                    _xref.Add(_doc.Length);
                    AiIdx = _xref.Count + 1;
                    _doc.Append(AiIdx);
                    AiCreate(AiPdfPrivateDataIdx);
                }
                _xref.Add(_doc.Length);

                ResourcesIdx = _xref.Count + 1;
                _doc.Append(ResourcesIdx);
                // If a page has neither images nor fonts, the object is written with an empty
                // font dictionary so it is still complete.
                if (_xObjList.ContainsKey(i) && _fontList.ContainsKey(i) && _xObjList[i].Count > 0 && _fontList[i].Count > 0)
                    ResourcesCreate(ProcSetType.ImageCAndText, _xObjList[i], _fontList[i]);
                else if (_xObjList.ContainsKey(i) && _xObjList[i].Count > 0)
                    ResourcesCreate(ProcSetType.ImageC, _xObjList[i], null);
                else if (_fontList.ContainsKey(i) && _fontList[i].Count > 0)
                    ResourcesCreate(ProcSetType.Text, null, _fontList[i]);
                else
                    ResourcesCreate(ProcSetType.Text, null, new List<String>());

                _xref.Add(_doc.Length);
                PageIdxs.Add(_xref.Count + 1);
                _doc.Append(_xref.Count + 1);
                PageCreate(PagesIdx, ContentsIdx, ResourcesIdx, AiIdx);
            }
            // Puts the Pages start offset into the slot kept for PagesIdx, which shifts the page
            // objects' entries into place.
            _xref.Insert(PagesIdx - 1, _doc.Length);
            _doc.Append(PagesIdx);
            PagesCreate(PageIdxs);
            _xref.Add(_doc.Length);

            // Catalog and Info return to the plain numbering: each takes number _xref.Count, and
            // its trailing offset is added after it is written.
            Int32 CatalogIdx = _xref.Count;
            CatalogCreate(PagesIdx);
            Int32 InfoIdx = _xref.Count;
            InfoCreate();
            // The entry count includes object 0. The final _xref entry is the offset of this table
            // itself; it is used for startxref and not listed as an object.
            _doc.Append("xref\r\n0 ");
            _doc.Append(_xref.Count);
            _doc.Append("\r\n0000000000 65535 f\r\n");
            for (int k = 0; k < _xref.Count - 1; k++)
            {
                // A zero offset, such as a reserved slot that was never filled, is written as a
                // free entry.
                if (_xref[k] == 0)
                    _doc.Append("0000000000 00000 f\r\n");
                else
                {
                    // Pads each offset to ten digits; for example, 1234 becomes 0000001234.
                    for (int n = 0; n < 10 - _xref[k].ToString().Length; n++)
                        _doc.Append("0");
                    _doc.Append(_xref[k]);
                    _doc.Append(" 00000 n\r\n");
                }
            }
            _doc.Append("trailer\r\n<<\n/Size ");
            _doc.Append(_xref.Count);
            _doc.Append("\n/Info ");
            _doc.Append(InfoIdx);
            _doc.Append(" 0 R\n/Root ");
            _doc.Append(CatalogIdx);
            _doc.Append(" 0 R\n>>\r\n");
            _doc.Append("startxref\r\n");
            // Offsets count chars of _doc, so they match file bytes only when each char is written
            // as one byte.
            _doc.Append(_xref[_xref.Count - 1]);
            _doc.Append("\r\n%%EOF\n");
        }

        /// <summary>
        /// Writes three objects per layer: an /Intent array, a /Usage dictionary and the OCG that
        /// points to both, and adds each OCG number to _OCGs. The layers are LyImg first, then
        /// either one layer per DicLyColor key of the first stored page or the fixed C, B, A, Dash,
        /// Solid, Bleed and Sign set, and LyAlignment last. This order sets the MC numbers used in
        /// ResourcesCreate.
        /// </summary>
        private void Acrobat4OCProperties()
        {
            // Uses the same numbering as the rest of TrailerCreate's loop: add the start offset,
            // then take _xref.Count + 1.
            Func<Int32> addIntent = () =>
            {
                _xref.Add(_doc.Length);
                Int32 intentIdx = _xref.Count + 1;
                _doc.Append(intentIdx);
                _doc.Append(" 0 obj\n[/View/Design]\nendobj\n");
                return intentIdx;
            };
            Func<Int32> addUsage = () =>
            {
                _xref.Add(_doc.Length);
                Int32 usageIdx = _xref.Count + 1;
                _doc.Append(usageIdx);
                _doc.Append(" 0 obj\n<<\n/CreatorInfo<<\n/Creator(Ixvelin CAD)\n/Subtype/Artwork\n>>\n>>\nendobj\n");
                return usageIdx;
            };
            Action<string> addLy = (lyName) =>
            {
                Int32 intentIdx = addIntent();
                Int32 usageIdx = addUsage();
                _xref.Add(_doc.Length);
                Int32 lyIdx = _xref.Count + 1;
                _OCGs.Add(lyIdx);
                _doc.Append(lyIdx);
                _doc.Append(" 0 obj\n<<\n/Intent ");
                _doc.Append(intentIdx);
                _doc.Append(" 0 R\n/Name(");
                _doc.Append(lyName);
                _doc.Append(")\n/Type/OCG\n/Usage ");
                _doc.Append(usageIdx);
                _doc.Append(" 0 R\n>>\nendobj\n");
            };
            addLy("LyImg");
            // Reads the entry FirstOrDefault returns, so _lyDataList must hold at least one page;
            // that page's layer set is used for every page.
            var lyData = _lyDataList.FirstOrDefault();
            if (lyData.Value.DicLyColor.Count > 0)
            {
                foreach (KeyValuePair<string, string> keyValue in lyData.Value.DicLyColor)
                    addLy("Ly" + keyValue.Key);
            }
            else
            {
                addLy("LyC");
                addLy("LyB");
                addLy("LyA");
                addLy("LyDash");
                addLy("LySolid");
                addLy("LyBleed");
                addLy("LySign");
            }
            addLy("LyAlignment");
        }

        /// <summary>
        /// Stores the current page's layer text under the last page index, then resets the buffers
        /// for the next page.
        /// </summary>
        private void ClearAiData()
        {
            int curPage = _contentsBmp.Count()-1;
            // Saves only when a page exists and that page has no LyData yet; otherwise the buffers
            // are cleared without being saved.
            if (curPage >= 0 && !_lyDataList.ContainsKey(curPage))
            {
                // ToString takes snapshots of the builders and ToDictionary copies the
                // dictionaries, because all of them are cleared below. _lyImg is handed over as is
                // and then replaced with a new list rather than cleared, so the stored page keeps
                // its images.
                _lyDataList.Add(curPage, new LyData
                {
                    LySolid = _lySolid.ToString(),
                    LyDash = _lyDash.ToString(),
                    LyA = _lyA.ToString(),
                    LyB = _lyB.ToString(),
                    LyC = _lyC.ToString(),
                    LySign = _lySign.ToString(),
                    LyBleed = _lyBleed.ToString(),
                    LyAlignment = _lyAlignment.ToString(),
                    LyImg = _lyImg,
                    DicLyColor = _dicColorLayer.ToDictionary(x => x.Key, y => y.Value),
                    DicColor = _dicColor.ToDictionary(x => x.Key, y => y.Value),
                });
            }
            _OCGs.Clear();
            _tempLine.Clear();
            _lySolid.Clear();
            _lyDash.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            _lySign.Clear();
            _lyBleed.Clear();
            _lyAlignment.Clear();
            _dicColorLayer.Clear();
            _dicColor.Clear();
            _imgData = null;
            _lyImg = new List<byte[]>();
        }

        /// <summary>
        /// The caller writes the number; this object only points /Private at the private data
        /// object idx.
        /// </summary>
        private void AiCreate(int idx)
        {
            _doc.Append(" 0 obj\n<<\n/Private ");
            _doc.Append(idx);
            _doc.Append(" 0 R\n>>\nendobj\n");
        }

        /// <summary>
        /// 創建 PdfPrivateData 物件
        /// </summary>
        /// <param name="nameObj">Artboards編號:關聯物件編號</param>
        private void AiPdfCreate(Dictionary<int, Int32> nameObj)
        {
            // The caller writes the number. Each nameObj pair becomes /AIPDFPrivateData followed
            // by the key, pointing at the value's object, and /NumBlock is the number of pairs.
            _doc.Append(" 0 obj\n<<\n");
            foreach (KeyValuePair<Int32, Int32> s in nameObj)
            {
                _doc.Append("/AIPDFPrivateData");
                _doc.Append(s.Key);
                _doc.Append(" ");
                _doc.Append(s.Value);
                _doc.Append(" 0 R\n");
            }
            _doc.Append("/ContainerVersion 9\n/CreatorVersion 14\n/NumBlock ");
            _doc.Append(nameObj.Count);
            _doc.Append("\n/RoundtripVersion 14\n>>\nendobj\n");
        }
    }

}
