/*
 * Plain data structs for a packaging template: planes that group shape indices into edge lines, a
 * fold line held as four indices into a value list, parameters, and condition/result relations.
 * NPlane flattens its nested index lists into a distinct list (Contant) and uses it to index a
 * caller's shape list, joining each shape's expression into one string. NFoldLine looks its
 * coordinates up in a value list and, when the box has a Tran code, mirrors and/or turns the line
 * about the box's bounding-box centre. Angle annotations become numbers by substituting parameter
 * expressions and evaluating them. Being structs, copies are independent, so setters such as
 * CheckToLock change only the instance they are called on.
 */
using Belvotra.PackMage.DynamicLogic;

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace Belvotra.PackMage.Resolution
{
    public struct NPlane
    {
        public string Id;
        /// <summary>
        /// 在模板文件中的序号，从1开始
        /// </summary>
        public int SerialNo;
        public string Name;

        public string Base;
        /// <summary>
        /// 全部的棱线集合，List<List<int>>为多条棱线组成，用花括号扩起来的，System.Int32为会什么图形
        /// </summary>
        public List<List<int>> ContantList;

        /// <summary>
        /// Builds a new list on every read, keeping indices in order of first appearance across the
        /// inner lists and dropping repeats; for example {{1,2},{2,3}} gives {1,2,3}. A null
        /// ContantList yields an empty list. Contains is a linear scan, so the cost grows
        /// quadratically with the number of indices.
        /// </summary>
        public List<int> Contant
        {
            get
            {
                List<int> li = new List<int>();
                if (ContantList != null)
                {
                    foreach (var l in ContantList)
                    {
                        foreach (var i in l)
                        {
                            if (!li.Contains(i))
                                li.Add(i);
                        }
                    }
                }
                return li;
            }
        }

        /// <summary>
        /// 覆盖层,并且从第0层开始(注意与ContantList的层的概念不一样)
        /// </summary>
        public List<List<int>> CoverList;
        public NFoldLine FoldLine;
        /// <summary>
        /// 影响范围对应这个的x,y;默认为空
        /// </summary>
        public List<string> Angle;

        /// <summary>
        /// Gives the copy its own Angle, ContantList and CoverList lists (inner lists included), so
        /// editing them does not touch the source; FoldLine is a struct and is copied by
        /// assignment. Angle, ContantList and CoverList must be non-null here, since ToList and
        /// foreach are applied to them directly.
        /// </summary>
        public NPlane CopyNew()
        {
            NPlane np = new NPlane()
            {
                Id = this.Id,
                SerialNo = this.SerialNo,
                Name = this.Name,
                Base = this.Base,

                FoldLine = this.FoldLine,
                Angle = this.Angle.ToList<string>()
            };

            np.ContantList = new List<List<int>>();
            foreach (var lsi in this.ContantList)
                np.ContantList.Add(lsi.ToList<int>());
            np.CoverList = new List<List<int>>();
            foreach (var lsi in this.CoverList)
                np.CoverList.Add(lsi.ToList<int>());

            return np;
        }

        /// <summary>
        /// 板上的角度标注。表达式中不能有当前参数名，最后会转化成一个数值
        /// </summary>
        public List<string> AngleExp(List<NParam> paramsList)
        {
            List<string> li = new List<string>();
            // All parameters are first turned into one expression string; each non-empty angle
            // entry has it substituted in, is calculated, and is formatted back to text. Empty
            // entries are skipped, so the result can be shorter than Angle and positions may not
            // line up.
            string exps = NBox.ParamListExp(paramsList);

            BoxAnalysis ba = new BoxAnalysis();
            foreach (var x in this.Angle)
            {
                if (x != "")
                {
                    string s = ba.GetReplaceString(x, exps);
                    li.Add(ExThis.ExToString(DynamicLogic.CalculateNum.DoCalF(s)));
                }
            }
            return li;
        }

        /// <summary>
        /// 板定义的类型，根据板的名称来确定
        /// </summary>
        public NPlaneType PlaneType
        {
            get
            {
                // Only the first character of Id decides the type, compared case-insensitively in
                // the current culture; for example "s3" gives Side and "x1" gives Other. A null Id
                // throws.
                if (this.Id.StartsWith("M", StringComparison.CurrentCultureIgnoreCase))
                    return NPlaneType.Main;
                else if (this.Id.StartsWith("S", StringComparison.CurrentCultureIgnoreCase))
                    return NPlaneType.Side;
                else if (this.Id.StartsWith("H", StringComparison.CurrentCultureIgnoreCase))
                    return NPlaneType.Hole;
                else
                    return NPlaneType.Other;
            }
        }

        /// <summary>
        /// 整个平面图的表达式。包括棱线和图形（折断直线）
        /// </summary>
        #region 相关的函数
        public string FullExp(List<float> valueList, List<NShape> shapeBody)
        {
            // Uses the de-duplicated Contant indices, so each shape appears once; shape
            // expressions are joined with no separator, then a "|", then each shape's property
            // string followed by ";". Every index must be valid in shapeBody or the lookup throws.
            string s = "";
            string s2="";
            foreach (int i in Contant)
            {
                s += shapeBody[i].FullExp(valueList);
                s2 += shapeBody[i].ShapePropertyExp() + ";";
            }
            return s + "|" + s2;
        }

        public string FullExp(List<float> valueList, List<NShape> shapeBody, bool hasShapeProperty)
        {
            // Without properties only the first half is returned, with no "|" at all.
            if (hasShapeProperty == false)
            {
                string s3 = "";
                foreach (int i in Contant)
                    s3 += shapeBody[i].FullExp(valueList);
                return s3;
            }
            else
                return FullExp(valueList, shapeBody);
        }

        /// <summary>
        /// Unlike FullExp this takes the caller's own index list, so repeated indices are emitted
        /// repeatedly, and values are strings. The "|" is added only when withLineType is true,
        /// giving either "exprs" or "exprs|prop;prop;".
        /// </summary>
        public string GetLineExpress(List<string> valueList, List<NShape> shapeBody, List<int> contant, bool withLineType)
        {
            string s = "";
            string s2 = "";
            foreach (int i in contant)
            {
                s += shapeBody[i].FullExp(valueList);
                if (withLineType)
                    s2 += shapeBody[i].ShapePropertyExp() + ";";
            }
            if (withLineType)
                s2 = "|" + s2;
            return s + s2;
        }

        #endregion
    }

    /// <summary>表达式YB|yb2|line|1|2|3|4</summary>
    public struct NFoldLine
    {
        /// <summary>
        /// These four hold indices into the value list, not coordinates. A CoordinateX1 of -1 marks
        /// a plane with no fold line; the other three are not checked.
        /// </summary>
        public int CoordinateX1;
        public int CoordinateY1;
        public int CoordinateX2;
        public int CoordinateY2;

        #region 相关的函数
        /// <summary>
        /// 折叠的棱线，根据盒形代码，对直线坐标进行转换处理。
        /// </summary>
        public string FullExp(List<float> valueList, NBox box)
        {
            // Three outcomes: empty for no fold line; "line:x1,y1,x2,y2" from the looked-up values
            // when Tran is blank; otherwise the transformed points, prefixed with "\r\n". With
            // values [0,10,50,10] and indices 0,1,2,3 the blank case gives "line:0,10,50,10".
            if (this.CoordinateX1 == -1)
                return "";
            else if (string.IsNullOrWhiteSpace(box.Tran))
                return "line:" + string.Format("{0},{1},{2},{3}", valueList[CoordinateX1], valueList[CoordinateY1], valueList[CoordinateX2], valueList[CoordinateY2]);
            else
            {
                PointF[] pfA = TranFoldLine(box, valueList[CoordinateX1], valueList[CoordinateY1], valueList[CoordinateX2], valueList[CoordinateY2]);
                return string.Format("\r\nline:{0},{1},{2},{3}", pfA[0].X, pfA[0].Y, pfA[1].X, pfA[1].Y);
            }
        }

        /// <summary>
        /// 转换棱线直线。
        /// </summary>
        public static PointF[] TranFoldLine(NBox box, float cx1, float cy1, float cx2, float cy2)
        {
            // Called before MinPoint and MaxPoint are read; the centre is their average, so Min
            // (0,0) and Max (100,60) give a centre of (50,30).
            box.GetMinMaxPoint();
            float midx = (box.MaxPoint.X + box.MinPoint.X) / 2;
            float midy = (box.MaxPoint.Y + box.MinPoint.Y) / 2;

            PointF[] NewLine;
            #region core
            switch (box.Tran)
            {
                case "0":
                    NewLine = new PointF[] { new PointF(cx1, cy1), new PointF(cx2, cy2) };
                    break;
                // Mirrors both endpoints across the vertical centre line x = midx; the endpoints
                // are returned in swapped order.
                case "X":
                    PointF mp1 = new PointF(midx, box.MinPoint.Y);
                    PointF mp2 = new PointF(midx, box.MaxPoint.Y);
                    PointF np1 = ExLineType.MirrorPoint(mp1, mp2, new PointF(cx1, cy1));
                    PointF np2 = ExLineType.MirrorPoint(mp1, mp2, new PointF(cx2, cy2));
                    NewLine = new PointF[] { np2, np1 };
                    break;
                // Mirrors across the horizontal centre line y = midy, again swapping the endpoint
                // order.
                case "Y":
                    PointF sp1 = new PointF(box.MinPoint.X, midy);
                    PointF sp2 = new PointF(box.MaxPoint.X, midy);
                    PointF sp3 = ExLineType.MirrorPoint(sp1, sp2, new PointF(cx1, cy1));
                    PointF sp4 = ExLineType.MirrorPoint(sp1, sp2, new PointF(cx2, cy2));
                    NewLine = new PointF[] { sp4, sp3 };
                    break;
                // Each point is mirrored as in "X", then rebuilt at the same distance from the
                // centre with its angle from the centre increased by 90, a turn about the centre;
                // the endpoints are swapped.
                case "X,90":
                    PointF mmp1 = new PointF(midx, box.MinPoint.Y);
                    PointF mmp2 = new PointF(midx, box.MaxPoint.Y);
                    PointF cp = new PointF(midx, midy);
                    Func<float, float, PointF> Exp_Xfz = (float px, float py) =>
                    {
                        PointF mini = ExLineType.MirrorPoint(mmp1, mmp2, new PointF(px, py));
                        return ExLineType.AnglePoint(cp, ExLineType.GetLong(cp, mini), ExLineType.PointAngle(cp, mini) + 90f);
                    };
                    PointF TP1 = Exp_Xfz(cx1,cy1);
                    PointF TP2 = Exp_Xfz(cx2, cy2);
                    NewLine = new PointF[] { TP2, TP1 };
                    break;
                // Same as "X,90" but the first step mirrors across the horizontal centre line.
                case "Y,90":
                    PointF smp1 = new PointF(box.MinPoint.X, midy);
                    PointF smp2 = new PointF(box.MaxPoint.X, midy);
                    PointF sCp = new PointF(midx, midy);
                    Func<float, float, PointF> Exp_Yfz = (float px, float py) =>
                    {
                        PointF mini = ExLineType.MirrorPoint(smp1, smp2, new PointF(px, py));
                        return ExLineType.AnglePoint(sCp, ExLineType.GetLong(sCp, mini), ExLineType.PointAngle(sCp, mini) + 90f);
                    };
                    PointF STP1 = Exp_Yfz(cx1, cy1);
                    PointF STP2 = Exp_Yfz(cx2, cy2);
                    NewLine = new PointF[] { STP2, STP1 };
                    break;
                // Any other code is read as an integer angle, such as "180", and both points are
                // turned about the centre by it. A code that fails to parse leaves angle at 0, so
                // the points come back unchanged. Endpoint order is kept here, unlike the mirror
                // cases.
                default:
                    PointF rCp = new PointF(midx, midy);
                    int angle = 0;
                    try
                    { angle = int.Parse(box.Tran); }
                    catch { }
                    Func<float, float, PointF> Exp_JSon = (float px, float py) =>
                    {
                        if (angle == 0)
                            return new PointF(px, py);
                        return ExLineType.AnglePoint(rCp, ExLineType.GetLong(rCp, new PointF(px, py)), ExLineType.PointAngle(rCp, new PointF(px, py)) + angle);
                    };
                    PointF RTP1 = Exp_JSon(cx1, cy1);
                    PointF RTP2 = Exp_JSon(cx2, cy2);
                    NewLine = new PointF[] { RTP1, RTP2 };
                    break;
            }
            #endregion
            return NewLine;
        }

        /// <summary>
        /// Writes the stored indices, not values; the doubled braces print literal braces, so
        /// indices 0,1,2,3 give "FoldLine{0,1,2,3}". Returns empty when there is no fold line.
        /// </summary>
        public string FullTxtExp()
        {
            if (this.CoordinateX1 == -1)
                return "";

            return string.Format("FoldLine{{{0},{1},{2},{3}}}", CoordinateX1, CoordinateY1, CoordinateX2, CoordinateY2);
        }
        #endregion
    }

    public struct NParam
    {
        public string ParamName;
        public string Description;
        public float Value;
        public NParamType ParamType;

        /// <summary>
        /// 参数是否可以改变（如果不能，受表达式等计算处理）
        /// </summary>
        public bool IsLock;

        /// <summary>
        /// 外部参数是否隐藏（如果隐藏，不可见）
        /// </summary>
        public bool IsHidden;

        #region 相关的函数
        /// <summary>
        /// 如果pn匹配，则参数被锁上了
        /// </summary>
        public void CheckToLock(string pn)
        {
            // Compares case-insensitively in the current culture and only ever sets IsLock to
            // true; nothing here unlocks. A null pn throws.
            if (pn.Equals(this.ParamName, StringComparison.CurrentCultureIgnoreCase))
                this.IsLock = true;
        }

        public override string ToString()
        {
            // Gives "name=value", with the float formatted in the current culture, e.g. "L=120.5".
            return ParamName + "=" + Value;
        }
        #endregion
    }

    public struct NRelation
    {
        public string Condition;
        public string Result;

        public override string ToString()
        {
            // Newlines are stripped from both parts, which are joined with "$" and ended with one
            // "\n", so concatenated relations come out one per line, e.g. "a>1$b=2\n". A null
            // Condition or Result throws.
            return this.Condition.Replace("\n", "") + "$" + this.Result.Replace("\n", "") + "\n";
        }
    }

}
