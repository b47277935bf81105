/*
 * Turns drawing geometry into PDF content-stream text and adds extra data streams to the PDF being
 * built. DrawEllipsePdf and pdf_circle emit moveto, curveto and stroke operators with Y flipped
 * against _height. CircleToCurve turns an arc, given as a bounding box plus start and sweep
 * angles, into the start, control, control, end points that DrawEllipsePdf reads in groups of
 * four. AllLines2Parts flattens every list of an AllLines into one id-keyed dictionary of Parts.
 * The Add*Accessories methods append a stream object to the shared _doc buffer, number it from
 * _xref.Count, record the name and number in _accIdx and then push the new _doc length onto _xref,
 * so objects are numbered in the order these calls are made.
 */
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
namespace Belvotra.PackMage.Common
{
	internal partial class PdfCreate
	{
		public enum ProcSetType
		{
			ImageCAndText,
			ImageC,
			Text
		}
		public static byte Unit = 49;
		/// <summary>
		/// Shared by every instance; Lg compares it with "zh" on each call, so changing it affects
		/// all later text choices.
		/// </summary>
		public static string Lang = "zh";
		/// <summary>
		/// Returns the first argument when Lang is exactly "zh" and the second for any other value,
		/// including null.
		/// </summary>
		private static Func<string, string, string> Lg = (string zh, string en) =>
		{
			bool flag = Common.PdfCreate.Lang == "zh";
			string result;
			if (flag)
			{
				result = zh;
			}
			else
			{
				result = en;
			}
			return result;
		};

