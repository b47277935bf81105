/*
 * Writes a box definition into one sectioned file and reads chosen sections back from a file
 * stream or a byte array. CreateFile turns an NBox into text blocks and passes each through
 * PubSecurity.ToBsae64. It also renders a PNG preview, then writes a pointer header, the preview,
 * the box number, box name, main parameters, the remaining body text and an encoded copy of the
 * box number. GetDetail reverses this: it decodes the header, then finds an entry of the form
 * index{offset[,length]} for each requested IndexCode and slices that section out.
 * BuildHeaderDetail and GetHeaderKeys start out null and must be assigned before CreateFile or a
 * new-format read, and IsNew must match the layout of the file being read.
 */
using System;
using System.IO;
using System.Text;
using Belvotra.PackMage.Common;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using Belvotra.PackMage.DynamicLogic;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 构建盒型文件
    /// </summary>
    public class BuildFormatFile
    {
        /// <summary>
        /// Receives the box number and the lengths of the Bmp, BoxNo, BoxName and main-parameter
        /// sections, in that order, and returns the header text written at the start of the file.
        /// </summary>
        public static Func<string, long[], string> BuildHeaderDetail = null;
        /// <summary>
        /// Given the decoded trailing 8 characters and the leading 8 characters of a new-format
        /// file, returns the header length at index 0 and the extra offset at index 1.
        /// </summary>
        public static Func<string, string, int[]> GetHeaderKeys = null;
        /// <summary>
        /// Selects the header layout GetDetail expects; true means the header length comes from
        /// GetHeaderKeys and the data ends with an 8-byte trailer that open-ended sections must
        /// exclude.
        /// </summary>
        public static bool IsNew = true;
        /// <summary>
        /// The numeric value of each member is the key looked up in the decoded header, e.g. Bmp is
        /// 1.
        /// </summary>
        public enum IndexCode { Remain, Bmp, BoxNo, BoxName, BoxMainParams }
        /// <summary>
        /// Width of the leading length field and of the trailing encoded box number.
        /// </summary>
        public const int OccupyCodeLength = 8;

        /// <summary>
        /// 获取盒型详情
        /// </summary>
        /// <param name="search">所要读取块的列表</param>
        /// <param name="fs">文件流指针</param>
        /// <returns>所获块由索引与值结合的字典</returns>
        public static Dictionary<IndexCode, byte[]> GetDetail(List<IndexCode> search, FileStream fs)
        {
            //获取头部预装
            int ExtraLength = 0;
            int HeaderLength = 0;
            string Header = "";
            // Old format: the first 8 characters, decoded by PubSecurity.NumDesc, give the header
            // length directly, and the extra offset stays 0. Reading starts at the stream's
            // current position, so the stream is expected to be at offset 0.
            if (!IsNew)
            {
                byte[] headerBit = new byte[OccupyCodeLength];
                fs.Read(headerBit, 0, OccupyCodeLength); string buildheader = Encoding.Default.GetString(headerBit);
                HeaderLength = Convert.ToInt32(PubSecurity.NumDesc(buildheader));
                CheckRange(OccupyCodeLength, HeaderLength, fs.Length);

                byte[] HeaderDetailBit = new byte[HeaderLength];
                // Seeking zero bytes from the current position leaves the stream just after the
                // length field, where the header begins.
                fs.Seek(0, SeekOrigin.Current);
                fs.Read(HeaderDetailBit, 0, HeaderLength);
                Header = Encoding.Default.GetString(HeaderDetailBit);
                Header = PubSecurity.FromBsae64(Header);
            }
            else
            {
                //获取头部详情
                byte[] headerBit = new byte[OccupyCodeLength];
                // New format: the leading 8 characters are combined with the last 8 characters of
                // the file to obtain the header length and the extra offset.
                fs.Read(headerBit, 0, OccupyCodeLength)
                    ; string buildheader = Encoding.Default.GetString(headerBit);
                //获头部预装参数
                byte[] HeaderEXBit = new byte[OccupyCodeLength];
                fs.Seek(fs.Length - OccupyCodeLength, SeekOrigin.Begin);
                fs.Read(HeaderEXBit, 0, OccupyCodeLength);
                string exhdrkeys = Encoding.Default.GetString(HeaderEXBit);
                // The trailer was written by BoxNoDesc in encrypt mode, so decrypting restores the
                // text after its '=' padding marker.
                exhdrkeys = BoxNoDesc(exhdrkeys, DESType.Decrypt);
                int[] keys = GetHeaderKeys(exhdrkeys, buildheader);
                HeaderLength = keys[0];
                ExtraLength = keys[1];
                // Validating before allocating makes a corrupt length raise InvalidDataException
                // instead of allocating an oversized buffer or reading past the end.
                CheckRange(OccupyCodeLength, HeaderLength, fs.Length);
                byte[] HeaderDetailBit = new byte[HeaderLength];
                //读取头部详情
                fs.Seek(OccupyCodeLength, SeekOrigin.Begin);
                fs.Read(HeaderDetailBit, 0, HeaderLength);
                Header = Encoding.Default.GetString(HeaderDetailBit);
                Header = PubSecurity.FromBsae64(Header);
            }

            //根据Search要求获取Byte详情
            Dictionary<IndexCode, byte[]> detail = new Dictionary<IndexCode, byte[]>();
            //Format
            string exp = "";
            // Section offsets in the header are relative to the end of the header block.
            int StartPoint = OccupyCodeLength + HeaderLength;
            foreach (IndexCode idx in search)
            {
                // Matches idx{offset} or idx{offset,length} with signed integers; the negative
                // lookbehind keeps index 1 from matching inside 11{...}. In the header
                // 0{40}1{0,2050}, index 1 captures offset 0 and length 2050.
                exp = string.Format("(?<=(?<!\\d){0}\\{{)(\\-?\\d+)(?:\\,(\\-?\\d+))?(?=\\}})", (int)idx);
                Regex r = new Regex(exp, RegexOptions.IgnoreCase);
                Match m = r.Match(Header);
                //范围
                if (m.Success && m.Groups.Count == 3)
                {
                    // Groups.Count is always 3 for this pattern, so indexes missing from the
                    // header are simply absent from the result. The extra offset moves the start
                    // back and lengthens explicit sections by the same amount. Example:
                    // HeaderLength 40, ExtraLength 0 and entry 2{100,12} give ReadStart 8+40+100 =
                    // 148 and ReadLength 12.
                    int ReadStart = StartPoint + Convert.ToInt32(m.Groups[1].Value) - ExtraLength;
                    // Without an explicit length the section runs to the end of the data, less the
                    // 8-byte trailer in the new format; this is how the last-written body text is
                    // read.
                    int ReadLength = (int)fs.Length - ReadStart;
                    //长度
                    if (m.Groups[2].Value != "")
                        ReadLength = Convert.ToInt32(m.Groups[2].Value) + ExtraLength;
                    else if (IsNew)
                        ReadLength -= 8;
                    // Negative offsets or lengths, or spans past the end, throw
                    // InvalidDataException.
                    CheckRange(ReadStart, ReadLength, fs.Length);
                    byte[] resultBit = new byte[ReadLength];
                    fs.Seek(ReadStart, SeekOrigin.Begin);
                    fs.Read(resultBit, 0, ReadLength);
                    // Add throws ArgumentException if search lists the same index twice.
                    detail.Add(idx, resultBit);
                }
            }
            return detail;
        }

        /// <summary>
        /// Same parsing as the stream overload, applied to a file already held in memory; positions
        /// are absolute array indexes, so no seeking is needed.
        /// </summary>
        public static Dictionary<IndexCode, byte[]> GetDetail(List<IndexCode> search, byte[] buffer)
        {
            // Copies length bytes from origin, starting at offsetRead, into target starting at its
            // first element.
            Action<byte[], byte[], int, int> AddAry = (target, origin, offsetRead, length) =>
                {
                    for (int i = 0; i < length; i++)
                        target[i] = origin[offsetRead + i];
                };

            //获取头部预装
            int ExtraLength = 0;
            int HeaderLength = 0;
            string Header = "";
            if (!IsNew)
            {
                byte[] headerBit = new byte[OccupyCodeLength];
                AddAry(headerBit, buffer, 0, OccupyCodeLength);
                string buildheader = Encoding.Default.GetString(headerBit);
                HeaderLength = Convert.ToInt32(PubSecurity.NumDesc(buildheader));
                CheckRange(OccupyCodeLength, HeaderLength, buffer.Length);

                byte[] HeaderDetailBit = new byte[HeaderLength];
                AddAry(HeaderDetailBit, buffer, OccupyCodeLength, HeaderLength);
                Header = Encoding.Default.GetString(HeaderDetailBit);
                Header = PubSecurity.FromBsae64(Header);
            }
            else
            {
                //获取头部详情
                byte[] headerBit = new byte[OccupyCodeLength];
                AddAry(headerBit, buffer, 0, OccupyCodeLength);
                string buildheader = Encoding.Default.GetString(headerBit);

                //获头部预装参数
                byte[] HeaderEXBit = new byte[OccupyCodeLength];
                // Here the trailer is the last 8 bytes of the buffer.
                AddAry(HeaderEXBit, buffer, (buffer.Length - OccupyCodeLength), OccupyCodeLength);
                string exhdrkeys = Encoding.Default.GetString(HeaderEXBit);
                exhdrkeys = BoxNoDesc(exhdrkeys, DESType.Decrypt);
                int[] keys = GetHeaderKeys(exhdrkeys, buildheader);
                HeaderLength = keys[0];
                ExtraLength = keys[1];
                CheckRange(OccupyCodeLength, HeaderLength, buffer.Length);

                byte[] HeaderDetailBit = new byte[HeaderLength];
                //读取头部详情
                AddAry(HeaderDetailBit, buffer, OccupyCodeLength, HeaderLength);

                Header = Encoding.Default.GetString(HeaderDetailBit);
                Header = PubSecurity.FromBsae64(Header);
            }

            //根据Search要求获取Byte详情
            Dictionary<IndexCode, byte[]> detail = new Dictionary<IndexCode, byte[]>();
            //Format
            string exp = "";
            int StartPoint = OccupyCodeLength + HeaderLength;
            foreach (IndexCode idx in search)
            {
                exp = string.Format("(?<=(?<!\\d){0}\\{{)(\\-?\\d+)(?:\\,(\\-?\\d+))?(?=\\}})", (int)idx);
                Regex r = new Regex(exp, RegexOptions.IgnoreCase);
                Match m = r.Match(Header);
                //范围
                if (m.Success && m.Groups.Count == 3)
                {
                    int ReadStart = StartPoint + Convert.ToInt32(m.Groups[1].Value) - ExtraLength;
                    int ReadLength = buffer.Length - ReadStart;
                    //长度
                    if (m.Groups[2].Value != "")
                        ReadLength = Convert.ToInt32(m.Groups[2].Value) + ExtraLength;
                    else if (IsNew)
                        ReadLength -= 8;
                    CheckRange(ReadStart, ReadLength, buffer.Length);
                    byte[] resultBit = new byte[ReadLength];
                    AddAry(resultBit, buffer, ReadStart, ReadLength);
                    detail.Add(idx, resultBit);
                }
            }
            return detail;
        }


        /// <summary>
        /// 获取需要查询的代码
        /// </summary>
        /// <param name="exceptIdx">不查询的项</param>
        /// <returns>结果列表</returns>
        public static List<IndexCode> GetExceptQuery(IndexCode exceptIdx)
        {
            // Wraps the single index in a list.
            return GetExceptQuery(new List<IndexCode> { exceptIdx });
        }
        /// <summary>
        /// Returns every IndexCode not in exceptList, in enum declaration order; an empty list
        /// returns all five.
        /// </summary>
        public static List<IndexCode> GetExceptQuery(List<IndexCode> exceptList)
        {
            List<IndexCode> lst = new List<IndexCode>();
            Array enumAry = Enum.GetValues(typeof(IndexCode));
            foreach (IndexCode item in enumAry)
            {
                if (!exceptList.Contains(item))
                    lst.Add(item);
            }
            return lst;
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="saveName">保存的路径</param>
        /// <param name="boxLibContant">文件内容</param>
        public static void CreateFile(string saveName, string boxLibContant)
        {
            // Parses the text description into a box, then writes it with the NBox overload.
            NBox box = new NBox();
            box.ReadDescription(boxLibContant);
            CreateFile(saveName, box);
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="saveName">保存的路径</param>
        /// <param name="box">要构建的盒子对象</param>
        public static void CreateFile(string saveName, NBox box)
        {
            // The preview is rendered by BuildImage from the current parameter values with 150 and
            // stored as PNG. Any failure while rendering falls back to a 1x1 bitmap, so the Bmp
            // section is never empty.
            MemoryStream bmpBit = new MemoryStream();
            try
            {
                List<float> values = box.ValueList(box.CurrentParamList);
                Metafile bmp = box.BuildImage(values, 150);
                bmp.Save(bmpBit, ImageFormat.Png);
            }
            catch
            {
                Bitmap abmp = new Bitmap(1, 1);
                abmp.Save(bmpBit, ImageFormat.Png);
            }
            //bmp ----------------

            //boxno---------------
            int i = 0;
            StringBuilder sbBody = new StringBuilder();
            foreach (NShape s in box.Body)
            {
                // Each body shape becomes a line prefixed with its zero-based position, e.g.
                // \n0|... for the first shape.
                sbBody.AppendFormat("\n{0}|{1}", i, s.TxtExp());
                i++;
            }

            string sValueCodes = JoinList.Join(box.ValueCodes, ",", x => x);
            string sDefaultParamList = JoinList.Join(box.CurrentParamList, ",", dp => string.Format("{0}={1}", dp.ParamName, dp.Value));
            string sLockParamList = JoinList.Join(box.CurrentParamList.Where(s => s.IsLock).ToList(), ",", x => x.ParamName);
            // The list is wrapped only when at least one parameter is locked, so an empty list
            // leaves no LockParamList block.
            if (sLockParamList != "") sLockParamList = "LockParamList{" + sLockParamList + "}";

            string panels = "";
            if (box.Panels != null)
            {
                foreach (var p in box.Panels)
                {
                    var j = JoinList.Join(p.PNameList, ",", x => x);
                    if (!string.IsNullOrEmpty(j))
                        panels += "|" + j;
                }
            }
            // Remove(0, 1) drops the leading | added before the first panel, so |A,B|C becomes
            // Panel{A,B|C}.
            if (!string.IsNullOrEmpty(panels))
                panels = "Panel{" + panels.Remove(0, 1) + "}\n";

            string symmetry = JoinList.Join(box.Symmetry, ",", x => x);
            if (symmetry != "") symmetry = "Symmetry{" + symmetry + "}\n";

            string toSort = JoinList.Join(box.ToSort, ",", x => x.ToString());
            if (toSort != "") toSort = "ToSort{" + toSort + "}\n";

            string remarkExp = "";
            // Each remark is written as name,x,y,code followed by a semicolon.
            foreach (var r in box.Remark)
                remarkExp += string.Format("{0},{1},{2},{3};", r.ParamName, r.CoordinateX, r.CoordinateY, r.RemarkCode);

            // This is the tail of the body text; relations, planes, functions and Tran are put in
            // front of it below.
            string boxno = string.Format("\r\n{0}{1}{2}\r\n\r\nDefaultParamList{{{3}}}\r\n{4}\r\nRemark{{{5}}}\r\n\r\nBody{{{6}}}\r\n\r\nValueCodes{{{7}}}\r\n\r\n", panels, symmetry, toSort, sDefaultParamList, sLockParamList, remarkExp, sbBody, sValueCodes);

            //构建平面
            StringBuilder sbplane = new StringBuilder();
            foreach (NPlane p in box.Planes)
            {
                NFoldLine f = p.FoldLine;
                string flDesc = f.FullTxtExp();
                if (flDesc != "") flDesc = "\n" + flDesc;
                string sAngle = JoinList.Join(p.Angle, "|", x => x);
                if (sAngle != "") sAngle = "\nAngle{" + sAngle + "}";
                string sCons = "";
                // Each contact list becomes comma-separated ids, with lists separated by ';'; the
                // leading ';' is removed afterwards.
                foreach (List<int> l in p.ContantList)
                    sCons += ";" + JoinList.Join(l, ",", x => x.ToString());
                if (sCons != "") sCons = sCons.Remove(0, 1);
                string sCovs = "";
                foreach (List<int> l in p.CoverList)
                    sCovs += ";" + JoinList.Join(l, ",", x => x.ToString());
                if (sCovs != "") sCovs = sCovs.Remove(0, 1);
                // Every plane block ends with $ followed by blank lines.
                sbplane.AppendFormat("ID{{{0}}}\r\nBase{{{1}}}\r\nContant{{{2}}}\r\nCover{{{3}}}{4}{5}$\n\n", p.Id, p.Base, sCons, sCovs, flDesc, sAngle);
            }
            i = 0; StringBuilder sbfuncs = new StringBuilder(); i = 0;
            foreach (CustomFunc c in box.CustomFuncs)
            {
                sbfuncs.AppendFormat("CustomFunc{{{0}}}\r\nParams{{{1}}}\r\nDetail{{{2}}}$\n\n", c.Name, JoinList.Join(c.Params, ",", x => x), c.Detail);
            }
            //构建YD
            string odUtd = "";
            // When no raw relation text is stored, it is rebuilt from the Relation entries: ';'
            // becomes ',' and '==' becomes '=' in each condition, and ' $ ' joins the condition to
            // its result.
            if (box.OrgRelations == "")
            {
                foreach (NRelation r in box.Relation)
                    odUtd = odUtd + r.Condition.Replace(";", ",").Replace("==", "=") + " $ " + r.Result + "\r\n";
                odUtd = "OrgRelations{" + odUtd + "}\n\n";
            }
            else odUtd = "OrgRelations{" + box.OrgRelations + "}\n\n";
            // The doubled braces make Yidu{0} literal text rather than a format slot; an empty or
            // whitespace Tran is written as 0.
            boxno = string.Format("{0}{1}\n{2}\nTran{{{3}}}\nYidu{{0}}\n{4}",
                odUtd, sbplane, sbfuncs, string.IsNullOrWhiteSpace(box.Tran) ? "0" : box.Tran, boxno);
            //构建MainParams
            string MainParams = "";
            foreach (NParam pm in box.CurrentParamList)
            {
                // Only parameters of type Main go into the main-parameter section.
                if (pm.ParamType == NParamType.Main)
                {
                    MainParams += string.Format("MainParam{{{0}}}\r\nDesc{{{1}}}\r\nValue{{{2}}}$\n\n", pm.ParamName, pm.Description, pm.Value);
                }
            }
            string strNo = string.Format("BoxNo{{{0}}}", box.BoxNo);
            string strBoxName = string.Format("BoxName{{{0}}}", box.BoxNameExp(box.BoxNames));

            #region Des
            // All four text sections pass through ToBsae64 before their lengths are taken, so the
            // header records the lengths of the encoded text.
            boxno = PubSecurity.ToBsae64(boxno);
            strNo = PubSecurity.ToBsae64(strNo);
            strBoxName = PubSecurity.ToBsae64(strBoxName);
            MainParams = PubSecurity.ToBsae64(MainParams);
            #endregion

            // The body text is written last and its length is not passed; GetDetail reads a
            // section that has no length up to the trailer.
            string PointerHeader = BuildHeaderDetail(
                box.BoxNo, new long[] { bmpBit.Length, strNo.Length, strBoxName.Length, MainParams.Length });

            // FileMode.Create overwrites any existing file.
            FileStream fs = new FileStream(saveName, FileMode.Create, FileAccess.Write, FileShare.None);
            // Sections are written in this order: header, PNG bytes, box number, box name, main
            // parameters and body text, followed by the encoded box number that is read back as
            // the trailer.
            WriteString(ref fs, PointerHeader);
            bmpBit.WriteTo(fs);
            WriteString(ref fs, strNo);
            WriteString(ref fs, strBoxName);
            WriteString(ref fs, MainParams);
            WriteString(ref fs, boxno);
            // BoxNoDesc pads this text to at least 8 characters.
            WriteString(ref fs, BoxNoDesc(box.BoxNo, DESType.Encrypt));
            fs.Flush();
            fs.Close();
        }

        /// <summary>
        /// Writes the text in Encoding.Default one byte at a time; empty text writes nothing, so an
        /// empty section takes no bytes.
        /// </summary>
        private static void WriteString(ref FileStream fs, string contant)
        {
            if (contant == "") return;
            byte[] contantBit = Encoding.Default.GetBytes(contant);
            foreach (byte b in contantBit)
                fs.WriteByte(b);
        }

        private static void CheckRange(long start, long length, long total)
        {
            // Comparing length with total - start avoids the overflow that adding start and length
            // could cause.
            if (start < 0 || length < 0 || start > total || length > total - start)
                throw new InvalidDataException("Box file section is out of range.");
        }

        public enum DESType { Encrypt = 1, Decrypt = 2 }
        /// <summary>
        /// Encrypt maps each digit d to 10 - d, keeps 0 and every non-digit, then left-pads results
        /// shorter than 8 characters with F's ending in '='. Example: A123 becomes A987, then
        /// FFF=A987.
        /// </summary>
        public static string BoxNoDesc(string boxNo, DESType Type)
        {
            if (Type == DESType.Encrypt)
            {
                string rt = "";
                foreach (var m in boxNo)
                {
                    string s = m.ToString();
                    Match match = Regex.Match(s, @"[0-9]", RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        int z = Convert.ToInt32(s);
                        rt += (z == 0 ? 0 : 10 - z).ToString(); ;
                    }
                    else
                        rt += s;
                }
                // For 4 characters, "=".PadLeft(4, 'F') gives FFF=, so the result is exactly 8
                // characters; results of 8 or more characters are left unpadded.
                return rt.Length < 8 ? ("=".PadLeft(8 - rt.Length, 'F') + rt) : rt;
            }
            else
            {
                // The digit map is its own inverse (10 - (10 - d) = d), so encrypting again
                // restores the digits, while F and = are not digits and pass through. Text up to
                // and including the first '=' is then stripped, so FFF=A987 gives A123. When there
                // is no '=', the whole result is returned.
                boxNo = BoxNoDesc(boxNo, DESType.Encrypt);
                string str = boxNo;
                if (boxNo.IndexOf("=") != -1)
                    str = boxNo.Remove(0, boxNo.IndexOf("=") + 1);
                return str;
            }
        }
    }
}
