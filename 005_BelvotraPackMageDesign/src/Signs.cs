/*
 * Holds one drawing annotation (a length, angle or text mark) as a kind code, a text value and an
 * array of model-space points, and renders it onto a Graphics surface. Every draw entry point
 * builds a point-mapping delegate and hands it to DrawSignBase, which reads DrawData by fixed
 * index per kind; DrawSignMove adds a drag offset to the same mapping. MoveSign shifts the points
 * in place, NewSigns produces copies with their own array (optionally rescaled), and OutPut
 * combines both to write a list as text without altering the stored points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 标注数据结构
    /// </summary>
    public struct Signs
    {
        /// <summary>
        /// 标注ID
        /// </summary>
        public int Name;
        /// <summary>
        /// 标注值(当Type=TitleKind.Txt有效)
        /// </summary>
        public String Data;
        /// <summary>
        /// 标注类型
        /// </summary>
        public SignKind SK;

        /// <summary>
        /// 是否是PACKED文件标注
        /// </summary>
        public Boolean IsPacked;

        /// <summary>
        /// 标注范围，记录范围，用于奇怪的标注问题
        /// </summary>
        public RectangleF RectF;
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="sk"></param>
        /// <param name="drawData"></param>
        public Signs(int id, string data, SignKind sk, PointF[] drawData)
        {
            // DrawData keeps the caller's array by reference rather than copying it, so later
            // MoveSign calls on this value also change that array.
            Name = id;
            Data = data;
            SK = sk;
            IsPacked = false;
            DrawData = drawData;
            RectF=new RectangleF();
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        public RectangleF DrawSign(Graphics g, Color color, float zoom, PointF mp, PointF centerP)
        {
            return DrawSign(g, color, zoom, mp, centerP, new Font("Tahoma", 9));
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        public RectangleF DrawSign(Graphics g, Color color, float zoom, PointF mp, PointF centerP, Font font, float pZoom = 1)
        {
            // Maps a model point to the screen: offset by mp, then scale by zoom about centerP.
            // Example: zoom 2, mp (10,0), centerP (100,100) and point (50,50) give x =
            // 2*(50+10-100)+100 = 20 and y = 2*(50+0-100)+100 = 0.
            Func<PointF, PointF> ZP = delegate(PointF pt)
            {
                float x = zoom * (pt.X + mp.X - centerP.X) + centerP.X;
                float y = zoom * (pt.Y + mp.Y - centerP.Y) + centerP.Y;
                return new PointF(x, y);
            };

            return DrawSignBase(g, color, font, ZP, zoom, pZoom);
        }
        /// <summary>
        /// 显示原点移动后的标注信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        public RectangleF DrawSignMove(Graphics g, Color color, float zoom, PointF mp, PointF centerP, PointF startPos, PointF endPos)
        {
            return DrawSignMove(g, color, zoom, mp, centerP, new Font("Tahoma", 9), startPos, endPos);
        }
        /// <summary>
        /// 显示原点移动后的标注信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        public RectangleF DrawSignMove(Graphics g, Color color, float zoom, PointF mp, PointF centerP, Font font, PointF startPos, PointF endPos, float pZoom = 1)
        {
            Func<PointF, PointF> ZP = delegate(PointF pt)
            {
                // Same mapping as DrawSign plus the screen-space drag vector endPos - startPos,
                // added after scaling so the preview follows the pointer one-to-one whatever the
                // zoom.
                float x = zoom * (pt.X + mp.X - centerP.X) + centerP.X + endPos.X - startPos.X;
                float y = zoom * (pt.Y + mp.Y - centerP.Y) + centerP.Y + endPos.Y - startPos.Y;
                return new PointF(x, y);
            };

            return DrawSignBase(g, color, font, ZP, zoom, pZoom);
        }
        /// <summary>
        /// 显示核心
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="font"></param>
        /// <param name="ZP"></param>
        /// <returns></returns>
        private RectangleF DrawSignBase(Graphics g, Color color, Font font, Func<PointF, PointF> ZP, float zoom, float pZoom = 1)
        {
            Pen p = new Pen(color, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The text box starts at the mapped DrawData[4] with the measured string size; only
            // the Txt case moves it, and the final box in screen coordinates is what the method
            // returns.
            SizeF sf = g.MeasureString(Data, font);
            PointF tp = ZP(DrawData[4]);
            RectangleF textRF = new RectangleF(tp.X, tp.Y, sf.Width , sf.Height);
            switch (SK)
            {
                // Length layout: DrawData[0] and [1] are the ends of the arrowed dimension line,
                // [2] and [3] the far ends of the dotted extension lines drawn to them, and [4]
                // the text position.
                case SignKind.Length:
                    g.DrawLine(p, ZP(DrawData[2]), ZP(DrawData[0]));
                    g.DrawLine(p, ZP(DrawData[3]), ZP(DrawData[1]));
                    DrawUI.UIArrowLine(g, ZP(DrawData[0]), ZP(DrawData[1]), color);
                    g.DrawString(Data, font, new SolidBrush(color), ZP(DrawData[4]));
                    break;
                // Angle layout: [0] and [1] are the arc ends joined by dotted lines from [2] and
                // [3], [5] is the arc centre and [6].X the radius in model units, so the radius is
                // multiplied by zoom rather than passed through ZP.
                case SignKind.Angle:
                    g.DrawLine(p, ZP(DrawData[2]), ZP(DrawData[0]));
                    g.DrawLine(p, ZP(DrawData[3]), ZP(DrawData[1]));
                    DrawUI.UIArrowArc(g, ZP(DrawData[0]), ZP(DrawData[1]), ZP(DrawData[5]), DrawData[6].X * zoom, color);
                    g.DrawString(Data, font, new SolidBrush(color), ZP(DrawData[4]));
                    break;
                case SignKind.Txt:
                    PointF p0 = ZP(DrawData[0]);
                    // The text offset from anchor DrawData[0] is scaled by pZoom, not zoom, so
                    // text keeps its distance from the anchor independently of the view scale.
                    // Example: anchor (0,0), DrawData[4] (20,10) and pZoom 0.5 place the text 10
                    // and 5 pixels from the mapped anchor.
                    float h = (DrawData[4].X - DrawData[0].X) * pZoom;
                    float z = (DrawData[4].Y - DrawData[0].Y) * pZoom;
                    textRF.X = p0.X + h;
                    textRF.Y = p0.Y + z;
                    // DrawData[2].X below 1 turns on the leader line from the anchor to
                    // DrawData[1] and the frame around the text; otherwise only the text is drawn.
                    if (DrawData[2].X < 1)
                    {
                        DrawUI.UIEndArrowLine(g, p, p0, ZP(DrawData[1]));
                        g.DrawRectangle( p, textRF.X, textRF.Y, textRF.Width, textRF.Height);
                    }
                    g.DrawString(Data, font, new SolidBrush(color), new PointF(textRF.X, textRF.Y));
                    break;
            }
            return textRF;
        }
        /// <summary>
        /// 显示数组
        /// </summary>
        /// <param name="signlist"></param>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="zoom"></param>
        /// <param name="mp"></param>
        /// <param name="centerP"></param>
        /// <param name="font"></param>
        /// <param name="pZoom"></param>
        public static void DrawSignList(List<Signs> signlist, Graphics g, Color color, float zoom, PointF mp, PointF centerP, Font font, float pZoom = 1)
        {
            // Each item is drawn with the same view settings, and the text boxes they return are
            // discarded.
            for (int i = 0; i < signlist.Count; i++)
                signlist[i].DrawSign(g, color, zoom, mp, centerP, font, pZoom);
        }
        /// <summary>
        /// 移动标注
        /// </summary>
        /// <param name="ss"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <returns></returns>
        public static Signs MoveSign(Signs ss, float offsetX, float offsetY)
        {
            // The struct is passed by value but DrawData is an array, so these loops rewrite the
            // caller's points too; copy with NewSigns first to keep the original.
            switch (ss.SK)
            {
                case SignKind.Txt:
                    for (int j = 0; j < ss.DrawData.Length; j++)
                    {
                        // Entry 2's X is read by DrawSignBase as the leader flag rather than as a
                        // position, so shifting it would change whether the leader and frame are
                        // drawn.
                        if (j == 2 || j == 3)  //第二个和第三个是绘制线段,不处理
                        {
                        }
                        else
                            ss.DrawData[j] = new PointF(ss.DrawData[j].X + offsetX, ss.DrawData[j].Y + offsetY);
                    }
                    break;
                case SignKind.Length:
                    for (int j = 0; j < ss.DrawData.Length; j++)
                        ss.DrawData[j] = new PointF(ss.DrawData[j].X + offsetX, ss.DrawData[j].Y + offsetY);
                    break;
                case SignKind.Angle:
                    // Angle stops one short of the end: with seven entries the last is index 6,
                    // whose X DrawSignBase reads as the radius, so shifting it would change the
                    // arc size.
                    for (int j = 0; j < ss.DrawData.Length - 1; j++)
                        ss.DrawData[j] = new PointF(ss.DrawData[j].X + offsetX, ss.DrawData[j].Y + offsetY);
                    break;
            }
            return ss;
        }
        /// <summary>
        /// 移动标注
        /// </summary>
        /// <param name="ss"></param>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        public static Signs MoveSign(Signs ss, PointF st, PointF ed)
        {
            // Converts a drag from st to ed into an offset; for example st (5,5) and ed (8,1)
            // shift every moved point by (3,-4).
            return MoveSign(ss, ed.X - st.X, ed.Y - st.Y);
        }
        /// <summary>
        /// 绘制组成点坐标
        /// </summary>
        public PointF[] DrawData;
        /// <summary>
        /// 建立标注的新实例
        /// </summary>
        /// <returns></returns>
        public Signs NewSigns()
        {
            // ToArray gives the copy its own DrawData, so moving or editing it leaves this
            // instance unchanged; the other fields are values or a string.
            return new Signs()
            {
                Name = Name,
                Data = Data,
                SK = SK,
                IsPacked = IsPacked,
                RectF=RectF,
                DrawData = DrawData.ToArray()
            };
        }
        /// <summary>
        /// 建立标注的新实例 增加坐标转换功能
        /// </summary>
        /// <param name="zoom"></param>
        /// <param name="np"></param>
        /// <returns></returns>
        public Signs NewSigns(float zoom, PointF np, float pZoom = 1)
        {
            Func<PointF, PointF> ZP = delegate(PointF pt)
            {
                // Scales about np with no view offset; zoom 2 and np (10,10) map (15,20) to
                // (20,30).
                float x = zoom * (pt.X - np.X) + np.X;
                float y = zoom * (pt.Y - np.Y) + np.Y;
                return new PointF(x, y);
            };

            Signs s = new Signs()
            {
                Name = Name,
                Data = Data,
                SK = SK,
                IsPacked = IsPacked,
                RectF=RectF
            };
            // A fresh array, so the source points are never changed; entries that a case does not
            // assign stay at (0,0).
            PointF[] d = new PointF[DrawData.Length];
            switch (SK)
            {
                case SignKind.Length:
                    for (int i = 0; i < DrawData.Length; i++)
                        d[i] = ZP(DrawData[i]);
                    break;
                case SignKind.Angle:
                    for (int i = 0; i < DrawData.Length - 1; i++)
                        d[i] = ZP(DrawData[i]);
                    // The last Angle entry is a length rather than a point, so only its X is
                    // scaled and its Y is left at 0.
                    d[DrawData.Length - 1].X = (float)DrawData[DrawData.Length - 1].X * zoom;
                    break;
                case SignKind.Txt:
                    d[0] = ZP(DrawData[0]);
                    d[1] = ZP(DrawData[1]);
                    d[2] = DrawData[2];
                    d[3] = DrawData[3];

                    float h = (DrawData[4].X - DrawData[0].X) * pZoom;
                    float z = (DrawData[4].Y - DrawData[0].Y) * pZoom;
                    // The text point is rebuilt from the scaled anchor plus the original offset
                    // times pZoom, matching how DrawSignBase positions Txt text.
                    d[4] = new PointF(d[0].X + h, d[0].Y + z);
                    break;
            }
            s.DrawData = d;
            return s;
        }

        /// <summary>
        /// 检索内容输出
        /// </summary>
        /// <param name="pls"></param>
        /// <returns></returns>
        public static string OutPut(List<Signs> pls, PointF change)
        {
            // Output format: "Sign{", then one line per item of Name|encoded Data|numeric
            // kind|x,y,x,y,... ending with ";" and CRLF, then "}" and CRLF.
            StringBuilder sb = new StringBuilder("Sign{");
            foreach (Signs pl in pls)
            {
                // Copying first means the MoveSign shift by change applies only to the copy and
                // the list's stored points stay as they are; s and s1 share one array and the same
                // name, text and kind.
                Signs s = pl.NewSigns();
                Signs s1 = Signs.MoveSign(s, change.X, change.Y);
                sb.Append(s.Name);
                sb.Append("|");
                sb.Append(s.Data.ExUrlDesc(3, true));
                sb.Append("|");
                sb.Append((int)s.SK);
                sb.Append("|");
                // The first pair is written without a leading comma and every later pair with one,
                // so the coordinate list has no trailing separator.
                sb.Append(s1.DrawData[0].X);
                sb.Append(",");
                sb.Append(s1.DrawData[0].Y);
                for (int i = 1; i < s1.DrawData.Length; i++)
                {
                    sb.Append(",");
                    sb.Append(s1.DrawData[i].X);
                    sb.Append(",");
                    sb.Append(s1.DrawData[i].Y);
                }
                sb.Append(";\r\n");
            }
            sb.Append("}\r\n");

            return sb.ToString();
        }
    }
}
