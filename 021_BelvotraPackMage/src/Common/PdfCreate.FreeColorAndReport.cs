/*
 * Turns CAD box geometry and report text into compressed PDF page content streams, one page per
 * call, inside a partial class that assembles the whole PDF. DataInFreeColor draws the box's
 * shapes, grouped by color, into marked-content sections, with an optional QR image, empty
 * reserved sections and alignment marks. DataInReport lays key/value pairs out in two wrapped text
 * columns and calls itself for a new page when the text runs past the bottom. Both key the xobject
 * and font lists with _contentsBmp.Count before adding the page, so the keys match the new page's
 * index. Both call ClearAiData afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Resolution;
using System.Collections.Generic;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.Common;
using NShape = Belvotra.PackMage.Resolution.NShape;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 生成Pdf数据流
    /// </summary>
    internal partial class PdfCreate
    {
        /// <summary>
        /// CAD文件提取数据流位置信息
        /// </summary>
        /// <param name="boxlib"></param>
        /// <param name="dicLine"></param>
        /// <param name="minX"></param>
        /// <param name="minY"></param>
        /// <param name="maxX"></param>
        /// <param name="maxY"></param>
        /// <returns></returns>
        public bool DataInFreeColor(BoxLibStruct boxlib, Dictionary<string, List<int>> dicLine,Dictionary<string,Color>dicColor, float minX, float minY, float maxX, float maxY,bool isDotAlignment=false,Bitmap qr=null,int mergeCut=1)
        {
            // Offset that moves the box so its minimum point lands on (minX, minY); e.g. minX 10
            // and box MinPoint.X 2 give x = 8, so a shape coordinate of 5 is drawn at 13.
            float x = minX - boxlib.NBox.MinPoint.X, y = minY - boxlib.NBox.MinPoint.Y;
            //aicad偏差
            int addC = 0;
            //数据流
            StringBuilder tbl = new StringBuilder();
            //数据区域
            List<string> xobj = new List<string>();
            //数据区域初始化
            tbl.Append("/OC /MC0 BDC \n");
            //打印数据区域
            if (qr != null)
            {
                //数据区域
                tbl.Append("q\n");
                // Builds a cm matrix that scales the image XObject to a square 15 units on a side,
                // multiplied by Ratio, and places it left of maxX.
                tbl.Append((15f * Ratio).ToString("0.0000#"));
                tbl.Append(" 0 0 ");
                tbl.Append((15 * Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                tbl.Append(((maxX - 15 + addC) * Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                // The vertical position is subtracted from _height, so it is measured down from
                // the top of the page rather than up from the PDF's bottom-left origin.
                tbl.Append((_height - (17 + maxY + addC) * Ratio).ToString("0.0000#"));
                tbl.Append(" cm\n/");
                tbl.Append("qr");
                tbl.Append(" Do\nQ\n");
                //记录数据区域
                xobj.Add(PdfTypeFormat("qr", _xref.Count));
                //烟标信息转储
                XObjectCreate(qr);
                //图片长宽
                float smallImageWidth = qr.Width, smallImageHeight = qr.Height;
                //图片数据
                if (_imgData.Length != 0)
                {
                    //数据区域
                    _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}", (15f * Ratio / smallImageWidth).ToString("0.0000#"), (0).ToString()
                        , (0).ToString(), (15f * Ratio / smallImageHeight).ToString("0.0000#"), ((maxX - 15 + addC) * Ratio).ToString("0.0000#"), (_height - (2 + maxY + addC) * Ratio).ToString("0.0000#")), smallImageWidth, smallImageHeight, this._imgDataLength));
                    // Unlike the cm matrix above, this matrix divides the 15-unit size by the
                    // pixel width and height, giving a per-pixel scale. _imgData is nulled after
                    // it is queued so the next image cannot pick it up again.
                    _lyImg.Add(this._imgData);
                    //数据区域清空
                    this._imgData = null;
                }
            }
           
            // Closes the MC0 section, which holds only the QR image; it stays empty when qr is
            // null.
            tbl.Append("EMC\n");
            //增加烟标数据区域
            _xObjList.Add(_contentsBmp.Count, xobj);
            //清空数据区
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            _dicColorLayer.Clear();

            //初始化字典
            _dicColor = dicColor.ToDictionary(kv => kv.Key, kv => kv.Value);
            //初始分层下标
            _idxMC = 1;
            // Each key is a color layer and its list holds indices into boxlib.NBox.Body. Every
            // layer, even an empty one, gets its own section numbered from MC1 upward, in
            // dictionary order.
            foreach (KeyValuePair<string, List<int>> kvp in dicLine)
            {
                //清空临时缓冲区
                _tempLine.Clear();
                //分层数据转储
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    // Indices at or beyond the body count are skipped rather than throwing.
                    int line = kvp.Value[i];
                    //判断是否在界线内
                    if (boxlib.NBox.Body.Count <= line) continue;
                    //临时实体对象
                    NShape shp = boxlib.NBox.Body[line];
                    var lst = shp.TranedValues;
                    //判断参考线转换数据
                    if (boxlib.NBox.DicExLine.ContainsKey(line))
                    {
                        //实体类型
                        switch (shp.ShapeType)
                        {
                            //直线实体
                            case "L":
                                // Reference lines are drawn according to their plane type: A and
                                // AA have their own routines, and B and C are drawn as plain
                                // lines. Any other type draws nothing.
                                switch (boxlib.NBox.DicExLine[line].LinePlaneType)
                                {
                                    case "A":
                                        DrawExALinePdf(new PointF(lst[0] + x, lst[1] + y), new PointF(lst[2] + x, lst[3] + y), 0.12f);
                                        break;
                                    case "AA":
                                        DrawExAaLinePdf(new PointF(lst[0] + x, lst[1] + y), new PointF(lst[2] + x, lst[3] + y), 0.12f);
                                        break;
                                    case "B":
                                        DrawLinePdf(lst[0] + x, lst[1] + y, lst[2] + x, lst[3] + y, false, 0.12f);
                                        break;
                                    case "C":
                                        DrawLinePdf(lst[0] + x, lst[1] + y, lst[2] + x, lst[3] + y, false, 0.12f);
                                        break;
                                }
                                break;
                            //圆实体
                            case "C":
                                {
                                    // Circle values are centre (lst[0], lst[1]), radius lst[2],
                                    // end angle lst[3] and start angle lst[4]. Shapes with a
                                    // radius of zero or less are skipped.
                                    var r = lst[2];
                                    if (r>0)
                                    {
                                        var startAngle = lst[4];
                                        var endAngle = lst[3];
                                        if (startAngle > 360)
                                            startAngle -= 360;
                                        if (endAngle < 0)
                                            endAngle += 360;
                                        // The sweep comes from the normalized angles. For a start
                                        // of 30 and an end of 300, the start is below the end, so
                                        // it becomes 390 and the sweep is 90.
                                        var sweepAngle = startAngle - endAngle;
                                        if (startAngle < endAngle)
                                        {
                                            startAngle += 360;
                                            sweepAngle = startAngle - endAngle;
                                        }
                                        //Y轴对称
                                        startAngle = 360 - lst[4];
                                        if (startAngle > 360) startAngle -= 360;
                                        // DrawArcPdf takes the top-left corner of the bounding
                                        // square, which is the centre minus the radius plus the
                                        // offset.
                                        float xc = lst[0] - r + x;
                                        float yc = lst[1] - r + y;
                                        DrawArcPdf(xc, yc, r * 2, r * 2, startAngle, sweepAngle, false, 0.12f);
                                    }
                                }
                                break;
                            //多段线实体   
                            case "PL":
                                //从点4个数值处理     
                                for (int j = 3; j < lst.Count; j += 2)
                                {
                                    DrawLinePdf(lst[j - 3] + x, lst[j - 2] + y, lst[j - 1] + x, lst[j] + y, false, 0.12f);
                                }
                                break;
                            //曲线实体
                            case "CUR":
                                {
                                    // The curve's control points are relative to the base point
                                    // (lst[0], lst[1]). The end point lst[8], lst[9] is passed
                                    // second, before the two control points.
                                    float dx = lst[0] + x, dy = lst[1] + y;
                                    DrawBezierPdf(new PointF(lst[2] + dx, lst[3] + dy), new PointF(lst[8] + dx, lst[9] + dy), new PointF(lst[4] + dx, lst[5] + dy), new PointF(lst[6] + dx, lst[7] + dy), false, 0.12f);
                                }break;
                            //椭圆实体
                            case "EL":
                                {
                                    float cx = lst[0], cy = lst[1],
                                        mrate = lst[2], angle = -lst[3],
                                        stAng = lst[4], endAng = lst[5],
                                        stPar = lst[6], endPar = lst[7];
                                    // An ellipse whose endAng equals endPar is skipped without
                                    // drawing anything.
                                    if (endAng == endPar) break;
                                    // The ellipse is approximated by 32 segments. The loop steps
                                    // by 4 and reads each group of four points as start, control,
                                    // control, end, passing the end second.
                                    SLDrawExp.GetPolyFromEllipse(32, cx, cy, mrate, angle, stAng, endAng, stPar, endPar, out var points);
                                    //处理插值点
                                    for (int j = 3; j < points.Length; j += 4)
                                        DrawBezierPdf(new PointF(points[j - 3].X + x, points[j - 3].Y + y), new PointF(points[j].X + x, points[j].Y + y), new PointF(points[j - 2].X + x, points[j - 2].Y + y), new PointF(points[j - 1].X + x, points[j - 1].Y + y), false, 0.12f);
                                }break;

                        }
                    }
                    else
                    {
                        //实体类型
                        switch (shp.ShapeType)
                        {
                            //直线实体
                            case "L":
                                //兼容处理，CAD文件中实体转换
                                DrawLinePdf(lst[0] + x, lst[1] + y, lst[2] + x, lst[3] + y, false, 0.12f);
                                break;
                            //圆实体
                            case "C":
                                {
                                    // Same circle, polyline, curve and ellipse handling as the
                                    // reference-line branch, but every line here is drawn solid.
                                    var r = lst[2];
                                    if (r > 0)
                                    {
                                        var startAngle = lst[4];
                                        var endAngle = lst[3];
                                        if (startAngle > 360)
                                            startAngle -= 360;
                                        if (endAngle < 0)
                                            endAngle += 360;
                                        var sweepAngle = startAngle - endAngle;
                                        if (startAngle < endAngle)
                                        {
                                            startAngle += 360;
                                            sweepAngle = startAngle - endAngle;
                                        }
                                        //Y轴对称
                                        startAngle = 360 - lst[4];
                                        if (startAngle > 360) startAngle -= 360;
                                        float xc = lst[0] - r + x;
                                        float yc = lst[1] - r + y;
                                        DrawArcPdf(xc, yc, r * 2, r * 2, startAngle, sweepAngle, false, 0.12f);
                                    }
                                }
                                break;
                            //多段线实体   
                            case "PL":
                                //从点4个数值处理                        
                                for (int j = 3; j < lst.Count; j += 2)
                                    DrawLinePdf(lst[j - 3] + x, lst[j - 2] + y, lst[j - 1] + x, lst[j] + y, false, 0.12f);
                                break;
                            //曲线实体
                            case "CUR":
                                {
                                    float dx = lst[0] + x, dy = lst[1] + y;
                                    DrawBezierPdf(new PointF(lst[2] + dx, lst[3] + dy), new PointF(lst[8] + dx, lst[9] + dy), new PointF(lst[4] + dx, lst[5] + dy), new PointF(lst[6] + dx, lst[7] + dy), false, 0.12f);
                                }
                                break;
                            //椭圆实体
                            case "EL":
                                {
                                    float cx = lst[0], cy = lst[1],
                                        mrate = lst[2], angle = -lst[3],
                                        stAng = lst[4], endAng = lst[5],
                                        stPar = lst[6], endPar = lst[7];
                                    if (endAng == endPar) break;
                                    SLDrawExp.GetPolyFromEllipse(32, cx, cy, mrate, angle, stAng, endAng, stPar, endPar, out var points);
                                    //处理插值点
                                    for (int j = 3; j < points.Length; j += 4)
                                        DrawBezierPdf(new PointF(points[j - 3].X + x, points[j - 3].Y + y), new PointF(points[j].X + x, points[j].Y + y), new PointF(points[j - 2].X + x, points[j - 2].Y + y), new PointF(points[j - 1].X + x, points[j - 1].Y + y), false, 0.12f);
                                }
                                break;
                        }
                    }  
                }
                //实体类型转储完毕
                tbl.AppendFormat("/OC /MC{0} BDC \n", this._idxMC++);
                if (this._tempLine.Length > 0)
                {
                    tbl.Append("q\n");
                    // A layer that drew anything must have its key in dicColor, or the lookup
                    // throws KeyNotFoundException.
                    tbl.Append(StaticMethods.ToPdfString(_dicColor[kvp.Key], true));
                    tbl.Append(this._tempLine);
                    tbl.Append("[] 0 d\nQ\n");
                }
                tbl.Append("EMC\n");
                //增加分层数据区域
                _dicColorLayer.Add(kvp.Key, _tempLine.ToString());
            }
            //红外-预留字段
            tbl.Append("/OC /MC1 BDC \n");
            tbl.Append("EMC\n");
            //荧光-预留字段
            tbl.Append("/OC /MC2 BDC \n");
            tbl.Append("EMC\n");
            //矫正文图-预留字段
            tbl.Append("/OC /MC3 BDC \n");
            tbl.Append("EMC\n");
            //图片文件M标-预留字段
            tbl.Append("/OC /MC4 BDC \n");
            tbl.Append("EMC\n");
            //实体M标-预留字段
            tbl.Append("/OC /MC5 BDC \n");
            tbl.Append("EMC\n");
            // _idxMC is set to 6 no matter how many color layers there were, so the next two
            // reserved sections and the alignment marks use MC6, MC7 and MC8.
            _idxMC = 6;
            //预留字段
            tbl.AppendFormat("/OC /MC{0} BDC \n", this._idxMC++);
            tbl.Append("EMC\n");
            //新旧版方式切换
            tbl.AppendFormat("/OC /MC{0} BDC \n", this._idxMC++);
            tbl.Append("EMC\n");

            //打印定位标记
            if (isDotAlignment)
                tbl.Append(DotAlignment(2, minX, minY, maxX, maxY + (qr != null ? 20 : 0), addC, this._idxMC++));
            else
                tbl.Append(RectangleAlignment(5, minX, minY, maxX, maxY + (qr != null ? 20 : 0), addC, this._idxMC++));

            //Pdf字体格式
            List<string> fontl = new List<string>();
            // Font F0 is registered for this page under the same page index as the xobject list.
            fontl.Add(PdfTypeFormat("F0", this._idxFC));
            _fontList.Add(_contentsBmp.Count, fontl);

            // Each char is converted to a single byte. Convert.ToByte throws OverflowException for
            // any char above 255, so the stream text must stay within that range. The compressed
            // bytes are then stored back one per char.
            char[] buffer = tbl.ToString().ToCharArray();
            byte[] inputBuffer = new byte[buffer.Length];
            for (int i = 0; i < buffer.Length; ++i)
                inputBuffer[i] = Convert.ToByte(buffer[i]);
            byte[] outputBuffer = Compress(inputBuffer);
            int compressionLength = outputBuffer.Length;
            char[] outBuffer = new char[compressionLength];
            for (int i = 0; i < compressionLength; ++i)
                outBuffer[i] = Convert.ToChar(outputBuffer[i]);
            //增加簇字典
            _contentsBmp.Add(outBuffer);

            buffer = null;
            inputBuffer = null;
            outputBuffer = null;
            outBuffer = null;
            //清理资源
            ClearAiData();
            // Passing true forces a full garbage collection after the large buffers are released.
            GC.GetTotalMemory(true);
            return true;
        }


        public void DataInPdf()
        {
        }
        /// <summary>
        /// 字符串断字
        /// </summary>
        /// <param name="signFont"></param>
        /// <param name="maxLength"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        List<string> StringBreak(Font signFont, float maxLength, string str)
        {
            // Normalizes CRLF to LF, splits the text into lines, drops blank ones, and cuts any
            // line wider than maxLength into chunks of equal character count.
            var strs = str.Replace("\r\n", "\n").Split('\n');
            List<string> strList = new List<string>();
            // Only used to measure text: a tiny bitmap supplies the Graphics object for
            // MeasureString.
            Graphics g = Graphics.FromImage(new Bitmap(2, 2));
            foreach (var v in strs)
            {
                //忽略空字符串
                if (string.IsNullOrWhiteSpace(v)) continue;
                SizeF sizef = g.MeasureString(v, signFont);
                if (sizef.Width > maxLength)
                {
                    int lendiv = Math.Max(1, (int)Math.Floor(maxLength * v.Length / sizef.Width));
                    int div = (v.Length + lendiv - 1) / lendiv;
                    for (int j = 0; j < div; j++)
                    {
                        //从当前字符串计算
                        int tempDiv = v.Length - lendiv * j;
                        // This stops the loop once the characters run out, and the next line
                        // shortens the last chunk to what is left.
                        if (tempDiv <= 0) break;
                        if (tempDiv > lendiv) tempDiv = lendiv;
                        strList.Add(v.Substring(lendiv * j, tempDiv));
                    }
                }
                else strList.Add(v);
            }
            return strList;
        }
        public bool DataInReport(List<KeyValuePair<string, string>> ll,int kstar=0,int lstar=0)
        {
            //字体
            Font signFont = new Font("宋体", 4f);
            // The font size of 4 gives a zoom of 0.5.
            _fontZoom = signFont.Size / 8f;
            //间隔
            float zh = 7f;
            //数据流
            StringBuilder tbl = new StringBuilder();
            //数据区域
            List<string> xobj = new List<string>();
            //数据区域初始化
            tbl.Append("/Layer /MC0 BDC\n");
            tbl.Append("EMC\n");
            //增加数据区域
            _xObjList.Add(_contentsBmp.Count, xobj);
            //清空数据区
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            //增减量
            int addC = 0;
            //是否字符超出
            bool isOver = false;
            //结果写入
            var VL = new Func<float, int, float, string, int>((bf, k, c, str) =>
            {
                //判断是否为空
                if (string.IsNullOrWhiteSpace(str)) return 0;
                // Arguments are the x position (bf), the row index on this page (k), the column
                // width (c) and the text. It returns the number of wrapped lines drawn minus one,
                // which is 0 for blank text and -1 if nothing was drawn.
                List<string> strl = StringBreak(signFont,c,str);
                int K=0;
                for (int i = isOver ? 0 : lstar; i < (isOver ? lstar < strl.Count ? lstar : strl.Count : strl.Count); i++)
                {
                    // The vertical position is 8 per row plus zh per wrapped line so far. For k =
                    // 2, K = 1 and addC = 3 it is 24 + 7·4 = 52, and anything above 280 (287 - zh)
                    // overflows.
                    float bz = 8 * (k + 1) + zh * (K + addC);
                    if (bz > 287 - zh)
                    {
                        isOver = true;
                        // Records where to resume: kstar moves on by the rows already placed, and
                        // lstar is the first wrapped line not drawn.
                        kstar += k;
                        lstar = i;
                        break;
                    }
                    tbl.Append(DrawStringPdf(strl[i], signFont, Color.Black, new PointF(bf, bz)));
                    K++;
                }
                K--;
                return K;
            });
            // i runs from the pair to resume, and k counts rows on this page only, starting again
            // at 0 on each page.
            for (int i = kstar, k = 0; i < ll.Count; i++, k++)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                var L1 = VL.Invoke(10f, k, 40f, ll[i].Key);
                var L2 = VL.Invoke(55f, k, 40f, ll[i].Value);
                // Whichever column wrapped more pushes the rows below it down.
                addC += L1 > L2 ? L1 : L2;
                tbl.Append("Q\n");
                // Only the resumed pair starts partway through its text; every later pair starts
                // at its first line.
                if (isOver) break; else lstar = 0;
            }
            //Pdf字体格式
            List<string> fontl = new List<string>();
            fontl.Add(PdfTypeFormat("F0", this._idxFC));
            _fontList.Add(_contentsBmp.Count, fontl);
            char[] buffer = tbl.ToString().ToCharArray();
            byte[] inputBuffer = new byte[buffer.Length];
            for (int j = 0; j < buffer.Length; ++j)
                inputBuffer[j] = Convert.ToByte(buffer[j]);
            byte[] outputBuffer = Compress(inputBuffer);
            int compressionLength = outputBuffer.Length;
            char[] outBuffer = new char[compressionLength];
            for (int j = 0; j < compressionLength; ++j)
                outBuffer[j] = Convert.ToChar(outputBuffer[j]);
            //增加簇字典
            _contentsBmp.Add(outBuffer);
            buffer = null;
            inputBuffer = null;
            outputBuffer = null;
            outBuffer = null;
            ClearAiData();
            GC.GetTotalMemory(true);
            // On overflow this calls itself with the updated kstar and lstar, adding one page per
            // call until every pair has been written.
            if (isOver) return DataInReport(ll, kstar, lstar); else return true;
        }
    }
}
