/*
 * Holds plain data structs for a line network: dots carrying the IDs of the lines touching them,
 * lines that record their endpoint indices and parent IDs, minimal faces with bounding values,
 * faces with cover lists, and parts as point pairs. Most of them only store data and format it for
 * display.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
namespace Belvotra.PackMage.BaseForDraw {
	/// <summary>
	/// 点構造体
	/// <para>
	/// ID:ロードの頭から何番目か
	/// Pt:座標
	/// Lines:この点と接触している線ＩＤ配列
	/// </para><para>
	/// 主な呼び出しメソッド
	/// Lines.Add(int id)      接続線追加
	/// Lines.Insert(0,int id) 座標０で接続線追加
	/// </para>
	/// </summary>
	public struct PDot {
		public int ID;
		public PointF Pt;
		/// <summary>
		/// ToString walks Lines, so the list must be assigned; in a default PDot it is null.
		/// </summary>
		public List<int> Lines;
		public override string ToString() {
			StringBuilder sb=new StringBuilder();
			for(int i=0;i<Lines.Count;i++) {
				sb.Append(string.Format(" {0} ",Lines[i]));
			}
			return Pt.ToString()+sb.ToString();
		}
	}
	/// <summary>
	/// 線構造体
	/// ID:ロードの頭から何番目かのID
	/// IsVirtual:オフセット（デバイス差吸収）用で作成した存在しない線
	/// OldID:この線が生成された(線が切られた)ときの線ID
	/// OldIDs:この線同士が結合されたときの親IDリスト
	/// Stp:両側の節の座標データの配列順１
	/// Edp:両側の節の座標データの配列順２
	/// </summary>
	public struct PLine {
		public int ID;
		public bool IsVirtual;
		public int OldID;
		public List<int> OldIDs;
		public int Stp;
		public int Edp;
		public PointF StpNext;
		public PointF EdpNext;
		public PointF[] Points;
		public override string ToString() {
			if(IsVirtual) {
				// Virtual lines print OldIDs, which must be non-null at that point; non-virtual
				// lines print OldID instead.
				return string.Format("id:{0} , oldId:[{1}] , ({2}，{3})",ID,string.Join("，",OldIDs),Stp,Edp);
			}else{
				return string.Format("id:{0} , oldId:{1} , ({2}，{3})",ID,OldID,Stp,Edp);
			}
		}
	}
	/// <summary>
	/// 最小面の線ID集と矩形内外判定定義
	/// </summary>
	public struct PMinFace {
		public List<int> Lines;
		public float MinX,MinY,MaxX,MaxY;
		public PMinFace(List<int> lines) {
			Lines=lines;
			// A struct constructor must assign every field, so the bounds start at 0 until the
			// caller fills them in.
			MinX=MinY=MaxX=MaxY=0F;
		}
		public override string ToString() {
			return string.Format("{0},{1},{2},{3}",MinX,MinY,MaxX,MaxY);
		}
	}
	
	/// <summary>
	/// 面を定義
	/// </summary>
	public struct PFace {
		public int ID;
		public int BaseF;
		public int FoldLine;
		public int Kind;
		public List<int> Cover;
		/// <summary>
		/// BaseF and FoldLine default to -1 and Kind to 0; Cover is always created, so ToString can
		/// enumerate it.
		/// </summary>
		public PFace(int id,int bf=-1,int fl=-1,int kd=0) {
			ID=id;BaseF=bf;FoldLine=fl;Kind=kd;
			Cover=new List<int>();
		}
		public override string ToString() {
			StringBuilder sb=new StringBuilder();
			for(int i=0;i<Cover.Count;i++) {
				// Each Cover ID is followed by a full-width comma, including the last one.
				sb.Append(Cover[i]);
				sb.Append("，");
			}
			return string.Format("id:{0}, bf:{1}, fl:{2}, kd:{3}, cr:({4})",ID,BaseF,FoldLine,Kind,sb.ToString());
		}
	}
	
	/// <summary>
	/// パーツ定義
	/// </summary>
	public struct PParts {
		/// <summary>
		/// 一対で座標Ａ側
		/// </summary>
		public PointF Stp;
		/// <summary>
		/// 一対で座標Ｂ側
		/// </summary>
		public PointF Edp;
		/// <summary>
		/// 分割前にこのパーツにつながっていた、分割前のパーツの元ID
		/// </summary>
		public int OldID;
		public override string ToString() {
			return string.Format("Oid:{0} , {1} --> {2}",OldID,Stp,Edp);
		}
	}
}
