/*
 * Rebuilds a PDF from the objects already parsed into _dicXref, applies the edits in data, and
 * writes the result to path. The data map is keyed by object number and then by dictionary key: a
 * key whose value is 删除 is dropped, and an object that has the key 删除 is left out entirely. Each
 * kept object is parsed, its dictionary is written again one entry per line using any edited
 * values, and its stream is kept, re-encoded or replaced depending on its filters. The byte offset
 * of every object is recorded as it is written, and those offsets feed a new cross-reference
 * table. The table is followed by a trailer copied from _tempTrailer and by the table's start
 * position, and the whole buffer is written to the file at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Belvotra.PackMage.PdfReference.Read {
    public partial class PdfReader {
        public void SaveAsPdfFile(Dictionary<int, Dictionary<string, string>> data, string path) {
            // Objects are written in the enumeration order of _dicXref.Values, so their offsets
            // follow that order.
            List<Xref> values = _dicXref.Values.ToList();

            Dictionary<string, dynamic> dirs = null;
            List<byte> pdfs = new List<byte>();
            //添加PDF文件头
            pdfs.AddRange(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x35, 0x0D, 0x25, 0xE2, 0xE3, 0xCF, 0xD3, 0x0D, 0x0A });
            //记录各对象偏移位置
            Dictionary<int, int> Prolix = new Dictionary<int, int>();

            // Decides whether a value gets a leading slash as a name. Values that are empty,
            // numbers, booleans or null, or that start with an array, dictionary or string, are
            // written as they are. For example, Page becomes /Page while 12 0 R and -200 are
            // unchanged.
            Func<string, bool> test = (s) => {
                if (string.IsNullOrWhiteSpace(s)) return false;
                switch (s[0]) {
                    case '[':
                    case '<':
                    case '(':
                        return false;
                }
                return !((s[0] >= '0' && s[0] <= '9') || s[0] == '-' || s[0] == '+' || s[0] == '.' || s == "true" || s == "false" || s == "null");
            };
            foreach (Xref xref in values) {
                // A skipped object gets no offset in Prolix, so the table later gives its number
                // the fixed row used for absent numbers.
                if (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey("删除")) continue;

                // Type 1 entries are parsed from xref.Ps alone, and type 2 entries also use
                // xref.ObjIdx. Any other type is skipped, like a deleted object.
                switch (xref.ObjType) {
                    case 1:
                        dirs = ObjAnalyze(xref.Ps, false, true);
                        break;
                    case 2:
                        dirs = ObjAnalyze(xref.Ps, xref.ObjIdx);
                        break;
                    default:
                        continue;
                }

                // The offset is the buffer's length before the object header. It equals the
                // position in the file because the whole buffer is written from byte 0. For
                // example, the first object after the 16-byte header gets offset 16.
                Prolix.Add(xref.ID, pdfs.Count);
                pdfs.AddRange(StrToByte(xref.ID.ToString()));
                pdfs.AddRange(new byte[] { 0x20, 0x30, 0x20, 0x6F, 0x62, 0x6A, 0xA, 0x3C, 0x3C, 0xA });

                foreach (KeyValuePair<string, dynamic> entr in dirs) {
                    // Length and Stream are written after this loop, where Length may be
                    // recomputed for an edited stream.
                    if (entr.Key == "Length" || entr.Key == "Stream") continue;
                    if (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey(entr.Key)) {
                        if (data[xref.ID][entr.Key] == "删除") continue;
                    }

                    pdfs.Add(0x2f);
                    pdfs.AddRange(StrToByte(entr.Key.ToString()));

                    // The slash decision looks at the original value even when an edited value
                    // replaces it. For example, an original Page edited to Catalog is written as
                    // /Catalog.
                    if (test(entr.Value)) pdfs.AddRange(new byte[] { 0x20, 0x2F });
                    else pdfs.Add(0x20);

                    if (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey(entr.Key)) 
                        pdfs.AddRange(StrToByte(data[xref.ID][entr.Key]));
                    else 
                        pdfs.AddRange(StrToByte(entr.Value));

                    pdfs.Add(0x0A);
                }

                // When the object has no stream, or its stream is edited to 删除, the dictionary is
                // closed and the object ends with no stream body.
                if (!dirs.ContainsKey("Stream") || (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey("Stream") && data[xref.ID]["Stream"] == "删除")) {
                    pdfs.AddRange(new byte[] { 0x0A, 0x3E, 0x3E, 0x0A, 0x65, 0x6E, 0x64, 0x6F, 0x62, 0x6A, 0x0A });
                    continue;
                }

                // Writes the original Length and bytes of the stream: an unedited stream, or one that cannot be encoded here.
                Action keep = () => {
                    // This assumes dirs holds a Length whenever it holds a Stream. Otherwise the
                    // indexer throws.
                    pdfs.AddRange(StrToByte(dirs["Length"].ToString()));
                    pdfs.AddRange(new byte[] { 0x0A, 0x3E, 0x3E, 0x0A, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0D, 0x0A });
                    pdfs.AddRange(dirs["Stream"]);
                    pdfs.AddRange(new byte[] { 0x0D, 0x0A, 0x65, 0x6E, 0x64, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0A, 0x65, 0x6E, 0x64, 0x6F, 0x62, 0x6A, 0x0A });
                };
                //处理修改stream
                if (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey("Stream")) {
                    // The Length key is written once here, and each branch below appends only its
                    // number.
                    pdfs.AddRange(new byte[] { 0x2F, 0x4C, 0x65, 0x6E, 0x67, 0x74, 0x68, 0x20});
                    string[] strtmp = new string[] { };
                    // The filter list stays empty when Filter is absent or edited to 删除. Otherwise
                    // it holds the names between slashes in the Filter value.
                    if (data.ContainsKey(xref.ID) && data[xref.ID].ContainsKey("Filter") && data[xref.ID]["Filter"] == "删除" || !dirs.ContainsKey("Filter")){ }
                    else if (!string.IsNullOrWhiteSpace(dirs["Filter"])) strtmp = NextKeyword(dirs["Filter"], true).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    bool tdecode = string.IsNullOrWhiteSpace(dirs.ContainsKey("DecodeParms") ? dirs["DecodeParms"] : "");
                    // If DecodeParms is non-blank, or there is more than one filter, the edited
                    // text is ignored and the original bytes are kept.
                    if (!tdecode || strtmp.Length > 1) {
                        keep();
                    }
                    else if (strtmp.Length == 1 && strtmp[0] == "FlateDecode") {
                        //转换为byte
                        char[] d = data[xref.ID]["Stream"].ToCharArray();
                        byte[] bstm = new byte[d.Length];
                        for (int i = 0; i < d.Length; i++) bstm[i] = Convert.ToByte(d[i]);
                        byte[] aftercode = FlateCode(bstm);
                        // Length is the length of FlateCode's output, not the length of the edited
                        // text.
                        int ltmp = aftercode.Length;
                        pdfs.AddRange(StrToByte(ltmp.ToString()));

                        pdfs.AddRange(new byte[] { 0x0A, 0x3E, 0x3E, 0x0A, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0D, 0x0A });
                        pdfs.AddRange(aftercode);
                        pdfs.AddRange(new byte[] { 0x0D, 0x0A, 0x65, 0x6E, 0x64, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0A, 0x65, 0x6E, 0x64, 0x6F, 0x62, 0x6A, 0x0A });

                    }
                    else if (strtmp.Length == 1 && strtmp[0] == "DCTDecode") {
                        // A DCTDecode stream is never replaced by the edited text.
                        keep();
                    }
                    else if (strtmp.Length < 1) {
                        //转换为byte
                        char[] d = data[xref.ID]["Stream"].ToCharArray();
                        byte[] bstm = new byte[d.Length];
                        for (int i = 0; i < d.Length; i++) bstm[i] = Convert.ToByte(d[i]);
                        int ltmp = bstm.Length;
                        pdfs.AddRange(StrToByte(ltmp.ToString()));

                        pdfs.AddRange(new byte[] { 0x0A, 0x3E, 0x3E, 0x0A, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0D, 0x0A });
                        pdfs.AddRange(bstm);
                        pdfs.AddRange(new byte[] { 0x0D, 0x0A, 0x65, 0x6E, 0x64, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D, 0x0A, 0x65, 0x6E, 0x64, 0x6F, 0x62, 0x6A, 0x0A });
                    }
                    else {
                        keep();
                    }
                    continue;
                }
                pdfs.AddRange(new byte[] { 0x2F, 0x4C, 0x65, 0x6E, 0x67, 0x74, 0x68, 0x20});
                keep();
            }

            #region 生成新Xref交叉表
            // This offset becomes the value written after startxref at the end of the file.
            int Xrefnums = pdfs.Count;
            //获取最大序号，方便生成新的交叉表
            int maxnums = Prolix.Keys.Max() + 1;

            pdfs.AddRange(new byte[] { 0x78, 0x72, 0x65, 0x66, 0x0D, 0x0A, 0x30, 0x20 });
            pdfs.AddRange(StrToByte(maxnums.ToString()));
            pdfs.AddRange(new byte[] { 0x0D, 0x0A, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x20, 0x36, 0x35, 0x35, 0x33, 0x35, 0x20, 0x66, 0x0D, 0x0A });

            // The loop starts at 1 because row 0 is written just above.
            for (int i = 1; i < maxnums; i++) {
                if (!Prolix.ContainsKey(i)) {
                    pdfs.AddRange(new byte[] { 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x20, 0x30, 0x30, 0x30, 0x30, 0x30, 0x20, 0x66, 0x0D, 0x0A });
                    continue;
                }
                //获取个数差
                for (int j = 0; j < 10 - Prolix[i].ToString().Length; j++) pdfs.Add(0x30);
                pdfs.AddRange(StrToByte(Prolix[i].ToString()));
                pdfs.AddRange(new byte[] { 0x20, 0x30, 0x30, 0x30, 0x30, 0x30, 0x20, 0x6E, 0x0D, 0x0A });
            }

            #endregion


            pdfs.AddRange(new byte[] { 0x74, 0x72, 0x61, 0x69, 0x6C, 0x65, 0x72, 0x0D, 0x0A, 0x3C, 0x3C, 0xA });

            #region 生成trailer文件            
            foreach (KeyValuePair<string, dynamic> a in _tempTrailer) {
                // Stream-related keys and Index are left out of the rewritten trailer, and so are
                // Prev and XRefStm, which give offsets in the old file.
                if (a.Key == "Length" || a.Key == "Stream" || a.Key == "Index" || a.Key == "Prev" || a.Key == "XRefStm") continue;
                pdfs.Add(0x2f);
                pdfs.AddRange(StrToByte(a.Key.ToString()));
                if (test(a.Value)) pdfs.AddRange(new byte[] { 0x20, 0x2F });
                else pdfs.Add(0x20);
                pdfs.AddRange(StrToByte(a.Value.ToString()));
                pdfs.Add(0x0A);
            }
            pdfs.AddRange(new byte[] { 0x3E, 0x3E, 0x0D, 0x0A });

            pdfs.AddRange(new byte[] { 0x73, 0x74, 0x61, 0x72, 0x74, 0x78, 0x72, 0x65, 0x66, 0x0D, 0x0A });
            pdfs.AddRange(StrToByte(Xrefnums.ToString()));//Xref表起始位置
            pdfs.AddRange(new byte[] { 0x0D, 0x0A, 0x25, 0x25, 0x45, 0x4F, 0x46, 0x0A });
            #endregion

            // FileMode.Create replaces any existing file at path.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            fs.Write(pdfs.ToArray(), 0, pdfs.Count);
            fs.Flush();
            fs.Close();
            pdfs.Clear();
            pdfs = null;
            GC.Collect();
        }
    }
}
