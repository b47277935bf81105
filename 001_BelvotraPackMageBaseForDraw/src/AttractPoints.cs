/*
 * Defines a snap point that is either attached to a coordinate or empty, and extension helpers for
 * formatting, comparing and converting it. While IsEmpty is true, Pt, X and Y read as zero, and
 * assigning any of them marks the point as attached again. Implicit conversions to and from PointF
 * let the array and list helpers copy element by element.
 */
using System;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw {
    /// <summary>
    /// 吸着（スナップ）ポイント
    /// </summary>
    public partial struct AttractPoint {
        /// <summary>
        /// _Pt keeps the last assigned coordinate even while IsEmpty is true; the getters hide it
        /// rather than clear it.
        /// </summary>
        private PointF _Pt;
        /// <summary>
        /// ポインタなどで吸着しているときに使用する
        /// </summary>
        public bool IsEmpty;
        /// <summary>
        /// 吸着ポイント
        /// 吸着時のみポイントを返し Emptyがtrueのとき Empty を返す
        /// 指定するとき、そのポイントに吸着する
        /// </summary>
        public PointF Pt {
            get { return (IsEmpty)?PointF.Empty:_Pt; }
            set { _Pt = value; IsEmpty=false; }
        }
        /// <summary>
        /// X座標を返します
        /// 吸着していない場合、0を返します
        /// </summary>
        public float X {
            get { return (IsEmpty)?0F:Pt.X; }
            // Setting only X on an empty point clears IsEmpty, so Y then reports whatever _Pt.Y
            // held before.
            set { _Pt.X = value; IsEmpty=false; }
        }
        /// <summary>
        /// Y座標を返します
        /// 吸着していない場合、0を返します
        /// </summary>
        public float Y {
            get { return (IsEmpty)?0F:Pt.Y; }
            set { _Pt.Y = value; IsEmpty=false; }
        }
        
        public AttractPoint(PointF pt) : this() {
            Pt = pt;
            IsEmpty = false;
        }
        public AttractPoint(float x,float y) : this() {
            Pt = new PointF(x,y);
            IsEmpty = false;
        }
        public override string ToString() {
            return Pt.ToString();
        }
        /// <summary>
        /// PointFへの暗黙のキャスト
        /// </summary>
        public static implicit operator PointF(Belvotra.PackMage.BaseForDraw.AttractPoint f) {
            // The conversion goes through Pt, so an empty point becomes PointF.Empty, that is
            // (0,0).
            return f.Pt;
        }
        /// <summary>
        /// PointFからの暗黙のキャスト
        /// </summary>
        public static implicit operator Belvotra.PackMage.BaseForDraw.AttractPoint(PointF f) {
            return new AttractPoint(f);
        }
        /// <summary>
        /// PointF=PointF演算子オーバーロード
        /// </summary>
        public static bool operator ==(AttractPoint f1,AttractPoint f2) {
            // Only Pt is compared, so an empty point and an attached point at (0,0) compare equal.
            return (f1.Pt==f2.Pt);
        }
        /// <summary>
        /// PointF!=PointF演算子オーバーロード
        /// </summary>
        public static bool operator !=(AttractPoint f1,AttractPoint f2) {
            return (f1.Pt!=f2.Pt);
        }
        public override bool Equals(object obj) {
            // Equals and GetHashCode fall back to the ValueType field-by-field comparison, which
            // includes IsEmpty and the hidden _Pt, unlike == which compares only Pt.
            return base.Equals(obj);
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// 簡単使用のExtentionsクラス(基本コードのみ)
    /// </summary>
    public static class SpecialPointStaticClasses
    {
    	/// <summary>
    	/// 座標を書式指定とずらし量付きで文字列出力
    	/// </summary>
    	/// <param name="p"></param>
    	/// <param name="format"></param>
    	/// <param name="diffX"></param>
    	/// <param name="diffY"></param>
    	/// <returns></returns>
        public static string ToStringP(this AttractPoint p,string format="",float diffX=0F,float diffY=0F) {
            System.Text.StringBuilder sb=new System.Text.StringBuilder();
            // Each coordinate is shifted, then formatted; with format "0.0", p=(1.5,2) and diffX=1
            // the result is "2.5, 2.0". An empty point prints just the offsets.
            sb.Append((p.X+diffX).ToString(format));
            sb.Append(", ");
            sb.Append((p.Y+diffY).ToString(format));
            return sb.ToString();
        }
        /// <summary>
        /// PointFクラスによる比較に拡張性追加
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt2"></param>
        /// <param name="band">誤差範囲設定</param>
        /// <returns></returns>
        public static bool Equals2(this AttractPoint pt,AttractPoint pt2,float band) {
        	// The bounds are strict, so band 0 never matches; X 1.0 against 1.05 with band 0.1
        	// gives a difference of -0.05, which is inside the band.
        	return pt.X-pt2.X>-band && pt.X-pt2.X<band
        		&& pt.Y-pt2.Y>-band && pt.Y-pt2.Y<band;
        }
        /// <summary>
        /// X座標とY座標の等号判定による比較
        /// </summary>
        /// <param name="op"></param>
        /// <param name="np"></param>
        /// <returns></returns>
        public static bool IsEquals(this AttractPoint op, AttractPoint np)
        {
            // X and Y read 0 for empty points, so an empty point equals an attached point at
            // (0,0).
            return op.X == np.X && op.Y == np.Y;
        }
        /// <summary>
        /// AttractPoint配列からPointF配列にする
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public static PointF[] ToPoint(this AttractPoint[] pts) {
            // Null gives null; each element passes through the implicit PointF conversion, so
            // empty entries become (0,0).
            if(pts==null) return null;
            PointF[] res=new PointF[pts.Length];
            for(int i=0;i<res.Length;i++)
                res[i]=pts[i];
            return res;
        }
        /// <summary>
        /// 直線用にPointFリストからAttractPoint配列にする
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public static AttractPoint[] ToSPoint(this System.Collections.Generic.List<PointF> pts){
            if(pts==null) return null;
            // Each PointF goes through the implicit conversion, so every resulting AttractPoint is
            // attached.
            AttractPoint[] res=new AttractPoint[pts .Count];
            for(int i=0;i<res.Length;i++)
                res[i]=pts[i];
            return res;
        }
        /// <summary>
        /// 直線用にPointF配列からAttractPoint配列にする
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public static AttractPoint[] ToSPoint(this PointF[] pts){
            if(pts==null) return null;
            AttractPoint[] res=new AttractPoint[pts .Length];
            for(int i=0;i<res.Length;i++)
                res[i]=pts[i];
            return res;
        }
    }
}
