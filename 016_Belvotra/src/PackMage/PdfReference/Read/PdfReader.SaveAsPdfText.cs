/*
 * Rewrites the parsed PDF as a new file and applies edits from a map keyed by object ID: objects
 * or keys marked "删除" are dropped, other keys get replacement values, and a replacement stream is
 * stored raw or Flate-compressed depending on the original Filter. The whole output is built in
 * one StringBuilder in which each char carries one byte value, so the builder's length at any
 * point is the byte offset used by the cross-reference table. Objects come from _dicXref and are
 * parsed by ObjAnalyze, and the trailer is copied from _tempTrailer. After the objects, an xref
 * table, trailer and startxref are appended, and the chars are converted back to bytes and written
 * to path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        /// <summary>
        /// 保存Pdf文件
        /// </summary>
        /// <param name="data">公共模板数据 Key:对象ID value:要替换的对象查询条件名称 为删除时表示删除对象</param>
        /// <param name="path"></param>
        public void SaveAsPdfFile0(Dictionary<int, Dictionary<string, string>> data, string path)
        {
            // Objects are written in the order of _dicXref values, but the xref table is later
            // ordered by ID regardless.
            var allxref = _dicXref.Values.ToList();
            Dictionary<string, dynamic> dic = null;
            // The header goes first so that every recorded offset counts from the start of the
            // file.
            StringBuilder sb = new StringBuilder("%PDF-1.4\n%???ò\n\0\0\0\0\r\n");
            // Maps each written object ID to the char position of its "N 0 obj" line.
            Dictionary<int, int> offset = new Dictionary<int, int>();
            // Values that are not numbers, booleans or null and do not start with '[', '<' or '('
            // get a leading slash, e.g.
            // Type with value Page is written as "/Type /Page". An empty or blank value gets no
            // slash.
            Func<string, bool> isname = c =>
            {
                if (string.IsNullOrWhiteSpace(c)) return false;
                switch (c[0])
                {
                    case '[':
                    case '<':
                    case '(':
                        return false;
                }
                if ((c[0] >= '0' && c[0] <= '9') || c[0] == '-' || c[0] == '+' || c[0] == '.' || c == "true" || c == "false" || c == "null")
                    return false;
                else
                    return true;
            };
            foreach (var item in allxref)
            {
                // An object whose edit map contains the key "删除" is left out entirely. It gets no
                // offset, so the xref table lists it as free.
                if (data.ContainsKey(item.ID))
                {
                    if (data[item.ID].ContainsKey("删除"))
                        continue;
                }
                // Types 1 and 2 are parsed by different ObjAnalyze overloads. Any other type is
                // skipped and, like a deleted object, ends up as a free xref entry.
                switch (item.ObjType)
                {
                    case 1:
                        dic = ObjAnalyze(item.Ps, false, true);
                        break;
                    case 2:
                        dic = ObjAnalyze(item.Ps, item.ObjIdx);
                        break;
                    default:
                        continue;
                }
                // The offset is recorded before anything is appended, so it points at the object
                // number.
                offset.Add(item.ID, sb.Length);

                sb.Append(item.ID);
                sb.Append(" 0 obj\n");
                sb.Append("<<\n");
                foreach (var i in dic)
                {
                    // Length and Stream are written after this loop because the length depends on
                    // which stream is emitted.
                    if (i.Key == "Length" || i.Key == "Stream") continue;

                    if (data.ContainsKey(item.ID))
                    {
                        // A key whose replacement value is "删除" is left out of the dictionary.
                        if (data[item.ID].ContainsKey(i.Key) && data[item.ID][i.Key] == "删除")
                        {
                            continue;
                        }
                    }
                    sb.Append("/");
                    sb.Append(i.Key);
                    // The slash is decided from the original value even when a replacement is
                    // written, so a replacement must be of the same kind (name or not) as the
                    // value it replaces.
                    if (isname(i.Value))
                        sb.Append(" /");
                    else
                        sb.Append(" ");
                    if (data.ContainsKey(item.ID))
                    {
                        if (data[item.ID].ContainsKey(i.Key))
                            sb.Append(data[item.ID][i.Key]);
                        else
                            sb.Append(i.Value);
                    }
                    else
                    {
                        sb.Append(i.Value);
                    }
                    sb.Append("\n");
                }

                // With no stream, or a stream marked "删除", the object is closed as a plain
                // dictionary.
                if (!dic.ContainsKey("Stream") || (data.ContainsKey(item.ID) && data[item.ID].ContainsKey("Stream") && data[item.ID]["Stream"] == "删除"))
                {
                    sb.Append("\n");
                    sb.Append(">>\n");
                    sb.Append("endobj\n");
                    continue;
                }
                if (data.ContainsKey(item.ID) && data[item.ID].ContainsKey("Stream"))
                {
                    sb.Append("/Length ");
                    string[] filters = new string[0];
                    // Filters are taken from the original Filter unless Filter is marked "删除". In
                    // that case they stay empty and the text is stored uncompressed, which matches
                    // the dictionary that dropped Filter. For example, "/FlateDecode" gives
                    // {"FlateDecode"}.
                    if (!(data.ContainsKey(item.ID) && data[item.ID].ContainsKey("Filter") && data[item.ID]["Filter"] == "删除") && dic.ContainsKey("Filter") && !string.IsNullOrWhiteSpace(dic["Filter"]))
                    {
                        filters = NextKeyword(dic["Filter"], true).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    // With DecodeParms or a chain of filters, the replacement is not encoded: the
                    // original Length and stream are kept, and continue skips the branches below.
                    if (!string.IsNullOrWhiteSpace(dic.ContainsKey("DecodeParms") ? dic["DecodeParms"] : "") || (filters.Length > 1))
                    {
                        AppendSourceStream(sb, dic);
                        continue;
                    }
                    if (filters.Length == 1 && filters[0] == "FlateDecode")
                    {
                        // The replacement text's chars are taken as byte values. Convert.ToByte
                        // throws OverflowException for any char above 255.
                        char[] streamChar = data[item.ID]["Stream"].ToCharArray();
                        byte[] streamByte = new byte[streamChar.Length];
                        for (int p = 0; p < streamChar.Length; p++)
                        {
                            streamByte[p] = Convert.ToByte(streamChar[p]);
                        }

                        // The /Length written is the compressed size, not the length of the text.
                        var flateCompressedBytes = FlateCode(streamByte);
                        var flateCompressedBytesLenth = flateCompressedBytes.Length;

                        char[] flateCompressedChars = new char[flateCompressedBytesLenth];
                        for (int p = 0; p < flateCompressedBytesLenth; p++)
                        {
                            flateCompressedChars[p] = Convert.ToChar(flateCompressedBytes[p]);
                        }
                        sb.Append(flateCompressedBytesLenth);
                        sb.Append("\n");
                        sb.Append(">>\n");
                        sb.Append("stream\n");
                        sb.Append(flateCompressedChars);
                        sb.Append("endstream\n");
                        sb.Append("endobj\n");
                    }
                    else if (filters.Length < 1)
                    {
                        // With no filter, the bytes are stored as they are, so the length equals
                        // the number of chars.
                        char[] streamChar = data[item.ID]["Stream"].ToCharArray();
                        byte[] streamByte = new byte[streamChar.Length];
                        for (int p = 0; p < streamChar.Length; p++)
                        {
                            streamByte[p] = Convert.ToByte(streamChar[p]);
                        }
                        var streamByteLenth = streamByte.Length;
                        char[] streamOut = new char[streamChar.Length];
                        for (int p = 0; p < streamByteLenth; p++)
                        {
                            streamOut[p] = Convert.ToChar(streamByte[p]);
                        }

                        sb.Append(streamByteLenth);
                        sb.Append("\n");
                        sb.Append(">>\n");
                        sb.Append("stream\n");
                        sb.Append(streamOut);
                        sb.Append("endstream\n");
                        sb.Append("endobj\n");
                    }
                    else
                    {
                        // With a single filter other than FlateDecode, the original stream is kept
                        // and the replacement is ignored.
                        AppendSourceStream(sb, dic);
                    }
                }
                else
                {
                    // An unedited stream copies the original Length value and bytes unchanged.
                    sb.Append("/Length ");
                    sb.Append(dic["Length"]);
                    sb.Append("\n");
                    sb.Append(">>\n");
                    sb.Append("stream\n");

                    // Each byte becomes a char with the same code, so the final conversion
                    // restores it exactly and one char still counts as one byte.
                    byte[] bi = (byte[])dic["Stream"];
                    char[] c = new char[bi.Length];
                    for (int p = 0; p < bi.Length; p++)
                    {
                        c[p] = Convert.ToChar(bi[p]);
                    }
                    sb.Append(c);
                    sb.Append("endstream\n");
                    sb.Append("endobj\n");
                }
            }
            // Position of "xref", written after startxref.
            var baserxref = sb.Length;
            // The table covers IDs 0 through the highest written ID. Max throws
            // InvalidOperationException if no object was written.
            var count = offset.Keys.Max() + 1;
            sb.Append("xref\r\n");
            sb.Append("0 ");
            sb.Append(count);
            sb.Append("\r\n");
            // Entry 0 is the head of the free list and has generation 65535.
            sb.Append("0000000000 65535 f \r\n");
            int index = 1;
            while (index < count)
            {
                // IDs that were not written (deleted, skipped types or gaps in numbering) become
                // free entries.
                if (!offset.ContainsKey(index))
                {
                    sb.Append("0000000000 00000 f \r\n");
                }
                else
                {
                    // Left-pads the offset to ten digits. For example, 1234 gets six zeros and
                    // becomes "0000001234".
                    for (int k = 0; k < 10 - (offset[index]).ToString().Length; k++)
                        sb.Append("0");
                    sb.Append(offset[index]);
                    // The generation is always 00000, which matches the " 0 obj" headers written
                    // above.
                    sb.Append(" 00000 n \r\n");
                }
                index++;
            }
            sb.Append("trailer\r\n");
            sb.Append("<<\n");
            var temp = _tempTrailer;
            foreach (var item in temp)
            {
                // Length, Stream and Index are not copied from the parsed trailer.
                if (item.Key == "Length" || item.Key == "Stream" || item.Key == "Index")
                    continue;
                sb.Append("/");
                sb.Append(item.Key);
                if (isname(item.Value))
                    sb.Append(" /");
                else
                    sb.Append(" ");
                sb.Append(item.Value);
                sb.Append("\n");
            }
            sb.Append(">>\r\n");
            sb.Append("startxref\r\n");
            // startxref points back to the "xref" keyword through the offset saved before the
            // table.
            sb.Append(baserxref);
            sb.Append("\r\n%%EOF\n");

            // Every char must be in 0–255, because Convert.ToByte throws on anything higher.
            char[] charsFinal = sb.ToString().ToCharArray();
            byte[] bytesFinal = new byte[charsFinal.Length];
            for (int k = 0; k < charsFinal.Length; k++)
            {
                bytesFinal[k] = Convert.ToByte(charsFinal[k]);
            }

            // FileMode.Create overwrites an existing file at path.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            fs.Write(bytesFinal, 0, bytesFinal.Length);
            fs.Flush();
            fs.Close();
            sb.Clear();
            GC.Collect();
        }

        // Writes the original Length value and stream bytes after "/Length " and closes the object.
        private static void AppendSourceStream(StringBuilder sb, Dictionary<string, dynamic> dic)
        {
            // Called right after "/Length " has been appended, so this value completes that entry.
            sb.Append(dic["Length"]);
            sb.Append("\n");
            sb.Append(">>\n");
            sb.Append("stream\n");
            // Bytes are mapped one-to-one to chars so that they survive the final char-to-byte
            // conversion unchanged.
            byte[] bi = (byte[])dic["Stream"];
            char[] c = new char[bi.Length];
            for (int p = 0; p < bi.Length; p++)
            {
                c[p] = Convert.ToChar(bi[p]);
            }
            sb.Append(c);
            sb.Append("endstream\n");
            sb.Append("endobj\n");
        }

    }
}
