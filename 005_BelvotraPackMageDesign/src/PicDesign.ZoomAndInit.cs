/*
 * Converts points between drawing coordinates and zoomed, panned screen coordinates, and builds
 * part selections. Each ZoomPoint overload shifts a point by the pan offset _middleP, then scales
 * it by _zoom about _centerP. Each NotZoomPoint overload undoes that shift and scale. The
 * selection methods fill _pickedList, then repaint. TestDoubleLine picks line parts that overlap
 * another line. SelectMSolid picks inner-border cut lines of surfaces whose ID starts with M or S.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw; //图形界面控件用的类
using Belvotra.PackMage.ControlLib; //Displayer控件
using Belvotra.PackMage.ExtendMethod; //某些类拓展方法

using System.Drawing;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.Resolution;//产品数/排版
using Belvotra.PackMage.Show3D;//3D


namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 继承自PictureBox控件且具有绘图一些功能
    /// </summary>
    public partial class PicDesign : PictureBox
    {
        #region 变倍相关

        #region 全局变倍与坐标变换方法

        /// <summary>
        /// Adds _middleP to the point, then scales its distance from _centerP by _zoom. Example:
        /// with _zoom 2, _centerP (100,100), _middleP (10,0) and pt (50,50), X is 2*(50+10-100)+100
        /// = 20 and Y is 2*(50-100)+100 = 0.
        /// </summary>
        private PointF ZoomPoint(PointF pt)
        {
            // With zoom 1 and an empty pan offset, the transform changes nothing, so the point is
            // returned as it is.
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return pt;
            }
            else
            {
                float tx = _zoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X;
                float ty = _zoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                return new PointF(tx, ty);
            }
        }

        /// <summary>
        /// dx and dy are added after scaling, so they move the result in screen units and are not
        /// multiplied by _zoom.
        /// </summary>
        private PointF ZoomPoint(PointF pt, float dx, float dy)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return new PointF(pt.X + dx, pt.Y + dy);
            }
            else
            {
                float tx = _zoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X;
                float ty = _zoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                return new PointF(tx + dx, ty + dy);
            }
        }

        /// <summary>
        /// In the identity case this returns the same array instance it was given, so changing the
        /// result also changes the input. A null input returns null.
        /// </summary>
        private PointF[] ZoomPoint(PointF[] pt)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return pt;
            }
            else if (pt != null)
            {
                var t = new PointF[pt.Length];
                float tx = 0, ty = 0;
                for (var i = 0; i < pt.Length; i++)
                {
                    tx = _zoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                    ty = _zoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                    t[i] = new PointF(tx, ty);
                }
                return t;
            }
            else
                return null;
        }

        /// <summary>
        /// Unlike the one-argument array overload, this always builds a new array, even in the
        /// identity case.
        /// </summary>
        private PointF[] ZoomPoint(PointF[] pt, float dx, float dy)
        {
            if (pt != null)
            {
                var t = new PointF[pt.Length];
                float tx = 0, ty = 0;
                if (_zoom == 1 && _middleP.IsEmpty)
                {
                    for (var i = 0; i < pt.Length; i++)
                        t[i] = new PointF(pt[i].X + dx, pt[i].Y + dy);
                }
                else
                {
                    for (var i = 0; i < pt.Length; i++)
                    {
                        tx = _zoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                        ty = _zoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                        t[i] = new PointF(tx + dx, ty + dy);
                    }
                }
                
                return t;
            }
            return null;
        }

        private PointF ZoomPoint(float tx, float ty)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return new PointF(tx, ty);
            }
            else
            {
                float _tx = _zoom * (tx + _middleP.X - _centerP.X) + _centerP.X;
                float _ty = _zoom * (ty + _middleP.Y - _centerP.Y) + _centerP.Y;
                return new PointF(_tx, _ty);
            }
        }

        /// <summary>
        /// Exact inverse of ZoomPoint(PointF). With the same numbers, (20-100)/2 - 10 + 100 gives
        /// back X = 50.
        /// </summary>
        private PointF NotZoomPoint(PointF pt)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return pt;
            }
            else
            {
                float tx = (pt.X - _centerP.X) / _zoom - _middleP.X + _centerP.X;
                float ty = (pt.Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y;
                return new PointF(tx, ty);
            }
        }

        /// <summary>
        /// Same identity shortcut as the forward array overload: the input array itself is returned
        /// when nothing would change.
        /// </summary>
        private PointF[] NotZoomPoint(PointF[] pt)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return pt;
            }
            else if (pt != null)
            {
                var t = new PointF[pt.Length];
                float tx = 0, ty = 0;
                for (var i = 0; i < pt.Length; i++)
                {
                    tx = (pt[i].X - _centerP.X) / _zoom - _middleP.X + _centerP.X;
                    ty = (pt[i].Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y;
                    t[i] = new PointF(tx, ty);
                }
                return t;
            }
            else
                return null;
        }

        private PointF NotZoomPoint(float tx, float ty)
        {
            if (_zoom == 1 && _middleP.IsEmpty)
            {
                return new PointF(tx, ty);
            }
            else
            {
                float _tx = (tx - _centerP.X) / _zoom - _middleP.X + _centerP.X;
                float _ty = (ty - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y;
                return new PointF(_tx, _ty);
            }
        }
        #endregion 全局变倍与坐标变换方法

        #endregion 变倍相关

        #region 点选 框选函数 1.14
        /// <summary>
        /// 自动选择排刀线与书写线设计
        /// </summary>
        public void TestDoubleLine()
        {
            // A set of part keys, so a line that overlaps several others is recorded once.
            var tempPartken = new HashSet<int>();
            foreach (var vp in _partsList)
            {
                // Skips parts already marked, parts that are not lines, and zero-length lines
                // whose start and end points coincide.
                if (tempPartken.Contains(vp.Key) || vp.Value.PartsKind != Kind.Line || (vp.Value.Stp.X == vp.Value.Edp.X && vp.Value.Stp.Y == vp.Value.Edp.Y))
                    continue;
                foreach (var vp2 in _partsList)
                {
                    if (vp2.Key == vp.Key || vp2.Value.PartsKind != Kind.Line || (vp2.Value.Stp.X == vp2.Value.Edp.X && vp2.Value.Stp.Y == vp2.Value.Edp.Y))
                        continue;
                    // Every valid line is checked against every other valid line. Both members of
                    // an overlapping pair are marked, so the cost grows with the square of the
                    // part count.
                    if (LineIntersect.SegmentOverlap(vp.Value.Stp, vp.Value.Edp, vp2.Value.Stp, vp2.Value.Edp))
                    {
                        //相交
                        tempPartken.Add(vp.Key);
                        tempPartken.Add(vp2.Key);
                    }
                }
            }
            // Replaces the whole previous selection rather than adding to it.
            _pickedList = tempPartken.ToList();
            SetEnableLA();
            // Subscribers to MouseUpRun are notified before the control is redrawn.
            if (MouseUpRun != null)
                MouseUpRun();
            Invalidate();
        }
        /// <summary>
        /// 重新排序,x大的在前面,如果x相等,则y大的在前
        /// </summary>
        private string OrderPointfStr(float x1, float y1, float x2, float y2)
        {
            // Orders the two endpoints so the one with the larger X, or the larger Y when X is
            // equal, comes first. A segment then gives the same text whichever way it is drawn.
            // Example: (1,5) and (3,2) give "3,2,1,5". All values are rounded to two decimals.
            if (x1 > x2)
                return (string.Format("{0},{1},{2},{3}",Math.Round(x1,2), Math.Round(y1, 2), Math.Round(x2, 2), Math.Round(y2, 2)));
            else if (x1 == x2 && y1 > y2)
                return (string.Format("{0},{1},{2},{3}", Math.Round(x1, 2), Math.Round(y1, 2), Math.Round(x2, 2), Math.Round(y2, 2)));
            else
                return (string.Format("{0},{1},{2},{3}", Math.Round(x2, 2), Math.Round(y2, 2), Math.Round(x1, 2), Math.Round(y1, 2)));
        }
        /// <summary>
        /// 选中米边实体
        /// </summary>
        public void SelectMSolid(List<SurfaceDefine> suf)
        {
            // The old selection is dropped before the new picks are gathered.
            _pickedList.Clear();
            foreach (var v in suf)
            {
                // Only surfaces whose ID starts with "M" or "S" contribute.
                if (!v.ID.StartsWith("M") && !v.ID.StartsWith("S")) continue;
                for (var i = 0; i < v.Contain.Count; i++)
                {
                    for (var j = 0; j < v.Contain[i].Count; j++)
                    {
                        // Contain holds lists of part keys. A key is picked only if it is in
                        // _partsList, is not already picked, and has the INNER_BORDER_CUT
                        // attribute.
                        if (_partsList.ContainsKey(v.Contain[i][j]) && _partsList[v.Contain[i][j]].Attribute == LineAttribute.INNER_BORDER_CUT && !_pickedList.Contains(v.Contain[i][j]))
                            _pickedList.Add(v.Contain[i][j]);
                    }
                        
                }
            }
            HaiViewLine();
        }
        #endregion 点选 框选函数 1.14

        /// <summary>
        /// Disposes the designer components container when the control is disposed explicitly, then
        /// continues the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that gives the control the system ControlText color as its background.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Name = "PicDesign";
            this.ResumeLayout(false);
        }
    }

}
