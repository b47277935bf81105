/*
 * Builds the object cross-reference map in _dicXref and reads font dictionaries from an open PDF
 * stream _rf. FillXref finds the last xref offset near the end of the file and hands it to
 * ReadXref. ReadXref chooses the text-table or stream parser, then follows each trailer's Prev
 * link to older sections. Entries read first are kept, so newer sections take precedence over the
 * older sections reached through Prev. ReadFont and ReadAiStream4Test rely on ObjAnalyze and on
 * _dicXref offsets already being filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Belvotra.PackMage.PdfReference.Code;
using System.Drawing.Imaging;

//读取原理：
//* xref段有两种：1是XrefTable便是文字版，2是XrefStream，是压缩版。
//* trailer中的Prev指向上一个xref段的位置。
namespace Belvotra.PackMage.PdfReference.Read
{
    /// <summary>
    /// PDF读取器
    /// </summary>
    public partial class PdfReader
    {
        /// <summary>
        /// 已读取过的xref段位置
        /// </summary>
        private readonly HashSet<int> _readXrefPositions = new HashSet<int>();

        /// <summary>
        /// Collects BaseFont, Encoding, a character map from the ToUnicode stream and the embedded
        /// FontFile2 bytes reached through DescendantFonts and FontDescriptor.
        /// </summary>
        private PdfFont ReadFont(string data)
        {
            var go = ObjAnalyze(data, true, true);
            var re = new PdfFont();
            re.ToUnicode = new Dictionary<int, char>();
            if (go.ContainsKey("BaseFont")) re.BaseFont = go["BaseFont"];
            if (go.ContainsKey("Encoding")) re.Encoding = go["Encoding"];
            if (go.ContainsKey("ToUnicode"))
            {
                Dictionary<string, dynamic> iToUnicode = ObjAnalyze(go["ToUnicode"]);
                if (iToUnicode.ContainsKey("Stream"))
                {
                    string strStream = iToUnicode["Stream"];
                    string[] strPsc = strStream.Split(new string[] { "beginbfrange" }, StringSplitOptions.RemoveEmptyEntries);
                    // Index 0 holds the text before the first beginbfrange, so parsing starts at
                    // 1; a stream with no beginbfrange adds no mappings.
                    for (int inx = 1; inx < strPsc.Length; inx++)
                    {
                        string[] sss = strPsc[inx].Substring(0, strPsc[inx].IndexOf("endbfrange")).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in sss)
                        {
                            // For a line such as <0003> <0003> <0020>, kk is
                            // {"0003","0003","0020"}, so code 3 maps to char 0x20; only the start
                            // code of each range is mapped, and a repeated code makes Add throw.
                            string[] kk = s.Split(new char[] { '<', '>', ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                            re.ToUnicode.Add(Convert.ToInt32(kk[0], 16), (char)Convert.ToInt32(kk[2], 16));
                        }
                        //beginbfrange <FFFA> <FFFC> <FFFF> endbfrange
                    }
                }
            }
            if (go.ContainsKey("DescendantFonts"))
            {
                Dictionary<string, dynamic> iDescendantFonts = ObjAnalyze(go["DescendantFonts"]);
                if (iDescendantFonts.ContainsKey("FontDescriptor"))
                {
                    iDescendantFonts = ObjAnalyze(iDescendantFonts["FontDescriptor"]);
                    if (iDescendantFonts.ContainsKey("FontFile2"))
                    {
                        // seeStream is false only for the font file, so the stream is taken as
                        // returned for FontFile2.
                        iDescendantFonts = ObjAnalyze(iDescendantFonts["FontFile2"], seeStream: false);
                        if (iDescendantFonts.ContainsKey("Stream"))
                            re.FontFile2 = iDescendantFonts["Stream"];
                    }
                }
            }
            return re;
        }

        private void ReadAiStream4Test(long ps)
        {
            var go = ObjAnalyze(ps, true, true);
            if (!go.ContainsKey("Private"))
                throw new Exception("No Private!");
            string tempIndex = go["Private"];

            // The Private value is an indirect reference; its first token is the object number
            // looked up in _dicXref.
            go = ObjAnalyze(_dicXref[int.Parse(NextKeyword(tempIndex, false))].Ps, true, true);
            if (!go.ContainsKey("NumBlock"))
                throw new Exception("No NumBlock!");
            int numBlock = int.Parse(NextKeyword(go["NumBlock"]));
            string key = "";
            Dictionary<string, dynamic> reDic = new Dictionary<string, dynamic>();
            var output = new List<byte>();
            // Joins the AIPDFPrivateData1..NumBlock streams in order, stopping at the first
            // missing key and skipping blocks without a Stream.
            for (int inx = 1; ; inx++)
            {
                if (inx > numBlock) break;
                key = "AIPDFPrivateData" + inx.ToString();
                if (!go.ContainsKey(key)) break;
                tempIndex = go[key];
                reDic = ObjAnalyze(_dicXref[int.Parse(NextKeyword(tempIndex, false))].Ps, true, false);
                if (!reDic.ContainsKey("Stream")) continue;
                output.AddRange(reDic["Stream"]);
            }

            /////////只能测试fi文件的
            MemoryStream ms1 = new MemoryStream(output.ToArray());
            ms1.Seek(4441, SeekOrigin.Begin);
            int length2 = 5066 * 4222 * 3;
            byte[] data = new byte[length2];
            ms1.Read(data, 0, length2);
            byte[] n = new byte[length2];
            // Reverses each three-byte group, so bytes A B C become C B A in n.
            for (int inx = 2, idx = 0; inx < length2; inx += 3)
            {
                n[idx++] = data[inx];
                n[idx++] = data[inx - 1];
                n[idx++] = data[inx - 2];
            }
            data = n;
            // The constants 5066 and 4222 are passed to ToBitmap along with the reordered buffer.
            testpic = ToBitmap(data, 5066, 4222, PixelFormat.Format24bppRgb);

            ms1.Close();
            go.Clear();
            reDic.Clear();
            output.Clear();

        }

        /// <summary>
        /// 寻找xref
        /// </summary>
        public void FillXref()
        {
            // Runs once; a filled map means the xref was already read.
            if (_dicXref.Count > 0) return;
            // Only the last 50 bytes are scanned, enough to hold the startxref value and the end
            // marker.
            _rf.Seek(_rf.Length - 50, SeekOrigin.Begin);
            int temp = 0;
            string a = "", b = "";
            var bdr = new StringBuilder();
            while (!(temp < 0))
            {
                temp = _rf.ReadByte();
                // A separator or end of stream closes the current token; a keeps the token before
                // the last one, so with a tail of startxref 12345 %%EOF, a ends as 12345.
                if (CommonClass.IsSpace(temp) || temp < 0)
                {
                    if (bdr.Length != 0)
                    {
                        a = b; b = bdr.ToString(); bdr.Clear();
                    }
                    continue;
                }
                bdr.Append((char)temp);
            }
            _readXrefPositions.Clear();
            ReadXref(int.Parse(a));
        }

        private void ReadXref(int xrefP)
        {
            // Add returns false for an offset seen before, which ends the recursion.
            if (!_readXrefPositions.Add(xrefP))
                return;
            _rf.Seek(xrefP, SeekOrigin.Begin);
            var bb = new byte[4];
            _rf.Read(bb, 0, 4);
            // The first four bytes are compared with a fixed signature: a match is parsed as a
            // text table, anything else as a cross-reference stream.
            if (IsByteEqual(bb, new byte[] { 0x78, 0x72, 0x65, 0x66 }, 4))
                XrefTable(xrefP);
            else XrefStream(xrefP);

            // If nothing was found, the whole map is rebuilt once; _hadTry stops repeated
            // rebuilds.
            if (_dicXref.Count == 0 && !_hadTry)
            {
                _hadTry = true;
                ReBuildXref();
            }
        }

        /// <summary>
        /// Reads entries by fixed columns: a 10-byte offset, a space, a 5-byte generation, a space,
        /// the type letter and two line-end bytes, 20 bytes per entry.
        /// </summary>
        private void XrefTableFixedWidth(int xrefP)
        {
            _rf.Seek(xrefP + 4, SeekOrigin.Begin);
            Action act = null;
            act = () =>
            {
                string a = NextKeyword();
                // The lambda calls itself once per subsection until the trailer keyword ends the
                // table.
                if (a == "trailer") return;

                int bb = int.Parse(a);
                int cc = int.Parse(NextKeyword());
                string dd = NextKeyword();
                byte[] fc = new byte[5];
                _rf.Read(fc, 0, 5);
                string ff = new System.Text.ASCIIEncoding().GetString(fc);
                _rf.Seek(1, SeekOrigin.Current);
                char kk = (char)_rf.ReadByte();
                _rf.Seek(2, SeekOrigin.Current);
                bb++;
                _dicXref.Add(bb, new Xref() { ID = bb, GenerationNo = ff, Ps = int.Parse(dd), ObjType = kk == 'n' ? 1 : 0 });
                bb++;
                for (int inx = 0; inx < cc - 1; inx++)
                {
                    fc = new byte[10];
                    _rf.Read(fc, 0, 10);
                    dd = new System.Text.ASCIIEncoding().GetString(fc);
                    _rf.Seek(1, SeekOrigin.Current);
                    fc = new byte[5];
                    _rf.Read(fc, 0, 5);
                    ff = new System.Text.ASCIIEncoding().GetString(fc);
                    _rf.Seek(1, SeekOrigin.Current);
                    kk = (char)_rf.ReadByte();
                    _rf.Seek(2, SeekOrigin.Current);
                    _dicXref.Add(bb, new Xref() { ID = bb, GenerationNo = ff, Ps = int.Parse(dd), ObjType = kk == 'n' ? 1 : 0 });
                    bb++;
                }
                act();
            };
            act();
        }

        /// <summary>
        /// Reads whitespace-separated tokens, so it tolerates entries whose spacing is not the
        /// fixed 20-byte layout.
        /// </summary>
        private void XrefTable(int xrefP)
        {
            _rf.Seek(xrefP + 4, SeekOrigin.Begin);
            Action act = null;
            act = () =>
            {
                string a = NextKeyword();
                if (a == "trailer")
                    return;
                // A token that is neither trailer nor a number, such as the end-of-file marker,
                // ends the subsection loop.
                try
                {
                    int.Parse(a);//遇到%%EOF的情况
                }
                catch
                {
                    return;
                }

                int bb = int.Parse(a);
                int cc = int.Parse(NextKeyword());
                for (int ee = 0; ee < cc; ee++)
                {
                    // An object already known from a newer section keeps its entry unless that
                    // entry is free (ObjType 0), in which case this older entry replaces it.
                    if (_dicXref.ContainsKey(bb))
                    {
                        if (_dicXref[bb].ObjType == 0)//搞定因空格导致的读取错误
                        {
                            _dicXref[bb] = new Xref() { ID = bb, Ps = int.Parse(NextKeyword()), GenerationNo = NextKeyword(), ObjType = NextKeyword() == "n" ? 1 : 0 };
                        }
                        else
                            _rf.Seek(20, SeekOrigin.Current);

                    }
                    else
                        _dicXref.Add(bb, new Xref() { ID = bb, Ps = int.Parse(NextKeyword()), GenerationNo = NextKeyword(), ObjType = NextKeyword() == "n" ? 1 : 0 });
                    bb++;
                }
                act();
            };
            act();
            // Backs up seven bytes, the length of "trailer", so ObjAnalyze parses from the trailer
            // keyword.
            var dic = ObjAnalyze(_rf.Position - 7, true, true);
            // Only the first trailer read, the newest one, is kept.
            if (_tempTrailer.Count == 0)
                _tempTrailer = dic;
            // Prev points to the previous xref section, which is read next.
            if (dic.ContainsKey("Prev"))
                ReadXref(int.Parse(dic["Prev"]));
        }
    }
}
