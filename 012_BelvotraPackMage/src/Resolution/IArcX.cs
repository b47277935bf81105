/*
 * Declares an arc draw unit contract with bounding box, sizes and rotation. Only StartAngle,
 * RangeAngle and Rotation are settable, while EndAngle is read-only.
 */
namespace Belvotra.PackMage.Resolution
{
	public interface IArcX
	{
		BaseType.UnitType GetDrawType
		{
			get;
		}
		int H
		{
			get;
		}
		int Left
		{
			get;
		}
		int StartAngle
		{
			get;
			set;
		}
		int EndAngle
		{
			get;
		}
		int Top
		{
			get;
		}
		int W
		{
			get;
		}
		int RangeAngle
		{
			get;
			set;
		}
		int Rotation
		{
			get;
			set;
		}
		int h1
		{
			get;
		}
		int h2
		{
			get;
		}
		int w1
		{
			get;
		}
		int w2
		{
			get;
		}
	}
}
