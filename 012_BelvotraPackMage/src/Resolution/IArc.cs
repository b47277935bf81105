/*
 * Declares the contract for an arc draw unit: its bounding box, start and end angles, offsets and
 * occupied quadrant, plus four methods that each solve one coordinate from the other.
 */
namespace Belvotra.PackMage.Resolution
{
	public interface IArc
	{
		BaseType.UnitType GetDrawType
		{
			get;
		}
		/// <summary>
		/// Only the two angles are settable; every other member is read-only.
		/// </summary>
		int StartAngle
		{
			get;
			set;
		}
		int EndAngle
		{
			get;
			set;
		}
		double a
		{
			get;
		}
		double b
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
		int W
		{
			get;
		}
		int H
		{
			get;
		}
		int MoveX
		{
			get;
		}
		int MoveY
		{
			get;
		}
		double MoveDoubleX
		{
			get;
		}
		double MoveDoubleY
		{
			get;
		}
		string OccupyQuadrant
		{
			get;
		}
		/// <summary>
		/// Each Eval method returns a double and also sets a boolean out flag.
		/// </summary>
		double EvalX1(double intputY, out bool IsOffValue);
		double EvalX2(double intputY, out bool IsOffValue);
		double EvalY1(double intputX, out bool IsOffValue);
		double EvalY2(double intputX, out bool IsOffValue);
	}
}
