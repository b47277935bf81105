/*
 * Holds a parametric box drawing as a mutable struct. ReadDescription parses a text description
 * into parameters, value formulas, shapes, planes and relations, and the other methods turn these
 * into drawing expressions, images, sizes and DXF output. Data flows from a parameter list through
 * ValueList, which evaluates every value formula into a float list; each shape then reads its
 * coordinates from that list by index. When Tran is set, BodyValues mirrors or rotates those
 * coordinates about the centre of the bounds from GetMinMaxPoint and stores them in each shape's
 * TranedValues, which FullExp() reads. IsReady is the shared cache flag, and because NBox is a
 * struct whose lists are references, plain copies share those lists while CopyNew gives new ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.DynamicLogic;
using netDxf;
using netDxf.Tables;
using netDxf.Units;

namespace  Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 结构实体
    /// </summary>
    public struct NBox
    {
         public  string Version;
        /// <summary>
        /// 箱型号
        /// </summary>
        public string BoxNo;
        /// <summary>
        /// 变形
        /// </summary>
        private string _Tran;

        /// <summary>
        /// Transform code read by BodyValues: "X", "Y", "X,90", "Y,90", or an integer angle in
        /// degrees. An empty, "0" or non-numeric value leaves the shapes where they are. The setter
        /// clears IsReady so that the next ReadyBodyValues or FullExp() rebuilds the transformed
        /// shapes instead of reusing old ones.
        /// </summary>
        public string Tran
        {
            get { return _Tran; }
            set
            {
                IsReady = false;
                _Tran = value;
            }
        }
        /// <summary>
        /// 仅用于保存某种特定的标注数据（Order.Resolution）
        /// </summary>
        private string _Yidu;

        /// <summary>
        /// ReadDescription fills this from the Yidu{...} block. Like Tran, assigning it through the
        /// property clears IsReady.
        /// </summary>
        public string Yidu
        {
            get { return _Yidu; }
            set
            {
                IsReady = false;
                _Yidu = value;
            }
        }
        /// <summary>
        /// 是否已经计算出结果
        /// </summary>
         public bool IsReady;
        /// <summary>
        /// 最小坐标值
        /// </summary>
         public PointF MinPoint;
        /// <summary>
        /// 最大坐标值
        /// </summary>
         public PointF MaxPoint;
        /// <summary>
        /// 标注属性
        /// </summary>
         public List<NRemark> Remark;
        /// <summary>
        /// 默认参数列表
        /// </summary>
         public List<NParam> DefaultParamList;
        /// <summary>
        /// 计算的参数列表
        /// </summary>
         private List<NParam> _CurrentParamList;

        /// <summary>
        /// These are the values that BodyValues, GetMinMaxPoint and the transformed FullExp()
        /// evaluate ValueCodes against. Replacing the whole list clears IsReady; changing entries
        /// inside it does not.
        /// </summary>
        public List<NParam> CurrentParamList
        {
            get { return _CurrentParamList; }
            set
            {
                IsReady = false;
                _CurrentParamList = value;
            }
        }
        /// <summary>
        /// 结构直接的关系
        /// </summary>
         public List<NRelation> Relation;

        /// <summary>
        /// 图形结构折叠面
        /// </summary>
         public List<NPlane> Planes;
        /// <summary>
        /// 图形结构线条
        /// </summary>
         public List<NShape> Body;
        /// <summary>
        /// 自定义函数列表
        /// </summary>
         public List<CustomFunc> CustomFuncs;
        /// <summary>
        /// 面板文件名称列表
        /// </summary>
         public List<NPanel> Panels;
        /// <summary>
        /// 图形类型列表：X：以X轴对称；Y：以Y轴对称
        /// </summary>
         public List<string> Symmetry;
        /// <summary>
        /// 在等比或等分时不作分割处理的Body索引号
        /// </summary>
         public List<int> ToSort;

         /// <summary>
         /// Maps a Body index to the line type of a plane whose PlaneType is Other; ReadDescription
         /// fills it while reading the planes. Where a key exists, the expression methods take the
         /// type text from LinePlaneType instead of ShapePropertyExp, and the DXF exports draw that
         /// line with the A, AA, B or C routine instead of AddInDxf.
         /// </summary>
         public Dictionary<int, NOtherLineType> DicExLine; 

        /// <summary>
        /// 需要计算的数值
        /// </summary>
         public List<NBoxName> BoxNames;
        /// <summary>
        /// 公式化的关系
        /// </summary>
        public string OrgRelations; 
        /// <summary>
        /// 箱型路径
        /// </summary>
         public string BoxPath;
        /// <summary>
        /// 需要计算的数值代号列表
        /// </summary>
         public List<string> ValueCodes;
        /// <summary>
        /// 复制出一个新的对象
        /// </summary>
        /// <returns></returns>
        public NBox CopyNew()
        {
            // Builds a copy with new lists. Planes and Body elements are copied through their own
            // CopyNew, and custom functions and panels get new parameter and name lists; the
            // remaining lists are copied with ToList. A null list here makes the copy throw.
            var newbox = new NBox();
            newbox.Version = Version;
            newbox.BoxNo = BoxNo;
            newbox.Tran = _Tran;
            newbox.Yidu = _Yidu;
            newbox.IsReady = IsReady;
            newbox.MinPoint = MinPoint;
            newbox.MaxPoint = MaxPoint;
            newbox.Remark = Remark.ToList();
            newbox.DefaultParamList = DefaultParamList.ToList();
            // This assignment goes through the property after IsReady has been copied, so the new
            // box ends with IsReady false whatever the source held. Its first ReadyBodyValues or
            // FullExp() call therefore recomputes the transformed shapes.
            newbox.CurrentParamList = CurrentParamList.ToList();
            newbox.Relation = Relation.ToList();
            newbox.Planes = new List<NPlane>();
            foreach (var plane in Planes) newbox.Planes.Add(plane.CopyNew());
            newbox.Body = new List<NShape>();
            foreach (var shape in Body) newbox.Body.Add(shape.CopyNew());
            newbox.CustomFuncs = new List<CustomFunc>();
            foreach (var func  in CustomFuncs)
                newbox.CustomFuncs.Add(new CustomFunc{Name=func.Name,Detail=func.Detail,Params= func.Params.ToList()});
            newbox.Panels = new List<NPanel>();
            foreach (var panel in Panels)
                newbox.Panels.Add(new NPanel {PNameList = panel.PNameList.ToList()});

            newbox.Symmetry = Symmetry.ToList();
            newbox.ToSort = ToSort.ToList();
            newbox.DicExLine = DicExLine.ToDictionary(x=>x.Key,y=>y.Value);//使用此代码完成两字典的复制过程 
            newbox.BoxNames = BoxNames.ToList();
            newbox.OrgRelations = OrgRelations;
            newbox.BoxPath = BoxPath;
            newbox.ValueCodes = ValueCodes.ToList();
            return newbox;
        }

        /// <summary>
        /// 提取箱名
        /// </summary>
        /// <param name="languageIndex"></param>
        /// <returns></returns>
        public string GetBoxName(int languageIndex)
        {
            try
            {
                // Returns the value of the first BoxNames entry with the given language index, or
                // "" if there is none. Entries are searched in the order ReadDescription added
                // them.
                Func<List<NBoxName>, int, string> firstOrDefault = (list, idx) =>
                {
                    var value = from t in list
                                where t.LanguageIndex == idx
                                select t.Value;
                    if (value.Count() >= 1)
                        return value.First();
                    else
                        return "";
                };

                string name = "";
                // Index 1 has no entry of its own: the index-0 name is converted to Traditional
                // Chinese script through the Visual Basic StrConv routine. Any other index is
                // looked up directly. For example, with BoxNames 0=X and 2=Y, a request for index
                // 3 finds nothing and falls through.
                if (languageIndex == 1)
                {
                    name = firstOrDefault(this.BoxNames, 0); //zt>台湾  cn>大陆
                    if (name != "")
                        return Microsoft.VisualBasic.Strings.StrConv(name, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 2);
                }
                else
                {
                    name = firstOrDefault(this.BoxNames, languageIndex);
                    if (name != "")
                        return name;
                }

                // Fallback for every miss: the index-2 name, or "" if that is missing too. In the
                // example above, index 3 returns Y.
                if (name == "")
                    name = firstOrDefault(BoxNames , 2);

                return name;
            }
            catch
            {
                // Any failure, including a null BoxNames list or an error in the script
                // conversion, gives an empty name rather than an exception.
                return "";
            }
            
        }
        /// <summary>
        /// 使用参数列表所得的值
        /// 返回一个新的列表，列表中的值是分类的值，顺序与标注代码的顺序一致，(标注代码：用于产生图形的)
        /// </summary>
        /// <param name="paramsList">参数列表</param>
        /// <returns></returns>
        public List<float> ValueList(List<NParam> paramsList)
        {
            // Evaluates each formula of ValueCodes in turn. BoxAnalysis.GetReplaceString rewrites
            // the formula using the name-to-value map, and CalculateNum.DoCalF computes a float
            // from it. The result has one value per formula, at the same positions, so a shape's
            // ValueIndexs can read it directly. If ValueCodes is null, an empty list is returned.
            List<float> result = new List<float>();
            if (this.ValueCodes == null)
                return result;

            // DicParamList uses Dictionary.Add, so two parameters with the same name make this
            // throw before any formula is evaluated.
            Dictionary<string, string> newParams = DicParamList(paramsList);
            foreach (var code in this.ValueCodes)
            {
                string newCode = BoxAnalysis.GetReplaceString(code, newParams);
                result.Add(CalculateNum.DoCalF(newCode));
            }
            return result;
        }

        public List<float> ValueList(Dictionary<string, string> dicPms)
        {
            // Same evaluation as the overload above, but the caller supplies the name-to-value
            // strings directly, so no parameter list is converted.
            List<float> result = new List<float>();
            if (this.ValueCodes == null)
                return result;

            foreach (var code in this.ValueCodes)
            {
                string newCode = BoxAnalysis.GetReplaceString(code, dicPms);
                result.Add(CalculateNum.DoCalF(newCode));
            }
            return result;
        }
        /// <summary>
        /// 根据结构图形所占面求出最小坐标和最大坐标
        /// </summary>
        public void GetMinMaxPoint()
        {
            // Because && binds tighter than ||, the bounds are recomputed when both points are
            // still (0,0) or when IsReady is false. Otherwise the stored bounds are kept.
            if (MinPoint.IsEmpty && MaxPoint.IsEmpty || !IsReady)
            {
                var valueList = ValueList(CurrentParamList);
                var drawGraph = new DrawGraph();
                // The bounds come from the untransformed expression that FullExp4Tran builds from
                // the current values, so BodyValues mirrors and rotates about the centre of the
                // original drawing.
                drawGraph.GetAreaInfo(FullExp4Tran(valueList), out MinPoint, out MaxPoint);
            }
            
        }
        /// <summary>
        /// 变形后的图形的线条（其中参数已经赋值）
        /// </summary>
        /// <returns></returns>
        public List<NShape> BodyValues()
        {
            var result = new List<NShape>();
            // Every shape is mapped from values evaluated against CurrentParamList. The bounds are
            // refreshed first because each transform below needs their centre.
            var valueList = ValueList(CurrentParamList);

            GetMinMaxPoint();
            // Centre of the bounds. For example, MinPoint (0,0) and MaxPoint (100,40) give a
            // centre of (50,20).
            float mpx = (MaxPoint.X + MinPoint.X)/2;
            float mpy = (MaxPoint.Y + MinPoint.Y)/2;
            // Each case builds a point-mapping function and passes it to GetLineTran for every
            // shape. The result is written back into Body[i] as well as returned, so TranedValues
            // stays on the stored shapes, where FullExp() and ReadyBodyValues read it.
            switch (Tran)
            {
                case "0":
                    //原来结构
                    goto default;
                case "X":
                {
                    //以X轴对称（取X值不变，Y反转）
                    var mp1 = new PointF(mpx, MinPoint.Y);
                    var mp2 = new PointF(mpx, MaxPoint.Y);
                    Func<float, float, PointF> mirror = (px, py) =>
                        ExLineType.MirrorPoint(mp1, mp2, new PointF(px, py));
                    for (int i = 0; i < Body.Count; i++)
                        result.Add((Body[i] = GetLineTran(Body[i], valueList, mirror, true)));
                    break;
                }
                case "Y":
                {
                    //以Y轴对称（取Y值不变，X反转）
                    var mp1 = new PointF(MinPoint.X, mpy);
                    var mp2 = new PointF(MaxPoint.X, mpy);
                    Func<float, float, PointF> mirror = (px, py) =>
                        ExLineType.MirrorPoint(mp1, mp2, new PointF(px, py));
                    for (int i = 0; i < Body.Count; i++)
                        result.Add((Body[i] = GetLineTran(Body[i], valueList, mirror, true)));
                    break;
                }
                case "X,90":
                {
                    //以X轴对称（取X值不变，Y反转）然后顺时针旋转90度
                    var mp1 = new PointF(mpx, MinPoint.Y);
                    var mp2 = new PointF(mpx, MaxPoint.Y);
                    Func<float, float, PointF> mirror = (px, py) =>
                        {
                            // After mirroring, AnglePoint puts the point at the same distance
                            // (GetLong) from the centre, at its angle (PointAngle) plus 90. This
                            // turns the mirrored point a quarter turn about the centre.
                            var p = ExLineType.MirrorPoint(mp1, mp2, new PointF(px, py));
                            return ExLineType.AnglePoint(new PointF(mpx, mpy), ExLineType.GetLong(new PointF(mpx, mpy), p), ExLineType.PointAngle(new PointF(mpx, mpy), p) + 90);
                        };
                    for (int i = 0; i < Body.Count; i++)
                        result.Add((Body[i] = GetLineTran(Body[i], valueList, mirror, true)));
                    break;
                }
                case "Y,90":
                {
                    //以Y轴对称（取Y值不变，X反转）然后顺时针旋转90度
                    var mp1 = new PointF(MinPoint.X, mpy);
                    var mp2 = new PointF(MaxPoint.X, mpy);
                    Func<float, float, PointF> mirror = (px, py) =>
                        {
                            // Same mirror-then-quarter-turn construction as the "X,90" case, with
                            // the horizontal mirror line.
                            var p = ExLineType.MirrorPoint(mp1, mp2, new PointF(px, py));
                            return ExLineType.AnglePoint(new PointF(mpx, mpy), ExLineType.GetLong(new PointF(mpx, mpy), p), ExLineType.PointAngle(new PointF(mpx, mpy), p) + 90);
                        };
                    for (int i = 0; i < Body.Count; i++)
                        result.Add((Body[i] = GetLineTran(Body[i], valueList, mirror, true)));
                    break;
                }

                default:
                {
                    // Tran is read as whole degrees. A blank value, or text that int.Parse rejects
                    // such as "Z", leaves ag at 0 because the exception is swallowed. "0" is sent
                    // here from its own case and also parses to 0.
                    var params0 = new {ag = 0};
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(Tran))
                            params0 = new {ag = int.Parse(Tran)};
                    }
                    catch
                    {
                    }

                    // With no angle, the identity mapping still runs through GetLineTran, so
                    // TranedValues is filled and FullExp() has something to read.
                    if (params0.ag == 0)
                    {
                        for (int i = 0; i < Body.Count; i++)
                            result.Add((Body[i] = GetLineTran(Body[i], valueList, (px, py) => new PointF(px, py))));
                    }
                    else
                    {
                        // Each point keeps its distance from the centre and has ag added to its
                        // angle. For example, Tran "30" turns the whole drawing by 30 about (mpx,
                        // mpy). changeC stays false because a rotation does not reverse arc
                        // direction.
                        Func<float, float, PointF> trans = (px, py) =>
                        {
                            var p = new PointF(px, py);
                            return ExLineType.AnglePoint(new PointF(mpx, mpy),
                                                         ExLineType.GetLong(new PointF(mpx, mpy), p),
                                                         ExLineType.PointAngle(new PointF(mpx, mpy), p) +
                                                         params0.ag);
                        };
                        for (int i = 0; i < Body.Count; i++)
                            result.Add((Body[i] = GetLineTran(Body[i], valueList, trans)));
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the expression for the untransformed shapes from raw values, in the form
        /// "shapes|types;". Only GetMinMaxPoint calls it, so this is the drawing whose bounds set
        /// the transform centre.
        /// </summary>
        private string FullExp4Tran(List<float> valueList)
        {
            if (Body == null)
                return "";
            string bodyExpress = "";
            string bodyExpShape = "";
            for (var i = 0; i < Body.Count; i++)
            {
                var ns = Body[i];
                switch (ns.ShapeType.ToUpper())
                {
                    case "C":
                        // A circle whose radius value is zero or less is left out, and so is an
                        // ellipse whose start and end parameters are equal. Such shapes do not
                        // count toward the bounds.
                        if (valueList[ns.ValueIndexs[2]] <= 0) continue;
                        break;
                    case "EL":
                        if (valueList[ns.ValueIndexs[5]] == valueList[ns.ValueIndexs[6]]) continue;
                        break;
                }
                bodyExpress += ns.FullExp4Tran(valueList);
                // The type part has one entry per drawn shape. A line that belongs to an Other
                // plane carries that plane's type letters instead of its own property text.
                if (this.DicExLine.ContainsKey(i))
                    bodyExpShape += DicExLine[i].LinePlaneType + ";";
                else
                    bodyExpShape += ns.ShapePropertyExp() + ";";
            }
            return bodyExpress + "|" + bodyExpShape;
        }
        /// <summary>
        /// 图形类型及变形类型决定了参数列表右边相应下标参数的运用方式，
        /// 即左边空中列表各项之值计算完全后，可使用右边相应下标的数值作参数做镜像转化后的各点
        /// </summary>
        private NShape GetLineTran(NShape item, List<float> valueList, Func<float, float, PointF> mp, bool changeC = false)
        {
            // Maps one shape's points through mp and stores them in TranedValues. How ValueIndexs
            // are read depends on ShapeType. changeC marks a mirror, which flips arc direction, so
            // circle angles are swapped and ellipse rotation is negated.
            switch (item.ShapeType)
            {
                case "L":
                    {
                        var newList = new List<float>();
                        // A line's indexes are read as x,y pairs, and each pair is mapped as one
                        // point. An odd final index is ignored.
                        for (int j = 1; j < item.ValueIndexs.Count; j += 2)
                        {
                            PointF p1 = mp(valueList[item.ValueIndexs[j - 1]], valueList[item.ValueIndexs[j]]);
                            newList.Add(p1.X);
                            newList.Add(p1.Y);
                        }
                        item.TranedValues = newList;
                        break;
                    }
                case "C":
                    {
                        // Circle layout: indexes 0 and 1 are the centre, 2 is the radius, and 3
                        // and 4 are the start and end angles in degrees. The radius is kept as is,
                        // since mirrors and rotations do not change lengths.
                        var r = valueList[item.ValueIndexs[2]];
                        var cp = new PointF(valueList[item.ValueIndexs[0]], valueList[item.ValueIndexs[1]]);
                        var cp1 = mp(cp.X, cp.Y);
                        var ssa = valueList[item.ValueIndexs[3]];
                        var sea = valueList[item.ValueIndexs[4]];
                        // A full circle, from 0 to exactly 360, only needs its centre moved, and
                        // its angles pass through unchanged. Any other arc has its end points
                        // mapped and its angles measured again.
                        if (ssa != 0 || (sea != 360))
                        {
                            // Each angle is pulled into range by a single step of 360. For
                            // example, -90 becomes 270 and 450 becomes 90, but -450 only becomes
                            // -90.
                            if (ssa < 0)
                                ssa += 360;
                            else
                            {
                                if (ssa > 360)
                                    ssa -= 360;
                            }
                            if (sea > 360)
                                sea -= 360;
                            else
                            {
                                if (sea < 0)
                                    sea += 360;
                            }

                            // The arc's end points are placed on the circle around the original
                            // centre, then mapped. Their angles are then measured from the mapped
                            // centre, which carries the transform into the angles.
                            var ssp = ExLineType.AnglePoint(cp, r, ssa);
                            var sep = ExLineType.AnglePoint(cp, r, sea);
                            var ssp1 = mp(ssp.X, ssp.Y);
                            var sep1 = mp(sep.X, sep.Y);

                            // A reflection reverses direction around the circle, so the mapped
                            // start point's angle becomes the new end and the mapped end becomes
                            // the new start. This keeps the same piece of the circle.
                            if (changeC)
                            {
                                sea = ExLineType.PointAngle(cp1, ssp1);
                                ssa = ExLineType.PointAngle(cp1, sep1);
                            }
                            else
                            {
                                ssa = ExLineType.PointAngle(cp1, ssp1);
                                sea = ExLineType.PointAngle(cp1, sep1);
                            }
                            // The measured angles are normalised again with the same one-step
                            // rule, since PointAngle's range is not fixed here.
                            if (ssa < 0)
                                ssa += 360;
                            else
                            {
                                if (ssa > 360)
                                    ssa -= 360;
                            }
                            if (sea > 360)
                                sea -= 360;
                            else
                            {
                                if (sea < 0)
                                    sea += 360;
                            }

                        }
                        // The result layout mirrors the input layout: centre x, centre y, radius,
                        // start angle, end angle. FullExp() relies on index 2 being the radius.
                        item.TranedValues = new List<float> { cp1.X, cp1.Y, r, ssa, sea };
                        break;
                    }
                case "PL":
                    {
                        var dp = new List<float>();
                        // The polyline's indexes are read as x,y pairs. Each step adds the pair at
                        // j-3 and j-2, and the last step adds the pair at j-1 and j as well. With
                        // six indexes, j=3 adds point 0, j=5 adds point 1 and, being last, point
                        // 2. With fewer than four indexes nothing is added.
                        for (int j = 3; j < item.ValueIndexs.Count; j += 2)
                        {
                            var p1 = mp(valueList[item.ValueIndexs[j - 3]], valueList[item.ValueIndexs[j - 2]]);
                            dp.Add(p1.X);
                            dp.Add(p1.Y);
                            if (j + 2 >= item.ValueIndexs.Count)
                            {
                                var p2 = mp(valueList[item.ValueIndexs[j - 1]], valueList[item.ValueIndexs[j]]);
                                dp.Add(p2.X);
                                dp.Add(p2.Y);
                            }
                        }
                        item.TranedValues = dp;
                        break;
                    }
                case "CUR":
                    {
                        // A curve reads exactly ten indexes, five x,y points, and maps each one.
                        // Fewer indexes make this throw.
                        var cp0 = mp(valueList[item.ValueIndexs[0]], valueList[item.ValueIndexs[1]]);
                        var cp1 = mp(valueList[item.ValueIndexs[2]], valueList[item.ValueIndexs[3]]);
                        var cp2 = mp(valueList[item.ValueIndexs[4]], valueList[item.ValueIndexs[5]]);
                        var cp3 = mp(valueList[item.ValueIndexs[6]], valueList[item.ValueIndexs[7]]);
                        var cp4 = mp(valueList[item.ValueIndexs[8]], valueList[item.ValueIndexs[9]]);
                        item.TranedValues = new List<float>() { cp0.X, cp0.Y, cp1.X, cp1.Y, cp2.X, cp2.Y, cp3.X, cp3.Y, cp4.X, cp4.Y };
                        break;
                    }
                case "EL":
                    {
                        // For "EL", the layout is: 0/1 centre, 2/3 the major-axis vector (its Y
                        // up), mapped as a vector, 4 ang (passed through), 5/6 start and end
                        // parameters in radians, and 7 rotation.
                        float x = valueList[item.ValueIndexs[0]];
                        float y = valueList[item.ValueIndexs[1]];
                        float a = valueList[item.ValueIndexs[2]];
                        float b = valueList[item.ValueIndexs[3]];
                        float ang = valueList[item.ValueIndexs[4]];
                        // A mirror reverses the sense of rotation, so a mirrored ellipse keeps its
                        // shape by having its rotation value negated.
                        float rotation = changeC ? -valueList[item.ValueIndexs[7]] : valueList[item.ValueIndexs[7]];

                        var cip = new PointF(x, y);
                        var cip1 = mp(x, y);
                        // The axis vector is mapped as a difference of two mapped points, so any
                        // translation in mp cancels out. Under the identity map, a=30 and b=10
                        // give mp(30,-10)=(30,-10) and org=(0,0), so sep=(30, 0-(-10))=(30,10),
                        // the original vector.
                        var org = mp(0, 0);
                        var sep = mp(a, -b);
                        sep = new PointF(sep.X - org.X, org.Y - sep.Y);
                        var ssa = valueList[item.ValueIndexs[5]];
                        var sea = valueList[item.ValueIndexs[6]];
                        // A full ellipse (from 0 to about 2π, compared to 7 decimal places), or a
                        // mirrored one (its axis and direction carry the mirror), keeps its
                        // original parameters. Only the points are mapped.
                        if (changeC || ssa == 0 && (Math.Round(sea - 6.28318548, 7) == 0))
                        {
                            item.TranedValues = new List<float> { cip1.X, cip1.Y, sep.X, sep.Y, ang,
                                                                             valueList[item.ValueIndexs[5]],
                                                                             valueList[item.ValueIndexs[6]],
                                                                             rotation
                                                                       };
                            return item;
                        }

                        //因为椭圆开始与结束角都是弧度制计算的
                        ssa = (float) ExLineType.ConvertToAngle(ssa);
                        sea = (float) ExLineType.ConvertToAngle(sea);
                        //因为角度制用于执行起、终两点变形所以余右面的判断格式一样
                        if (ssa < 0)
                            ssa += 360;
                        else
                        {
                            if (ssa > 360)
                                ssa -= 360;
                        }
                        if (sea > 360)
                            sea -= 360;
                        else
                        {
                            if (sea < 0)
                                sea += 360;
                        }

                        // Radius 10 is only a probe. The points serve to carry each direction
                        // through mp, and only their angles from the mapped centre are used.
                        var ssp = ExLineType.AnglePoint(cip, 10, ssa);
                        var sep2 = ExLineType.AnglePoint(cip, 10, sea);
                        var ssp1 = mp(ssp.X, ssp.Y);
                        var sep21 = mp(sep2.X, sep2.Y);

                        // These angles are measured from the transformed centre. A mirror does
                        // not reach here.
                        ssa = ExLineType.PointAngle(cip1, ssp1);
                        sea = ExLineType.PointAngle(cip1, sep21);
                        
                        if (ssa < 0)
                            ssa += 360;
                        else
                        {
                            if (ssa > 360)
                                ssa -= 360;
                        }
                        if (sea > 360)
                            sea -= 360;
                        else
                        {
                            if (sea < 0)
                                sea += 360;
                        }

                        // The final layout is centre, axis vector, ang, start and end in radians,
                        // and rotation. FullExp() compares indexes 5 and 6 to skip empty ellipses.
                        item.TranedValues = new List<float> { cip1.X, cip1.Y, sep.X, sep.Y, ang,
                                                                         (float) ExLineType.ConvertToRadian(ssa),
                                                                         (float) ExLineType.ConvertToRadian(sea),
                                                                         rotation
                                                                   };
                        break;
                    }
                default:
                    var l = new List<float>();
                    // Any other type is read like a line: consecutive x,y pairs, each mapped as a
                    // point.
                    for (int j = 1; j < item.ValueIndexs.Count; j += 2)
                    {
                        PointF p1 = mp(valueList[item.ValueIndexs[j - 1]], valueList[item.ValueIndexs[j]]);
                        l.Add(p1.X);
                        l.Add(p1.Y);
                    }
                    item.TranedValues = l;
                    break;
            }
            return item;
        }
        /// <summary>
        /// 当需要修改值时时，第一时间计算出所有的图形线
        /// </summary>
        public void ReadyBodyValues()
        {
            // Recomputes when the first shape has no transformed values yet or when IsReady is
            // false. With an empty Body and IsReady true, nothing runs.
            if (Body.Count > 0 && Body[0].TranedValues == null || !IsReady)
            {
               BodyValues();
                IsReady = true;
            }
        }
        /// <summary>
        /// 列表小写美化结构表达式
        /// </summary>
        /// <returns></returns>
        public string FullExp()
        {
            // Expression of the transformed shapes, in the form "shapes|types;". It is built from
            // TranedValues, so it reflects CurrentParamList and Tran, not any caller's values.
            // BodyValues is run first if IsReady is false.
            if (Body == null)
                return "";
            string bodyExpress = "";
            string bodyExpShape = "";
            if (!IsReady)
            {
                BodyValues();
                IsReady = true;
            }
            for (var i = 0; i < Body.Count; i++)
            {
                var ns = Body[i];
                switch (ns.ShapeType.ToUpper())
                {
                    case "C":
                        // These checks read the transformed layout produced by GetLineTran: index
                        // 2 of a circle is its radius, and indexes 5 and 6 of an ellipse are its
                        // start and end parameters.
                        if (ns.TranedValues[2] <= 0) continue;
                        break;
                    case "EL":
                        if (ns.TranedValues[5] == ns.TranedValues[6]) continue;
                        break;
                }
                // A shape that BodyValues did not fill is left out of both parts of the
                // expression.
                if (ns.TranedValues == null)
                    continue;
                bodyExpress += ns.FullExp();
                if (this.DicExLine.ContainsKey(i))
                    bodyExpShape += DicExLine[i].LinePlaneType + ";";
                else
                    bodyExpShape += ns.ShapePropertyExp() + ";";
            }
            return bodyExpress + "|" + bodyExpShape;
        }
        /// <summary>
        /// 列表小写美化结构表达式
        /// </summary>
        /// <returns></returns>
        public string FullExp(List<float> valueList)
        {
            if (Body == null)
                return "";
            string bodyExpress = "";
            string bodyExpShape = "";
            // With a transform set, the values passed in are not used. The transformed drawing
            // from CurrentParamList is returned instead, so callers get what the transform shows.
            if (!string.IsNullOrWhiteSpace(_Tran))
                return FullExp();
            for (var i = 0; i < Body.Count; i++)
            {
                var ns = Body[i];
                switch (ns.ShapeType.ToUpper())
                {
                    case "C":
                        if (valueList[ns.ValueIndexs[2]] <= 0) continue;
                        break;
                    case "EL":
                        if (valueList[ns.ValueIndexs[5]] == valueList[ns.ValueIndexs[6]]) continue;
                        break;
                }
                bodyExpress += ns.FullExp(valueList);
                if (this.DicExLine.ContainsKey(i))
                    bodyExpShape += DicExLine[i].LinePlaneType + ";";
                else
                    bodyExpShape += ns.ShapePropertyExp() + ";";
            }
            return bodyExpress + "|" + bodyExpShape;
        }
        /// <summary>
        /// 导出规定的线， 如切割线还是压线
        /// </summary>
        /// <returns></returns>
        public string FullExp(List<float> valueList, string shapeProperty)
        {
            if (Body == null)
                return "";
            string bodyExpress = "";
            foreach (var ns in Body)
            {
                // Only shapes whose ShapeProperty equals the given text are written, and no type
                // part or "|" separator is added. This lets one property, such as the solid or
                // dashed set, be taken alone.
                if (shapeProperty != ns.ShapeProperty) continue;
                switch (ns.ShapeType.ToUpper())
                {
                    case "C":
                        if (valueList[ns.ValueIndexs[2]] <= 0) continue;
                        break;
                    case "EL":
                        if (valueList[ns.ValueIndexs[5]] == valueList[ns.ValueIndexs[6]]) continue;
                        break;
                }
                bodyExpress += ns.FullExp(valueList);
            }
            return bodyExpress;
        }

        /// <summary>
        /// Same assembly as the float overload, for values given as text. Body must not be null
        /// here, since this overload has no null check.
        /// </summary>
        public string FullExp(List<string> valueList)
        {
            string bodyExpress = "";
            string bodyExpShape = "";
            for (var i = 0; i < Body.Count; i++)
            {
                var ns = Body[i];
                try
                {
                    switch (ns.ShapeType.ToUpper())
                    {
                        case "C":
                            // If the radius text does not parse, the exception is swallowed and
                            // the circle is still written.
                            if (float.Parse(valueList[ns.ValueIndexs[2]]) <= 0) continue;
                            break;
                        case "EL":
                            // The ellipse check compares the start and end texts literally, so "0"
                            // and "0.0" count as different and the ellipse is kept.
                            if (valueList[ns.ValueIndexs[5]] == valueList[ns.ValueIndexs[6]]) continue;
                            break;
                    }
                }
                catch
                {
                }
                     
                bodyExpress += ns.FullExp(valueList);

                if (this.DicExLine.ContainsKey(i))
                    bodyExpShape += DicExLine[i].LinePlaneType + ";";
                else
                    bodyExpShape += ns.ShapePropertyExp() + ";";
            }
            return bodyExpress + "|" + bodyExpShape;
        }

        /// <summary>
        /// Writes only the Body positions listed in contant, in that order, and repeats a position
        /// listed twice. No zero-radius or empty-ellipse check is made. The type part, added only
        /// when withLineType is set, uses ShapePropertyExp and never DicExLine.
        /// </summary>
        public string GetLineExpress(List<float> valueList,List<int> contant, bool withLineType)
        {
            string bodyExpress = "";
            string bodyExpShape = "";
            foreach (int i in contant)
            {
                bodyExpress += Body[i].FullExp(valueList);
                
                if (withLineType)
                    bodyExpShape += Body[i].ShapePropertyExp() + ";";
            }
            // The "|" separator is added only together with the type part, so without line types
            // the result is the shape text alone.
            if(withLineType)
                bodyExpShape = "|" + bodyExpShape ;
            return bodyExpress + bodyExpShape;
        }

        public string GetLineExpress(List<string> valueList, List<int> contant, bool withLineType)
        {
            string bodyExpress = "";
            string bodyExpShape = "";
            foreach (int i in contant)
            {
                bodyExpress += Body[i].FullExp(valueList);

                if (withLineType)
                    bodyExpShape += Body[i].ShapePropertyExp() + ";";
            }
            if (withLineType)
                bodyExpShape = "|" + bodyExpShape;
            return bodyExpress + bodyExpShape;
        }

        public string ToSortExp(List<float> valueList)
        {
            string bodyExpress = "";
            // Concatenates the expressions of the ToSort shapes with no separator and no type
            // part.
            foreach (var i in ToSort)
                bodyExpress += this.Body[i].FullExp(valueList);
            return bodyExpress;
        }

        public string ToSortExp(List<string> valueList)
        {
            string bodyExpress = "";
            foreach (var i in ToSort)
                bodyExpress += this.Body[i].FullExp(valueList);
            return bodyExpress;
        }

        /// <summary>
        /// 读取结构文件
        /// </summary>
        /// <param name="desc"></param>
        public void ReadDescription(string desc)
        {
            // Returns the text between "name{" and the next "}" for the first match only, ignoring
            // case. For example, "BoxNo{A1}" gives "A1". If there is no match the result is "", so
            // every block is optional at this level. Note that "Id" and "ID" find the same block.
            Func<string, string, string> getProp = (input, which) =>
            {
                string tempStrPP = @"(?<=\b" + which + @"\{)[^\}]*";
                var tempMatch = System.Text.RegularExpressions.Regex.Match(input, tempStrPP, RegexOptions.IgnoreCase);
                if (tempMatch.Success)
                    return tempMatch.Value;
                return "";
            };

            // Tran and Yidu are set through their properties, so IsReady is cleared by the time
            // parsing finishes.
            this.Version = getProp(desc, "ver");
            this.BoxNo = getProp(desc, "BoxNo");
            this.OrgRelations = getProp(desc, "OrgRelations");
            this.Tran = getProp(desc, "Tran");
            this.Yidu = getProp(desc, "Yidu");
            // DicExLine is replaced before the planes are read, because they add to it with
            // Dictionary.Add.
            this.DicExLine = new Dictionary<int, NOtherLineType>();

            this.BoxNames = new List<NBoxName>();
            // BoxName is a comma list of index=value pairs, for example "0=X,2=Y". A piece with no
            // "=" is skipped. A piece whose index is not an integer throws ArgumentException
            // quoting that piece.
            List<string> boxs = new List<string>(getProp(desc, "BoxName").Split(','));
            foreach (var b in boxs)
            {
                try
                {
                    if (b.IndexOf('=') == -1)//会发生"CHECKED"后没有=的错误
                        continue;
                    // Only the text between the first and any second "=" becomes the name, so a
                    // name containing "=" is cut short.
                    var ts = b.Split('=');
                    var boxName = new NBoxName
                    {
                        LanguageIndex = Convert.ToInt32(ts[0]),
                        Value = ts[1],
                    };
                    this.BoxNames.Add(boxName);
                }
                catch
                {
                    throw new System.ArgumentException("以下标注表达式不正确\r\n" + b);
                }
            }

            #region 读取标注数据（Remark）
            Remark = new List<NRemark>();
            // Each remark is "name,x,y,code" separated by ";". Empty pieces are skipped, and any
            // piece that does not parse throws ArgumentException quoting it.
            var s1 = new List<string>(getProp(desc, "Remark").Split(';'));
            foreach (var s2 in s1)
            {
                if (s2 == "")
                    continue;
                try
                {
                    var s3 = s2.Split(',');
                    var remark = new NRemark
                    {
                        ParamName = s3[0],
                        CoordinateX = Convert.ToInt32(s3[1]),
                        CoordinateY = Convert.ToInt32(s3[2]),
                        RemarkCode = s3[3]
                    };
                    Remark.Add(remark);
                }
                catch
                {
                    throw new System.ArgumentException("以下标注表达式不正确\r\n" + s2);
                }
            }

            #endregion
            #region 读取需要计算的代号列表（ValueCode）
            // With no ValueCodes block, Split returns one empty entry, which the check below
            // removes, leaving an empty list.
            this.ValueCodes = new List<string>((getProp(desc, "ValueCodes").Split(',')));
            // This removes only an empty last entry, one left by a trailing comma. Any other empty
            // entries stay and shift no indexes.
            if (this.ValueCodes[this.ValueCodes.Count - 1] == "")
                this.ValueCodes.RemoveAt(this.ValueCodes.Count - 1);
            #endregion
            #region 读取面板文件名称列表
            Func<string, string, MatchCollection> GetMatches =
                (input, which) =>
                {
                    // Each match runs from "name{" to just before the next "$" or the end of the
                    // text. The repeated blocks (MainParam, Relation, CustomFunc, ID) are
                    // therefore read by applying getProp again to that slice.
                    string tempStrError = @"\b" + which + @"\{[^\$]*";
                    var th = System.Text.RegularExpressions.Regex.Matches(input, tempStrError, RegexOptions.IgnoreCase);
                    return th;
                };
            var panels = getProp(desc, "Panel");
            // Panels are "|"-separated groups of comma-separated parameter names, with empty names
            // and groups dropped. They are read before the parameter lists because IsInPanel
            // consults them there.
            var panelList = panels.Split('|');
            var list = new List<NPanel>();
            foreach (var panel in panelList)
            {
                if (!String.IsNullOrEmpty(panel))
                {
                    var panelNames = panel.Split(',');
                    var nameList = new List<string>();
                    foreach (var name in panelNames)
                    {
                        if (!string.IsNullOrEmpty(name))
                            nameList.Add(name);
                    }
                    var namePanel = new NPanel { PNameList = nameList };
                    list.Add(namePanel);
                }

            }
            this.Panels = list;
            #endregion
            // Each MainParam block gives a Main parameter with its Desc and Value, in the order
            // the blocks appear.
            var mainP = GetMatches(desc, "MainParam");
            
            //默认参数
            this.DefaultParamList = new List<NParam>();
            for (var i = 0; i < mainP.Count; i++)
            {
                var item = mainP[i].Value;
                var mp = getProp(item, "MainParam");
                var spmd = getProp(item, "Desc");
                // Convert.ToSingle follows the current culture and throws on an empty or
                // non-numeric Value. That exception is not caught, so one bad block stops the
                // whole read.
                var num = Convert.ToSingle(getProp(item, "Value"));
                var param = new NParam { Description = spmd, ParamName = mp, ParamType = NParamType.Main, Value = num };
                this.DefaultParamList.Add(param);
            }
            var lockList = getProp(desc, "LockParamList");
            // Every comma piece of LockParamList is offered to CheckToLock for each parameter
            // added below.
            var splitLock = lockList.Split(',');

            //检测是否锁定参数
            var actionUnLock = new Action<NParam>(nParam =>
            {
                foreach (var ss in splitLock)
                {
                    nParam.CheckToLock(ss);
                    if (nParam.IsLock) return;
                }
            });

            var toSortStr = getProp(desc, "ToSort");
            // ToSort and Symmetry are comma lists with empty entries dropped. ToSort entries must
            // be integers or Convert.ToInt32 throws.
            var toSortSplit = toSortStr.Split(',');
            var newToSort = new List<int>();
            foreach (var temp in toSortSplit)
                if (!String.IsNullOrEmpty(temp))
                    newToSort.Add(Convert.ToInt32(temp));
            this.ToSort = newToSort;

            var symmetry = getProp(desc, "Symmetry");
            var symSplit = symmetry.Split(',');
            var newSymmetry = new List<string>();
            foreach (var sym in symSplit)
                if (!String.IsNullOrEmpty(sym))
                    newSymmetry.Add(sym);
            this.Symmetry = newSymmetry;
            //修改或定义参数
            var paramList = getProp(desc, "DefaultParamList");
            // Entries are name=value, and pieces without "=" are ignored. A name already in the
            // list, whether from a MainParam block or an earlier entry, is skipped, so the first
            // definition wins.
            var splitStr = paramList.Split(',');
            foreach (var s0 in splitStr)
            {
                if (s0.IndexOf('=') != -1)
                {
                    var split = s0.Split('=');
                    var paramName = split[0];
                    var paramNum = Convert.ToSingle(split[1]);
                    var paramType = NParamType.Other;
                    // Type follows the name prefix: names starting with lower-case "flag" become
                    // Flag parameters, and all others are Other.
                    if (paramName.StartsWith("flag"))
                        paramType = NParamType.Flag;
                    if (this.DefaultParamList.Where(s => s.ParamName == paramName).Count() >= 1)
                        continue;
                    var n = new NParam { ParamName = paramName, Value = paramNum, ParamType = paramType };
                    foreach (var s2 in splitLock)
                    {
                        n.CheckToLock(s2);
                    }
                    // A parameter that no panel lists is marked hidden. This check depends on
                    // Panels being read above.
                    if (!this.IsInPanel(n.ParamName))
                        n.IsHidden = true;
                    this.DefaultParamList.Add(n);
                }

            }
            
            //已经使用过的参数列表
            var paramList1 = getProp(desc, "CurrentParamList");
            this.CurrentParamList = new List<NParam>();
            // If no CurrentParamList block is present, a new list with the same parameters as the
            // defaults is used. Replacing entries in one list then does not change the other.
            if (paramList1 == "")
            {
                this.CurrentParamList = new List<NParam>(this.DefaultParamList);
            }
            else
            {
                var splitStr1 = paramList1.Split(',');
                foreach (var s3 in splitStr1)
                {
                    if (s3.IndexOf('=') != -1)
                    {
                        var split = s3.Split('=');
                        var paramName = split[0];
                        var paramNum = Convert.ToSingle(split[1]);
                        var paramType = NParamType.Other;
                        if (paramName.StartsWith("flag"))
                            paramType = NParamType.Flag;
                        if (this.CurrentParamList.Where(s => s.ParamName == paramName).Count() >= 1)
                            continue;
                        var n = new NParam { ParamName = paramName, Value = paramNum, ParamType = paramType };
                        foreach (var s2 in splitLock)
                        {
                            n.CheckToLock(s2);
                        }
                        if (!this.IsInPanel(n.ParamName))
                            n.IsHidden = true;
                        this.CurrentParamList.Add(n);
                    }
                }
            }
            //读取关系表 从结构文件中
            var relationStr = GetMatches(desc, "Relation");
            // OrgRelationsToRelation, called at the end of this method, assigns a new Relation
            // list built from OrgRelations.
            this.Relation = new List<NRelation>();
            for (int i = 0; i < relationStr.Count; i++)
            {
                var item = relationStr[i].Value;
                this.Relation.Add(new NRelation
                {
                                                 Condition = getProp(item, "Condition").Replace(";", ","),
                                                 Result = getProp(item, "Result")
                                             });
            }
            var customFuncStr = GetMatches(desc, "CustomFunc");
            this.CustomFuncs = new List<CustomFunc>();
            for (int i = 0; i < customFuncStr.Count; i++)
            {
                var item = customFuncStr[i].Value;
                this.CustomFuncs.Add(new CustomFunc
                {
                    Name = getProp(item, "CustomFunc"),
                    Params = new List<string>(getProp(item, "Params").Split(',')),
                    Detail = getProp(item, "Detail")
                });
            }
            #region 读取身体（Body）
            // Body entries are separated by ";" and each must contain ":". Splitting on "|", ":"
            // and "," means "1:S|L,3,4,5,6" gives property S, type L and value indexes 3,4,5,6.
            // The first field is not stored, so a shape's Body position is its order among entries
            // that contain ":".
            var body1 = getProp(desc, "Body");
            var body2 = body1.Split(';');
            this.Body = new List<NShape>();
            foreach (var s in body2)
            {
                if (s.IndexOf(":") == -1)
                    continue;
                var t2 = s.Split('|', ':', ',');
                var l1 = new List<int>();
                for (int i = 3; i < t2.Length; i++)
                {
                    // Every field from the fourth on must be an integer, or Convert.ToInt32 throws
                    // and the read stops.
                    l1.Add(Convert.ToInt32(t2[i]));
                }
                this.Body.Add(new NShape { ShapeProperty = t2[1], ShapeType = t2[2], ValueIndexs = l1 });
            }
            #endregion
            #region 读取面及线ID列表
            this.Planes = new List<NPlane>();
            // Each ID block is one plane, and its SerialNo is its position in Planes.
            var plane1 = GetMatches(desc, "ID");
            for (int i = 0; i < plane1.Count; i++)
            {
                var item = plane1[i].Value;
                string plane = getProp(item, "ID");
                string tem1 = getProp(item, "FoldLine");
                // FoldLine is used only when it has exactly four numbers. Otherwise CoordinateX1
                // stays at -1.
                var foldLine = new NFoldLine { CoordinateX1 = -1 }; //缺省则意味着不需要折叠
                if (tem1 != "")
                {
                    var ss = getProp(item, "FoldLine").Split(',');
                    if (ss.Length == 4)
                    {
                        foldLine.CoordinateX1 = Convert.ToInt32(ss[0]);
                        foldLine.CoordinateY1 = Convert.ToInt32(ss[1]);
                        foldLine.CoordinateX2 = Convert.ToInt32(ss[2]);
                        foldLine.CoordinateY2 = Convert.ToInt32(ss[3]);
                    }
                }
                var tem = getProp(item, "Contant").Split(';');
                var contant = new List<List<int>>();
                foreach (string s in tem)
                {
                    if (s != "")
                    {
                        // Contant and Cover are ";"-separated groups of comma-separated integers,
                        // with empty groups dropped.
                        List<int> lst = JoinList.ToList<int>(s, ",", x => Convert.ToInt32(x));
                        contant.Add(lst);
                    }

                }
                var tem2 = getProp(item, "Cover").Split(';');
                var cover = new List<List<int>>();
                foreach (string s in tem2)
                {
                    if (s != "")
                    {
                        List<int> lst = JoinList.ToList<int>(s, ",", x => Convert.ToInt32(x));
                        cover.Add(lst);
                    }
                }
                var pl = new NPlane
                {
                                           Id = getProp(item, "Id"),
                                           Base = getProp(item, "Base"),
                                           Angle = new List<string>(getProp(item, "Angle").Split('|')),
                                           FoldLine = foldLine,
                                           ContantList = contant,
                                           CoverList = cover
                                       };
                pl.SerialNo = this.Planes.Count;
                this.Planes.Add(pl);
                if (pl.PlaneType == NPlaneType.Other)
                {
                    foreach (var index in pl.Contant)
                    {
                        // The line type is the upper-cased first character of Id, or its first two
                        // characters when the second has a char code above 57, the code of '9', as
                        // letters do. So "A1" gives "A" and "aa3" gives "AA".
                        string lineType = pl.Id[0].ToString().ToUpper();
                        if (pl.Id.Length > 1 && pl.Id[1] > 57)
                            lineType = pl.Id.Substring(0, 2).ToUpper();

                        // Dictionary.Add throws if two Other planes list the same line index, so a
                        // line can belong to only one such plane.
                        this.DicExLine.Add(index, new NOtherLineType() {LineIdx = index, LinePlaneType = lineType, Linetype = "" });
                    }
                }
            }
            #endregion
            //关系式解析
            OrgRelationsToRelation();
        }

        /// <summary>
        /// 检测箱型标注，试用的
        /// </summary>
        /// <param name="desc"></param>
        public void TestReadDescription(string desc)
        {
            // Only checks a description and sets no fields. It throws one Exception naming the
            // suspect Body entries, or returns quietly if none are found.
            Func<string, string, string> getProp = (input, which) =>
            {
                string tempStrPP = @"(?<=\b" + which + @"\{)[^\}]*";
                var tempMatch =
                    System.Text.RegularExpressions.Regex.Match(input, tempStrPP, RegexOptions.IgnoreCase);
                if (tempMatch.Success)
                    return tempMatch.Value;
                return "";
            };

            var valueIdxErrorNotes = new List<int>();
            var valueIdxErrors = new List<int>();
            #region 读取需要计算的代号列表（ValueCode）
            // Unlike ReadDescription, every blank formula position is recorded, including one left
            // by a trailing comma.
            var valueCodes = new List<string>((getProp(desc, "ValueCodes").Split(',')));
            for (int i = 0; i < valueCodes.Count; i++)
            {
                if (string.IsNullOrWhiteSpace(valueCodes[i]))
                    valueIdxErrorNotes.Add(i);
            }
            #endregion

            #region
            var body1 = getProp(desc, "Body");
            var body2 = body1.Split(';');
            // idx counts every ";" piece, including pieces without ":" that are skipped, so the
            // reported numbers are positions in this split and can differ from Body positions.
            for (int idx = 0; idx < body2.Length; idx++)
            {
                string line = body2[idx];
                if (line.IndexOf(":") == -1)
                    continue;
                string[] t2 = line.Split('|', ':', ',');
                var valueIdxs = new List<int>();
                for (int i = 3; i < t2.Length; i++)
                {
                    int code = Convert.ToInt32(t2[i]);
                    if(valueIdxErrorNotes.Contains(code))
                        valueIdxErrors.Add(idx);
                    valueIdxs.Add(code);
                }
                // A line must have exactly four value indexes, one pair for each end, or its entry
                // is reported.
                if (t2[2] == "L")
                    if(valueIdxs.Count!=4)
                       valueIdxErrors.Add(idx);
 
            }
            #endregion
            if (valueIdxErrors.Count > 0)
            {
                // The listed indexes end with a trailing comma, and an entry can be listed more
                // than once when it refers to several blank formulas.
                StringBuilder errs = new StringBuilder("以下索引的线条可能出错："); 
                foreach(int s in valueIdxErrors)
                    errs.AppendFormat("{0},",s);

                throw new Exception(errs.ToString());
            }
        }

        /// <summary>
        /// 某参数是否已被用于图形面板中
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        public bool IsInPanel(string pName)
        {
            // Returns true when any panel's name list contains pName exactly, with case mattering.
            // Panels must already be set, or the loop throws.
            foreach (var panelName in Panels)
            {
                if (panelName.PNameList.Contains(pName))
                    return true;
            }
            return false;

        }

        public static string ParamListExp(List<NParam> list)
        {
            // Writes "name=value" pairs joined by commas, for example "A=13,B=34", by prefixing
            // each pair with a comma and removing the first one. A null or empty list gives "".
            StringBuilder bodyExpress = new StringBuilder();
            if (list != null)
            {
                foreach (var p in list)
                    bodyExpress.AppendFormat(",{0}={1}", p.ParamName, p.Value);
                if (bodyExpress.Length > 0)
                    bodyExpress = bodyExpress.Remove(0, 1);
            }
            return bodyExpress.ToString();
        }

        public static Dictionary<string, string> DicParamList(List<NParam> list)
        {
            // Values become text through ToString in the current culture. Dictionary.Add throws on
            // a repeated parameter name.
            var dic = new Dictionary<string, string>();
            if (list != null)
            {
                foreach (var p in list)
                    dic.Add(p.ParamName, p.Value.ToString());
            }
            return dic;
        }

        public string RemarkExp(List<string> list)
        {
            StringBuilder bodyExpress = new StringBuilder();
            // Joins the remark expressions with ";" by the same leading-separator-then-remove
            // pattern, so no separator trails.
            foreach (var p in Remark)
                bodyExpress.AppendFormat(";{0}", p.FullExp(list));
            if (bodyExpress.Length > 0)
                bodyExpress = bodyExpress.Remove(0, 1);
            return bodyExpress.ToString();
        }

        public string RemarkExp(List<float> list)
        {
            StringBuilder bodyExpress = new StringBuilder();
            foreach (var p in Remark)
                bodyExpress.AppendFormat(";{0}", p.FullExp(list));
            if (bodyExpress.Length > 0)
                bodyExpress = bodyExpress.Remove(0, 1);
            return bodyExpress.ToString();
        }

        public string RemarkFinallyExp(List<float> valueList, List<NParam> paramList)
        {
            string bodyExpress = "";
            foreach (var p in Remark)
            {
                // Remarks with no parameter of the same name are dropped. Otherwise the first
                // match supplies the value. For example, remark L at indexes 3 and 4 with code R,
                // L=120, valueList[3]=10 and valueList[4]=20 gives "L[120],10,20,R;". Each entry
                // keeps its trailing ";".
                var m = paramList.Where(t => t.ParamName == p.ParamName);
              
                if(m.Count()==0)
                    continue;

             
                var param = m.First();
                bodyExpress += string.Format("{0}[{1}],{2},{3},{4};", p.ParamName, param.Value, valueList[p.CoordinateX], valueList[p.CoordinateY],p.RemarkCode);
            }
            return bodyExpress;
        }
        /// <summary>
        /// 计算出箱型所占大小
        /// </summary>
        /// <returns></returns>
        public SizeF GetBoxSize(string sResolution)
        {
           // Size is the difference between the corners that DrawGraph reports for the expression,
           // width then height.
           var drawGraph = new DrawGraph();
           PointF p1, p2;
            drawGraph.GetAreaInfo(sResolution, out p1, out p2);
            return new SizeF(p2.X - p1.X, p2.Y - p1.Y);
        }
        /// <summary>
        /// 计算出箱型所占大小
        /// </summary>
        /// <returns></returns>
        public SizeF GetBoxSize(List<float> valueList)
        {
            // FullExp(valueList) returns the transformed drawing from CurrentParamList whenever
            // Tran is set, so the size then does not depend on valueList.
            var sResolution = FullExp(valueList);
            return GetBoxSize(sResolution);
        }

        public void SetCurrentParamList(string newParamsList)
        {
            // Pieces are name=value. Names match ignoring case, and a name with no existing
            // parameter is ignored. The edit happens inside the current list without the property
            // setter, so IsReady keeps its value.
            foreach (var s0 in newParamsList.Split(','))
            {
                if (s0.IndexOf('=') != -1)
                {
                    string[] split = s0.Split('=');
                    var idx = CurrentParamList.FindIndex(x => x.ParamName.Equals(split[0], StringComparison.CurrentCultureIgnoreCase));
                    if (idx != -1)
                    {
                        var param = CurrentParamList[idx];
                        param.Value = Convert.ToSingle(split[1]);
                        // The changed parameter is stored back at its index, so the change holds
                        // in the list even when the element is a value type.
                        CurrentParamList[idx] = param;
                    }
                }
            }
        }

        public void SetCurrentParamList(Dictionary<string, string> dicPms)
        {
            foreach (var readPms in dicPms)
            {
                // Same update as above, with values taken from the dictionary. A non-numeric value
                // makes Convert.ToSingle throw.
                var idx = CurrentParamList.FindIndex(x => x.ParamName.Equals(readPms.Key, StringComparison.CurrentCultureIgnoreCase));
                if (idx != -1)
                {
                    var param = CurrentParamList[idx];
                    param.Value = Convert.ToSingle(readPms.Value);
                    CurrentParamList[idx] = param;
                }
            }
        }

        /// <summary>
        /// 将参数列表更新到列表
        /// </summary>
        /// <param name="newParamsList">例：A=13,B=34</param>
        public static List<NParam> GetParamList(List<NParam> oldParamList, string newParamsList)
        {
            try
            {
                // Works on a new list, so the caller's list is unchanged. For example, [A=1,B=2]
                // with "b=5,C=3" gives [A=1,B=5,C=3]: b updates B, keeping its original spelling,
                // and C is appended as an Other parameter.
                var np = new NParam[oldParamList.Count];
                oldParamList.CopyTo(np);
                List<NParam> newList = new List<NParam>(np);
                foreach (var s0 in newParamsList.Split(','))
                {
                    if (s0.IndexOf('=') != -1)
                    {
                        string[] split = s0.Split('=');
                        var idx = newList.FindIndex(x => x.ParamName.Equals(split[0], StringComparison.CurrentCultureIgnoreCase));
                        if (idx != -1)
                        {
                            var param = newList[idx];
                            param.Value = Convert.ToSingle(split[1]);
                            newList[idx] = param;
                        }
                        else
                            newList.Add(new NParam
                            {
                                ParamName = split[0],
                                Value = Convert.ToSingle(split[1]),
                                ParamType = NParamType.Other
                            });
                    }
                }
                return newList;
            }
            catch
            {
                // Any parse error gives an empty list, with no partial result.
                return new List<NParam>();
            }
        }

        public string BoxNameExp(List<NBoxName> list)
        {
            // Joins this box's own BoxNames as "index=value" pairs with commas, the form
            // ReadDescription reads back.
            return JoinList.Join(BoxNames, ",", x => x.LanguageIndex + "=" + x.Value);
        }
        /// <summary>
        /// 将箱型生成文件对象
        /// </summary>
        /// <returns></returns>
        public  System.Drawing.Imaging.Metafile BuildImage(List<float> valueList)
        {
            // The metafile is drawn at scale 1 from the same expression FullExp(valueList)
            // returns.
            var temp = FullExp(valueList);
            var d = new DrawGraph();
            PointF minp, maxp;
            d.GetAreaInfo(temp, out minp, out maxp);
            var img = PubMetaFile.GetMetafile(temp, 1);
            return img;
        }

        /// <summary>
        /// 将箱型生成文件对象
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Imaging.Metafile BuildImage(List<float> valueList,float zoomToWidth)
        {
            var temp = FullExp(valueList);
            var d = new DrawGraph();
            PointF minp, maxp;
            d.GetAreaInfo(temp, out minp, out maxp);
            // The scale fits the larger side of the drawing to zoomToWidth. For example, a 200 by
            // 100 drawing with zoomToWidth 50 gives 50/200 = 0.25. If both extents are zero, the
            // float division gives infinity.
            var ratio = zoomToWidth/Math.Max(maxp.X - minp.X, maxp.Y - minp.Y);
            var img = PubMetaFile.GetMetafile(temp, ratio);
            return img;
        }
        /// <summary>
        /// 将箱型生成dxf文件（按公制，单位是cm）
        /// </summary>
        /// <param name="valueList"></param>
        /// <param name="mergeLine"></param>
        /// <param name="minR"></param>
        /// <param name="scaleByUnit">单位换算系数，如шм单位="0.01"</param>
        /// <param name="splieCurve"></param>
        /// <returns></returns>
        public string OutputDxf(List<float> valueList, bool mergeLine = true, float minR = 0.1f, float scaleByUnit = 1f, int splieCurve = 60)
        {
            // The scale is held between 0.001 and 1. For example, 0.0001 becomes 0.001 and 10
            // becomes 1.
            if (scaleByUnit < 0.001f)   //小于厘米
                scaleByUnit = 0.001f;
            if (scaleByUnit > 1)        //大于米
                scaleByUnit = 1f;


            string result = "";
            string lineExpSold = "";
            string lineExpDash = "";
            string dxfS = "", dxfD = "";
            // Sorts shapes into solid ("S") and dashed ("D") output. With merging on, lines only
            // gather expressions, and polylines are split into lines and passed back through this
            // same routine. Appending null to a string leaves it unchanged, so each shape lands in
            // at most one buffer.
            Action<List<NShape>> toDo = null;
            toDo = (lstShape) =>
            {
                foreach (NShape s in lstShape)
                {
                    switch (s.ShapeType)
                    {
                        case "L":
                            if (mergeLine)
                            {
                                lineExpSold += s.ShapeProperty == "S" ? s.FullExp(valueList) : null;
                                lineExpDash += s.ShapeProperty == "D" ? s.FullExp(valueList) : null;
                            }
                            else
                            {
                                dxfS += s.ShapeProperty == "S" ? s.OutputDxf(valueList, scaleByUnit) : null;
                                dxfD += s.ShapeProperty == "D" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            }
                            break;
                        case "PL":
                            if (mergeLine)
                                toDo(s.PolyToLines());
                            else
                            {
                                dxfS += s.ShapeProperty == "S" ? s.OutputDxf(valueList, scaleByUnit) : null;
                                dxfD += s.ShapeProperty == "D" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            }
                            break;
                        case "C":
                            // Circles whose radius value is at most minR, 0.1 by default, are not
                            // exported, and neither are ellipses with equal start and end
                            // parameters.
                            if (valueList[s.ValueIndexs[2]] <= minR) continue;
                            dxfS += s.ShapeProperty == "S" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            dxfD += s.ShapeProperty == "D" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            break;
                        case "EL":
                            if (valueList[s.ValueIndexs[5]] == valueList[s.ValueIndexs[6]]) continue;
                            dxfS += s.ShapeProperty == "S" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            dxfD += s.ShapeProperty == "D" ? s.OutputDxf(valueList, scaleByUnit) : null;
                            break;
                        case "A":
                            // Shapes of type "A" are not written here, and any type without a case
                            // is skipped silently.
                            continue;
                        case "CUR":
                            dxfS += s.ShapeProperty == "S" ? s.OutputDxf(valueList, scaleByUnit, splieCurve) : null;
                            dxfD += s.ShapeProperty == "D" ? s.OutputDxf(valueList, scaleByUnit, splieCurve) : null;
                            break;
                    }
                }
            };
   
            // CadData.Index is a shared counter that numbers the ids of the entities written here.
            // It is reset so that each export starts again from 0.
            CadData.Index = 0;
            toDo(Body);
            Action<Tuple<PointF, PointF>, string> toDo2 = (line, layer) =>
            {
                // Writes one LINE entity into the DXF text through the template, with the id and
                // layer name filled in. Coordinates are scaled and Y is negated, like the netDxf
                // exports below.
                var id = "AABC" + CadData.Index++;
                dxfS +=
                    String.Format(
                        "  0\r\nLINE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbLine\r\n 10\r\n{2}\r\n 20\r\n{3}\r\n 30\r\n0.0\r\n 11\r\n{4}\r\n 21\r\n{5}\r\n 31\r\n0.0\r\n",
                        id, layer, ExThis.ExToString(line.Item1.X * scaleByUnit),
                        ExThis.ExToString(-line.Item1.Y * scaleByUnit), ExThis.ExToString(line.Item2.X * scaleByUnit),
                        ExThis.ExToString(-line.Item2.Y * scaleByUnit));
            };

            // The merged solid lines and then the merged dashed lines go into dxfS, so they come
            // before the unmerged dashed output in dxfD.
            var exLines = ExThis.ExLineList(lineExpSold);
            foreach (var list in ExThis.ExMergeLines(exLines))
            {
                foreach (var line in list)
                    toDo2(line, "SolidLayer");
            }
            var exLinesC = ExThis.ExLineList(lineExpDash);
            foreach (var list in ExThis.ExMergeLines(exLinesC))
            {
                foreach (var line in list)
                    toDo2(line, "DashLayer");
            }
            result = dxfS + dxfD;
            // The entity text goes in place of the marker in the template held by
            // CadData.DxfContant.
            string sc = CadData.DxfContant.Replace("$RalberixInsert$", result);
            return sc;
        }
        /// <summary>
        /// 将箱型生成dxf文件（按公制，单位是cm）
        /// </summary>
        /// <returns></returns>
        public netDxf.DxfDocument GenerateDxfDocument(List<float> valueList, bool mergeLine = true, float minR = 0.1f, float scaleByUnit = 1f, int splieCurve = 60, bool onlyCut=false)
        {
            // Uses blue for solid lines, red for dashed, and gray, orange and orange-red for the
            // A, B and C line types. All other options are passed through unchanged.
            return GenerateDxfDocument(valueList, Color.Blue, Color.Red, Color.Gray, Color.Orange,Color.OrangeRed, mergeLine, minR, scaleByUnit, splieCurve,onlyCut);
        }
        /// <summary>
        /// 将箱型生成dxf文件（按公制，单位是cm）
        /// </summary>
        /// <param name="valueList"></param>
        /// <param name="colorSolid"></param>
        /// <param name="colorDash"></param>
        /// <param name="colorA"></param>
        /// <param name="colorB"></param>
        /// <param name="colorC"></param>
        /// <param name="mergeLine"></param>
        /// <param name="minR"></param>
        /// <param name="scaleByUnit">单位换算系数，如шм单位="0.01"</param>
        /// <param name="splieCurve"></param>
        /// <returns></returns>
        public netDxf.DxfDocument GenerateDxfDocument(List<float> valueList, Color colorSolid, Color colorDash, Color colorA, Color colorB, Color colorC, bool mergeLine = true, float minR = 0.1f, float scaleByUnit = 1f, int splieCurve = 60, bool onlyCut=false, bool oneLayer=false)
        {
            DxfDocument dxfDoc =new DxfDocument();
            dxfDoc.Viewport.ShowGrid = false;
            DrawingUnits units=DrawingUnits.Millimeters;
            // Insertion units follow the scale. The first DrawingUnits value into which one
            // millimetre converts to within 0.001 of scaleByUnit is chosen, so 0.1 picks the unit
            // in which 1 mm is 0.1. No match keeps millimetres. This search uses the value before
            // it is clamped below.
            if (scaleByUnit != 1.0)
                foreach (DrawingUnits d in Enum.GetValues(typeof(DrawingUnits)))
                    if (Math.Abs(scaleByUnit - UnitHelper.ConvertUnit(1, DrawingUnits.Millimeters, d)) <= 0.001)
                    {
                        units = d;
                        break;
                    }
            dxfDoc.DrawingVariables.InsUnits = units;
            Layer LayerS = new Layer("SolidLayer")
            {
                Color = new AciColor(colorSolid),
                Linetype = Linetype.Continuous,
                IsVisible = true
            };
            Layer LayerD = new Layer("DashLayer")
            {
                Color = new AciColor(colorDash),
                Linetype = Linetype.Continuous,
                IsVisible = true
            };

            Layer LayerA = new Layer("ALayer")
            {
                Color = new AciColor(colorA),
                Linetype = Linetype.Continuous,
                IsVisible = true
            };
            Layer LayerB = new Layer("BLayer")
            {
                Color = new AciColor(colorB),
                Linetype = Linetype.Continuous,
                IsVisible = true
            };
            Layer LayerC = new Layer("CLayer")
            {
                Color = new AciColor(colorC),
                Linetype = Linetype.Continuous,
                IsVisible = true
            };


            // The clamp comes after the unit search, so the units and the coordinate scale can
            // come from different values when scaleByUnit is outside 0.001 to 1.
            if (scaleByUnit < 0.001f)   //小于厘米
                scaleByUnit = 0.001f;
            if (scaleByUnit > 1)        //大于米
                scaleByUnit = 1f;

         

            string lineExpSold = "";
            string lineExpDash = "";
            var that = this;
            Action<List<NShape>, int> toDo = null;
            // plIndex is -1 for top-level shapes, whose own position is then used as the DicExLine
            // key. It carries the polyline's Body index when this routine is called on that
            // polyline's segments.
            toDo = (lstShape, plIndex) =>
            {
                for (int i = 0; i < lstShape.Count; i++)
                {
                    // With onlyCut, dashed ("D") shapes are skipped, including segments of a split
                    // polyline.
                    if (onlyCut && lstShape[i].ShapeProperty == "D")
                        continue;
                        
                    var s = lstShape[i];
                    int bodyIndex = plIndex < 0 ? i : plIndex;
                    switch (s.ShapeType)
                    {
                        case "L":
                            // Only lines outside every Other plane are merged. A line in DicExLine
                            // is drawn at once with the routine for its type, even when merging is
                            // on.
                            if (mergeLine && !that.DicExLine.ContainsKey(bodyIndex))
                            {
                                lineExpSold += s.ShapeProperty == "S" ? s.FullExp(valueList) : "";
                                lineExpDash += s.ShapeProperty == "D" ? s.FullExp(valueList) : "";
                            }
                            else
                            {
                                if (that.DicExLine.ContainsKey(bodyIndex))
                                {
                                    // A, AA, B and C map to their layers, with AA sharing the A
                                    // layer. Any other LinePlaneType has no case and draws
                                    // nothing.
                                    switch (that.DicExLine[bodyIndex].LinePlaneType)
                                    {
                                        case "A":
                                            s.AddAtypeInDxf(dxfDoc, LayerA, valueList, scaleByUnit,60,oneLayer);
                                            break;
                                        case "AA":
                                            s.AddAAtypeInDxf(dxfDoc, LayerA, valueList, scaleByUnit,60, oneLayer);
                                            break;
                                        case "B":
                                            s.AddBtypeInDxf(dxfDoc, LayerB, valueList, scaleByUnit, 60,oneLayer);
                                            break;
                                        case "C":
                                            s.AddCtypeInDxf(dxfDoc, LayerC, valueList, scaleByUnit, 60,oneLayer);
                                            break;
                                    }
                                }
                                else
                                s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit,60, oneLayer);

                                
                            }
                            break;
                        case "PL":
                            // With merging on, the polyline is split into line shapes and passed
                            // back through this same routine with the polyline's `Body` index,
                            // by which its segments are looked up in `DicExLine`.
                            if (mergeLine)
                                toDo(s.PolyToLines(), i);
                            else
                                s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit,60, oneLayer);
                            break;
                        case "C":
                            // Circles with radius at most minR are skipped. Unlike OutputDxf,
                            // ellipses and "A" shapes are always passed to AddInDxf.
                            if (valueList[s.ValueIndexs[2]] <= minR) continue;
                            s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit,60, oneLayer);
            
                            break;
                        case "EL":  
                            s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit,60, oneLayer);
                            break;
                        case "A":
                            s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit,60, oneLayer);
                            break;
                        case "CUR":
                            s.AddInDxf(dxfDoc, LayerS, LayerD, valueList, scaleByUnit, splieCurve, oneLayer);
                            break;
                    }
                }
            };

            // The shared id counter is reset here too before any shape adds entities.
            CadData.Index = 0;
            toDo(Body, -1);
            Action<Tuple<PointF, PointF>, Layer> toDo4 = (line, layer) =>
            {

                var l = new netDxf.Entities.Line();
                // Points are scaled by the clamped scaleByUnit and Y is negated when they become
                // DXF coordinates.
                l.StartPoint = new Vector3(line.Item1.X*scaleByUnit, -line.Item1.Y*scaleByUnit, 0);
                l.EndPoint = new Vector3(line.Item2.X*scaleByUnit, -line.Item2.Y*scaleByUnit, 0);
                l.Layer = layer;
                l.Color = AciColor.ByLayer;
                l.Linetype = Linetype.ByLayer;
                var x = l;
                dxfDoc.AddEntity(x);
            };
            // With oneLayer, merged lines get no layer; instead the layer's colour and linetype
            // are copied onto each line itself.
            if(oneLayer)
             toDo4= (line, layer) =>
            {

                var l = new netDxf.Entities.Line();
                l.StartPoint = new Vector3(line.Item1.X*scaleByUnit, -line.Item1.Y*scaleByUnit, 0);
                l.EndPoint = new Vector3(line.Item2.X*scaleByUnit, -line.Item2.Y*scaleByUnit, 0);
               
                l.Color = layer.Color;
                l.Linetype = layer.Linetype;
                var x = l;
                dxfDoc.AddEntity(x);
            };
            // The merged solid lines go on the solid layer, then the merged dashed lines on the
            // dash layer.
            var exLines = ExThis.ExLineList(lineExpSold);
            foreach (var list in ExThis.ExMergeLines(exLines))
            {
                foreach (var line in list)
                    toDo4(line, LayerS);
            }
            var exLinesC = ExThis.ExLineList(lineExpDash);
            foreach (var list in ExThis.ExMergeLines(exLinesC))
            {
                foreach (var line in list)
                    toDo4(line, LayerD);
            }
          
            return dxfDoc;
        }
        /// <summary>
        /// 将箱型生成dxf文件（按公制，单位是cm）,自由分层与着色
        /// </summary>
        /// <param name="dicLine">key名称 value线条的索引</param>
        /// <param name="dicColor">key名称 value图层的颜色</param>
        /// <returns></returns>
        public netDxf.DxfDocument GenerateDxfDocumentFreeColor(List<float> valueList, Dictionary<string, List<int>> dicLine, Dictionary<string, Color> dicColor, bool mergeLine = true, float minR = 0.1f, float scaleByUnit = 1f, int splieCurve = 60, bool onlyCut = false, bool oneLayer = false)
        {
            DxfDocument dxfDoc = new DxfDocument();
            dxfDoc.Viewport.ShowGrid = false;
            DrawingUnits units = DrawingUnits.Millimeters;
            if (scaleByUnit != 1.0)
                foreach (DrawingUnits d in Enum.GetValues(typeof(DrawingUnits)))
                    if (Math.Abs(scaleByUnit - UnitHelper.ConvertUnit(1, DrawingUnits.Millimeters, d)) <= 0.001)
                    {
                        units = d;
                        break;
                    }
            dxfDoc.DrawingVariables.InsUnits = units;
            Dictionary<string, Layer> dicLayer = new Dictionary<string, Layer>();
            Dictionary<string, string> dicExpLine = new Dictionary<string, string>();
            // One layer "Layer_" plus the key is created per colour entry. Every key used in
            // dicLine must also be in dicColor, or the dicLayer lookups throw
            // KeyNotFoundException.
            foreach (var d in dicColor)
            {
                Layer LayerS = new Layer("Layer_" + d.Key)
                {
                    Color = new AciColor(d.Value),
                    Linetype = Linetype.Continuous,
                    IsVisible = true
                };
                dicLayer.Add(d.Key, LayerS);
            }

          
            if (scaleByUnit < 0.001f)   //小于厘米
                scaleByUnit = 0.001f;
            if (scaleByUnit > 1)        //大于米
                scaleByUnit = 1f;
            var that = this;
            // This handles the lines produced from a polyline split. It recognises only "L" and
            // files them under the polyline's colour key, and looks them up in `DicExLine` by the
            // polyline's `Body` index.
            Action<List<NShape>, string, int> toDoPoly = (lstShape, colorKey, plIndex) =>
            {
                for (int i = 0; i < lstShape.Count; i++)
                {
                    if (onlyCut && lstShape[i].ShapeProperty == "D")
                        continue;
                    var s = lstShape[i];
                    switch (s.ShapeType)
                    {
                        case "L":
                            if (mergeLine && !that.DicExLine.ContainsKey(plIndex))
                            {
                                if (dicExpLine.ContainsKey(colorKey))
                                    dicExpLine[colorKey] += s.FullExp(valueList);
                                else
                                    dicExpLine.Add(colorKey, s.FullExp(valueList));
                            }
                            else
                            {
                                if (that.DicExLine.ContainsKey(plIndex))
                                {
                                    switch (that.DicExLine[plIndex].LinePlaneType)
                                    {
                                        case "A":
                                            s.AddAtypeInDxf(dxfDoc, dicLayer[colorKey], valueList, scaleByUnit, 60, oneLayer);
                                            break;
                                        case "AA":
                                            s.AddAAtypeInDxf(dxfDoc, dicLayer[colorKey], valueList, scaleByUnit, 60,oneLayer);
                                            break;
                                        case "B":
                                            s.AddBtypeInDxf(dxfDoc, dicLayer[colorKey], valueList, scaleByUnit, 60, oneLayer);
                                            break;
                                        case "C":
                                            s.AddCtypeInDxf(dxfDoc, dicLayer[colorKey], valueList, scaleByUnit, 60, oneLayer);
                                            break;
                                    }
                                }
                                else
                                s.AddInDxf(dxfDoc, dicLayer[colorKey], valueList, scaleByUnit,60, oneLayer);             
                            }
                            break;
                    }
                }
            };

            Action<List<NShape>> toDo = lstShape =>
               {
                   // Only the Body positions listed in dicLine are drawn, group by group. A
                   // position listed under two keys is drawn twice, and an unlisted shape is left
                   // out.
                   foreach (var kv in dicLine)
                   {
                       foreach (var index in kv.Value)
                       {
                           // Each index must be a valid Body position, or the list access throws.
                           if (onlyCut && lstShape[index].ShapeProperty == "D")
                               continue;
                           var s = lstShape[index];
                           switch (s.ShapeType)
                           {
                               case "L":
                                   // Merged lines gather one expression per colour key, so lines
                                   // of different groups are never joined with each other.
                                   if (mergeLine && !that.DicExLine.ContainsKey(index))
                                   {
                                       if (dicExpLine.ContainsKey(kv.Key))
                                           dicExpLine[kv.Key] += s.FullExp(valueList);
                                       else
                                           dicExpLine.Add(kv.Key, s.FullExp(valueList));
                                   }
                                   else
                                   {
                                       if (that.DicExLine.ContainsKey(index))
                                       {
                                           switch (that.DicExLine[index].LinePlaneType)
                                           {
                                               case "A":
                                                     s.AddAtypeInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                                   break;
                                               case "AA":
                                                   s.AddAAtypeInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                                   break;
                                               case "B":
                                                   s.AddBtypeInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                                   break;
                                               case "C":
                                                    s.AddCtypeInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                                   break;
                                           }
                                       }
                                       else
                                       s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                   }
                                   break;
                               case "PL":
                                   if (mergeLine)
                                       toDoPoly(s.PolyToLines(), kv.Key, index);
                                   else
                                       s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit, 60, oneLayer);
                                   break;
                               case "C":
                                   if (valueList[s.ValueIndexs[2]] <= minR) continue;
                                   s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                   break;
                               case "EL":
                                   s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                   break;
                               case "A":
                                   s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit,60, oneLayer);
                                   break;
                               case "CUR":
                                   s.AddInDxf(dxfDoc, dicLayer[kv.Key], valueList, scaleByUnit, splieCurve, oneLayer);
                                   break;
                           }
                       }
                   }};
            CadData.Index = 0;
            toDo(Body);
            Action<Tuple<PointF, PointF>, Layer> toDo4 = (line, layer) =>
            {

                var l = new netDxf.Entities.Line();
                l.StartPoint = new Vector3(line.Item1.X * scaleByUnit, -line.Item1.Y * scaleByUnit, 0);
                l.EndPoint = new Vector3(line.Item2.X * scaleByUnit, -line.Item2.Y * scaleByUnit, 0);
                l.Layer = layer;
                l.Color = AciColor.ByLayer;
                l.Linetype = Linetype.ByLayer;
                var x = l;
                dxfDoc.AddEntity(x);
            };
            if(oneLayer)
            toDo4=(line, layer) =>
            {

                var l = new netDxf.Entities.Line();
                l.StartPoint = new Vector3(line.Item1.X * scaleByUnit, -line.Item1.Y * scaleByUnit, 0);
                l.EndPoint = new Vector3(line.Item2.X * scaleByUnit, -line.Item2.Y * scaleByUnit, 0);
                l.Color = layer.Color;
                l.Linetype = layer.Linetype;
                var x = l;
                dxfDoc.AddEntity(x);
            };
            // Each key's collected lines are merged separately and drawn on that key's layer.
            foreach (var d in dicExpLine)
            {
                var exLines = ExThis.ExLineList(d.Value);
                foreach (var list in ExThis.ExMergeLines(exLines))
                {
                    foreach (var line in list)
                        toDo4(line, dicLayer[d.Key]);
                }
            }
            
      
            return dxfDoc;
        }
        /// <summary>
        /// 原始表达式转变为变量表达式，一遍动态添加和删除，和动态采编辑变量
        /// </summary>
        public void OrgRelationsToRelation()
        {
            // Rebuilds Relation from scratch. All spaces are removed, including those inside
            // results, // comments are cut to the end of their line, and the text is split on runs
            // of CR, LF and ";".
            Relation = new List<NRelation>();
            var params0 = System.Text.RegularExpressions.Regex.Replace(OrgRelations.Replace(" ", ""), @"\/\/[^\r\n]*", "");
            var regs = System.Text.RegularExpressions.Regex.Split(params0, @"[\r\n\;]+");
            string pm = "";
            foreach (string s in regs)
            {
                if (s == "")
                    continue;
                // Text before the first "$" becomes the condition for that piece and for the
                // following pieces without "$". A leading "$" resets it to empty. For example,
                // "a>1$x=2;y=3;$z=4" gives (a>1, x=2), (a>1, y=3) and ("", z=4).
                if (s.IndexOf("$") != -1)
                {
                    if (s.StartsWith("$"))
                        pm = "";
                    else
                        pm = s.Substring(0, s.IndexOf("$"));
                    Relation.Add(new NRelation { Condition = pm, Result = s.Substring(s.IndexOf("$") + 1) });
                }
                else
                    Relation.Add(new NRelation { Condition = pm, Result = s });
            }
        }
    }
}
