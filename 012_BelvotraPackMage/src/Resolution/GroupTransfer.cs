/*
 * Applies geometric transforms (offset, mirror, quarter-turn rotation and scale) to a group of
 * drawing units. It flattens every unit's defining points into one Point array, moves that array
 * with GDI+ matrices or direct arithmetic, and rebuilds a new group from the moved points.
 * GetPoint and SetGroupByPoint share a fixed slot layout per unit type, so a point array only fits
 * a group with the same unit order and types as the one it came from. The point array, the center
 * taken at construction and the temporary scale factors are instance state that each transform
 * changes in place, so successive calls on one instance accumulate. Arcs keep only a corner point
 * in the array, so their size and quadrant angles are recomputed separately for each mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.DynamicLogic.Interfaces;
using Belvotra.PackMage.DynamicLogic.Tools;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// One instance is bound to one group; GetGroup returns the group as rebuilt by the most recent
    /// rebuild.
    /// </summary>
    public class GroupTransfer
    {
        /// <summary>
        /// Center of the group's bounds taken at construction (PointLeft + W/2, PointTop + H/2). No
        /// transform updates it, so the overloads without a center argument always mirror and
        /// rotate about this point, even after an offset or scale.
        /// </summary>
        float _centerX;
        float _centerY;
        IGroup _group;
        /// <summary>
        /// Maps a key made of a unit-type letter plus the unit index (for example "L3" or "A0") to
        /// that unit's first slot in _pFormer.
        /// </summary>
        Hashtable _htRelation;
        /// <summary>
        /// Flattened points of the group in GetPoint's layout. Transforms change these in place, so
        /// each call starts from the previous call's result.
        /// </summary>
        Point[] _pFormer;
        /// <summary>
        /// Factors applied to arc width and height in SetGroupByPoint.
        /// </summary>
        float _scaleX;
        float _scaleY;
        /// <summary>
        /// Converts a quadrant digit string into start and end angles for rebuilt arcs.
        /// </summary>
        CompareAnalyze ca = new CompareAnalyze();

        /// <summary>
        /// Flattens the group immediately, so the point array reflects the group as it is at
        /// construction.
        /// </summary>
        public GroupTransfer(IGroup group)
        {
            _group = group;
            _pFormer = GetPoint(group, out _htRelation);
            _centerX = Convert.ToSingle(group.PointLeft) + Convert.ToSingle(group.W) / 2;
            _centerY = Convert.ToSingle(group.PointTop) + Convert.ToSingle(group.H) / 2;
            _scaleX = 1;
            _scaleY = 1;
        }

        /// <summary>
        /// 根据象限转换值获取角度信息
        /// </summary>
        /// <param name="strQuadrantValue"></param>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        /// <param name="mode"></param>
        public void GetAngleInfo(string strQuadrantValue, out int startAngle, out int endAngle,
                                 BaseType.GroupTransMode mode)
        {
            startAngle = 0;
            endAngle = 0;
            string curQuadrantValue = strQuadrantValue;
            // Mirror modes swap quadrant digits, using "0" as a temporary placeholder. For X the
            // six replacements swap 1 with 2 and 3 with 4, so "14" becomes "23".
            if (mode == BaseType.GroupTransMode.X)
            {
                curQuadrantValue =
                    curQuadrantValue.Replace("1", "0").Replace("2", "1").Replace("0", "2").Replace("3", "0").Replace("4",
                                                                                                                    "3").
                        Replace("0", "4");
            }
            else if (mode == BaseType.GroupTransMode.Y)
            {
                // For Y the digits swap 1 with 4 and 2 with 3, so "12" becomes "43".
                curQuadrantValue =
                    curQuadrantValue.Replace("1", "0").Replace("4", "1").Replace("0", "4").Replace("2", "0").Replace("3",
                                                                                                                    "2").
                        Replace("0", "3");
            }
            else
            {
                // Rotations add the number of quarter turns to each digit and wrap past 4. Any
                // other mode, including R0 and the combined modes, leaves the string as given.
                int quadrantCount = 0;
                curQuadrantValue = "";
                switch (mode)
                {
                    case BaseType.GroupTransMode.R90:
                        quadrantCount = 1;
                        break;
                    case BaseType.GroupTransMode.R180:
                        quadrantCount = 2;
                        break;
                    case BaseType.GroupTransMode.R270:
                        quadrantCount = 3;
                        break;
                }
                if (quadrantCount == 0)
                {
                    curQuadrantValue = strQuadrantValue;
                }
                else
                {
                    foreach (char n in strQuadrantValue)
                    {
                        // Each character must be a digit here, or Convert.ToInt32 throws. Example
                        // for R270: "2" gives 2 + 3 = 5, which wraps to 1.
                        int iqv = Convert.ToInt32((n.ToString())) + quadrantCount;
                        if (iqv > 4)
                        {
                            iqv = iqv - 4;
                        }
                        curQuadrantValue += iqv.ToString();
                    }
                }
            }
            // The mapped string, not the original, decides the rebuilt arc's angles.
            ca.GetAngleFromQuadrant(curQuadrantValue, out startAngle, out endAngle);
        }

        /// <summary>
        /// 由图元各个点组成点数组，并记录点顺序与各个图元的对应关系
        /// </summary>
        /// <param name="group"></param>
        /// <param name="htRelation"></param>
        /// <returns></returns>
        public Point[] GetPoint(IGroup group, out Hashtable htRelation)
        {
            // Keys are unique within one group because each includes the unit index, so Add does
            // not meet a duplicate.
            htRelation = new Hashtable();
            // The size must match the slots written below: 2 per line, 1 per arc, 5 per curve and
            // 4 per ArcX. Example: 3 lines and 1 curve give 3*2 + 5 = 11 slots.
            Point[] pModel =
                new Point[group.CountLine*2 + group.CountArc + group.CountCurve*5 + group.CountArcx*4];
            int pIndex = 0;
            for (int i = 0; i < group.Count; i++)
            {
                BaseDrawUnit model = group.GetByIndex(i);
                // Unit types outside these four add no slot and no key.
                switch (model.GetDrawType)
                {
                    case BaseType.UnitType.Line:
                        pModel[pIndex] = new Point(model.x1, model.y1);
                        htRelation.Add("L" + i.ToString(), pIndex);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x2, model.y2);
                        pIndex++;
                        break;
                    case BaseType.UnitType.Arc:
                        // An arc is stored as its Left/Top corner only. Its size and angles are
                        // not transformed as points but are recomputed in SetGroupByPoint.
                        pModel[pIndex] = new Point(model.Left, model.Top);
                        htRelation.Add("A" + i.ToString(), pIndex);
                        pIndex++;
                        break;
                    case BaseType.UnitType.Curve:
                        // The first curve slot is a (0,0) placeholder that SetGroupByPoint skips.
                        // The four control points follow, made absolute by adding the unit's Left
                        // and Top.
                        pModel[pIndex] = new Point(0, 0);
                        htRelation.Add("C" + i.ToString(), pIndex);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x0 + model.Left, model.y0 + model.Top);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x1 + model.Left, model.y1 + model.Top);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x2 + model.Left, model.y2 + model.Top);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x3 + model.Left, model.y3 + model.Top);
                        pIndex++;
                        break;
                    case BaseType.UnitType.ArcX:
                        // Same placeholder layout as a curve, with three points after it.
                        pModel[pIndex] = new Point(0, 0);
                        htRelation.Add("X" + i.ToString(), pIndex);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x0 + model.Left, model.y0 + model.Top);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x1 + model.Left, model.y1 + model.Top);
                        pIndex++;
                        pModel[pIndex] = new Point(model.x2 + model.Left, model.y2 + model.Top);
                        pIndex++;
                        break;
                }
            }
            return pModel;
        }

        /// <summary>
        /// Moves a rebuilt arc's corner by twice a or b, depending on mode; the caller passes the
        /// point's X as left and Y as top. Example: mode X with X = 100 and a = 10 gives X = 80,
        /// and R90 with Y = 50 and a = 10 gives Y = 30. R0 and the combined modes leave both values
        /// unchanged.
        /// </summary>
        private void GetPositionInfo(ref int left, ref int top, int a, int b, BaseType.GroupTransMode mode)
        {
            switch (mode)
            {
                case BaseType.GroupTransMode.R0:
                    break;
                case BaseType.GroupTransMode.X:
                    left = left - 2*a;
                    break;
                case BaseType.GroupTransMode.Y:
                    top = top - 2*b;
                    break;
                case BaseType.GroupTransMode.R90:
                    top = top - 2*a;
                    break;
                case BaseType.GroupTransMode.R180:
                    left = left - 2*a;
                    top = top - 2*b;
                    break;
                case BaseType.GroupTransMode.R270:
                    left = left - 2*b;
                    break;
            }
        }

        /// <summary>
        /// 是否需要交换宽度与高度
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool IsShiftWidth(BaseType.GroupTransMode mode)
        {
            // Only quarter and three-quarter turns swap an arc's width and height; mirrors and a
            // half turn keep them.
            if (mode == BaseType.GroupTransMode.R90 || mode == BaseType.GroupTransMode.R270)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据偏移后的点集刷新图元的值
        /// </summary>
        /// <param name="group"></param>
        /// <param name="points"></param>
        /// <param name="htRelation"></param>
        /// <param name="mode"></param>
        public void SetGroupByPoint(ref IGroup group, Point[] points, Hashtable htRelation, BaseType.GroupTransMode mode)
        {
            // Builds a fresh group instead of editing units in place. It walks the units in the
            // same order and with the same slot widths as GetPoint, so the points must come from
            // GetPoint on a group with the same unit sequence.
            GroupParamerter _group = new GroupParamerter();
            int pIndex = 0;
            for (int i = 0; i < group.Count; i++)
            {
                BaseDrawUnit model = group.GetByIndex(i);
                switch (model.GetDrawType)
                {
                    case BaseType.UnitType.Line:
                        int[,] iLine =
                            new int[,] {{points[pIndex].X, points[pIndex].Y}, {points[pIndex + 1].X, points[pIndex + 1].Y}};
                        BaseDrawUnit bLine = new BaseDrawUnit(BaseType.UnitType.Line, iLine);
                        pIndex += 2;
                        _group.Add(bLine);
                        break;
                    case BaseType.UnitType.Arc:
                        int startAngle = 0;
                        int endAngle = 0;
                        // Width, height and quadrant come from the current unit rather than from
                        // the points, because an arc occupies a single slot.
                        int iArcWidht = model.W;
                        int iArcHeight = model.H;
                        // The arc's first row is built from the point's X, then its Y.
                        int iArcTop = points[pIndex].X;
                        int iArcLeft = points[pIndex].Y;
                        GetPositionInfo(ref iArcTop, ref iArcLeft, Convert.ToInt32(model.a), Convert.ToInt32(model.b),
                                        mode);
                        if (IsShiftWidth(mode))
                        {
                            iArcWidht = model.H;
                            iArcHeight = model.W;
                        }
                        // Size is scaled by the factors of the TransByScale call in progress. They
                        // are 1 otherwise, so other transforms keep the size.
                        iArcWidht = Convert.ToInt32(Convert.ToSingle(iArcWidht)*_scaleX);
                        iArcHeight = Convert.ToInt32(Convert.ToSingle(iArcHeight)*_scaleY);
                        // Quadrant digits are remapped for the mode before the angles are derived.
                        GetAngleInfo(model.OccupyQuadrant, out startAngle, out endAngle, mode);
                        int[,] iArc = new int[,] {{iArcTop, iArcLeft}, {iArcWidht, iArcHeight}, {startAngle, endAngle}};
                        pIndex += 1;
                        BaseDrawUnit bArc = new BaseDrawUnit(BaseType.UnitType.Arc, iArc);
                        _group.Add(bArc);
                        break;
                    case BaseType.UnitType.Curve:
                        // Row 0 stays zero, matching the placeholder slot; rows 1 to 4 take the
                        // four moved points.
                        int[,] iCurve = new int[5, 2];
                        iCurve[1, 0] = points[pIndex + 1].X;
                        iCurve[1, 1] = points[pIndex + 1].Y;
                        iCurve[2, 0] = points[pIndex + 2].X;
                        iCurve[2, 1] = points[pIndex + 2].Y;
                        iCurve[3, 0] = points[pIndex + 3].X;
                        iCurve[3, 1] = points[pIndex + 3].Y;
                        iCurve[4, 0] = points[pIndex + 4].X;
                        iCurve[4, 1] = points[pIndex + 4].Y;
                        int[,] iArrayCurve = iCurve;
                        BaseDrawUnit bCurve = new BaseDrawUnit(BaseType.UnitType.Curve, iArrayCurve);
                        pIndex += 5;
                        _group.Add(bCurve);
                        break;
                    case BaseType.UnitType.ArcX:
                        // Row 0 stays zero as for a curve; rows 1 to 3 take the three moved
                        // points.
                        int[,] iArcX = new int[4, 2];
                        iArcX[1, 0] = points[pIndex + 1].X;
                        iArcX[1, 1] = points[pIndex + 1].Y;
                        iArcX[2, 0] = points[pIndex + 2].X;
                        iArcX[2, 1] = points[pIndex + 2].Y;
                        iArcX[3, 0] = points[pIndex + 3].X;
                        iArcX[3, 1] = points[pIndex + 3].Y;
                        int[,] iArrayArcX = iArcX;
                        BaseDrawUnit bArcX = new BaseDrawUnit(BaseType.UnitType.ArcX, iArrayArcX);
                        pIndex += 4;
                        _group.Add(bArcX);
                        break;
                }
            }
            // The caller's reference now points at the new group, and the old group object is left
            // as it was.
            group = _group;
        }

        /// <summary>
        /// 按照偏移方式改变图元
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void TransByOffset(float x, float y)
        {
            try
            {
                // The translation matrix (1,0,0,1,x,y) adds x and y to every point.
                // TransformPoints writes integer results back into the same array.
                Matrix _matrixSelfTran = new Matrix(1, 0, 0, 1, x, y);
                _matrixSelfTran.TransformPoints(_pFormer);
                // R0 rebuilds the group with arc sizes and quadrants unchanged.
                SetGroupByPoint(ref _group, _pFormer, _htRelation, BaseType.GroupTransMode.R0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照翻转方式改变图元，IsHorizontal为true，则按X对称，否则按Y对称
        /// </summary>
        /// <param name="IsHorizontal"></param>
        public void TransByReversal(bool IsHorizontal)
        {
            try
            {
                // Only the points change here; the group is not rebuilt. GetGroup still returns
                // the old group until a later SetGroupByPoint, which TransByRotate runs right
                // after calling this.
                if (IsHorizontal)
                {
                    for (int i = 0; i < _pFormer.Length; i++)
                    {
                        // Adding 2*(center - X) gives 2*center - X, the mirror across the vertical
                        // line through the center. Example: centerX 50 and X 30 give 30 + 40 = 70.
                        _pFormer[i].X += Convert.ToInt32(2*(_centerX - Convert.ToSingle(_pFormer[i].X)));
                    }
                }
                else
                {
                    for (int i = 0; i < _pFormer.Length; i++)
                    {
                        // Same mirror across the horizontal line through centerY; Convert.ToInt32
                        // rounds the float difference before it is added.
                        _pFormer[i].Y += Convert.ToInt32(2*(_centerY - Convert.ToSingle(_pFormer[i].Y)));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照翻转方式改变图元，IsHorizontal为true，则按X对称，否则按Y对称
        /// </summary>
        /// <param name="IsHorizontal"></param>
        public void TransByReversal(bool IsHorizontal, float centerX, float centerY)
        {
            // Same as the overload above, but mirrors about the given center instead of the one
            // taken at construction.
            try
            {
                if (IsHorizontal)
                {
                    for (int i = 0; i < _pFormer.Length; i++)
                    {
                        _pFormer[i].X += Convert.ToInt32(2*(centerX - Convert.ToSingle(_pFormer[i].X)));
                    }
                }
                else
                {
                    for (int i = 0; i < _pFormer.Length; i++)
                    {
                        _pFormer[i].Y += Convert.ToInt32(2*(centerY - Convert.ToSingle(_pFormer[i].Y)));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照旋转方式改变图元
        /// </summary>
        /// <param name="mode"></param>
        public void TransByRotate(BaseType.GroupTransMode mode)
        {
            try
            {
                // angle stays 0 for the mirror modes and R0, which skip the matrix step and go
                // straight to the rebuild.
                float angle = 0;
                switch (mode)
                {
                    case BaseType.GroupTransMode.X:
                        TransByReversal(true);
                        break;
                    case BaseType.GroupTransMode.Y:
                        TransByReversal(false);
                        break;
                    case BaseType.GroupTransMode.R90:
                        angle = 90;
                        break;
                    case BaseType.GroupTransMode.R180:
                        angle = 180;
                        break;
                    case BaseType.GroupTransMode.R270:
                        angle = 270;
                        break;
                    case BaseType.GroupTransMode.X_R90:
                        // A combined mode mirrors and then turns by 90 through two fresh
                        // instances. Each constructor takes its center from the bounds of the
                        // group it is given, so the turn uses the mirrored group's center.
                        GroupTransfer TranX = new GroupTransfer(_group);
                        TranX.TransByRotate(BaseType.GroupTransMode.X);
                        _group = TranX.GetGroup;
                        GroupTransfer TranR90 = new GroupTransfer(_group);
                        TranR90.TransByRotate(BaseType.GroupTransMode.R90);
                        _group = TranR90.GetGroup;
                        // The point array is re-flattened from the final group so that later calls
                        // on this instance start from it. The return skips the rebuild below
                        // because _group is already final.
                        _pFormer = GetPoint(_group, out _htRelation);
                        return;
                    case BaseType.GroupTransMode.Y_R90:
                        GroupTransfer TranY = new GroupTransfer(_group);
                        TranY.TransByRotate(BaseType.GroupTransMode.Y);
                        _group = TranY.GetGroup;
                        GroupTransfer TranR90_ = new GroupTransfer(_group);
                        TranR90_.TransByRotate(BaseType.GroupTransMode.R90);
                        _group = TranR90_.GetGroup;
                        _pFormer = GetPoint(_group, out _htRelation);
                        return;
                }
                if (angle != 0)
                {
                    // Shifts the points so the center sits at the origin. This also rebuilds the
                    // group with R0, and the later rebuilds replace that result.
                    TransByOffset(-_centerX, -_centerY);
                    Matrix _matrixSelfTran = new Matrix();
                    // Rotating by -angle about the origin maps a point (x, y) to (y, -x) for 90.
                    // For example, a point 10 right of the center ends up 10 above it, with a
                    // smaller Y.
                    _matrixSelfTran.Rotate(-angle);
                    _matrixSelfTran.TransformPoints(_pFormer);
                    TransByOffset(_centerX, _centerY);
                }
                // Only this rebuild passes the real mode, so arcs get their corner shift, swapped
                // size and remapped quadrant a single time.
                SetGroupByPoint(ref _group, _pFormer, _htRelation, mode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照旋转方式改变图元
        /// </summary>
        /// <param name="mode"></param>
        public void TransByRotate(BaseType.GroupTransMode mode, float centerX, float centerY)
        {
            try
            {
                // Same sequence as the overload above, but about the caller's center. The combined
                // modes pass that same center to both steps, so they do not depend on the mirrored
                // group's bounds.
                float angle = 0;
                switch (mode)
                {
                    case BaseType.GroupTransMode.X:
                        TransByReversal(true, centerX, centerY);
                        break;
                    case BaseType.GroupTransMode.Y:
                        TransByReversal(false, centerX, centerY);
                        break;
                    case BaseType.GroupTransMode.R90:
                        angle = 90;
                        break;
                    case BaseType.GroupTransMode.R180:
                        angle = 180;
                        break;
                    case BaseType.GroupTransMode.R270:
                        angle = 270;
                        break;
                    case BaseType.GroupTransMode.X_R90:
                        GroupTransfer TranX = new GroupTransfer(_group);
                        TranX.TransByRotate(BaseType.GroupTransMode.X, centerX, centerY);
                        _group = TranX.GetGroup;
                        GroupTransfer TranR90 = new GroupTransfer(_group);
                        TranR90.TransByRotate(BaseType.GroupTransMode.R90, centerX, centerY);
                        _group = TranR90.GetGroup;
                        _pFormer = GetPoint(_group, out _htRelation);
                        return;
                    case BaseType.GroupTransMode.Y_R90:
                        GroupTransfer TranY = new GroupTransfer(_group);
                        TranY.TransByRotate(BaseType.GroupTransMode.Y, centerX, centerY);
                        _group = TranY.GetGroup;
                        GroupTransfer TranR90_ = new GroupTransfer(_group);
                        TranR90_.TransByRotate(BaseType.GroupTransMode.R90, centerX, centerY);
                        _group = TranR90_.GetGroup;
                        _pFormer = GetPoint(_group, out _htRelation);
                        return;
                }
                if (angle != 0)
                {
                    TransByOffset(-centerX, -centerY);
                    Matrix _matrixSelfTran = new Matrix();
                    _matrixSelfTran.Rotate(-angle);
                    _matrixSelfTran.TransformPoints(_pFormer);
                    TransByOffset(centerX, centerY);
                }
                SetGroupByPoint(ref _group, _pFormer, _htRelation, mode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照缩放方式改变图元
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void TransByScale(float x, float y)
        {
            try
            {
                // Scaling is about the origin, not the group center, so a scale also moves the
                // group. Example: factor 2 sends (10, 20) to (20, 40).
                Matrix _matrixSelfTran = new Matrix();
                _matrixSelfTran.Scale(x, y);
                // An empty group skips the point transform but is still rebuilt.
                if (_pFormer.Length > 0)
                    _matrixSelfTran.TransformPoints(_pFormer);
                // Arc sizes in SetGroupByPoint use the factors for this rebuild only; they go back
                // to 1 after it.
                _scaleX = x;
                _scaleY = y;
                SetGroupByPoint(ref _group, _pFormer, _htRelation, BaseType.GroupTransMode.R0);
                _scaleX = 1;
                _scaleY = 1;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ArgumentException with a hint appended that a very
                // small scale ratio can make line endpoints coincide.
                throw new ArgumentException(ex.Message + "\n\n分析原因：有可能是对图元进行的缩放比太小，造成线条的端点重合。");
            }
        }

        /// <summary>
        /// 获取已经改变的图元
        /// </summary>
        public IGroup GetGroup
        {
            // Returns the group produced by the most recent rebuild; mirror calls made on their
            // own do not rebuild it.
            get { return _group; }
        }
    }
}
