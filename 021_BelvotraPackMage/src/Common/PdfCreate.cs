/*
 * Builds private data for one entry of _lyDataList as a run of compressed stream objects appended
 * to _doc, and returns a map from each stream's 1-based emission order to its object number. One
 * shared writer records each object's start offset in _xref before writing it, so the order of
 * calls fixes both numbering and offsets. The first stream holds a header carrying the page size,
 * Unit, colour model and layer count. The image layer helper may emit further streams mid-build,
 * and the last stream collects the remaining layer blocks and a fixed trailer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
namespace Belvotra.PackMage.Common
{
    internal partial class PdfCreate
    {
        /// <summary>
        /// 生成Ai私有数据流
        /// </summary>
        /// <param name="idxObj">图层数据索引</param>
        /// <param name="isCmyk">是否是Cmyk</param>
        /// <returns>流序号与对象编号的对照表</returns>
        private Dictionary<int, int> AiPdfPrivateDataCreate(int idxObj, bool isCmyk = true)
        {
            int idx = 1;
            Dictionary<int, int> res = new Dictionary<int, int>();
            //压缩流压入_doc
            Action<string> act = (str) =>
            {
                // The offset is taken before anything is written, so it points at the object
                // number. The object number is the new _xref count plus one: with 4 entries
                // already present, the add makes 5 and the object is numbered 6. idx only advances
                // here, so the keys in res run 1, 2, 3 in emission order.
                _xref.Add(_doc.Length);
                int len = _xref.Count + 1;
                _doc.Append(len);
                res.Add(idx++, len);
                _doc.Append(" 0 obj\n<<\n");
                _doc.Append("/Filter [/FlateDecode]\n");
                _doc.Append("/Length ");
                // /Length is the character count of the string passed in, as ByteToStr produced it
                // at each call site.
                _doc.Append(str.Length);
                _doc.Append("\n>>\nstream\n");
                _doc.Append(str);
                _doc.Append("endstream\nendobj\n");
            };
            //无图文件
            Func<byte[], byte[], List<byte>, byte[], List<byte>> genLyNoImgStr = (idxcolor, name, lines, lineColor) =>
                {
                    // Builds one layer block without emitting anything: fixed bytes, then
                    // idxcolor, name, lineColor and lines in that order between further fixed
                    // bytes. The first four fixed runs are byte-for-byte the same as in
                    // genLyImgStr, so an edit to one should be mirrored in the other.
                    List<byte> pdfG = new List<byte>();
                    pdfG.AddRange(new byte[] { 37, 65, 73, 53, 95, 66, 101, 103, 105, 110, 76, 97, 121, 101, 114, 13, 10, 49, 32, 49, 32, 49, 32, 49, 32, 48, 32, 48, 32, 49, 32 });
                    pdfG.AddRange(idxcolor);
                    pdfG.AddRange(new byte[] { 32, 48, 32, 53, 48, 32, 48, 32, 76, 98, 13, 10, 40 });
                    pdfG.AddRange(name);
                    pdfG.AddRange(new byte[] { 41, 32, 76, 110, 13, 10, 48, 32, 65, 13, 10, 48, 32, 88, 119, 13, 10, 48, 32, 82, 13, 10 });
                    pdfG.AddRange(lineColor);
                    pdfG.AddRange(new byte[] { 13, 10, 48, 32, 49, 32, 48, 32, 48, 32, 48, 32, 88, 121, 13, 10, 48, 32, 74, 32, 48, 32, 106, 32, 49, 32, 119, 32, 52, 32, 77, 32, 91, 93, 48, 32, 100, 13, 10, 48, 32, 88, 82, 13, 10 });
                    pdfG.AddRange(lines);
                    pdfG.AddRange(new byte[] { 13, 10, 76, 66, 13, 10, 37, 65, 73, 53, 95, 69, 110, 100, 76, 97, 121, 101, 114, 45, 45, 13, 10 });
                    return pdfG;
                };
            //图像+无图混合文件
            Func<byte[], byte[], List<byte[]>, byte[], List<byte>> genLyImgStr = (idxcolor, name, imgs, lineColor) =>
                {
                    List<byte> pdfG = new List<byte>();
                    pdfG.AddRange(new byte[] { 37, 65, 73, 53, 95, 66, 101, 103, 105, 110, 76, 97, 121, 101, 114, 13, 10, 49, 32, 49, 32, 49, 32, 49, 32, 48, 32, 48, 32, 49, 32 });
                    pdfG.AddRange(idxcolor);
                    pdfG.AddRange(new byte[] { 32, 48, 32, 53, 48, 32, 48, 32, 76, 98, 13, 10, 40 });
                    pdfG.AddRange(name);
                    pdfG.AddRange(new byte[] { 41, 32, 76, 110, 13, 10, 48, 32, 65, 13, 10, 48, 32, 88, 119, 13, 10, 48, 32, 82, 13, 10 });
                    pdfG.AddRange(lineColor);
                    pdfG.AddRange(new byte[] { 13, 10, 48, 32, 49, 32, 48, 32, 48, 32, 48, 32, 88, 121, 13, 10, 48, 32, 74, 32, 48, 32, 106, 32, 49, 32, 119, 32, 52, 32, 77, 32, 91, 93, 48, 32, 100, 13, 10, 48, 32, 88, 82, 13, 10 });
                    // imgs is read in triples. For each triple, the current buffer plus the first
                    // item is compressed and emitted, the third item is emitted as its own stream
                    // without Compress, and the second item starts the next buffer. With 6 items
                    // (i = 2, 5) the streams are header+imgs[0], imgs[2], imgs[1]+imgs[3] and
                    // imgs[5], and imgs[4] is returned with the closing bytes. Items past the last
                    // full triple are skipped. With fewer than 3 items nothing is emitted and the
                    // header is returned.
                    for (int i = 2; i < (imgs).Count(); i += 3)
                    {
                        pdfG.AddRange(imgs[i - 2]);
                        // These act calls run while the caller is still filling pdfCtRoot, so
                        // their streams take numbers between the header stream and the final one.
                        act(ByteToStr(Compress(pdfG.ToArray())));
                        act(ByteToStr(imgs[i]));//添加文字线条Hex
                        pdfG = new List<byte>();
                        pdfG.AddRange(imgs[i - 1]);
                    }
                    pdfG.AddRange(new byte[] { 13, 10, 76, 66, 13, 10, 37, 65, 73, 53, 95, 69, 110, 100, 76, 97, 121, 101, 114, 45, 45, 13, 10 });
                    return pdfG;
                };
            List<byte> pdfCtRoot = new List<byte>();
            // Width and height are each written twice into the header, once after each of two
            // fixed runs.
            List<byte> widthByte = StrToByte(_width.ToString());
            List<byte> heightByte = StrToByte(_height.ToString());
            pdfCtRoot.AddRange(new byte[] { 37, 33, 80, 83, 45, 65, 100, 111, 98, 101, 45, 51, 46, 48, 13, 10, 37, 37, 67, 114, 101, 97, 116, 111, 114, 58, 32, 65, 100, 111, 98, 101, 32, 73, 108, 108, 117, 115, 116, 114, 97, 116, 111, 114, 40, 82, 41, 32, 49, 52, 46, 48, 13, 10, 37, 37, 65, 73, 56, 95, 67, 114, 101, 97, 116, 111, 114, 86, 101, 114, 115, 105, 111, 110, 58, 32, 49, 52, 46, 48, 46, 48, 13, 10, 37, 37, 70, 111, 114, 58, 32, 40, 80, 97, 99, 107, 109, 97, 103, 101, 41, 32, 40, 119, 119, 119, 46, 118, 101, 110, 100, 111, 114, 46, 101, 120, 97, 109, 112, 108, 101, 41, 13, 10, 37, 37, 84, 105, 116, 108, 101, 58, 32, 40, 76, 121, 66, 97, 115, 101, 41, 13, 10, 37, 37, 67, 97, 110, 118, 97, 115, 115, 105, 122, 101, 58, 32, 49, 54, 51, 56, 51, 13, 10, 37, 37, 66, 111, 117, 110, 100, 105, 110, 103, 66, 111, 120, 58, 32, 48, 32, 48, 32 });
            pdfCtRoot.AddRange(widthByte);
            pdfCtRoot.AddRange(new byte[] { 32 });
            pdfCtRoot.AddRange(heightByte);
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 53, 95, 70, 105, 108, 101, 70, 111, 114, 109, 97, 116, 32, 49, 48, 46, 48, 13, 10, 37, 65, 73, 51, 95, 67, 111, 108, 111, 114, 85, 115, 97, 103, 101, 58, 32, 67, 111, 108, 111, 114, 13, 10, 37, 65, 73, 55, 95, 73, 109, 97, 103, 101, 83, 101, 116, 116, 105, 110, 103, 115, 58, 32, 48, 13, 10, 37, 65, 73, 51, 95, 67, 114, 111, 112, 109, 97, 114, 107, 115, 58, 32, 48, 32, 48, 32 });
            pdfCtRoot.AddRange(widthByte);
            pdfCtRoot.AddRange(new byte[] { 32 });
            pdfCtRoot.AddRange(heightByte);
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 53, 95, 82, 117, 108, 101, 114, 85, 110, 105, 116, 115, 58, 32 });
            pdfCtRoot.AddRange(new byte[] { Unit });
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 57, 95, 67, 111, 108, 111, 114, 77, 111, 100, 101, 108, 58, 32 });
            // A single byte that differs by isCmyk selects the colour model value.
            pdfCtRoot.AddRange(isCmyk ? new byte[] { 50 } : new byte[] { 49 });
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 53, 95, 78, 117, 109, 76, 97, 121, 101, 114, 115, 58, 32 });
            // This count matches the number of layer blocks written below. With colours there is
            // one image layer, one layer per DicLyColor entry and the closing layer, so 3 colours
            // give 5. Without colours, the image layer, seven fixed layers and the closing layer
            // give 9.
            int lyNum = _lyDataList[idxObj].DicLyColor.Count > 0 ? _lyDataList[idxObj].DicLyColor.Count + 2 : 9;//图层数量
            pdfCtRoot.AddRange(StrToByte(lyNum.ToString()));
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 53, 95, 79, 112, 101, 110, 86, 105, 101, 119, 76, 97, 121, 101, 114, 115, 58, 32 });
            List<byte> openViewLayer = new List<byte>();
            // One byte is written per layer, so the length of this run tracks lyNum.
            for (int i = 0; i < lyNum; i++) openViewLayer.Add(0x37);//55
            pdfCtRoot.AddRange(openViewLayer);
            pdfCtRoot.AddRange(new byte[] { 13, 10, 37, 65, 73, 57, 95, 70, 108, 97, 116, 116, 101, 110, 58, 32, 49, 13, 10, 37, 37, 69, 110, 100, 67, 111, 109, 109, 101, 110, 116, 115, 13, 10, 37, 37, 66, 101, 103, 105, 110, 80, 114, 111, 108, 111, 103, 13, 10, 37, 37, 69, 110, 100, 80, 114, 111, 108, 111, 103, 13, 10 });
            pdfCtRoot.AddRange(new byte[] { 37, 37, 66, 101, 103, 105, 110, 83, 101, 116, 117, 112, 13, 10 });
            pdfCtRoot.AddRange(DocumentData());
            pdfCtRoot.AddRange(new byte[] { 37, 37, 69, 110, 100, 83, 101, 116, 117, 112, 13, 10 });
            // The header becomes stream 1 in res. The buffer is then reset so that the layer data
            // starts fresh.
            act(ByteToStr(Compress(pdfCtRoot.ToArray())));
            pdfCtRoot = new List<byte>();
            if (_lyDataList[idxObj].DicLyColor.Count > 0)
            {
                // The image layer takes index Count+1, one above the colour layers, and an empty
                // lineColor. Its returned tail becomes the start of the final stream.
                pdfCtRoot.AddRange(genLyImgStr(StrToByte(string.Format("{0} 128 128 128", _lyDataList[idxObj].DicLyColor.Count+1)).ToArray(), new byte[] { 76, 121, 73, 109, 103 }, _lyDataList[idxObj].LyImg, new byte[] { }));
                // Colour layers count down from Count to 1 in dictionary enumeration order. Each
                // colour is looked up in DicColor by the same key, so a key that is missing there
                // throws KeyNotFoundException.
                int tempIdx = _lyDataList[idxObj].DicLyColor.Count;
                foreach (var item in _lyDataList[idxObj].DicLyColor)
                {
                    Color tempClr = _lyDataList[idxObj].DicColor[item.Key];
                    // The index and the RGB components form idxcolor, the layer is named Ly plus
                    // the key, and the line colour is the CMYK conversion of the same colour.
                    pdfCtRoot.AddRange(genLyNoImgStr(StrToByte(string.Format("{0} {1} {2} {3}", new object[] { tempIdx, tempClr.R.ToString(), tempClr.G.ToString(), tempClr.B.ToString() })).ToArray(), StrToByte("Ly" + item.Key).ToArray(), StrToByte(item.Value), AiRgb2Cmyk(tempClr)));
                    tempIdx -= 1;
                }
            }
            else
            {
                // With no colour entries, a fixed set of layers is written instead, each from its
                // own field of the layer data and its own colour property.
                pdfCtRoot.AddRange(genLyImgStr(new byte[] { 56, 32, 49, 50, 56, 32, 49, 50, 56, 32, 49, 50, 56 }, new byte[] { 76, 121, 73, 109, 103 }, _lyDataList[idxObj].LyImg, new byte[] { }));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 55, 32, 50, 53, 53, 32, 54, 57, 32, 48 }, new byte[] { 76, 121, 67 }, StrToByte(_lyDataList[idxObj].LyC), AiRgb2Cmyk(ColorC)));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 54, 32, 50, 53, 53, 32, 49, 54, 53, 32, 48 }, new byte[] { 76, 121, 66 }, StrToByte(_lyDataList[idxObj].LyB), AiRgb2Cmyk(ColorB)));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 53, 32, 49, 50, 56, 32, 49, 50, 56, 32, 49, 50, 56 }, new byte[] { 76, 121, 65 }, StrToByte(_lyDataList[idxObj].LyA), AiRgb2Cmyk(ColorA)));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 52, 32, 50, 53, 53, 32, 55, 57, 32, 55, 57 }, new byte[] { 76, 121, 68, 97, 115, 104 }, StrToByte(_lyDataList[idxObj].LyDash), AiRgb2Cmyk(ColorDash)));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 51, 32, 55, 57, 32, 55, 57, 32, 50, 53, 53 }, new byte[] { 76, 121, 83, 111, 108, 105, 100 }, StrToByte(_lyDataList[idxObj].LySolid), AiRgb2Cmyk(ColorSolid)));
                // This layer and the closing one pass a fixed byte run as lineColor instead of
                // calling AiRgb2Cmyk.
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 50, 32, 48, 32, 48, 32, 48 }, new byte[] { 76, 121, 66, 108, 101, 101, 100 }, StrToByte(_lyDataList[idxObj].LyBleed), new byte[] { 48, 46, 57, 50, 57, 55, 49, 55, 32, 48, 46, 56, 55, 57, 55, 50, 56, 32, 48, 46, 56, 57, 48, 49, 57, 54, 32, 48, 46, 55, 57, 57, 57, 56, 53, 32, 48, 32, 48, 32, 48, 32, 88, 65 }));
                pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 49, 32, 55, 57, 32, 50, 53, 53, 32, 55, 57 }, new byte[] { 76, 121, 83, 105, 103, 110 }, StrToByte(_lyDataList[idxObj].LySign), AiRgb2Cmyk(ColorSign)));
            }
            // This closing layer is written in both branches, after all other layer blocks.
            pdfCtRoot.AddRange(genLyNoImgStr(new byte[] { 48, 32, 48, 32, 48, 32, 48 }, new byte[] { 76, 121, 65, 108, 105, 103, 110, 109, 101, 110, 116 }, StrToByte(_lyDataList[idxObj].LyAlignment), new byte[] { 48, 46, 57, 50, 57, 55, 49, 55, 32, 48, 46, 56, 55, 57, 55, 50, 56, 32, 48, 46, 56, 57, 48, 49, 57, 54, 32, 48, 46, 55, 57, 57, 57, 56, 53, 32, 48, 32, 48, 32, 48, 32, 88, 65 }));
            // The fixed trailer ends the last stream, and that stream gets the final key in res.
            pdfCtRoot.AddRange(new byte[]{
37,37,80,97,103,101,84,114,97,105,108,101,114,13,10,103,115,97,118,101,32,
97,110,110,111,116,97,116,101,112,97,103,101,32,103,114,101,115,116,111,114,101,32,115,104,111,
119,112,97,103,101,13,10,37,37,84,114,97,105,108,101,114,13,10,37,37,69,79,70,13,10});
            act(ByteToStr(Compress(pdfCtRoot.ToArray())));
            return res;
        }
    

        /// <summary>
        /// The document setup section of the Illustrator private data (between %%BeginSetup and
        /// %%EndSetup). This writer sets no document-wide defaults there, so it is empty.
        /// </summary>
        private List<byte> DocumentData()
        {
            return new List<byte>();
        }
    }
}
