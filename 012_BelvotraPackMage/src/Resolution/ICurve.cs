/*
 * Declares a read-only contract for a curve draw unit: four x/y point pairs, a position, the sizes
 * w1, w2, h1 and h2, and its draw type.
 */
namespace Belvotra.PackMage.Resolution
{
	public interface ICurve
	{
		int h1
		{
			get;
		}
		int h2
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
		int w1
		{
			get;
		}
		int w2
		{
			get;
		}
		int x0
		{
			get;
		}
		int x1
		{
			get;
		}
		int x2
		{
			get;
		}
		int x3
		{
			get;
		}
		int y0
		{
			get;
		}
		int y1
		{
			get;
		}
		int y2
		{
			get;
		}
		int y3
		{
			get;
		}
		BaseType.UnitType GetDrawType
		{
			get;
		}
	}
}
