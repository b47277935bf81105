/*
 * Holds small shared types: enums for plane and parameter kinds, a name paired with a language
 * index, and a per-line record of line and plane type strings.
 */
using Belvotra.PackMage.DynamicLogic;
using System.Drawing.Drawing2D;
namespace Belvotra.PackMage.Resolution
{
	public enum NPlaneType
	{
		Main,
		Side,
		Hole,
		Other
	}
	public enum NParamType
	{
		Main,
		Other,
		Flag
	}
	public struct NBoxName
	{
		public int LanguageIndex;
		public string Value;
	}
	public struct NOtherLineType
	{
		public int LineIdx;
		public string LinePlaneType;
		public string Linetype;
	}
}
