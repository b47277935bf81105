/*
 * Records one edit operation on a box as a value struct, built by one of three constructors; each
 * sets the kind, box index and sign, and gives fields that kind doesn't use neutral values: empty
 * points, empty strings, zoom 1 or a default SimpleTransfer.
 */
using System;
using System.Drawing;

namespace Belvotra.PackMage.Client
{
    public struct OpsML
    {
        public EOperationML operation; //---操作类型
        public Int32 boxIndex; //---操作对象编号
        #region --Move
        public PointF startPt; //--移动起点
        public PointF endPt; //--移动终点
        #endregion
        #region --Transform
        public String oldTrExp;        // 变换前的的变换矩阵
        public String newTrExp;        // 变换后的变换矩阵
        public float zoom;             // 缩放比率
        #endregion
        public SimpleTransfer box;     //操作后的box参数
        public Int64 sign;             //--操作符号

        #region --构造函数
        //--Transform
        public OpsML(int i, String oldExp, String newExp, long dt)
        {
            operation = EOperationML.Transform;
            boxIndex = i;
            startPt = endPt = PointF.Empty;
            oldTrExp = oldExp;
            newTrExp = newExp;
            // Transform records carry no scale, so zoom is left at the neutral 1.
            zoom = 1;
            box = new SimpleTransfer();
            sign = dt;
        }
        //--Move
        public OpsML(int i, PointF st, PointF ed, float zm, long dt)
        {
            operation = EOperationML.Move;
            boxIndex = i;
            startPt = st;
            endPt = ed;
            // Move records use empty strings, not null, for both expressions.
            oldTrExp = newTrExp = "";
            zoom = zm;
            box = new SimpleTransfer();
            sign = dt;
        }
        //--Press/Del/...
        public OpsML(EOperationML op, int i, PointF pt, int exp, string trExp, long dt)
        {
            // Unlike the other two constructors, the caller picks the operation kind here.
            operation = op;
            boxIndex = i;
            startPt = endPt = PointF.Empty;
            oldTrExp = newTrExp = "";
            zoom = 1;
            // Only this constructor fills box from the caller's point, exp and trExp.
            box = new SimpleTransfer(pt, exp, trExp);
            sign = dt;
        }
        #endregion
    }
}
