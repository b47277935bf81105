/*
 * Declares a container of BaseDrawUnit items. It offers counts per unit kind, bounds, index
 * access, merging, copying, clearing and string output, plus offset, scale and rotate transforms
 * for the whole group.
 */
namespace Belvotra.PackMage.Resolution
{
	public interface IGroup
	{
		int Count
		{
			get;
		}
		int CountArc
		{
			get;
		}
		int CountArcx
		{
			get;
		}
		int CountLine
		{
			get;
		}
		int CountCurve
		{
			get;
		}
		int Left
		{
			get;
		}
		int Top
		{
			get;
		}
		int PointLeft
		{
			get;
		}
		int PointTop
		{
			get;
		}
		int W
		{
			get;
		}
		int H
		{
			get;
		}
		void Add(BaseDrawUnit unit);
		void Merge(IGroup group);
		void Clear();
		void MoveToOrigin();
		BaseDrawUnit GetByIndex(int i);
		string ExpressionByIndex(int i);
		IGroup Copy();
		/// <summary>
		/// The four BuildeVML overloads differ only by an optional starting index and an optional
		/// colour string.
		/// </summary>
		string BuildeVML();
		string BuildeVML(int beginIndex);
		string Expression();
		string BuildeVML(string strColor);
		string BuildeVML(int beginIndex, string strColor);
		/// <summary>
		/// Rotation can be given as an expression string, as a mode, or as a mode with a float
		/// centre point.
		/// </summary>
		void TransByRotateWithString(string strExp);
		void TransByRotate(BaseType.GroupTransMode mode);
		void TransByRotate(BaseType.GroupTransMode mode, float centerX, float centerY);
		void TransByOffset(int x, int y);
		void TransByScale(float x, float y);
	}
}
