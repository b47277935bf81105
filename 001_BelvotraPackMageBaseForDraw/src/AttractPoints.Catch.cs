/*
 * Works out a snap position while drawing and assigns it to Pt. The overloads that take a shape
 * first record it, either as a segment in _s1/_s2 or as a centre and radius in _c/_r, and snap at
 * once. The parameterless CatchPSpace later moves the captured points or the mouse onto that
 * recorded shape through OnSpace. It can also build a guide point from L1/D1, L2/D2 or Ppcp.
 * AttractPoint is a struct, so the recorded shape carries over only when both calls go to the same
 * variable, not to a copy.
 */
using System;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw {
    /// <summary>
    /// 吸着の状態：切(接線) 占(線上) 垂(垂線) 状态一~三(点) 线一(水平) 线二(垂直) 线三(延長線)
    /// </summary>
    public enum EAttractPoint { 占, 切, 垂, 状态一, 状态二, 状态三, 线一, 线二, 线三 }

    public partial struct AttractPoint {
        public EAttractPoint Status;
        public Kind Kind;
        /// <summary>
        /// 基準点（垂線・接線を引く点）
        /// </summary>
        public PointF CalPoint;
        public int Id;
        /// <summary>
        /// 捕捉した点
        /// </summary>
        public PointF P1, P2;
        /// <summary>
        /// 延長線上の点
        /// </summary>
        public PointF Ppcp;
        /// <summary>
        /// マウスの位置（図面座標）。線上への吸着はこの点を線に投影する
        /// </summary>
        public PointF MousePt;
        // 水平ガイド(L1:点のY、D1:定規の位置)・垂直ガイド(L2:点のX、D2:定規の位置)、最後に指定した方を使う
        private float _l1, _l2, _d1, _d2;
        private bool _useD1, _useD2;
        public float L1 { get { return _l1; } set { _l1 = value; _useD1 = false; } }
        public float D1 { get { return _d1; } set { _d1 = value; _useD1 = true; } }
        public float L2 { get { return _l2; } set { _l2 = value; _useD2 = false; } }
        public float D2 { get { return _d2; } set { _d2 = value; _useD2 = true; } }
        // 吸着している線（直線）または円（中心と半径）
        private PointF _s1, _s2, _c;
        private float _r;

        /// <summary>
        /// 状態に従って吸着点を決める：捕捉した点は吸着中の線の上に置き、ガイドはマウスの位置から引く
        /// </summary>
        public void CatchPSpace() {
            // 状态一 snaps P1, and 状态二 and 状态三 both snap P2. Each goes through OnSpace, so the point
            // moves onto the recorded shape when there is one.
            switch (Status) {
                case EAttractPoint.状态一: Pt = OnSpace(P1); break;
                case EAttractPoint.状态二:
                case EAttractPoint.状态三: Pt = OnSpace(P2); break;
                // Example: assigning L1 = 10 and then D1 = 25 gives Y 25. Assigning L1 = 10 again
                // afterwards brings Y back to 10. X always follows the mouse here.
                case EAttractPoint.线一: Pt = new PointF(MousePt.X, _useD1 ? _d1 : _l1); break;
                case EAttractPoint.线二: Pt = new PointF(_useD2 ? _d2 : _l2, MousePt.Y); break;
                case EAttractPoint.线三: Pt = Ppcp; break;
                // The remaining states (占, 切, 垂) place the mouse position itself onto the recorded
                // shape.
                default: Pt = OnSpace(MousePt); break;
            }
        }
        /// <summary>
        /// 直線に吸着：垂は基準点からの垂足、その他はマウスの投影
        /// </summary>
        public void CatchPSpace(PointF st, PointF ed) {
            _s1 = st; _s2 = ed; _r = 0;
            // Setting _r to 0 makes later OnSpace calls use this segment. The projection is onto
            // the whole line through st and ed, so Pt can lie beyond either end.
            Pt = UiMath.PointProjection(st, ed, Status == EAttractPoint.垂 ? CalPoint : MousePt);
        }
        /// <summary>
        /// 円弧に垂：基準点と中心を結ぶ線の上の円周点
        /// </summary>
        public void CatchPSpace(PointF st, PointF ed, PointF ct) {
            // Only _c and _r are set here. OnSpace tests _r first, so a positive radius wins over
            // any segment still held in _s1/_s2.
            _c = ct; _r = UiMath.GetLong(ct, st);
            Pt = UiMath.ArcPoint(ct, CalPoint, _r);
        }
        /// <summary>
        /// 円弧の端に吸着（切）：端点（基準点）そのもの、otherは弧の他端
        /// </summary>
        public void CatchPSpace(PointF other) {
            // Clearing both the radius and the segment makes later OnSpace calls return their
            // input unchanged.
            _r = 0; _s1 = _s2 = PointF.Empty;
            Pt = CalPoint;
        }
        /// <summary>
        /// 円弧の上：マウスを円周へ投影
        /// </summary>
        public void CatchPSpace(PointF ps, PointF pe, PointF pc, float r, bool isLagArc) {
            _c = pc; _r = r;
            Pt = UiMath.ArcPoint(pc, MousePt, r);
        }
        /// <summary>
        /// 曲線の一区間（p-pe）に吸着
        /// </summary>
        public void CatchPSpace(PointF p, PointF pe, PointF sp, PointF ep) {
            // Only p and pe are used, so this curve section is snapped as a straight segment
            // between them.
            CatchPSpace(p, pe);
        }
        /// <summary>
        /// 楕円に吸着：マウスの方向の楕円上の点
        /// </summary>
        public void CatchPSpace(PointF ps, PointF pe, PointF pc, PointF lp, float ratio) {
            // As in the arc-end case, no shape is kept, so after an ellipse snap the parameterless
            // call leaves points where they are.
            _r = 0; _s1 = _s2 = PointF.Empty;
            Pt = UiMath.EllipsePoint(pc, lp, ratio, MousePt);
        }

        private PointF OnSpace(PointF p) {
            // The tests run in this order: circle first (_r > 0), then a segment with distinct
            // ends. Otherwise the point is returned as given, which is the case for a default
            // struct, where _s1 and _s2 are both empty.
            if (_r > 0) return UiMath.ArcPoint(_c, p, _r);
            if (_s1 != _s2) return UiMath.PointProjection(_s1, _s2, p);
            return p;
        }
    }
}
