/*
 * Holds one text label and the points where it is repeated. It draws that label centred on each
 * point after offsetting and zooming, and records the box each copy takes up. DrawFaceName refills
 * RectFs on every call. ToString reads the first point and the first recorded box, so it needs at
 * least one point and a draw beforehand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace Belvotra.PackMage.BaseForDraw
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FaceName
    {
        public string Name;
        public int ID;
        /// <summary>
        /// Because this is a struct holding lists by reference, copies of a FaceName share CtpList
        /// and RectFs, so drawing through one copy updates the boxes every copy sees.
        /// </summary>
        public List<PointF> CtpList;
        public bool IsPacked;
        public List<RectangleF> RectFs;


        public FaceName(string name, List<PointF> ctps)
        {
            Name = name;
            ID = 0;
            // ToList makes a new list, so later edits to the caller's list do not move the label.
            CtpList = ctps.ToList();
            IsPacked = false;
            RectFs = new List<RectangleF>();
        }

        public FaceName(string name, int id, List<PointF> ctps)
        {
            Name = name;
            ID = id;
            CtpList = ctps.ToList();
            IsPacked = false;
            RectFs = new List<RectangleF>();
        }

        /// <summary>
        /// 绘制不支持自动缩放
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <param name="isPic"></param>
        /// <param name="zoomC"></param>
        public void DrawFaceName(Graphics g, Brush color, float zoom, PointF mp, PointF centerP, bool isPic = false, float zoomC = 1)
        {
            RectFs.Clear();
            Func<float, float, PointF> f = new Func<float, float, PointF>((float cx, float cy) =>
            {
                // Each point is first moved by mp, then scaled by zoom about centerP; with zoom 2,
                // cx 10, mp.X 5 and centerP.X 100 the result is 2*(10+5-100)+100 = -70.
                float fx = (float)(zoom * (cx + mp.X - centerP.X)) + centerP.X;
                float fy = (float)(zoom * (cy + mp.Y - centerP.Y)) + centerP.Y;
                return new PointF(fx, fy);
            });
            Pen p = new Pen(color, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // Only picture output scales the font, to 9*zoom*zoomC points; other drawing keeps 9
            // points whatever the zoom.
            Font ft = new Font("Tahoma", isPic ? 9f * zoom * zoomC : 9f);

            var len = g.MeasureString(Name, ft);
            for (int i = 0; i < CtpList.Count; i++)
            {
                var tempP = f(CtpList[i].X, CtpList[i].Y);
                // The recorded box is the measured text size centred on the transformed point, the
                // same place the text is drawn on the next line.
                RectFs.Add(new RectangleF(tempP.X - len.Width / 2, tempP.Y - len.Height / 2, len.Width, len.Height));
                g.DrawString(Name, ft, color, tempP.X - len.Width / 2, tempP.Y - len.Height / 2);
            }


        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", Name, ID.ToString(), CtpList[0].ToString(), RectFs[0].ToString());
        }
    }
}
