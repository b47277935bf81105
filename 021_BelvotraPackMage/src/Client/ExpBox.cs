/*
 * Wraps a drawing parsed from an expression string and records its name, anchor point and outer
 * width and height. It forwards moving, drawing, rebuilding, line export and pen colours to that
 * drawing. Each constructor parses the expression, measures the span between the drawing's minimum
 * and maximum points, and then moves the drawing from its minimum corner to Pt at zoom 1. The
 * centring constructors need the measurement before the move, because Pt is derived from Width and
 * Height.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Common;
using System.Drawing;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// 用于画框，框的尺寸为外尺寸
    /// </summary>
    public struct ExpBox
    {
        public string Name;
        public string BoxExp;
        public PointF Pt;
        public float Width;
        public float Height;

        /// <summary>
        /// The parsed drawing that nearly every member delegates to; in default(ExpBox) it is null,
        /// and BoxAllLines returns empty lists for that case.
        /// </summary>
        private DrawExp _drawExp;

        /// <summary>
        /// Write-only; it hands the callback to the drawing, the same as the mot argument of the
        /// last two constructors.
        /// </summary>
        public Action<PointF> MoveOthers {
            set {
                _drawExp.MoveOthers = value;
            }
        }
        public PointF ForChange { get { return _drawExp.ForChange; } }
        public ExpBox(string name, string exp)
        {
            Name = name;
            _drawExp = new DrawExp(exp);
            BoxExp = exp;
            Pt = new PointF(50,50);
            // The size is the extent span: a minimum of (10,20) and a maximum of (110,70) give
            // Width 100 and Height 50.
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            // Passes the minimum corner as the start and Pt as the end at zoom 1, so the drawing's
            // extents begin at Pt.
            _drawExp.Move(_drawExp.minPoint, Pt,1);
        }
        public ExpBox(string name, string exp, PointF pt)
        {
            Name = name;
            _drawExp = new DrawExp(exp);
            BoxExp = exp;
            Pt = pt;
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            _drawExp.Move(_drawExp.minPoint, Pt,1);
        }
        public ExpBox(string name, string exp, float picW,float picH)
        {
            Name = name;
            _drawExp = new DrawExp(exp);
            BoxExp = exp;
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            // Centres the box in the picture: with picW 400 and Width 100, X is 150; a drawing
            // larger than the picture gives a negative coordinate.
            Pt = new PointF((picW - Width) / 2, (picH - Height) / 2);
            _drawExp.Move(_drawExp.minPoint, Pt, 1);
        }

        public ExpBox(string name, string exp, PointF pt, Action<PointF> mot)
        {
            Name = name;
            _drawExp = new DrawExp(exp);
            _drawExp.MoveOthers = mot;
            BoxExp = exp;
            Pt = pt;
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            _drawExp.Move(_drawExp.minPoint, Pt, 1);
        }
        public ExpBox(string name, string exp, float picW, float picH, Action<PointF> mot)
        {
            Name = name;
            _drawExp = new DrawExp(exp);
            _drawExp.MoveOthers = mot;
            BoxExp = exp;
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            Pt = new PointF((picW - Width) / 2, (picH - Height) / 2);
            _drawExp.Move(_drawExp.minPoint, Pt, 1);
        }

        /// <summary>
        /// Both Move overloads change only the drawing; Pt, Width and Height keep their constructor
        /// values.
        /// </summary>
        public void Move(PointF forChange,float zoom) {
            _drawExp.Move(forChange,zoom);
        }
        public void Move(PointF startPos, PointF endPos,float zoom) {
            _drawExp.Move(startPos,endPos,zoom);
        }

        /// <summary>
        /// 用于绘制纸盒展开图。
        /// </summary>
        /// <param name="mMouseMove">移动对象</param>
        /// <param name="drawDash">是否画虚线</param>
        public void DrowBox(Graphics graphics,float zoom, PointF mMouseMove,PointF centerP,bool drawDash) {
            _drawExp.Draw(graphics,zoom,mMouseMove,centerP,drawDash,0.001f);
        }

        /// <summary>
        /// 用于绘制加宽线
        /// </summary>
        public void DrowBox(Graphics graphics,float penWidth,float zoom,PointF mMouseMove,PointF centerP,bool drawDash) {
            _drawExp.Draw(graphics,penWidth,zoom,mMouseMove,centerP,drawDash);
        }
        public void DrowBoxMove(Graphics graphics,float zoom,PointF mMouseMove, PointF centerP, PointF startPos,
            PointF endPos ,bool drawDash )
        {
            _drawExp.DrawMove(graphics,zoom,mMouseMove,centerP,startPos,endPos,drawDash);
        }

        public void DrowBoxRe(Graphics graphics,float zoom, PointF mMouseMove, PointF centerP,float reZoom,PointF reCP)
        {
            _drawExp.DrawRe(graphics,zoom,mMouseMove,centerP,reZoom, reCP);
        }
        public void BuildRe(float reZoom, PointF reCP,bool blueprint=false)
        {
            _drawExp.BuildRe(reZoom,reCP, blueprint);
        }

        /// <summary>
        /// Returns a set of eight empty lists when there is no drawing, so callers can iterate it
        /// without a null check.
        /// </summary>
        public AllLines BoxAllLines()
        {
            if (_drawExp == null)
                return new AllLines()
                {
                    listSolidLines = new List<PointF[]>(),
                    listDashLines = new List<PointF[]>(),
                    listSolidCurve = new List<PointF[]>(),
                    listDashCurve = new List<PointF[]>(),
                    listSolidArc = new List<PointF[]>(),
                    listDashArc = new List<PointF[]>(),
                    listSolidEllipse = new List<PointF[]>(),
                    listDashEllipse = new List<PointF[]>(),
                };
            else return _drawExp.OutputLines();
        }

        /// <summary>
        /// Re-parses BoxExp at the stored Pt, so moves made through Move, the MoveOthers callback
        /// and pen colours are not carried into the new box.
        /// </summary>
        public ExpBox newExpBox() {
            return new ExpBox(Name,BoxExp,Pt);
        }

        /// <summary>
        /// Changes the colour of the drawing's solid pen itself, so it applies to every later draw
        /// call that uses that pen.
        /// </summary>
        public void SetDrawExpColorSolid(Color color) {
            _drawExp.penSolid.Color = color;
        }

        public void SetDrawExpColorDash(Color color) {
            _drawExp.penDash.Color = color;
        }

    }
}
