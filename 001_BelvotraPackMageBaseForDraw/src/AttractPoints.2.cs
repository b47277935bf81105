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
        /// 水平(L1,D1)・垂直(L2,D2)ガイドの座標
        /// </summary>
        public float L1, L2, D1, D2;
        /// <summary>
        /// 延長線上の点
        /// </summary>
        public PointF Ppcp;
        // 吸着している線（直線）または円（中心と半径）
        private PointF _s1, _s2, _c;
        private float _r;

        /// <summary>
        /// 状態に従い、捕捉した点を吸着している線の上に置く
        /// </summary>
        public void CatchPSpace() {
            switch (Status) {
                case EAttractPoint.状态一: Pt = OnSpace(P1); break;
                case EAttractPoint.状态二:
                case EAttractPoint.状态三: Pt = OnSpace(P2); break;
                case EAttractPoint.线一: Pt = new PointF(_Pt.X, L1 != 0 ? L1 : D1); break;
                case EAttractPoint.线二: Pt = new PointF(L2 != 0 ? L2 : D2, _Pt.Y); break;
                case EAttractPoint.线三: Pt = Ppcp; break;
                default: Pt = OnSpace(CalPoint); break;
            }
        }
        /// <summary>
        /// 直線に吸着：基準点からの垂足
        /// </summary>
        public void CatchPSpace(PointF st, PointF ed) {
            _s1 = st; _s2 = ed; _r = 0;
            Pt = UiMath.PointProjection(st, ed, CalPoint);
        }
        /// <summary>
        /// 円弧に吸着（垂）：基準点と中心を結ぶ線の上の円周点
        /// </summary>
        public void CatchPSpace(PointF st, PointF ed, PointF ct) {
            CatchPSpace(st, ed, ct, UiMath.GetLong(ct, st), false);
        }
        /// <summary>
        /// 円弧の端に吸着（切）：端点（基準点）そのもの、otherは弧の他端
        /// </summary>
        public void CatchPSpace(PointF other) {
            _s1 = CalPoint; _s2 = other; _r = 0;
            Pt = CalPoint;
        }
        public void CatchPSpace(PointF ps, PointF pe, PointF pc, float r, bool isLagArc) {
            _c = pc; _r = r;
            Pt = UiMath.ArcPoint(pc, CalPoint == pc ? ps : CalPoint, r);
        }
        /// <summary>
        /// 曲線の一区間（p-pe）に吸着
        /// </summary>
        public void CatchPSpace(PointF p, PointF pe, PointF sp, PointF ep) {
            CatchPSpace(p, pe);
        }
        /// <summary>
        /// 楕円に吸着
        /// </summary>
        public void CatchPSpace(PointF ps, PointF pe, PointF pc, PointF lp, float ratio) {
            _r = 0; _s1 = _s2 = PointF.Empty;
            Pt = UiMath.EllipsePoint(pc, lp, ratio, CalPoint);
        }

        private PointF OnSpace(PointF p) {
            if (_r > 0) return UiMath.ArcPoint(_c, p, _r);
            if (_s1 != _s2) return UiMath.PointProjection(_s1, _s2, p);
            return p;
        }
    }
}
