/*
 * Holds a group of drawing units (lines, arcs, rotated arcs and curves) and turns them into VML
 * markup or back into a text expression. As units arrive it tracks their bounding box and a count
 * for each type. Units enter through Add, either directly, through AddInByString parsing a
 * semicolon-separated expression, or through Merge, and each Add widens _minX.._maxX and
 * _minY.._maxY. A translation is stored only in _initLeft/_initTop and is applied to a copy of
 * each unit when GetByIndex reads it, so builders and Expression see moved coordinates while the
 * stored units and the bounds do not move. Rotation, scaling and MoveToOrigin pass the group to
 * GroupTransfer, then Clear it and Merge back the group it returns.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Resolution
{
	public class GroupParamerter : IGroup
	{
		/// <summary>
		/// Mirrors _list.Count. Every loop in this class runs to _count, not to the list's own
		/// count, so the two must agree.
		/// </summary>
		private int _count;
		private int _countArc;
		private int _countArcx;
		private int _countCurve;
		private int _countLine;
		private int _h;
		/// <summary>
		/// Pending offset, applied only when GetByIndex hands out a moved copy; the stored units
		/// and the min/max bounds never include it.
		/// </summary>
		private int _initLeft;
		private int _initTop;
		private ArrayList _list;
		private int _maxX;
		private int _maxY;
		private int _minX;
		private int _minY;
		/// <summary>
		/// Stroke colour read by the Build* helpers. When it is "", the strokecolor attribute is
		/// left out of the markup.
		/// </summary>
		private string _strColor;
		private bool _useShadow;
		private int _w;
		private CompareAnalyze ca = new CompareAnalyze();

		public GroupParamerter()
		{
			Init();
		}

		/// <summary>
		/// Stores the unit by reference and grows the bounding box to cover it. For example, a line
		/// from (10,5) to (2,8) gives x 2..10 and y 5..8, so an empty group ends with W=8 and H=3.
		/// </summary>
		public void Add(BaseDrawUnit drawUnit)
		{
			_list.Add(drawUnit);
			_count = _list.Count;

			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;

			switch (drawUnit.GetDrawType)
			{
				case BaseType.UnitType.Line:

					num = Math.Min(drawUnit.x1, drawUnit.x2);
					num2 = Math.Max(drawUnit.x1, drawUnit.x2);
					num3 = Math.Min(drawUnit.y1, drawUnit.y2);
					num4 = Math.Max(drawUnit.y1, drawUnit.y2);
					_countLine++;
					break;

				case BaseType.UnitType.Arc:

					// Arc bounds come from these two calls and are then shifted by the unit's
					// MoveX/MoveY.
					ca.SetBorderlineValueX(ref num2, ref num, (IArc)drawUnit);
					ca.SetBorderlineValueY(ref num4, ref num3, (IArc)drawUnit);
					
                    num += drawUnit.MoveX;
                    num2 += drawUnit.MoveX;
                    num3 += drawUnit.MoveY;
                    num4 += drawUnit.MoveY;

					// For these quadrant pairs, the horizontal extent is replaced by the arc's
					// full box, Left to Left+W.
					if ((drawUnit.OccupyQuadrant == "12") || (drawUnit.OccupyQuadrant == "21") || (drawUnit.OccupyQuadrant == "34") ||
						(drawUnit.OccupyQuadrant == "43"))
					{
						num = drawUnit.Left;
						num2 = drawUnit.Left + drawUnit.W;
					}

					// For these pairs, the vertical extent is replaced by Top to Top+H instead.
					if ((drawUnit.OccupyQuadrant == "14") || (drawUnit.OccupyQuadrant == "41") || (drawUnit.OccupyQuadrant == "23") ||
						(drawUnit.OccupyQuadrant == "32"))
					{
						num3 = drawUnit.Top;
						num4 = drawUnit.Top + drawUnit.H;
					}
					_countArc++;
					break;

				case BaseType.UnitType.Curve:

					// For curves and ArcX units, w1/w2 are taken directly as the x minimum and
					// maximum, and h1/h2 as the y minimum and maximum.
					num = drawUnit.w1;
					num2 = drawUnit.w2;
					num3 = drawUnit.h1;
					num4 = drawUnit.h2;
					_countCurve++;
					break;

				case BaseType.UnitType.ArcX:

					num = drawUnit.w1;
					num2 = drawUnit.w2;
					num3 = drawUnit.h1;
					num4 = drawUnit.h2;
					_countArcx++;
					break;
			}

			// The first unit sets the bounds outright, so a group never keeps the zeros left by
			// Init. Later units can only widen the bounds.
			if (_count == 1)
			{
				_minX = num;
				_maxX = num2;
				_minY = num3;
				_maxY = num4;
			}
			else
			{
				if (num < _minX)
				{
					_minX = num;
				}
				if (num2 > _maxX)
				{
					_maxX = num2;
				}
				if (num3 < _minY)
				{
					_minY = num3;
				}
				if (num4 > _maxY) {
                    _maxY = num4;
                }
			}

			_w = _maxX - _minX;
			_h = _maxY - _minY;
		}

		/// <summary>
		/// Parses text such as "line:...;arc:...;curve:...". The input is lower-cased first, so the
		/// keyword prefixes match in any case.
		/// </summary>
		public void AddInByString(string strInput)
		{
			if (strInput != "")
			{
				strInput = strInput.ToLower();

				// Each match starts at a keyword and runs up to, but not including, the next ';'.
				const string patternDraw = @"((?=line:)|(?=arc:)|(?=arcx:)|(?=curve:))[^;]*";
				// Takes the text after a '|'. Split on ';' below, entry i pairs with shape i, and
				// an entry of "dash" skips that shape. Skipping only happens when there are at
				// least as many entries as shapes.
				const string patternDash = @"(?<=\|).*[^(;|\s)]";

                string input = "";
                string xString = "";

				MatchCollection collectionDraw = Regex.Matches(strInput, patternDraw, RegexOptions.IgnoreCase);
				MatchCollection collectionDash1 = Regex.Matches(strInput, patternDash, RegexOptions.IgnoreCase);

				if (collectionDash1.Count > 0)
				{
					xString = collectionDash1[0].Value;
				}
				string[] strArray = xString.Split(';');
				if (collectionDraw.Count > 0)
				{
					for (int i = 0; i < collectionDraw.Count; i++)
					{
						input = collectionDraw[i].Value;

						bool flag = false;
						bool flag2 = false;
						bool flag3 = false;
						bool flag4 = true;

						if (input.StartsWith("curve:"))
						{
							flag = true;

							input = input.Remove(0, 6);
							if (input.Trim() != "")
							{
								string[] strArray2 = input.Split(new[] { ',' });

								// A curve needs exactly 10 numbers, read as five x,y pairs. Any
								// other count drops the shape silently.
								if ((strArray2.Length == 10) & flag)
								{
									if ((strArray.Length >= collectionDraw.Count) && (strArray[i] == "dash"))
									{
										flag4 = false;
									}
									if (flag4)
									{
										// Each value goes through Convert.ToSingle and is then
										// truncated by the int cast, so "3.7" becomes 3. A
										// non-numeric field throws, and shapes added earlier in
										// this call stay in the group.
										int[,] w = { { (int)Convert.ToSingle(strArray2[0]), (int)Convert.ToSingle(strArray2[1]) }, { (int)Convert.ToSingle(strArray2[2]), (int)Convert.ToSingle(strArray2[3]) }, { (int)Convert.ToSingle(strArray2[4]), (int)Convert.ToSingle(strArray2[5]) }, { (int)Convert.ToSingle(strArray2[6]), (int)Convert.ToSingle(strArray2[7]) }, { (int)Convert.ToSingle(strArray2[8]), (int)Convert.ToSingle(strArray2[9]) } };
										var drawUnit = new BaseDrawUnit(BaseType.UnitType.Curve, w);
										Add(drawUnit);
									}
								}
							}
						}
						else if (input.StartsWith("arc:"))
						{
							flag2 = true;

							input = input.Remove(0, 4);
							if (input.Trim() != "")
							{
								string[] strArray3 = input.Split(new[] { ',' });
								// An arc needs exactly 6 numbers, read as three x,y pairs.
								if ((strArray3.Length == 6) & flag2)
								{
									if ((strArray.Length >= collectionDraw.Count) && (strArray[i] == "dash"))
									{
										flag4 = false;
									}
									if (flag4)
									{
										int[,] w2 = { { (int)Convert.ToSingle(strArray3[0]), (int)Convert.ToSingle(strArray3[1]) }, { (int)Convert.ToSingle(strArray3[2]), (int)Convert.ToSingle(strArray3[3]) }, { (int)Convert.ToSingle(strArray3[4]), (int)Convert.ToSingle(strArray3[5]) } };
										var drawUnit2 = new BaseDrawUnit(BaseType.UnitType.Arc, w2);
										Add(drawUnit2);
									}
								}
							}
						}
						else if (input.StartsWith("arcx:"))
						{
							flag3 = true;
							input = input.Remove(0, 5);
							if (input.Trim() != "")
							{
								string[] strArray4 = input.Split(new[] { ',' });
								// ArcX takes 7 numbers. The seventh fills the first slot of a
								// fourth row, and 0 fills the second slot.
								if ((strArray4.Length == 7) & flag3)
								{
									if ((strArray.Length >= collectionDraw.Count) && (strArray[i] == "dash"))
									{
										flag4 = false;
									}
									if (flag4)
									{
										var x = new[,]
										{
											{(int)Convert.ToSingle(strArray4[0]), (int)Convert.ToSingle(strArray4[1])},
											{(int)Convert.ToSingle(strArray4[2]), (int)Convert.ToSingle(strArray4[3])},
											{(int)Convert.ToSingle(strArray4[4]), (int)Convert.ToSingle(strArray4[5])},
											{(int)Convert.ToSingle(strArray4[6]), 0}
										};
                                        var drawUnit3 = new BaseDrawUnit(BaseType.UnitType.ArcX, x);
										Add(drawUnit3);
									}
								}
							}
						}
                        else if (input.StartsWith("line:"))
						{
							input = input.Remove(0, 5);
							if (input.Trim() != "")
							{
								string[] strArray5 = input.Split(new[] { ',' });
								// A line entry is a polyline: an even count of at least 4 numbers,
								// that is, two or more points.
								if ((strArray5.Length >= 4) && (strArray5.Length%2 == 0))
								{
									if ((strArray.Length >= collectionDraw.Count) && (strArray[i] == "dash"))
									{
										flag4 = false;
									}
									if (flag4)
									{
										string str3 = "";
										string str4 = "";
										// Each point after the first ends a segment that starts at
										// the previous point. Zero-length segments are dropped.
										// For example, 0,0,10,0,10,0,10,5 adds (0,0)-(10,0) and
										// (10,0)-(10,5), so two lines.
										for (int j = 1; j < strArray5.Length; j += 2)
										{
											if ((str3 == "") || (str4 == ""))
											{
												str3 = strArray5[j - 1];
												str4 = strArray5[j];
											}
											else
											{
                                                var x = new[,]
												{
													{(int)Convert.ToSingle(str3), (int)Convert.ToSingle(str4)},
													{(int)Convert.ToSingle(strArray5[j - 1]), (int)Convert.ToSingle(strArray5[j])}
												};

												if (x[0, 0] != x[1, 0] || x[0, 1] != x[1, 1])
												{
													var drawUnit4 = new BaseDrawUnit(BaseType.UnitType.Line, x);
													Add(drawUnit4);
													str3 = strArray5[j - 1];
													str4 = strArray5[j];
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// With _useShadow set, the element is left open and closed after a v:shadow child.
		/// Otherwise it is self-closed. The other Build* helpers follow the same pattern.
		/// </summary>
		private string BuildArc(IArc arc, int intIndex)
		{
			string str = "";
			string str2 = "";
			if (_strColor != "")
			{
				str2 = "strokecolor=\"" + _strColor + "\"";
			}
			// The arc is placed by its Left/Top/W/H box in pixels, with the angles passed through
			// unchanged.
			str = "<v:arc style=\"z-index:" + intIndex + ";LEFT:" + arc.Left + "px;WIDTH:" + arc.W + "px;POSITION:absolute;TOP:" + arc.Top + "px;HEIGHT:" + arc.H + "px\" startangle=\"" + arc.StartAngle + "\" endangle=\"" + arc.EndAngle + "\" " + str2 + " filled=\"no\"";
			if (_useShadow)
			{
				string str3 = "><v:shadow on=\"t\" color=\"gray\" opacity=\"0.8\" offset=\"1pt,1pt\"/></v:arc>";
				return (str + str3);
			}
			return (str + " />");
		}

		private string BuildArcx(IArcX arcx, int intIndex)
		{
			string str = "";
			string str2 = "";
			if (_strColor != "")
			{
				str2 = "strokecolor=\"" + _strColor + "\"";
			}
			str = "<v:arc style=\"z-index:" + intIndex + ";LEFT:" + arcx.Left + "px;WIDTH:" + arcx.W + "px;POSITION:absolute;TOP:" + arcx.Top + "px;HEIGHT:" + arcx.H + "px;rotation:" + arcx.Rotation + "\" startangle=\"" + arcx.StartAngle + "\" endangle=\"" + arcx.EndAngle + "\" " + str2 + " filled=\"no\"";
			if (_useShadow)
			{
				string str3 = "><v:shadow on=\"t\" color=\"gray\" opacity=\"0.8\" offset=\"1pt,1pt\"/></v:arc>";
				return (str + str3);
			}
			return (str + " />");
		}

		private string BuildCurve(ICurve curve, int intIndex)
		{
			string str = "";
			string str2 = "";
			if (_strColor != "")
			{
				str2 = "strokecolor=\"" + _strColor + "\"";
			}
			// The curve is positioned by Left/Top, with from/to at points 0 and 3 and the control
			// points at 1 and 2.
			str = "<v:curve style=\"z-index:" + intIndex + ";LEFT:" + curve.Left + ";POSITION:absolute;TOP:" + curve.Top + "\" from=\"" + curve.x0 + "," + curve.y0 + "\" to=\"" + curve.x3 + "," + curve.y3 + "\"  control1=\"" + curve.x1 + "," + curve.y1 + "\" control2=\"" + curve.x2 + "," + curve.y2 + "\" " + str2 + " filled=\"no\"  ";
			if (_useShadow)
			{
				string str3 = "><v:shadow on=\"t\" color=\"gray\" opacity=\"0.8\" offset=\"1pt,1pt\"/></v:curve>";
				return (str + str3);
			}
			return (str + " />");
		}

		/// <summary>
		/// z-index is the unit's 1-based position. After building, the colour is reset to "", so a
		/// colour given through BuildeVML(string) lasts for one call only.
		/// </summary>
		public string BuildeVML()
		{
			string strResult = "";

			for (int i = 0; i < _count; i++)
			{
				BaseDrawUnit unit = GetByIndex(i);
				if (unit.GetDrawType == BaseType.UnitType.Line)
				{
					strResult = strResult + BuildLine(unit, i + 1) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Arc)
				{
					strResult = strResult + BuildArc(unit, i + 1) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Curve)
				{
					strResult = strResult + BuildCurve(unit, i + 1) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.ArcX)
				{
					strResult = strResult + BuildArcx(unit, i + 1) + "\n";
				}
			}
			_strColor = "";
			return strResult;
		}
		/// <summary>
		/// The same as the no-argument form, but z-index is shifted by beginIndex, so with
		/// beginIndex 10 the third unit gets 13. This form uses whatever _strColor holds and does
		/// not reset it.
		/// </summary>
		public string BuildeVML(int beginIndex)
		{
			string strResult = "";

			for (int i = 0; i < _count; i++)
			{
				BaseDrawUnit unit = GetByIndex(i);
				if (unit.GetDrawType == BaseType.UnitType.Line)
				{
					strResult = strResult + BuildLine(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Arc)
				{
					strResult = strResult + BuildArc(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Curve)
				{
					strResult = strResult + BuildCurve(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.ArcX)
				{
					strResult = strResult + BuildArcx(unit, (i + 1) + beginIndex) + "\n";
				}
			}
			return strResult;
		}
		public string BuildeVML(string strColor)
		{
			_strColor = strColor;
			return BuildeVML();
		}
		/// <summary>
		/// Sets the colour for this call only; it is cleared again once all units are built.
		/// </summary>
		public string BuildeVML(int beginIndex, string strColor)
		{
			string strResult = "";
			_strColor = strColor;

			for (int i = 0; i < _count; i++)
			{
				BaseDrawUnit unit = GetByIndex(i);

				if (unit.GetDrawType == BaseType.UnitType.Line)
				{
					strResult = strResult + BuildLine(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Arc)
				{
					strResult = strResult + BuildArc(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.Curve)
				{
					strResult = strResult + BuildCurve(unit, (i + 1) + beginIndex) + "\n";
				}
				else if (unit.GetDrawType == BaseType.UnitType.ArcX)
				{
					strResult = strResult + BuildArcx(unit, (i + 1) + beginIndex) + "\n";
				}
			}
			_strColor = "";
			return strResult;
		}
		private string BuildLine(ILine line, int intIndex)
		{
			string str = "";
			string str2 = "";
			if (_strColor != "")
			{
				str2 = "strokecolor=\"" + _strColor + "\"";
			}
			// Lines are placed at 0,0, so their from/to coordinates are absolute and already
			// include the group offset applied by GetByIndex.
			str = "<v:line style=\"z-index:" + intIndex + ";LEFT:0px;POSITION:absolute;TOP:0px\" from=\"" + line.x1 + "," + line.y1 + "\" to=\"" + line.x2 + "," + line.y2 + "\" " + str2 + " filled=\"no\"";
			if (_useShadow)
			{
				string str3 = "><v:shadow on=\"t\" color=\"gray\" opacity=\"0.8\" offset=\"1pt,1pt\"/></v:line>";
				return (str + str3);
			}
			return (str + " />");
		}
		public void Clear()
		{
			Init();
		}
		/// <summary>
		/// Duplicates the group by writing it out with Expression and parsing that text back. The
		/// copy therefore holds already-moved coordinates and has a zero offset.
		/// </summary>
		public IGroup Copy()
		{
			var group = new GroupParamerter();
			string strExp = Expression();
			group.AddInByString(strExp);
			return group;
		}
		/// <summary>
		/// Each unit's text is followed by ";\n". Removing the final character drops only the last
		/// newline, so the result ends with ';'.
		/// </summary>
		public string Expression()
		{
			string strResult = "";
			for (int i = 0; i < _count; i++)
			{
				strResult = strResult + ExpressionByIndex(i) + ";\n";
			}
			if (strResult.Length >= 1)
			{
				strResult = strResult.Remove(strResult.Length - 1, 1);
			}
			return strResult;
		}
		public string ExpressionByIndex(int i)
		{
			BaseDrawUnit drawUnit = GetByIndex(i);
			return ca.DrawUnitExpression(drawUnit);
		}
		/// <summary>
		/// An out-of-range index returns null, so callers must stay within 0..Count-1.
		/// </summary>
		public BaseDrawUnit GetByIndex(int i)
		{
			if ((i >= _count) || (i < 0))
			{
				new ArgumentException("超出群的索引范围！");
				return null;
			}
            // Works on a copy, so moving it by the group offset never changes the stored unit.
            var drawUnit = ((BaseDrawUnit)_list[i]).Copy();
			ca.Move(ref drawUnit, _initLeft, _initTop);
			return drawUnit;
		}
		/// <summary>
		/// Resets the list, counters, bounds and offset. Clear and every rebuild path go through
		/// here, so a rebuilt group starts with no pending offset.
		/// </summary>
		private void Init()
		{
			_list = new ArrayList();
			_w = 0;
			_h = 0;
			_count = 0;
			_minX = 0;
			_maxX = 0;
			_minY = 0;
			_maxX = 0;
			_initLeft = 0;
			_initTop = 0;
			_countArc = 0;
			_countLine = 0;
			_countCurve = 0;
			_countArcx = 0;
		}
		/// <summary>
		/// Overwrites the fields directly without going through Add, so nothing is recomputed. The
		/// caller must pass a _count that matches _list and bounds that fit its units. The
		/// ArrayList is shared, not copied.
		/// </summary>
		public void InitByParams(int _w, int _h, int _count, int _initLeft, int _initTop, int _countLine, int _countArc, int _minX, int _maxX, int _minY, int _maxY, string _strColor, ArrayList _list)
		{
			this._w = _w;
			this._h = _h;
			this._count = _count;
			this._initLeft = _initLeft;
			this._initTop = _initTop;
			this._countLine = _countLine;
			this._countArc = _countArc;
			this._minX = _minX;
			this._maxX = _maxX;
			this._minY = _minY;
			this._maxY = _maxY;
			this._strColor = _strColor;
			this._list = _list;
		}
		/// <summary>
		/// Each unit is fetched through the other group's GetByIndex, so that group's offset is
		/// built into the units added here, and Add widens this group's bounds.
		/// </summary>
		public void Merge(IGroup group)
		{
			for (int i = 0; i < group.Count; i++)
			{
				BaseDrawUnit unit = group.GetByIndex(i);
				Add(unit);
			}
		}
		private void Move(int x, int y)
		{
			_initLeft += x;
			_initTop += y;
		}
		/// <summary>
		/// Runs only when the bounding box's minimum corner is not already at 0,0. It passes the
		/// negated corner as the offset to GroupTransfer and then rebuilds from its result.
		/// </summary>
		public void MoveToOrigin()
		{
			if ((PointLeft != 0) || (PointTop != 0))
			{
				var transfer = new GroupTransfer(this);
				float num = Convert.ToSingle(-PointLeft);
				float num2 = Convert.ToSingle(-PointTop);
				transfer.TransByOffset(num, num2);
				// Clear comes after GroupTransfer has finished with this group and before Merge,
				// so the result's units are re-added and the bounds are recalculated from scratch.
				// The same order is used in the rotate and scale methods.
				IGroup getGroup = transfer.GetGroup;
				Clear();
				Merge(getGroup);
			}
		}

		public void TransByOffset(int x, int y)
		{
			Move(x, y);
		}
		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer and sends halves to the even neighbour, so
		/// 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		public void TransByOffset(float x, float y)
		{
			int num = Convert.ToInt32(x);
			int num2 = Convert.ToInt32(y);
			TransByOffset(num, num2);
		}
		public void TransByRotate(BaseType.GroupTransMode mode)
		{
			var transfer = new GroupTransfer(this);
			transfer.TransByRotate(mode);
			IGroup getGroup = transfer.GetGroup;
			Clear();
			Merge(getGroup);
		}
		public void TransByRotate(BaseType.GroupTransMode mode, float centerX, float centerY)
		{
			var transfer = new GroupTransfer(this);
			transfer.TransByRotate(mode, centerX, centerY);
			IGroup getGroup = transfer.GetGroup;
			Clear();
			Merge(getGroup);
		}
		/// <summary>
		/// Applies the comma-separated steps from left to right, each one rebuilding the group. For
		/// example, "90,X" rotates by R90 and then applies mode X. Matching is case-sensitive, so
		/// "x" and any unlisted token are ignored.
		/// </summary>
		public void TransByRotateWithString(string strExp)
		{
			ca.ManageExpression(ref strExp, ',');
			string[] strArray = strExp.Split(',');
			foreach (string text in strArray)
			{
				if (text != "")
				{
					switch (text)
					{
						case "90":
							TransByRotate(BaseType.GroupTransMode.R90);
							break;
						case "180":
							TransByRotate(BaseType.GroupTransMode.R180);
							break;
						case "270":
							TransByRotate(BaseType.GroupTransMode.R270);
							break;
						case "X":
							TransByRotate(BaseType.GroupTransMode.X);
							break;
						case "Y":
							TransByRotate(BaseType.GroupTransMode.Y);
							break;
					}
				}
			}
		}

		public void TransByScale(float x, float y)
		{
			var transfer = new GroupTransfer(this);
			transfer.TransByScale(x, y);
			IGroup getGroup = transfer.GetGroup;
			Clear();
			Merge(getGroup);
		}

		public int Count
		{
			get
			{
				return _count;
			}
		}
		public int CountArc
		{
			get
			{
				return _countArc;
			}
		}
		public int CountArcx
		{
			get
			{
				return _countArcx;
			}
		}
		public int CountCurve
		{
			get
			{
				return _countCurve;
			}
		}
		public int CountLine
		{
			get
			{
				return _countLine;
			}
		}
		public int H
		{
			get
			{
				return _h;
			}
		}
		/// <summary>
		/// This is the pending offset, not the left edge of the bounding box; that edge is
		/// PointLeft.
		/// </summary>
		public int Left
		{
			get
			{
				return _initLeft;
			}
			set
			{
				_initLeft = value;
			}
		}
		/// <summary>
		/// Gives out the internal list itself. Replacing it does not update Count, the per-type
		/// counts or the bounds.
		/// </summary>
		public ArrayList List
		{
			get
			{
				return _list;
			}
			set
			{
				_list = value;
			}
		}
		/// <summary>
		/// The minimum x of the stored, unmoved units, which is what MoveToOrigin brings to zero.
		/// </summary>
		public int PointLeft
		{
			get
			{
				return _minX;
			}
		}
		public int PointTop
		{
			get
			{
				return _minY;
			}
		}
		public int Top
		{
			get
			{
				return _initTop;
			}
			set
			{
				_initTop = value;
			}
		}
		/// <summary>
		/// Bounding-box width, recalculated on every Add as _maxX minus _minX.
		/// </summary>
		public int W
		{
			get
			{
				return _w;
			}
		}
	}
}
