/*
 * Fills _dicXref, the map from object number to file position that ObjAnalyze uses to resolve
 * references. XrefStream reads a cross-reference stream, merges its entries and follows its Prev
 * link through ReadXref. ReBuildXref instead scans the whole file for "0 obj" markers to recreate
 * entries, then searches trailers for one with Root. Both leave the last parsed dictionary in
 * _tempTrailer.
 */
using System;
using System.IO;
using System.Text;

namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        /// <summary>
        /// 讀取 Xref Stream 物件（1.5版）
        /// </summary>
        /// <param name="xrefP"></param>
        void XrefStream(int xrefP)
        {
            _xrefStreamPs.Add(xrefP);
            _tempTrailer = ObjAnalyze(xrefP);
            if (_tempTrailer.ContainsKey("Stream")) _rf.Seek(xrefP + 7, SeekOrigin.Begin);
            FindKeyword(Encoding.ASCII.GetBytes("stream"));
            int id = 0, listLen = 0;
            Xref x;
            if (_tempTrailer.ContainsKey("Index"))
            {
                // Without an Index key, listLen stays 0 and no entries are read.
                var ar = NextKeyword((dynamic)_tempTrailer["Index"], true).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                id = int.Parse(ar[0]);
                listLen = int.Parse(ar[1]);
            }
            for (var i = 0; i < listLen; i++)
            {
                x = new Xref { ID = id };
                x.ObjType = int.Parse(NextKeyword());
                // Type 1 entries carry a hexadecimal file position and a generation. Other types
                // carry a hexadecimal containing-object number and index.
                if (x.ObjType == 1)
                {
                    x.Ps = Convert.ToInt32(NextKeyword(), 16);
                    x.GenerationNo = NextKeyword();
                }
                else
                {
                    x.ObjID = Convert.ToInt32(NextKeyword(), 16);
                    x.ObjIdx = Convert.ToInt32(NextKeyword(), 16);
                }
                // An entry already present is replaced only when its type is 0, so entries read
                // earlier take precedence.
                if (_dicXref.ContainsKey(id))
                {
                    if (_dicXref[id].ObjType == 0) _dicXref[id] = x;
                }
                else _dicXref.Add(id, x);
                id++;
            }
            if (_tempTrailer.ContainsKey("Prev"))
            {
                int prev = int.Parse((dynamic)_tempTrailer["Prev"]);
                // Prev is followed only when that position is not in _xrefStreamPs, which stops a
                // cycle of Prev links.
                if (!_xrefStreamPs.Contains(prev)) ReadXref(prev);
            }
        }

        /// <summary>
        /// 重新組合物件結構（替代 cross-reference）
        /// </summary>
        void ReBuildXref()
        {
            _rf.Seek(0, SeekOrigin.Begin);
            long oidx = 0;
            while (true)
            {
                string i = "0";
                var p = FindStrBeforeKeyword(Encoding.ASCII.GetBytes("0 obj"), out i);
                int id;
                // Scanning ends once the text before the match does not parse as an integer.
                if (!int.TryParse(i, out id)) break;
                // Only "0 obj" markers match, and a repeated object number overwrites the earlier
                // entry. Ps adds oidx, the stream position left by the previous match, which is 0
                // on the first pass.
                _dicXref[id] = new Xref() { ID = id, Ps = p + oidx, GenerationNo = "00000", ObjType = 1 };
                oidx = _rf.Position;
            }
            _rf.Seek(0, SeekOrigin.Begin);
            Action act2 = null;
            act2 = () =>
            {
                int p = FindKeyword(Encoding.ASCII.GetBytes("trailer"));
                _tempTrailer = ObjAnalyze(p);
                // Each call resumes where the last search stopped, so trailers are tried in file
                // order until one contains Root.
                if (!_tempTrailer.ContainsKey("Root")) act2();
            };
            act2();
        }
    }
}
