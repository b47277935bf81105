/*
 * Declares a straight line draw unit with two end points, an alignment and k. Its methods solve
 * one coordinate from the other and set an out flag.
 */
namespace Belvotra.PackMage.Resolution
{
	public interface ILine
	{
		BaseType.AlignType GetAlignType
		{
			get;
		}
		BaseType.UnitType GetDrawType
		{
			get;
		}
		int x1
		{
			get;
		}
		int y1
		{
			get;
		}
		int x2
		{
			get;
		}
		int y2
		{
			get;
		}
		double k
		{
			get;
		}
		double EvalX(double intputY, out bool IsOffValue);
		double EvalY(double intputX, out bool IsOffValue);
	}
}
