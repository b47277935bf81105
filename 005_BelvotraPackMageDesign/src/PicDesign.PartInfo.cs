/*
 * Builds views of the parts in the shared _partsList dictionary for this design picture box. When
 * a part is selected, its geometry is written out as text and marker points are placed on it. The
 * whole layout can be drawn to a bitmap with face names, its bounding box measured, or every part
 * joined into one expression string. ShowPartPoints clears the five marker keys in the shared
 * _showCatch dictionary, refills them from the selected part, calls ShowPartContent to send the
 * text through the OutputPartContent delegate, then repaints. ShowFaceNamePic relies on GetSizeF
 * to move the drawing to the origin and fit it to the requested size.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 実現包装盒設計的PictureBox
    /// </summary>
    public partial class PicDesign : PictureBox
    {
        #region 左鍵單擊事件操作

        /// <summary>
        /// 根據鍵值獲得部件，並輸出到文本框
        /// </summary>
        /// <param name="idx"></param>
        public void ShowPartContent(int idx)
        {
            // Without a subscriber there is nowhere to send the text, so the string is never
            // built.
            if (OutputPartContent == null) return;
            if (!_partsList.ContainsKey(idx)) return; //檢查部件資料

            //輸出當前部件的內容到文本框
            StringBuilder str = new StringBuilder();
            // TransListR maps a part ID to its zw number, and -1 marks a part with no entry. The
            // header then shows "无" instead of a number, and every zw expression block below is
            // skipped.
            int zwNumber = TransListR.ContainsKey(_partsList[idx].ID) ? TransListR[_partsList[idx].ID] : -1;
            str.Append(string.Format("{0}\r\nID: {1}\r\nzwID: {2}\r\n", LineAttributeToString.ToStringKind(_partsList[idx].PartsKind), _partsList[idx].ID, zwNumber > -1 ? zwNumber.ToString() : "无"));
            switch (_partsList[idx].PartsKind)
            {
                case Kind.Line:
                    #region 線條表達式
                    // Only lines with a zw number get the long block. GetZwLineExp supplies four
                    // strings, used as stpX, stpY, edpX, edpY. Each value is printed three ways:
                    // on its own, as a comma list between rule lines, and as quoted arrays in both
                    // start_end and end_start order.
                    if (zwNumber > -1)
                    {
                        String[] strCom = GetZwLineExp(zwNumber, -1);
                        // When _ViewZwBoxOrgPoint is set, every printed point passes _ToOrg's X
                        // and Y to ToStringP. Otherwise it passes zeros. The same choice is
                        // repeated for every point in this method.
                        str.AppendFormat("\r\nstp: {0}\r\nedp: {1}\r\n\r\nstpX: {2},\r\nstpY: {3},\r\nedpX: {4},\r\nedpY: {5},\r\n\r\n============\r\n{2},{3},\r\n{4},{5},\r\n============\r\n\r\nstart_end:\r\n[\"{2}\",\"{3}\",\"{4}\",\"{5}\"]\r\nend_start:\r\n[\"{4}\",\"{5}\",\"{2}\",\"{3}\"]\r\n",
                            _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                            _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                            strCom[0],
                            strCom[1],
                            strCom[2],
                            strCom[3]);
                    }
                    else
                    {
                        str.AppendFormat("stp: {0}\r\nedp: {1}",
                            _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                            _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0));
                    }
                    #endregion
                    break;
                case Kind.Arc:
                    #region 圓弧表達式
                    // An arc reports its start, end, centre and radius R. The zw expression from
                    // GetZwExp is appended only when a zw number exists.
                    str.AppendFormat("stp: {0}\r\nedp: {1}\r\nctp: {2}\r\nr: {3}", _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Ctp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _partsList[idx].R);
                    if (zwNumber > -1) str.AppendFormat("\r\n\r\n{0}\r\n", GetZwExp(zwNumber, -1, 1));
                    #endregion
                    break;
                case Kind.Polyline:
                    #region 多段線表達式
                    str.AppendFormat("stp: {0}\r\nedp: {1}\r\nPoints: \r\n", _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0));
                    // After the start and end points, each vertex of the polyline goes on its own
                    // line.
                    for (int i = 0; i < _partsList[idx].Points.Length; i++)
                    {
                        str.Append(_partsList[idx].Points[i].ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0));
                        str.Append("\r\n");
                    }
                    if (zwNumber > -1) str.AppendFormat("\r\n\r\n{0}\r\n", GetZwExp(zwNumber, -1, 1));
                    #endregion
                    break;
                case Kind.Bezier:
                    #region 貝塞爾曲線的表達式
                    // A Bezier is printed in curve order: start, C1, C2, end.
                    str.AppendFormat("stp: {0}\r\nC1: {1}\r\nC2: {2}\r\nedp: {3}", _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].C1.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].C2.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0));
                    if (zwNumber > -1) str.AppendFormat("\r\n\r\n{0}\r\n", GetZwExp(zwNumber, -1, 1));
                    #endregion
                    break;
                case Kind.Ellipse:
                    #region 橢圓的表達式
                    // An ellipse stores its long axis in C2, so C2 is printed under the 长轴 label
                    // rather than as a control point.
                    str.AppendFormat("stp: {0}\r\nedp: {1}\r\nctp: {2}\r\n长轴: {3}", _partsList[idx].Stp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Edp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].Ctp.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0),
                        _partsList[idx].C2.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0));
                    if (zwNumber > -1) str.AppendFormat("\r\n\r\n{0}\r\n", GetZwExp(zwNumber, -1, 1));
                    #endregion
                    break;
            }
            // BelongTo's text goes last for every kind, including any kind the switch does not
            // handle. The delegate then receives the whole string in one call.
            str.Append(BelongTo(idx)); //部件所屬
            OutputPartContent(str.ToString());
        }

        /// <summary>
        /// 顯示部件關鍵點
        /// </summary>
        /// <param name="idx"></param>
        public void ShowPartPoints(int idx)
        {
            #region 清除已經選擇的部件捕獲點

            // All five marker keys are removed before the part is checked. Otherwise markers left
            // by an earlier part could survive. For example, after a Bezier is selected and then a
            // Line, the C1 and C2 markers would still be drawn.
            ShowCatch ts;
            _showCatch.TryRemove("ShowPartStp", out ts);//清除選擇部件起點
            _showCatch.TryRemove("ShowPartEdp", out ts);//清除選擇部件終點
            _showCatch.TryRemove("ShowPartCtp", out ts);//清除選擇部件圓心
            _showCatch.TryRemove("ShowPartC1", out ts);//清除控制點1
            _showCatch.TryRemove("ShowPartC2", out ts);//清除控制點2

            #endregion

            // An unknown idx leaves the markers cleared and returns before Invalidate.
            if (!_partsList.ContainsKey(idx)) return; //檢查部件資料
            // The text output runs before the markers are rebuilt. It does its own checks and may
            // return early without affecting the markers.
            ShowPartContent(idx); //顯示選擇部件的內容到文本框
            switch (_partsList[idx].PartsKind)
            {
                case Kind.Line:
                    #region 線的關鍵點
                    //選擇起點
                    ShowCatch tsc = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Stp, "stp: ");
                    // AddOrUpdate's update lambda returns the new marker, so an existing entry
                    // under the key is always replaced.
                    _showCatch.AddOrUpdate("ShowPartStp", tsc, (key, oldValue) => tsc);

                    //選擇終點
                    ShowCatch tsc2 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Edp, "edp: ");
                    _showCatch.AddOrUpdate("ShowPartEdp", tsc2, (key, oldValue) => tsc2);
                    #endregion
                    break;
                case Kind.Arc:
                    #region 弧的關鍵點
                    //選擇起點
                    ShowCatch tsc3 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Stp, "stp: ");
                    // An arc gets three markers: start, end and centre. Each uses the same fixed
                    // keys that the clearing step removes.
                    _showCatch.AddOrUpdate("ShowPartStp", tsc3, (key, oldValue) => tsc3);

                    //選擇終點
                    ShowCatch tsc2a = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Edp, "edp: ");
                    _showCatch.AddOrUpdate("ShowPartEdp", tsc2a, (key, oldValue) => tsc2a);

                    //選擇圓心
                    ShowCatch tsc3a = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Ctp, "ctp: ");
                    _showCatch.AddOrUpdate("ShowPartCtp", tsc3a, (key, oldValue) => tsc3a);
                    #endregion
                    break;
                case Kind.Polyline:
                    #region 多段線的關鍵點
                    //選擇起點
                    ShowCatch tsc4 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Stp, "stp: ");
                    // A polyline only marks its start and end points. Its inner vertices get no
                    // markers.
                    _showCatch.AddOrUpdate("ShowPartStp", tsc4, (key, oldValue) => tsc4);

                    //選擇終點
                    ShowCatch tsc2b = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Edp, "edp: ");
                    _showCatch.AddOrUpdate("ShowPartEdp", tsc2b, (key, oldValue) => tsc2b);
                    #endregion
                    break;
                case Kind.Bezier:
                    #region 貝塞爾的關鍵點
                    //選擇起點
                    ShowCatch tsc5 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Stp, "stp: ");
                    // A Bezier uses all four of its points, under the stp, c1, c2 and edp keys.
                    _showCatch.AddOrUpdate("ShowPartStp", tsc5, (key, oldValue) => tsc5);

                    //選擇C1
                    ShowCatch tsc6 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].C1, "c1: ");
                    _showCatch.AddOrUpdate("ShowPartC1", tsc6, (key, oldValue) => tsc6);

                    //選擇C2
                    ShowCatch tsc7 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].C2, "c2: ");
                    _showCatch.AddOrUpdate("ShowPartC2", tsc7, (key, oldValue) => tsc7);

                    //選擇終點
                    ShowCatch tsc2c = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Edp, "edp: ");
                    _showCatch.AddOrUpdate("ShowPartEdp", tsc2c, (key, oldValue) => tsc2c);
                    #endregion
                    break;
                case Kind.Ellipse:
                    #region 橢圓的關鍵點
                    //選擇起點
                    ShowCatch tsc8 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Stp, "stp: ");
                    _showCatch.AddOrUpdate("ShowPartStp", tsc8, (key, oldValue) => tsc8);

                    //選擇圓心
                    ShowCatch tsc9 = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Ctp, "ctp: ");
                    // An ellipse reuses the ShowPartC2 key for its long-axis point, with the 长轴
                    // caption. Since that key is removed at the top, the marker is cleared the
                    // same way as a Bezier control point.
                    _showCatch.AddOrUpdate("ShowPartCtp", tsc9, (key, oldValue) => tsc9);

                    //選擇長軸
                    ShowCatch tsc7d = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].C2, "长轴: ");
                    _showCatch.AddOrUpdate("ShowPartC2", tsc7d, (key, oldValue) => tsc7d);

                    //選擇終點
                    ShowCatch tsc2d = new ShowCatch(ShowCatchType.DrawPoint, _partsList[idx].Edp, "edp: ");
                    _showCatch.AddOrUpdate("ShowPartEdp", tsc2d, (key, oldValue) => tsc2d);
                    #endregion
                    break;
            }
            // The control is repainted so the new markers appear.
            Invalidate(); //重畫控件
        }

        #endregion

        #region 取得圖片中不同區域的名稱內容

        /// <summary>
        /// 根據Partlist數組繪制圖片
        /// </summary>
        /// <param name="surfaceList">區域名稱</param>
        /// <param name="w">寬度</param>
        /// <param name="h">高度</param>
        /// <param name="isShow">是否顯示面名稱</param>
        /// <returns></returns>
        public Bitmap ShowFaceNamePic(Dictionary<string, SurfaceDefine> surfaceList, int w, int h, bool isShow = true)
        {
            // GetSizeF returns the layout's bounding size and sets minP to its top-left corner. mp
            // is the negated corner, which moves the drawing so that corner lands at (0,0).
            PointF minP = PointF.Empty;
            SizeF s = GetSizeF(out minP);
            float zoom = 1F;
            PointF mp = new PointF(-minP.X, -minP.Y);
            // A zero width or height means the bitmap is drawn at natural size with zoom 1,
            // clamped to at least one pixel.
            if (w == 0 || h == 0)
            {
                w = Math.Max(1, (int)s.Width);
                h = Math.Max(1, (int)s.Height);
            }
            else
            {
                // The zoom is the smaller of the two fit ratios, so the whole layout fits inside
                // the bitmap. For a 700×350 layout in a 350×351 bitmap: 350/700 = 0.5 and
                // (351−1)/350 = 1, so zoom is 0.5. The height ratio leaves one pixel row spare.
                var wWidth = (float)w / s.Width;
                var wHeight = (float)(h - 1) / s.Height;
                zoom = wWidth < wHeight ? wWidth : wHeight;
            }
            // ss scales the face-name text with the layout's smaller side. A 700×350 layout gives
            // 350/350 = 1. It does not depend on zoom.
            float ss = Math.Min(s.Width, s.Height) / 350;
            #region Lambda計算屏幕繪制座標和文本描繪值
            // Zp shifts a point by mp and then scales it by zoom. When there is no shift and no
            // scale, the point is returned unchanged.
            Func<PointF, PointF> Zp = pt =>
            {
                if (zoom == 1 && mp.IsEmpty) return pt;
                var x = zoom * (pt.X + mp.X);
                var y = zoom * (pt.Y + mp.Y);
                return new PointF(x, y);
            };
            // Zps is the array form used for polylines. It builds a new array rather than changing
            // the caller's points, and a null input gives null.
            Func<PointF[], PointF[]> Zps = pt =>
            {
                if (zoom == 1 && mp.IsEmpty) return pt;
                if (pt != null)
                {
                    var tpt = new PointF[pt.Length];
                    var tptx = 0F;
                    var tpty = 0F;
                    for (var i = 0; i < pt.Length; i++)
                    {
                        tptx = zoom * (pt[i].X + mp.X);
                        tpty = zoom * (pt[i].Y + mp.Y);
                        tpt[i] = new PointF(tptx, tpty);
                    }
                    return tpt;
                }
                return null;
            };

            #endregion
            // _faceName is filled only for the length of this call. It is cleared before use and
            // again before returning.
            _faceName.Clear();
            var p = new List<PointF>();
            foreach (KeyValuePair<string, SurfaceDefine> faceNamepar in surfaceList)
            {
                // A surface with a MinfaceID of 0 or more takes its label position from that
                // minimum face. A surface with -1 takes it from its own parts.
                if (faceNamepar.Value.MinfaceID > -1)
                    p = GetMinfaceCenter(faceNamepar.Value.MinfaceID);
                else
                    p = GetPartsfaceCenter(faceNamepar.Value);
                _faceName.Add(new FaceName(faceNamepar.Value.Name, p));
                p.Clear();
            }
            // The caller owns the returned Bitmap and must dispose it.
            var pic = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(pic))
            {
                #region 抗鋸齒
                g.SmoothingMode = SmoothingMode.AntiAlias;
                #endregion
                // Every part is drawn with width 5, mapped through Zp or, for polylines, Zps.
                // Kinds outside the switch are not drawn.
                foreach (KeyValuePair<int, Parts> pari in _partsList)
                {
                    switch (pari.Value.PartsKind)
                    {
                        case Kind.Line:
                            #region 平面圖的線
                            DrawParts.DrawLine(g, pari.Value, 5f, pt => Zp(pt));
                            #endregion
                            break;
                        case Kind.Arc:
                            #region 平面圖的弧
                            // The arc is the only drawing call that also receives the zoom value.
                            DrawParts.DrawArc(g, pari.Value, 5, zoom, pt => Zp(pt));
                            #endregion
                            break;
                        case Kind.Polyline:
                            #region 多段線
                            DrawParts.DrawPolyline(g, pari.Value, 5, pt => Zps(pt));
                            #endregion
                            break;
                        case Kind.Bezier:
                            #region 貝塞爾曲線
                            DrawParts.DrawBezier(g, pari.Value, 5, pt => Zp(pt));
                            #endregion
                            break;
                        case Kind.Ellipse:
                            #region 橢圓
                            DrawParts.DrawEllipse(g, pari.Value, 5f, pt => Zp(pt));
                            #endregion
                            break;
                    }
                }
                #region 繪制內容字符串
                // Face labels are drawn in black after all the parts, so they sit on top. Labels
                // whose names start with "H" are never drawn, and none are drawn when isShow is
                // false.
                if (isShow)
                    for (int i = 0; i < _faceName.Count; i++)
                        if (!_faceName[i].Name.StartsWith("H"))
                            _faceName[i].DrawFaceName(g, new SolidBrush(Color.FromArgb(0, 0, 0)), zoom, mp, PointF.Empty, true, ss);
                #endregion
            }
            _faceName.Clear();
            return pic;
        }
        #endregion

        #region 求得板材最小包裹矩形的長寬和左上角座標

        /// <summary>
        /// 長寬和左上角座標
        /// </summary>
        /// <param name="minP">左上角座標</param>
        /// <returns>長寬</returns>
        public SizeF GetSizeF(out PointF minP)
        {
            // For an empty part list, both the size and minP come back as empty (zero) values.
            minP = PointF.Empty;
            if (_partsList.Count < 1) return SizeF.Empty;//判斷部件集合是否有數據
            // The running bounds start at the first part's start point. That point is counted even
            // when the first part is skipped below.
            float fminX = _partsList.First().Value.Stp.X;//起始座標
            float fminY = _partsList.First().Value.Stp.Y;
            float fmaxX = _partsList.First().Value.Stp.X;//中止座標
            float fmaxY = _partsList.First().Value.Stp.Y;
            foreach (KeyValuePair<int, Parts> pair in _partsList)//求得區域的起止座標
            {
                // A part whose MaxPoint equals its MinPoint covers no area, so its points are
                // ignored.
                if (pair.Value.MaxPoint.X == pair.Value.MinPoint.X && pair.Value.MaxPoint.Y == pair.Value.MinPoint.Y)
                {
                    continue;
                }
                // The bounds are built only from each part's Points array. For example, points
                // (10,20), (50,80) and (30,5) give minP (10,5) and size (40,75).
                for (int i = 0; i < pair.Value.Points.Length; i++)
                {
                    fminX = pair.Value.Points[i].X < fminX ? pair.Value.Points[i].X : fminX;
                    fminY = pair.Value.Points[i].Y < fminY ? pair.Value.Points[i].Y : fminY;
                    fmaxX = pair.Value.Points[i].X > fmaxX ? pair.Value.Points[i].X : fmaxX;
                    fmaxY = pair.Value.Points[i].Y > fmaxY ? pair.Value.Points[i].Y : fmaxY;
                }
            }
            minP = new PointF(fminX, fminY);
            return new SizeF(fmaxX - fminX, fmaxY - fminY);
        }
        #endregion

        #region 將部件信息轉化成數字表達式的字符串
        /// <summary>
        /// 將部件信息轉化成數字表達式的字符串
        /// </summary>
        /// <returns>對線段的數字表達式的字符串</returns>
        public string GetLineString()
        {
            // Each part's ToLineExpressPoly text is appended in the dictionary's enumeration
            // order, and no separator is added here. An empty part list gives an empty string.
            var strs = new StringBuilder();
            foreach (KeyValuePair<int, Parts> pair in _partsList)
                strs.Append(pair.Value.ToLineExpressPoly());
            return strs.ToString();
        }
        #endregion
    }
}