		/// <summary>
		/// Builds a stroked path from bps taken four points at a time as start, first control,
		/// second control and end of a cubic Bézier. Each group becomes its own m/c/S subpath, and
		/// points past the last full group are ignored: 8 points draw two curves, and 10 points
		/// still draw two.
		/// </summary>
		private string DrawEllipsePdf(PointF[] bps, bool isDash, float thick = 0.12f)
		{
			isDash = false;
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			// Sets the line width operator (w) from thick scaled by Ratio, followed by round line
			// caps (1 J).
			stringBuilder.Append((thick * Ratio).ToString("0.0#"));
			stringBuilder.Append(" w\n1 J\n");
			if (isDash)
			{
				stringBuilder.Append("[3 3] 0 d\n");
			}
			else
			{
				// An empty dash array with phase 0 is the PDF solid-line pattern.
				stringBuilder.Append("[] 0 d\n");
			}
			for (int i = 3; i < bps.Length; i += 4)
			{
				// X is scaled by Ratio. Y is scaled and then subtracted from _height because PDF
				// user space grows upward, so a larger input Y lands lower on the page.
				stringBuilder2.Append((bps[i - 3].X * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((_height - bps[i - 3].Y * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" m\n");
				stringBuilder2.Append((bps[i - 2].X * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((_height - bps[i - 2].Y * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((bps[i - 1].X * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((_height - bps[i - 1].Y * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((bps[i].X * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" ");
				stringBuilder2.Append((_height - bps[i].Y * Ratio).ToString("0.0000#"));
				stringBuilder2.Append(" c\nS\n");
			}
			// The returned string carries the width and dash settings plus the path, while
			// _tempLine receives only the path operators, so it collects geometry across calls
			// without the style lines.
			stringBuilder.Append(stringBuilder2);
			_tempLine.Append(stringBuilder2);
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Returns false for null or empty input; otherwise it returns true as soon as any
		/// character's code is above the fixed threshold in the comparison below.
		/// </summary>
		private bool IsContainsCharacter(string s)
		{
			int length = s == null ? 0 : s.Length;
			bool flag = s == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				for (int i = 0; i < length; i++)
				{
					bool flag2 = s[i] > '\u4a38';
					if (flag2)
					{
						result = true;
						return result;
					}
				}
				result = false;
			}
			return result;
		}
		public static byte[] Compress(byte[] pBytes)
		{
			return FlateCompressZlib.FlateCompressZlib.Compress(pBytes);
		}
		/// <summary>
		/// Inflates pBytes with SharpZipLib's InflaterInputStream, copying 4096-byte chunks into a
		/// MemoryStream until Read returns zero or less, so output of any length is collected.
		/// </summary>
		public static byte[] DeCompress(byte[] pBytes)
		{
			InflaterInputStream inflaterInputStream = new InflaterInputStream(new MemoryStream(pBytes));
			MemoryStream memoryStream = new MemoryStream();
			byte[] array = new byte[4096];
			while (true)
			{
				int num = inflaterInputStream.Read(array, 0, array.Length);
				bool flag = num <= 0;
				if (flag)
				{
					break;
				}
				memoryStream.Write(array, 0, num);
			}
			inflaterInputStream.Close();
			return memoryStream.ToArray();
		}
		/// <summary>
		/// Encodes spara as ASCII and compresses it. The result is a string in which each char
		/// holds one compressed byte value from 0 to 255, not readable text.
		/// </summary>
		public static string CompressStr(string spara)
		{
			char[] value = spara.ToCharArray();
			byte[] bytes = new ASCIIEncoding().GetBytes(value);
			bytes = FlateCompressZlib.FlateCompressZlib.Compress(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			byte[] array = bytes;
			for (int i = 0; i < array.Length; i++)
			{
				byte b = array[i];
				stringBuilder.Append((char)b);
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Reads circle[0] as the bounding-box top-left, circle[1] as box width and height,
		/// circle[2].X as the start angle and circle[2].Y as the sweep, both in degrees. Returns
		/// one cubic Bézier as start point, first control, second control and end point.
		/// </summary>
		public static PointF[] CircleToCurve(PointF[] circle)
		{
			double num = 3.1415926535897931;
			PointF[] array = new PointF[4];
			double num2 = 0.0;
			// Handle length for a single cubic spanning the sweep is 4/3 · tan(sweep/4) · radius,
			// with the radius taken from the box width. For a 90° sweep on a 100-wide box this is
			// 1.3333 · tan(22.5°) · 50 ≈ 27.61.
			double num3 = 1.3333333333333333 * Math.Tan((double)Angle.ConvertToRadian(circle[2].Y / 4f)) * (double)circle[1].X / 2.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			// The start angle becomes 360 − start, folded into 0..360 degrees: 360 is added if
			// that is negative, −start is used if it exceeds 360 (a negative start), and the value
			// is then turned into radians.
			bool flag = 360f - circle[2].X < 0f;
			if (flag)
			{
				num2 = (double)Angle.ConvertToRadian((float)((double)(360f - circle[2].X) + 360.0));
			}
			else
			{
				bool flag2 = (double)(360f - circle[2].X) > 360.0;
				if (flag2)
				{
					num2 = (double)Angle.ConvertToRadian((float)-(float)((double)circle[2].X));
				}
				else
				{
					num2 = (double)Angle.ConvertToRadian(360f - circle[2].X);
				}
			}
			// The start point on the ellipse is the centre plus cos·width/2 in X and minus
			// sin·height/2 in Y; the minus makes positive angles go up in a Y-down system.
			num5 = (double)circle[0].X + (double)circle[1].X / 2.0 + Math.Cos(num2) * (double)circle[1].X / 2.0;
			num6 = (double)circle[0].Y + (double)circle[1].Y / 2.0 - Math.Sin(num2) * (double)circle[1].Y / 2.0;
			// Slope ratio of the radius at this point; the control point is placed on the
			// perpendicular to it at distance num3. The ratio is zero or infinite at the quadrant
			// angles, which the checks below treat separately.
			num4 = -Math.Sin(num2) * (double)circle[1].Y / 2.0 / (Math.Cos(num2) * (double)circle[1].X / 2.0);
			// Quadrant angles within 1e-4 radians get an axis-aligned control point: +Y at 0 or
			// 2π, +X at π/2, −Y at π and −X at 3π/2.
			bool flag3 = (num2 < 9.9999997473787516E-05 && num2 > -9.9999997473787516E-05) || (num2 - 2.0 * num < 9.9999997473787516E-05 && num2 - 2.0 * num > -9.9999997473787516E-05);
			if (flag3)
			{
				num7 = num5;
				num8 = num6 + num3;
			}
			else
			{
				bool flag4 = num2 - num / 2.0 < 9.9999997473787516E-05 && num2 - num / 2.0 > -9.9999997473787516E-05;
				if (flag4)
				{
					num7 = num5 + num3;
					num8 = num6;
				}
				else
				{
					bool flag5 = num2 - num < 9.9999997473787516E-05 && num2 - num > -9.9999997473787516E-05;
					if (flag5)
					{
						num7 = num5;
						num8 = num6 - num3;
					}
					else
					{
						bool flag6 = num2 - 1.5 * num < 9.9999997473787516E-05 && num2 - 1.5 * num > -9.9999997473787516E-05;
						if (flag6)
						{
							num7 = num5 - num3;
							num8 = num6;
						}
					}
				}
			}
			// This second pass repeats the quadrant cases with exact equality. For every other
			// angle it derives the control point from the slope: dx = ±num3·num4/√(num4²+1) and dy
			// = −dx/num4. That keeps the control exactly num3 from the point along the tangent,
			// with the sign set by which half of the circle the angle lies in.
			bool flag7 = num2 == 0.0 || num2 == 2.0 * num;
			if (flag7)
			{
				num7 = num5;
				num8 = num6 + num3;
			}
			else
			{
				bool flag8 = num2 == num / 2.0;
				if (flag8)
				{
					num7 = num5 + num3;
					num8 = num6;
				}
				else
				{
					bool flag9 = num2 == num;
					if (flag9)
					{
						num7 = num5;
						num8 = num6 - num3;
					}
					else
					{
						bool flag10 = num2 == 1.5 * num;
						if (flag10)
						{
							num7 = num5 - num3;
							num8 = num6;
						}
						else
						{
							bool flag11 = num2 > num / 2.0 && num2 < 1.5 * num;
							if (flag11)
							{
								num7 = num5 + num3 * num4 / Math.Sqrt(Math.Pow(num4, 2.0) + 1.0);
								num8 = num6 + (num5 - num7) / num4;
							}
							else
							{
								bool flag12 = (num2 > 0.0 && num2 < num / 2.0) || (num2 > 1.5 * num && num2 < 2.0 * num);
								if (flag12)
								{
									num7 = num5 - num3 * num4 / Math.Sqrt(Math.Pow(num4, 2.0) + 1.0);
									num8 = num6 + (num5 - num7) / num4;
								}
							}
						}
					}
				}
			}
			// Index 0 is the start point and index 1 is its control point.
			array[0].X = (float)num5;
			array[0].Y = (float)num6;
			array[1].X = (float)num7;
			array[1].Y = (float)num8;
			// The end angle is 360 − start − sweep, folded and converted the same way as the start
			// angle.
			bool flag13 = 360f - circle[2].X - circle[2].Y < 0f;
			if (flag13)
			{
				num2 = (double)Angle.ConvertToRadian(360f - circle[2].X - circle[2].Y + 360f);
			}
			else
			{
				bool flag14 = 360f - circle[2].X - circle[2].Y > 360f;
				if (flag14)
				{
					num2 = (double)Angle.ConvertToRadian((float)-(float)(circle[2].X + circle[2].Y));
				}
				else
				{
					num2 = (double)Angle.ConvertToRadian(360f - circle[2].X - circle[2].Y);
				}
			}
			num5 = (double)circle[0].X + (double)circle[1].X / 2.0 + Math.Cos(num2) * (double)circle[1].X / 2.0;
			num6 = (double)circle[0].Y + (double)circle[1].Y / 2.0 - Math.Sin(num2) * (double)circle[1].Y / 2.0;
			num4 = -Math.Sin(num2) * (double)circle[1].Y / 2.0 / (Math.Cos(num2) * (double)circle[1].X / 2.0);
			// At the end point every offset sign is reversed relative to the start, so the second
			// handle points back along the arc toward the start.
			bool flag15 = (num2 < 9.9999997473787516E-05 && num2 > -9.9999997473787516E-05) || (num2 - 2.0 * num < 9.9999997473787516E-05 && num2 - 2.0 * num > -9.9999997473787516E-05);
			if (flag15)
			{
				num7 = num5;
				num8 = num6 - num3;
			}
			else
			{
				bool flag16 = num2 - num / 2.0 < 9.9999997473787516E-05 && num2 - num / 2.0 > -9.9999997473787516E-05;
				if (flag16)
				{
					num7 = num5 - num3;
					num8 = num6;
				}
				else
				{
					bool flag17 = num2 - num < 9.9999997473787516E-05 && num2 - num > -9.9999997473787516E-05;
					if (flag17)
					{
						num7 = num5;
						num8 = num6 + num3;
					}
					else
					{
						bool flag18 = num2 - 1.5 * num < 9.9999997473787516E-05 && num2 - 1.5 * num > -9.9999997473787516E-05;
						if (flag18)
						{
							num7 = num5 + num3;
							num8 = num6;
						}
					}
				}
			}
			bool flag19 = num2 == 0.0 || num2 == 2.0 * num;
			if (flag19)
			{
				num7 = num5;
				num8 = num6 - num3;
			}
			else
			{
				bool flag20 = num2 == num / 2.0;
				if (flag20)
				{
					num7 = num5 - num3;
					num8 = num6;
				}
				else
				{
					bool flag21 = num2 == num;
					if (flag21)
					{
						num7 = num5;
						num8 = num6 + num3;
					}
					else
					{
						bool flag22 = num2 == 1.5 * num;
						if (flag22)
						{
							num7 = num5 + num3;
							num8 = num6;
						}
						else
						{
							bool flag23 = num2 > num / 2.0 && num2 < 1.5 * num;
							if (flag23)
							{
								num7 = num5 - num3 * num4 / Math.Sqrt(Math.Pow(num4, 2.0) + 1.0);
								num8 = num6 + (num5 - num7) / num4;
							}
							else
							{
								bool flag24 = (num2 > 0.0 && num2 < num / 2.0) || (num2 > 1.5 * num && num2 < 2.0 * num);
								if (flag24)
								{
									num7 = num5 + num3 * num4 / Math.Sqrt(Math.Pow(num4, 2.0) + 1.0);
									num8 = num6 + (num5 - num7) / num4;
								}
							}
						}
					}
				}
			}
			// Worked example: box (0,0), size (100,100), start 0 and sweep 90 give start (100,50),
			// controls ≈ (100,77.61) and ≈ (77.61,100), and end (50,100). That is the quarter from
			// the right-hand point to the bottom point in Y-down coordinates.
			array[2].X = (float)num7;
			array[2].Y = (float)num8;
			array[3].X = (float)num5;
			array[3].Y = (float)num6;
			return array;
		}
		/// <summary>
		/// Strokes a full circle as four cubic Béziers, going from top to right, bottom, left and
		/// back to top. Only Y is flipped against _height; nothing is scaled by Ratio. For a
		/// flipped centre (50,100) and radius 10, the first curve runs from (50,110) through
		/// controls (55.52,110) and (60,105.52) to (60,100).
		/// </summary>
		private string pdf_circle(float midX, float midY, float radius)
		{
			StringBuilder stringBuilder = new StringBuilder("1 J\n");
			midY = this._height - midY;
			// The constant 4/3·(√2−1) makes a cubic Bézier approximate a quarter circle when
			// control points sit radius·num from the ends.
			float num = 0.552284813f;
			float value = midX;
			float value2 = midY + radius;
			float value3 = midX + radius;
			float value4 = midY;
			stringBuilder.Append(value);
			stringBuilder.Append(" ");
			stringBuilder.Append(value2);
			stringBuilder.Append(" m\n");
			float num2 = value + radius * num;
			float num3 = value2;
			float num4 = value3;
			float num5 = value4 + radius * num;
			stringBuilder.Append(num2);
			stringBuilder.Append(" ");
			stringBuilder.Append(num3);
			stringBuilder.Append(" ");
			stringBuilder.Append(num4);
			stringBuilder.Append(" ");
			stringBuilder.Append(num5);
			stringBuilder.Append(" ");
			stringBuilder.Append(value3);
			stringBuilder.Append(" ");
			stringBuilder.Append(value4);
			stringBuilder.Append(" c\n");
			// Each quarter starts where the previous one ended, so value and value2 take over the
			// last end point before the next end point is set.
			value = value3;
			value2 = value4;
			value3 = midX;
			value4 = midY - radius;
			float num6 = value;
			float num7 = value2 - radius * num;
			float num8 = value3 + radius * num;
			float num9 = value4;
			stringBuilder.Append(num6);
			stringBuilder.Append(" ");
			stringBuilder.Append(num7);
			stringBuilder.Append(" ");
			stringBuilder.Append(num8);
			stringBuilder.Append(" ");
			stringBuilder.Append(num9);
			stringBuilder.Append(" ");
			stringBuilder.Append(value3);
			stringBuilder.Append(" ");
			stringBuilder.Append(value4);
			stringBuilder.Append(" c\n");
			value = value3;
			value2 = value4;
			value3 = midX - radius;
			value4 = midY;
			float num10 = value - radius * num;
			float num11 = value2;
			float num12 = value3;
			float num13 = value4 - radius * num;
			stringBuilder.Append(num10);
			stringBuilder.Append(" ");
			stringBuilder.Append(num11);
			stringBuilder.Append(" ");
			stringBuilder.Append(num12);
			stringBuilder.Append(" ");
			stringBuilder.Append(num13);
			stringBuilder.Append(" ");
			stringBuilder.Append(value3);
			stringBuilder.Append(" ");
			stringBuilder.Append(value4);
			stringBuilder.Append(" c\n");
			value = value3;
			value2 = value4;
			value3 = midX;
			value4 = midY + radius;
			float num14 = value;
			float num15 = value2 + radius * num;
			float num16 = value3 - radius * num;
			float num17 = value4;
			stringBuilder.Append(num14);
			stringBuilder.Append(" ");
			stringBuilder.Append(num15);
			stringBuilder.Append(" ");
			stringBuilder.Append(num16);
			stringBuilder.Append(" ");
			stringBuilder.Append(num17);
			stringBuilder.Append(" ");
			stringBuilder.Append(value3);
			stringBuilder.Append(" ");
			stringBuilder.Append(value4);
			stringBuilder.Append(" c\n");
			// A single S strokes the whole path after all four curves.
			stringBuilder.Append("S\n");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Flattens every geometry list of al into Parts keyed by consecutive ids from 0, in a
		/// fixed order. The order is solid, dash and extra lines, then arcs, curves and ellipse
		/// segments with the same three-way grouping. listExLine is walked once per Kind, so each
		/// extra item lands among the entries of its own kind.
		/// </summary>
		public static Dictionary<int, Belvotra.PackMage.BaseForDraw.Parts> AllLines2Parts(Belvotra.PackMage.Client.AllLines al)
		{
			int num = 0;
			Dictionary<int, Belvotra.PackMage.BaseForDraw.Parts> dictionary = new Dictionary<int, Belvotra.PackMage.BaseForDraw.Parts>();
			foreach (PointF[] sel in al.listSolidLines)
			{
				// Two points or fewer make a Line; more make a Polyline.
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num, sel, (sel.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.Solid));
				num++;
			}
			foreach (PointF[] sel2 in al.listDashLines)
			{
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num, sel2, (sel2.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.Dash));
				num++;
			}
			foreach (Belvotra.PackMage.Client.ExLine item in al.listExLine)
			{
				// Extra items are styled by LinePlaneType. Only A, AA, B and C produce a part; any
				// other value is skipped without using up an id.
				bool flag = item.Kind == "line";
				if (flag)
				{
					string linePlaneType = item.LinePlaneType;
					string text = linePlaneType;
					if (!(text == "A"))
					{
						if (!(text == "AA"))
						{
							if (!(text == "B"))
							{
								if (!(text == "C"))
								{
									continue;
								}
								// The key is read before num++ runs inside the constructor
								// arguments, so the key and the Parts id are the same number and
								// the counter still advances once.
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item.Lines, (item.Lines.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.C));
							}
							else
							{
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item.Lines, (item.Lines.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.B));
							}
						}
						else
						{
							dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item.Lines, (item.Lines.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.AA));
						}
					}
					else
					{
						dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item.Lines, (item.Lines.Length <= 2) ? Belvotra.PackMage.BaseForDraw.Kind.Line : Belvotra.PackMage.BaseForDraw.Kind.Polyline, Belvotra.PackMage.BaseForDraw.LineAttribute.A));
					}
				}
			}
			foreach (PointF[] sel3 in al.listSolidArc)
			{
				// Arcs use the same three-point layout as CircleToCurve: the centre is the box
				// origin plus half the size, and the radius is half the width.
				PointF pointF = new PointF(sel3[0].X + sel3[1].X / 2f, sel3[0].Y + sel3[1].Y / 2f);
				float r = sel3[1].X / 2f;
				// The part starts at angle 360 − start − sweep and ends at 360 − start, the
				// reverse of the start and end that CircleToCurve produces.
				PointF startPoint = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF, r, (360f - sel3[2].X - sel3[2].Y));
				PointF endPoint = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF, r, (360f - sel3[2].X));
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint, endPoint, pointF, r, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF, startPoint, endPoint, (double)sel3[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.Solid));
			}
			foreach (PointF[] sel4 in al.listDashArc)
			{
				PointF pointF2 = new PointF(sel4[0].X + sel4[1].X / 2f, sel4[0].Y + sel4[1].Y / 2f);
				float r2 = sel4[1].X / 2f;
				PointF startPoint2 = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF2, r2, (360f - sel4[2].X - sel4[2].Y));
				PointF endPoint2 = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF2, r2, (360f - sel4[2].X));
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint2, endPoint2, pointF2, r2, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF2, startPoint2, endPoint2, (double)sel4[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.Dash));
			}
			foreach (Belvotra.PackMage.Client.ExLine item2 in al.listExLine)
			{
				bool flag2 = item2.Kind == "arc";
				if (flag2)
				{
					PointF pointF3 = new PointF(item2.Lines[0].X + item2.Lines[1].X / 2f, item2.Lines[0].Y + item2.Lines[1].Y / 2f);
					float r3 = item2.Lines[1].X / 2f;
					PointF startPoint3 = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF3, r3, (360f - item2.Lines[2].X - item2.Lines[2].Y));
					PointF endPoint3 = Belvotra.PackMage.BaseForDraw.UiMath.AnglePoint(pointF3, r3, (360f - item2.Lines[2].X));
					string linePlaneType = item2.LinePlaneType;
					string text3 = linePlaneType;
					if (!(text3 == "A"))
					{
						if (!(text3 == "AA"))
						{
							if (!(text3 == "B"))
							{
								if (!(text3 == "C"))
								{
									continue;
								}
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint3, endPoint3, pointF3, r3, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF3, startPoint3, endPoint3, (double)item2.Lines[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.C));
							}
							else
							{
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint3, endPoint3, pointF3, r3, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF3, startPoint3, endPoint3, (double)item2.Lines[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.B));
							}
						}
						else
						{
							dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint3, endPoint3, pointF3, r3, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF3, startPoint3, endPoint3, (double)item2.Lines[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.AA));
						}
					}
					else
					{
						dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, startPoint3, endPoint3, pointF3, r3, Belvotra.PackMage.BaseForDraw.UiMath.IsItLargeArc(pointF3, startPoint3, endPoint3, (double)item2.Lines[2].Y != 0.0), Belvotra.PackMage.BaseForDraw.LineAttribute.A));
					}
				}
			}
			foreach (PointF[] sel5 in al.listSolidCurve)
			{
				// Curve arrays hold start, control, control, end, while Parts takes start, end and
				// then the two controls.
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, sel5[0], sel5[3], sel5[1], sel5[2], Belvotra.PackMage.BaseForDraw.LineAttribute.Solid));
			}
			foreach (PointF[] sel6 in al.listDashCurve)
			{
				dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, sel6[0], sel6[3], sel6[1], sel6[2], Belvotra.PackMage.BaseForDraw.LineAttribute.Dash));
			}
			foreach (Belvotra.PackMage.Client.ExLine item3 in al.listExLine)
			{
				bool flag3 = item3.Kind == "curve";
				if (flag3)
				{
					string linePlaneType = item3.LinePlaneType;
					string text4 = linePlaneType;
					if (!(text4 == "A"))
					{
						if (!(text4 == "AA"))
						{
							if (!(text4 == "B"))
							{
								if (!(text4 == "C"))
								{
									continue;
								}
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item3.Lines[0], item3.Lines[3], item3.Lines[1], item3.Lines[2], Belvotra.PackMage.BaseForDraw.LineAttribute.C));
							}
							else
							{
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item3.Lines[0], item3.Lines[3], item3.Lines[1], item3.Lines[2], Belvotra.PackMage.BaseForDraw.LineAttribute.B));
							}
						}
						else
						{
							dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item3.Lines[0], item3.Lines[3], item3.Lines[1], item3.Lines[2], Belvotra.PackMage.BaseForDraw.LineAttribute.AA));
						}
					}
					else
					{
						dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item3.Lines[0], item3.Lines[3], item3.Lines[1], item3.Lines[2], Belvotra.PackMage.BaseForDraw.LineAttribute.A));
					}
				}
			}
			foreach (PointF[] sel7 in al.listSolidEllipse)
			{
				// Each group of four points becomes a separate curve part with its own id, so an
				// 8-point ellipse yields two ids; points past the last full group are ignored.
				for (int i = 3; i < sel7.Length; i += 4)
				{
					dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, sel7[i - 3], sel7[i], sel7[i - 2], sel7[i - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.Solid));
				}
			}
			foreach (PointF[] sel8 in al.listDashEllipse)
			{
				for (int j = 3; j < sel8.Length; j += 4)
				{
					dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, sel8[j - 3], sel8[j], sel8[j - 2], sel8[j - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.Dash));
				}
			}
			foreach (Belvotra.PackMage.Client.ExLine item4 in al.listExLine)
			{
				bool flag4 = item4.Kind == "acdbellipse";
				if (flag4)
				{
					string linePlaneType = item4.LinePlaneType;
					string text5 = linePlaneType;
					if (!(text5 == "A"))
					{
						if (!(text5 == "AA"))
						{
							if (!(text5 == "B"))
							{
								if (!(text5 == "C"))
								{
									continue;
								}
								for (int k = 3; k < item4.Lines.Length; k += 4)
								{
									dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item4.Lines[k - 3], item4.Lines[k], item4.Lines[k - 2], item4.Lines[k - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.C));
								}
							}
							else
							{
								for (int l = 3; l < item4.Lines.Length; l += 4)
								{
									dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item4.Lines[l - 3], item4.Lines[l], item4.Lines[l - 2], item4.Lines[l - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.B));
								}
							}
						}
						else
						{
							for (int m = 3; m < item4.Lines.Length; m += 4)
							{
								dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item4.Lines[m - 3], item4.Lines[m], item4.Lines[m - 2], item4.Lines[m - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.AA));
							}
						}
					}
					else
					{
						for (int n = 3; n < item4.Lines.Length; n += 4)
						{
							dictionary.Add(num, new Belvotra.PackMage.BaseForDraw.Parts(num++, item4.Lines[n - 3], item4.Lines[n], item4.Lines[n - 2], item4.Lines[n - 1], Belvotra.PackMage.BaseForDraw.LineAttribute.A));
						}
					}
				}
			}
			return dictionary;
		}
		/// <summary>
		/// Embeds a file's raw bytes as an unfiltered stream object and records which object number
		/// holds it.
		/// </summary>
		public void AddFileAccessories(string fileName, int imgIdx = 0)
		{
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			// The extension is the text after the last dot, lower-cased. With no dot, LastIndexOf
			// gives −1, so the whole name is used.
			string text = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLower();
			int num = (int)fileStream.Length;
			byte[] array = new byte[num];
			fileStream.Read(array, 0, num);
			fileStream.Close();
			char[] array2 = new char[num];
			// Each byte becomes a char of the same value, so the stream body and /Length both
			// count one char per file byte.
			for (int i = 0; i < num; i++)
			{
				array2[i] = Convert.ToChar(array[i]);
			}
			// The new object's number is the current count of _xref entries; the Add at the end
			// raises it by one for the next object.
			int count = this._xref.Count;
			string text2 = text;
			string extension = text2;
			if (extension != null)
			{
				// zwbox and pb files get fixed names, and anything else is recorded as
				// zwImage.{imgIdx}.{extension}. For example, Photo.PNG with imgIdx 2 becomes
				// zwImage.2.png.
				if (!(extension == "zwbox"))
				{
					if (extension == "pb")
					{
						this._accIdx.Add(new KeyValuePair<string, int>("zwPb", count));
					}
					else
					{
						this._accIdx.Add(new KeyValuePair<string, int>(string.Format("zwImage.{0}.{1}", imgIdx, text), count));
					}
				}
				else
				{
					this._accIdx.Add(new KeyValuePair<string, int>("zwBox", count));
				}
			}
			else
			{
				this._accIdx.Add(new KeyValuePair<string, int>(string.Format("zwImage.{0}.{1}", imgIdx, text), count));
			}
			this._doc.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n>>\nstream\n", count, array2.Length);
			this._doc.Append(array2);
			this._doc.Append("endstream\nendobj\n");
			// Records the buffer length just after this object's endobj.
			this._xref.Add(this._doc.Length);
		}
		/// <summary>
		/// Uses the same object layout and numbering as AddFileAccessories, but the body is the
		/// string's chars as they are, and it is always registered as zwPb.
		/// </summary>
		public void AddPbStrAccessories(string fileStr)
		{
			char[] array = fileStr.ToArray<char>();
			int count = this._xref.Count;
			this._accIdx.Add(new KeyValuePair<string, int>("zwPb", count));
			this._doc.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n>>\nstream\n", count, array.Length);
			this._doc.Append(array);
			this._doc.Append("endstream\nendobj\n");
			this._xref.Add(this._doc.Length);
		}
		/// <summary>
		/// Encodes xmlstr as GB2312, Flate-compresses it and writes it with /Filter /FlateDecode so
		/// a PDF reader inflates it back. /Length is the compressed byte count, with one char per
		/// byte.
		/// </summary>
		public void AddXmlAccessories(string xmlstr)
		{
			byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(xmlstr);
			bytes = Common.PdfCreate.Compress(bytes);
			char[] array = new char[bytes.Length];
			for (int i = 0; i < bytes.Length; i++)
			{
				array[i] = Convert.ToChar(bytes[i]);
			}
			int count = this._xref.Count;
			this._accIdx.Add(new KeyValuePair<string, int>("zwXml", count));
			this._doc.AppendFormat("{0} 0 obj\n<<\n/Filter /FlateDecode\n/Length {1}\n>>\nstream\n", count, array.Length);
			this._doc.Append(array);
			this._doc.Append("endstream\nendobj\n");
			this._xref.Add(this._doc.Length);
		}
	}
}
