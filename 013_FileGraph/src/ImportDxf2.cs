/*
 * Turns DXF text into a compact drawing-expression string. Regular expressions cut out each
 * entity's text, which is split into lines; the value on the line after a group-code line such as
 * " 10" or " 20" is read, multiplied by the zoom factor and, for Y, negated. Lines, lightweight
 * polylines, circles or arcs and ellipses become "line:", "polyline:", "AcDbCircle:" or
 * "AcDbEllipse:" records, each ended by ';'. Polyline bulges become arc records through GetFillet,
 * GetCenterVertical and IsAnticlockwise. GetSortVml is the main entry: without block definitions
 * it returns the records plus a '|' and one line style per record, and with blocks it writes a
 * Shape element per named block and an Insert element per matching reference. The fit-to-area
 * overloads convert twice, once to measure the extent through the DrawGraph field and again with
 * Zoom scaled to fit, then restore Zoom.
 */
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Globalization;
using Belvotra.PackMage.Resolution;

namespace FileGraph
{
	/// <summary>
	/// Keeps the zoom factor, the rounding switch and a DrawGraph helper as instance state. The fit
	/// overloads overwrite Zoom while they run and put it back only after their second pass, so any
	/// other call on the same instance in between would see the temporary zoom.
	/// </summary>
	public class ImportDxf2
	{
		/// <summary>
		/// Leaves Zoom at 1, so coordinates come out in drawing units except for the sign change on
		/// Y.
		/// </summary>
		public ImportDxf2()
		{
		}
		/// <summary>
		/// Every coordinate and radius is multiplied by this factor. Angles, the ellipse's 40, 41
		/// and 42 values, and insert scale factors are not.
		/// </summary>
		public ImportDxf2( float zoom )
		{
			Zoom = zoom;
		}
		/// <summary>
		/// Provides GetAreaInfo, whose two output corners the code subtracts to get width and
		/// height, and GetRotationAngle, which GetFillet uses for arc angles.
		/// </summary>
		private DrawGraph dg = new DrawGraph();
		private float _zoom = 1.0f;
		private SortedList slMinPoint = new SortedList();
		private SortedList slAreaPoint = new SortedList();
		private SortedList slLineExpress = new SortedList();
		/// <summary>
		/// Passed as the zoom argument to every parser and read directly by GetSortVml to scale
		/// insertion points.
		/// </summary>
		public float Zoom
		{
			get
			{
				return _zoom;
			}
			set
			{
				_zoom = value;
			}
		}
		/// <summary>
		/// When true, numbers are written with invariant-culture float formatting. When false,
		/// coordinates, radii and angles go through Convert.ToInt32, which rounds halves to the
		/// even integer (2.5 becomes 2, 3.5 becomes 4). The ellipse's 40, 41 and 42 values are
		/// never rounded.
		/// </summary>
		private bool _keepPrecision = true;
		public bool KeepPrecision
		{
			get
			{
				return _keepPrecision;
			}
			set
			{
				_keepPrecision = value;
			}
		}
		/// <summary>
		/// Produces records with no layer or line-style data by running the four lookbehind-based
		/// parsers over the whole text. The output is grouped by kind (all lines, then polylines,
		/// circles, ellipses) rather than in file order, and it has no '|' section.
		/// </summary>
		public string GetSingleGraphSortVml( string strDxf )
		{
			string strExpressLine;
			string strExpressPolyline;
			string strExpressCircle;
			string strExpressEllipse;

			strExpressLine = GetAcDbLine( strDxf, this.Zoom );

			strExpressPolyline = GetAcDbPolyLines( strDxf, this.Zoom );

			strExpressCircle = GetAcDbCircle( strDxf, this.Zoom );
			strExpressEllipse = GetAcDbEllipse( strDxf, this.Zoom );
			return strExpressLine + strExpressPolyline + strExpressCircle + strExpressEllipse;
		}
		/// <summary>
		/// A zero width or height is rejected before any parsing takes place. GetSortVml then runs
		/// once at the current zoom only to measure the extent, and runs again at the fitted zoom.
		/// </summary>
		public string GetSingleGraphSortVml( string strDxf, PointF fitArea ,out float autoZoom )
		{
			if( fitArea.X == 0 || fitArea.Y == 0 )
			{
				throw new System.ArgumentException( "自适应的区域尺寸不能为0！" );
			}
			string strExpress = GetSortVml( strDxf );
			PointF del;
			del = new PointF();
			PointF Max;
			Max = new PointF();
			// del and Max receive the two corners of the converted drawing. After the subtraction,
			// Max holds the width and the height.
			dg.GetAreaInfo( strExpress, out del, out Max );
			Max.X -= del.X;
			Max.Y -= del.Y;
			float xrate = fitArea.X / Max.X;
			float yrate = fitArea.Y / Max.Y;
			// Saved so that, once the method returns, only autoZoom carries the fitted factor and
			// the instance keeps its zoom.
			float oldRate = this.Zoom;
			// The smaller of the two ratios is taken so the drawing fits inside both dimensions.
			// For a 200×100 extent in a 400×400 area the ratios are 2 and 4, so the zoom is doubled.
			this.Zoom = oldRate * ( xrate <= yrate ? xrate : yrate );

			// Coordinates scale linearly with Zoom, so this pass spans fitArea in the tighter
			// dimension, give or take rounding when KeepPrecision is false.
			strExpress = GetSortVml( strDxf );
			autoZoom = this.Zoom;
			this.Zoom = oldRate;

			return strExpress;
		}
	
		/// <summary>
		/// Finds each LINE entity, from its name lazily through its header to the numbers after the
		/// AcDbLine marker, and writes "line:x1,y1,x2,y2;" for it. Codes are compared as whole
		/// lines padded to three characters, and a code's value is always the next line, which must
		/// exist. strLayerName keeps the layer of the last match only.
		/// </summary>
		private void GetAcDbLine( string strDxf, float zoom, out string strExpress, out string strLayerName )
		{
			strLayerName = "";
			strExpress = "";
			// The header may hold only digits, whitespace, '.', '-' and word characters, so other
			// punctuation prevents a match. The numeric tail allows 'e' for exponents and stops at
			// any other letter, which marks the next entity.
			string patt = @"LINE[\d\s\.\-\w]*?AcDbLine\s[\d\s\.\-e]*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int conner = 0; conner < Matches.Count; conner ++ )
			{
				string strTemp;
				strTemp = "";
				// Removing '\r' first lets files with CRLF and with LF line ends compare alike
				// against the padded code strings.
				string[] temp = Matches[ conner ].Value.Replace( "\r", "" ).Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == "  8" )
					{
						strLayerName = temp[ i + 1 ];
					}
					// Each coordinate is appended with a leading comma that is trimmed after the
					// loop. Example: 10=5, 20=3, 11=15, 21=3 with zoom 2 gives
					// "line:10,-6,30,-6;".
					if( temp[ i ] == " 10" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
					}
					else if( temp[ i ] == " 20" )
					{
						// Y values are negated, which flips the drawing about the X axis. The same
						// is done for every Y coordinate in this class.
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture ); ;
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}

					}
					else if( temp[ i ] == " 11" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
					}
					else if( temp[ i ] == " 21" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
						// The end Y is the last value needed, so the scan stops here and any later
						// group codes in the match are ignored.
						break;
					}
				}
				if( strTemp.StartsWith( "," ) ) strTemp = strTemp.Remove( 0, 1 );
				// A match that holds none of the four codes yields no record.
				if( strTemp != "" )
					strExpress = strExpress + "line:" + strTemp + ";";
			}
		}
		/// <summary>
		/// Matches only from the AcDbLine marker onward, so no layer is read. The first coordinate
		/// is appended without a comma, which gives the same "line:x1,y1,x2,y2;" shape when the
		/// codes come in 10, 20, 11, 21 order.
		/// </summary>
		private string GetAcDbLine( string strDxf, float zoom )
		{
			string strExpress = "";
			string patt = @"AcDbLine\s[\d\s\.\-e]*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int conner = 0; conner < Matches.Count; conner ++ )
			{
				string strTemp;
				strTemp = "";
				string[] temp = Matches[ conner ].Value.Replace( "\r", "" ).Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == " 10" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + ( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + ( Convert.ToInt32( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
					}
					else if( temp[ i ] == " 20" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture ); ;
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}

					}
					else if( temp[ i ] == " 11" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
					}
					else if( temp[ i ] == " 21" )
					{
						if( KeepPrecision )
						{
							strTemp = strTemp + "," + ( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ).ToString( CultureInfo.InvariantCulture );
						}
						else
						{
							strTemp = strTemp + "," + ( Convert.ToInt32( -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom ) ).ToString();
						}
						break;
					}
				}
				if( strTemp != "" )
					strExpress = strExpress + "line:" + strTemp + ";";
			}
			return strExpress;
		}
		/// <summary>
		/// Converts each LWPOLYLINE into straight runs and arcs. A stretch of vertices with no
		/// bulge code between them becomes a "polyline:x,y,x,y...;" record. A segment that follows
		/// a bulge code goes through GetFillet and becomes a "line:" or "AcDbCircle:" record.
		/// strLayerName keeps the last match's layer.
		/// </summary>
		private void GetAcDbPolyLines( string strDxf, float zoom, out string strExpress, out string strLayerName )
		{
			strExpress = "";
			strLayerName = "";
			string mTemp;
			// The lazy header part stops at the first " 10" line, which is the first vertex. The
			// numeric tail then runs over all vertices and ends at the first letter that is not an
			// exponent 'e'.
			string patt = @"\bLWPOLYLINE[\d\s\.\-\w]*?\s10\s[\d\s\.\-e]*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int joint = 0; joint < Matches.Count; joint ++ )
			{
				mTemp = "";

				string[] temp = Matches[ joint ].Value.Replace( "\r", "" ).Split( '\n' );
				int i = 0, nFlag = 0, nVertices = 0;
				bool hasVertex = false;
				bool isStartInsert = false;
				PointF staPoint = new PointF();
				int startCount = 0;
				int count = 0;
				PointF currPoint = new PointF();
				float fillet = 0f;
				PointF tempPoint = new PointF();

				int flag = 0;
				bool isPoint = false;
				bool isClose = false;

				//用于扫描判断是否是封闭曲线
				for( ; i < temp.Length; )
				{
					if( temp[ i ] == "  8" )
					{
						strLayerName = temp[ i + 1 ];
					}
					else if( temp[ i ] == " 90" )
					{
						// The vertex count from code 90 bounds the vertex loop below.
						nVertices = Convert.ToInt32( temp[ i + 1 ].Trim() );
						isPoint = true;
					}
					else if( temp[ i ] == " 70" )
					{
						flag = 1;
						// The closed bit (1) of the flags marks a closed polyline; other bits are
						// ignored.
						isClose = ( ( Convert.ToInt32( temp[ i + 1 ].Trim() ) & 1 ) == 1 );
					}
					i ++;
					// The scan stops right after whichever of 90 and 70 comes second, with i on
					// that code's value line. The vertex loop inspects temp[i + 1], so it steps
					// over any header pairs that remain one line at a time.
					if( flag == 1 && isPoint ) break;
				}

				// nFlag counts vertices against the 90 value. Bulge and unrecognised lines
				// decrement it before continue, so only vertex entries use up iterations. The loop
				// also ends when the match runs out of lines.
				for( nFlag = 0; nFlag <= nVertices; nFlag ++ )
				{
					if( i + 1 >= temp.Length )
						break;

					if( temp[ i + 1 ] == " 10" || temp[ i + 1 ] == " 20" )
					{
						// A vertex takes four lines: its code at i+1, X at i+2, the Y code at i+3
						// and Y at i+4. i then moves on to the Y value line.
						tempPoint = new PointF( Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture ) * zoom, -Convert.ToSingle( temp[ i + 4 ], CultureInfo.InvariantCulture ) * zoom );
						// The first vertex is kept as the start point, which is used to close the
						// ring.
						if( startCount == 0 )
						{
							staPoint.X = tempPoint.X;
							staPoint.Y = tempPoint.Y;
							startCount++;
						}
						// A bulge came before this vertex, so GetFillet emits the segment from the
						// previous vertex to this one. A new straight run then begins with this
						// vertex.
						if( isStartInsert )
						{
							strExpress += GetFillet( currPoint, tempPoint, fillet, true );
							mTemp = "";
							count = 0;
						}

						currPoint.X = tempPoint.X;
						currPoint.Y = tempPoint.Y;
						hasVertex = true;
						isStartInsert = false;
						count ++;
						if( !KeepPrecision )
						{
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.X ).ToString();
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
						}
						else
						{
							mTemp = mTemp + "," + tempPoint.X.ToString( CultureInfo.InvariantCulture );
							mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
						}
						i = i + 4;

					}
					else if( temp[ i + 1 ] == " 42" )
					{
						// Flushes the straight run so far if it has at least two points; the
						// bulged segment itself is drawn when the next vertex arrives. Example:
						// vertices A and B, then bulge 0.5, then C gives "polyline:A,B;" followed
						// by GetFillet(B, C, 0.5).
						if( hasVertex && count >= 2 )
						{
							if( mTemp != "" )
							{
								mTemp = mTemp.Remove( 0, 1 );
								strExpress = strExpress + "polyline:" + mTemp + ";";
							}
						}
						hasVertex = false;
						count = 0;
						mTemp = "";
						isStartInsert = true;
						// A bulge of 0 still splits the run, and GetFillet writes that segment as
						// a "line:" record. So a file that gives every vertex a 42 value comes out
						// as one record per segment.
						fillet = Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture );
						i = i + 2;
						nFlag--;
						continue;
					}
					else
					{
						i++;
						nFlag--;
						continue;
					}
				}
				//两种情况：1.封闭曲线，直线,2.封闭曲线，圆弧
				if( isClose )
				{
					// Closed, with a bulge as the last entry: GetFillet draws the closing segment
					// from the last vertex back to the start with that bulge. mTemp is cleared so
					// the final flush adds nothing.
					if( isStartInsert )
					{
						//直线special
						if( hasVertex && count >= 2 )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( tempPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + tempPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
						strExpress += GetFillet( tempPoint, staPoint, fillet, true );
						mTemp = ""; //内测圆弧点已添加进去就不用再管了
					}
					else
					{
						// Closed, with a vertex as the last entry: the start point is appended so
						// the straight run ends where it began.
						if( hasVertex )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( staPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( staPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + staPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + staPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
					}
				}
				// mTemp starts with a comma, so two points give five split parts (",1,2,3,4"
				// splits into an empty part and four numbers). A single leftover vertex is
				// dropped.
				if( mTemp != "" && hasVertex && mTemp.Split( ',' ).Length >= 5 )
				{
					mTemp = mTemp.Remove( 0, 1 );
					strExpress = strExpress + "polyline:" + mTemp + ";";
				}
			}
		}
		/// <summary>
		/// Uses the same header scan, vertex and bulge walk, and closing rules as the LWPOLYLINE
		/// parser above. It applies them to text that runs from an LWPOLYLINE name lazily to an
		/// AcDbSpline marker and the numbers after it.
		/// </summary>
		private void GetAcDbSpline( string strDxf, float zoom, out string strExpress, out string strLayerName )
		{
			strExpress = "";
			strLayerName = "";
			string mTemp;
			string patt = @"LWPOLYLINE[\d\s\.\-\w]*?AcDbSpline\s[\d\s\.\-e]*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int joint = 0; joint < Matches.Count; joint ++ )
			{
				mTemp = "";

				string[] temp = Matches[ joint ].Value.Replace( "\r", "" ).Split( '\n' );
				int i = 0, nFlag = 0, nVertices = 0;
				bool hasVertex = false;
				bool isStartInsert = false;
				PointF staPoint = new PointF();
				int startCount = 0;
				int count = 0;
				PointF currPoint = new PointF();
				float fillet = 0f;
				PointF tempPoint = new PointF();

				int flag = 0;
				bool isPoint = false;
				bool isClose = false;

				//用于扫描判断是否是封闭曲线
				for( ; i < temp.Length; )
				{
					if( temp[ i ] == "  8" )
					{
						strLayerName = temp[ i + 1 ];
					}
					else if( temp[ i ] == " 90" )
					{
						nVertices = Convert.ToInt32( temp[ i + 1 ].Trim() );
						isPoint = true;
					}
					else if( temp[ i ] == " 70" )
					{
						flag = 1;
						isClose = ( ( Convert.ToInt32( temp[ i + 1 ].Trim() ) & 1 ) == 1 );
					}
					i ++;
					if( flag == 1 && isPoint ) break;
				}

				for( nFlag = 0; nFlag <= nVertices; nFlag ++ )
				{
					if( i + 1 >= temp.Length )
						break;

					if( temp[ i + 1 ] == " 10" || temp[ i + 1 ] == " 20" )
					{
						tempPoint = new PointF( Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture ) * zoom, -Convert.ToSingle( temp[ i + 4 ], CultureInfo.InvariantCulture ) * zoom );
						if( startCount == 0 )
						{
							staPoint.X = tempPoint.X;
							staPoint.Y = tempPoint.Y;
							startCount++;
						}
						if( isStartInsert )
						{
							strExpress += GetFillet( currPoint, tempPoint, fillet, true );
							mTemp = "";
							count = 0;
						}

						currPoint.X = tempPoint.X;
						currPoint.Y = tempPoint.Y;
						hasVertex = true;
						isStartInsert = false;
						count ++;
						if( !KeepPrecision )
						{
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.X ).ToString();
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
						}
						else
						{
							mTemp = mTemp + "," + tempPoint.X.ToString( CultureInfo.InvariantCulture );
							mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
						}
						i = i + 4;

					}
					else if( temp[ i + 1 ] == " 42" )
					{
						if( hasVertex && count >= 2 )
						{
							if( mTemp != "" )
							{
								mTemp = mTemp.Remove( 0, 1 );
								strExpress = strExpress + "polyline:" + mTemp + ";";
							}
						}
						hasVertex = false;
						count = 0;
						mTemp = "";
						isStartInsert = true;
						fillet = Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture );
						i = i + 2;
						nFlag--;
						continue;
					}
					else
					{
						i++;
						nFlag--;
						continue;
					}
				}
				//两种情况：1.封闭曲线，直线,2.封闭曲线，圆弧
				if( isClose )
				{
					if( isStartInsert )
					{
						//直线special
						if( hasVertex && count >= 2 )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( tempPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + tempPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
						strExpress += GetFillet( tempPoint, staPoint, fillet, true );
						mTemp = ""; //内测圆弧点已添加进去就不用再管了
					}
					else
					{
						if( hasVertex )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( staPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( staPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + staPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + staPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
					}
				}
				if( mTemp != "" && hasVertex && mTemp.Split( ',' ).Length >= 5 )
				{
					mTemp = mTemp.Remove( 0, 1 );
					strExpress = strExpress + "polyline:" + mTemp + ";";
				}
			}
		}
		/// <summary>
		/// Variant without layer data. The lookbehind keeps the AcDbPolyline marker out of the
		/// match, so the header scan starts at the polyline's own codes and looks only for 90 and
		/// 70. Vertex, bulge and closing handling are the same as in the layered version.
		/// </summary>
		private string GetAcDbPolyLines( string strDxf, float zoom )
		{
			string strExpress = "";
			string mTemp;
			string patt = @"(?<=AcDbPolyline\s)[\d\s\.\-e]*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int joint = 0; joint < Matches.Count; joint ++ )
			{
				mTemp = "";

				string[] temp = Matches[ joint ].Value.Replace( "\r", "" ).Split( '\n' );
				int i = 0, nFlag = 0, nVertices = 0;
				bool hasVertex = false;
				bool isStartInsert = false;
				PointF staPoint = new PointF();
				int startCount = 0;
				int count = 0;
				PointF currPoint = new PointF();
				float fillet = 0f;
				PointF tempPoint = new PointF();

				int flag = 0;
				bool isPoint = false;
				bool isClose = false;

				//用于扫描判断是否是封闭曲线
				for( ; i < temp.Length; )
				{
					if( temp[ i ] == " 90" )
					{
						nVertices = Convert.ToInt32( temp[ i + 1 ].Trim() );
						isPoint = true;
					}
					else if( temp[ i ] == " 70" )
					{
						flag = 1;
						isClose = ( ( Convert.ToInt32( temp[ i + 1 ].Trim() ) & 1 ) == 1 );
					}
					i ++;
					if( flag == 1 && isPoint ) break;
				}

				for( nFlag = 0; nFlag <= nVertices; nFlag ++ )
				{
					if( i + 1 >= temp.Length )
						break;

					if( temp[ i + 1 ] == " 10" || temp[ i + 1 ] == " 20" )
					{
						tempPoint = new PointF( Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture ) * zoom, -Convert.ToSingle( temp[ i + 4 ], CultureInfo.InvariantCulture ) * zoom );
						if( startCount == 0 )
						{
							staPoint.X = tempPoint.X;
							staPoint.Y = tempPoint.Y;
							startCount++;
						}
						if( isStartInsert )
						{
							strExpress += GetFillet( currPoint, tempPoint, fillet, true );
							mTemp = "";
							count = 0;
						}

						currPoint.X = tempPoint.X;
						currPoint.Y = tempPoint.Y;
						hasVertex = true;
						isStartInsert = false;
						count ++;
						if( !KeepPrecision )
						{
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.X ).ToString();
							mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
						}
						else
						{
							mTemp = mTemp + "," + tempPoint.X.ToString( CultureInfo.InvariantCulture );
							mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
						}
						i = i + 4;

					}
					else if( temp[ i + 1 ] == " 42" )
					{
						if( hasVertex && count >= 2 )
						{
							if( mTemp != "" )
							{
								mTemp = mTemp.Remove( 0, 1 );
								strExpress = strExpress + "polyline:" + mTemp + ";";
							}
						}
						hasVertex = false;
						count = 0;
						mTemp = "";
						isStartInsert = true;
						fillet = Convert.ToSingle( temp[ i + 2 ], CultureInfo.InvariantCulture );
						i = i + 2;
						nFlag--;
						continue;
					}
					else
					{
						i++;
						nFlag--;
						continue;
					}
				}
				//两种情况：1.封闭曲线，直线,2.封闭曲线，圆弧
				if( isClose )
				{
					if( isStartInsert )
					{
						//直线special
						if( hasVertex && count >= 2 )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( tempPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( tempPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + tempPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + tempPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
						strExpress += GetFillet( tempPoint, staPoint, fillet, true );
						mTemp = ""; //内测圆弧点已添加进去就不用再管了
					}
					else
					{
						if( hasVertex )
						{
							if( !KeepPrecision )
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + Convert.ToInt32( staPoint.X ).ToString();
								mTemp = mTemp + "," + Convert.ToInt32( staPoint.Y ).ToString();
							}
							else
							{
								mTemp = mTemp + ",";
								mTemp = mTemp + staPoint.X.ToString( CultureInfo.InvariantCulture );
								mTemp = mTemp + "," + staPoint.Y.ToString( CultureInfo.InvariantCulture );
							}
						}
					}
				}
				if( mTemp != "" && hasVertex && mTemp.Split( ',' ).Length >= 5 )
				{
					mTemp = mTemp.Remove( 0, 1 );
					strExpress = strExpress + "polyline:" + mTemp + ";";
				}
			}
			return strExpress;
		}
		/// <summary>
		/// Reads CIRCLE and ARC entities: the center from 10/20, the radius from 40, and the start
		/// and end angles from 50/51. Center and radius are scaled and the center Y is negated,
		/// while the angles are copied unchanged.
		/// </summary>
		private void GetAcDbCircle( string strDxf, float zoom, out string strExpress, out string strLayerName )
		{
			strExpress = "";
			strLayerName = "";
			string patt;
			string strTemp;
			// The repeated AcDbArc group pulls the arc's numbers, which follow the circle's own,
			// into the same match, so 50 and 51 are seen.
			patt = @"(CIRCLE|ARC)[\d\s\.\-\w]*?AcDbCircle\s[\d\s\.\-e]*(AcDbArc[\d\s\.\-e]*)*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int count = 0; count < Matches.Count; count ++ )
			{
				float x = 0;
				float y = 0;
				float r = 0;
				float S = 0;
				// The defaults describe a full circle, and an ARC overwrites them. Example: center
				// (10,20), radius 5 and zoom 2 give "AcDbCircle:20,-40,10,0,360;".
				float E = 360;
				strTemp = Matches[ count ].Value.Replace( "\r", "" );
				string[] temp = strTemp.Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == "  8" )
					{
						strLayerName = temp[ i + 1 ];
					}
					else if( temp[ i ] == " 10" )
					{
						x = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 20" )
					{
						y = -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 40" )
					{
						r = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 50" )
					{
						S = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 51" )
					{
						E = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
				}
				if( !KeepPrecision )
				{
					strExpress = strExpress + "AcDbCircle:" + Convert.ToInt32( x ).ToString() + "," + Convert.ToInt32( y ).ToString() + "," + Convert.ToInt32( r ).ToString() + "," + Convert.ToInt32( S ).ToString() + "," + Convert.ToInt32( E ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "AcDbCircle:" + x.ToString( CultureInfo.InvariantCulture ) + "," + y.ToString( CultureInfo.InvariantCulture ) + "," + r.ToString( CultureInfo.InvariantCulture ) + "," + S.ToString( CultureInfo.InvariantCulture ) + "," + E.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
		}
		/// <summary>
		/// Lookbehind form without layer. The match begins with the numbers after AcDbCircle and
		/// may run on into an AcDbArc part, which carries the angles.
		/// </summary>
		private string GetAcDbCircle( string strDxf, float zoom )
		{
			string strExpress = "";
			string strTemp;
			string patt = @"(?<=AcDbCircle\s)[\d\s\.\-]*(AcDbArc[\d\s\.\-e]*)*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int count = 0; count < Matches.Count; count ++ )
			{
				float x = 0;
				float y = 0;
				float r = 0;
				float S = 0;
				float E = 360;
				strTemp = Matches[ count ].Value.Replace( "\r", "" );
				string[] temp = strTemp.Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == " 10" )
					{
						x = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 20" )
					{
						y = -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 40" )
					{
						r = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 50" )
					{
						S = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 51" )
					{
						E = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
				}
				if( !KeepPrecision )
				{
					strExpress = strExpress + "AcDbCircle:" + Convert.ToInt32( x ).ToString() + "," + Convert.ToInt32( y ).ToString() + "," + Convert.ToInt32( r ).ToString() + "," + Convert.ToInt32( S ).ToString() + "," + Convert.ToInt32( E ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "AcDbCircle:" + x.ToString( CultureInfo.InvariantCulture ) + "," + y.ToString( CultureInfo.InvariantCulture ) + "," + r.ToString( CultureInfo.InvariantCulture ) + "," + S.ToString( CultureInfo.InvariantCulture ) + "," + E.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
			return strExpress;
		}

		/// <summary>
		/// Reads each ELLIPSE and writes "AcDbEllipse:x1,y1,x2,y2,v40,v41,v42,z;". The 10/20 and
		/// 11/21 values are scaled, but only the 20 value changes sign. The 40, 41, 42 and 230
		/// values are copied as read, and any missing code stays 0.
		/// </summary>
		private void GetAcDbEllipse( string strDxf, float zoom, out string strExpress, out string strLayerName )
		{
			strExpress = "";
			strLayerName = "";
			string patt;
			string strTemp;
			// e(?!llipse) accepts an exponent 'e' but not the 'E' that begins a following ELLIPSE
			// name under IgnoreCase. Without it, one entity's numbers could swallow that letter
			// and the next match would miss its name.
			patt = @"ELLIPSE[\d\s\.\-\w]*?AcDbEllipse\s(?:[\d\s\.\-]|e(?!llipse))*(AcDbEllipse(?:[\d\s\.\-]|e(?!llipse))*)*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int count = 0; count < Matches.Count; count ++ )
			{
				float x1 = 0;
				float y1 = 0;
				float x2 = 0;
				float y2 = 0;
				float vr = 0; //存储从长轴到短轴的比例
				float slope = 0, tlope = 0; //角度
				float Z = 0;
				strTemp = Matches[ count ].Value.Replace( "\r", "" );
				string[] temp = strTemp.Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == "  8" )
					{
						strLayerName = temp[ i + 1 ];
					}
					else if( temp[ i ] == " 10" )
					{
						x1 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 20" )
					{
						y1 = -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 11" )
					{
						x2 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 21" )
					{
						y2 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == "230" )
					{
						Z = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 40" )
					{
						vr = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 41" )
					{
						slope = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 42" )
					{
						tlope = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
				}
				// Only the coordinates and the 230 value are rounded here. The 40, 41 and 42
				// values keep their decimals in both modes.
				if( !KeepPrecision )
				{
					strExpress = strExpress + "AcDbEllipse:" + Convert.ToInt32( x1 ).ToString() + "," + Convert.ToInt32( y1 ).ToString() + "," + Convert.ToInt32( x2 ).ToString() + "," + Convert.ToInt32( y2 ).ToString() + "," + vr.ToString( CultureInfo.InvariantCulture ) + "," + slope.ToString( CultureInfo.InvariantCulture ) + "," + tlope.ToString( CultureInfo.InvariantCulture ) + "," + Convert.ToInt32( Z ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "AcDbEllipse:" + x1.ToString( CultureInfo.InvariantCulture ) + "," + y1.ToString( CultureInfo.InvariantCulture ) + "," + x2.ToString( CultureInfo.InvariantCulture ) + "," + y2.ToString( CultureInfo.InvariantCulture ) + "," + vr.ToString( CultureInfo.InvariantCulture ) + "," + slope.ToString( CultureInfo.InvariantCulture ) + "," + tlope.ToString( CultureInfo.InvariantCulture ) + "," + Z.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
		}
		/// <summary>
		/// Lookbehind form without layer. It reads the same fields and writes the same output as
		/// the layered version.
		/// </summary>
		private string GetAcDbEllipse( string strDxf, float zoom )
		{
			string strExpress = "";
			string strTemp;
			string patt = @"(?<=AcDbEllipse\s)[\d\s\.\-]*(AcDbEllipse[\d\s\.\-e]*)*";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int count = 0; count < Matches.Count; count ++ )
			{
				float x1 = 0;
				float y1 = 0;
				float x2 = 0;
				float y2 = 0;
				float vr = 0; //存储从长轴到短轴的比例
				float slope = 0, tlope = 0; //角度
				float Z = 0;
				strTemp = Matches[ count ].Value.Replace( "\r", "" );
				string[] temp = strTemp.Split( '\n' );
				for( int i = 0; i < temp.Length; i ++ )
				{
					if( temp[ i ] == " 10" )
					{
						x1 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 20" )
					{
						y1 = -Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 11" )
					{
						x2 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == " 21" )
					{
						y2 = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture ) * zoom;
					}
					else if( temp[ i ] == "230" )
					{
						Z = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 40" )
					{
						vr = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 41" )
					{
						slope = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
					else if( temp[ i ] == " 42" )
					{
						tlope = Convert.ToSingle( temp[ i + 1 ], CultureInfo.InvariantCulture );
					}
				}
				if( !KeepPrecision )
				{
					strExpress = strExpress + "AcDbEllipse:" + Convert.ToInt32( x1 ).ToString() + "," + Convert.ToInt32( y1 ).ToString() + "," + Convert.ToInt32( x2 ).ToString() + "," + Convert.ToInt32( y2 ).ToString() + "," + vr.ToString( CultureInfo.InvariantCulture ) + "," + slope.ToString( CultureInfo.InvariantCulture ) + "," + tlope.ToString( CultureInfo.InvariantCulture ) + "," + Convert.ToInt32( Z ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "AcDbEllipse:" + x1.ToString( CultureInfo.InvariantCulture ) + "," + y1.ToString( CultureInfo.InvariantCulture ) + "," + x2.ToString( CultureInfo.InvariantCulture ) + "," + y2.ToString( CultureInfo.InvariantCulture ) + "," + vr.ToString( CultureInfo.InvariantCulture ) + "," + slope.ToString( CultureInfo.InvariantCulture ) + "," + tlope.ToString( CultureInfo.InvariantCulture ) + "," + Z.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
			return strExpress;
		}

		//角度切换：面向x正轴，顺时针转到Start为起始角度，顺时针转到End为末了角度
		private void ShiftAngle( ref float S, ref float E )
		{
			// gap is the sweep from S to E, made non-negative by adding 360. S is moved back by
			// 270 and E is rebuilt from it, and both shift by a full turn if E leaves ±360.
			// Example: S=300, E=30 gives gap 90, then S=30, E=120.
			float gap = E - S;
			if( gap < 0 ) gap += 360;

			S = S - 270;
			E = S + gap;
			if( E > 360 )
			{
				S -= 360;
				E -= 360;
			}
			else if( E < -360 )
			{
				S += 360;
				E += 360;
			}
		}
		//isReverse表示是否需要绕X轴进行镜像(一般用于细化时用)
		private string GetFillet( PointF p1, PointF p2, float salient, bool isReverse )
		{
			// Turns one polyline segment with bulge salient into a record. A bulge of 0 gives
			// "line:p1,p2;" with the points as passed. Any other bulge gives
			// "AcDbCircle:cx,cy,r,S,E;" in the same format circles use.
			string strExpress = "";
			if( salient == 0f )
			{
				if( !KeepPrecision )
				{
					strExpress = strExpress + "line:" + Convert.ToInt32( p1.X ).ToString() + "," + Convert.ToInt32( p1.Y ).ToString() + "," + Convert.ToInt32( p2.X ).ToString() + "," + Convert.ToInt32( p2.Y ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "line:" + p1.X.ToString( CultureInfo.InvariantCulture ) + "," + p1.Y.ToString( CultureInfo.InvariantCulture ) + "," + p2.X.ToString( CultureInfo.InvariantCulture ) + "," + p2.Y.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
			else
			{
				// Callers pass Y already negated. With isReverse, the arc is worked out in
				// unflipped coordinates, and only the center is flipped back at the end; the
				// angles stay as computed.
				if( isReverse )
				{
					p1.Y = -p1.Y;
					p2.Y = -p2.Y;
				}
				PointF O = new PointF();
				// R starts as half the chord length. The ±1 branches put the center at the chord
				// midpoint, which gives a half circle.
				float R = Convert.ToSingle( Math.Pow( Math.Pow( p1.X - p2.X, 2 ) + Math.Pow( p1.Y - p2.Y, 2 ), 0.5 ) / 2 );
				float S = 0.0f, E = 360f;
				O.X = ( p1.X + p2.X ) / 2;
				O.Y = ( p1.Y + p2.Y ) / 2;
				//salient=1......则p1为起始点，p2为终点,顺时针
				//salient=-1.......p2为起始点，p1为终点，顺时针
				if( salient == -1f )
				{
					// GetRotationAngle also writes R through its out parameter, so the radius
					// written is the one reported by the last such call.
					S = dg.GetRotationAngle( p2.X - O.X, p2.Y - O.Y, out R );
					E = dg.GetRotationAngle( p1.X - O.X, p1.Y - O.Y, out R );
				}
				else if( salient == 1f )
				{
					S = dg.GetRotationAngle( p1.X - O.X, p1.Y - O.Y, out R );
					E = dg.GetRotationAngle( p2.X - O.X, p2.Y - O.Y, out R );
				}
				else
				{
					// A bulge is the tangent of a quarter of the included angle, so 2·angle is
					// half the included angle. VD, the distance from the chord midpoint to the
					// center, is halfChord / tan(2·angle), and the radius is halfChord /
					// sin(2·angle). Example: chord (0,0)-(10,0) with bulge 0.4142 gives angle
					// 22.5°, VD 5 and R about 7.07.
					double angle = Math.Atan( Math.Abs( salient ) );
					float VD = R / Convert.ToSingle( Math.Tan( angle * 2 ) );
					PointF Pa, Pb;
					// Pa and Pb lie at distance VD on either side of the chord, on its
					// perpendicular bisector. When |salient| > 1, 2·angle passes 90°, so tan and
					// VD turn negative, and Pa and Pb change sides.
					GetCenterVertical( p1, p2, VD, out Pa, out Pb );

					R = R / Convert.ToSingle( Math.Sin( angle * 2 ) );
					// The turn test picks the center. In the example, Pa is (5,-5) and Pb is
					// (5,5); p1, p2, Pa turn clockwise, so the positive bulge takes Pb.
					if( salient > 0 )
					{
						if( IsAnticlockwise( p1, p2, Pa ) )
							O = Pa;
						else
							O = Pb;
					}
					else
					{
						if( !IsAnticlockwise( p1, p2, Pa ) )
							O = Pa;
						else
							O = Pb;
					}
					// Past a half circle, the choice is exchanged. Example: chord (0,0)-(10,0)
					// with bulge 2 gives VD -3.75. Pa (5,3.75) turns anticlockwise and is picked,
					// then swapped for Pb (5,-3.75), with radius 5/0.8 = 6.25.
					if( Math.Abs( salient ) > 1 )
					{
						if( O == Pa )
							O = Pb;
						else if( O == Pb )
							O = Pa;
					}
					// A positive bulge starts at p1 and a negative one at p2, so S and E are read
					// in the order that matches the sign. Only in this branch are negative angles
					// moved into 0 to 360.
					if( salient > 0 )
					{
						S = dg.GetRotationAngle( p1.X - O.X, p1.Y - O.Y, out R );
						E = dg.GetRotationAngle( p2.X - O.X, p2.Y - O.Y, out R );
					}
					else
					{
						S = dg.GetRotationAngle( p2.X - O.X, p2.Y - O.Y, out R );
						E = dg.GetRotationAngle( p1.X - O.X, p1.Y - O.Y, out R );
					}
					if( S < 0 ) S += 360;
					if( E < 0 ) E += 360;
				}
				// Flips the center back into the callers' negated Y.
				if( isReverse ) O.Y = -O.Y;

				if( !KeepPrecision )
				{
					strExpress = strExpress + "AcDbCircle:" + Convert.ToInt32( O.X ).ToString() + "," + Convert.ToInt32( O.Y ).ToString() + "," + Convert.ToInt32( R ).ToString() + "," + Convert.ToInt32( S ).ToString() + "," + Convert.ToInt32( E ).ToString() + ";";
				}
				else
				{
					strExpress = strExpress + "AcDbCircle:" + O.X.ToString( CultureInfo.InvariantCulture ) + "," + O.Y.ToString( CultureInfo.InvariantCulture ) + "," + R.ToString( CultureInfo.InvariantCulture ) + "," + S.ToString( CultureInfo.InvariantCulture ) + "," + E.ToString( CultureInfo.InvariantCulture ) + ";";
				}
			}
			return strExpress;
		}
		//判断3点逆时针还是顺时针(逆时针:true顺时针：false)
		private bool IsAnticlockwise( PointF p1, PointF p2, PointF p3 )
		{
			// The expression is twice the signed area of the triangle p1, p2, p3, and it is
			// positive when the points turn anticlockwise with Y pointing up. Collinear points
			// give 0 and therefore false. Example: (0,0), (10,0), (5,5) gives 50.
			return ( p1.X * p2.Y + p2.X * p3.Y + p3.X * p1.Y - p1.Y * p2.X - p2.Y * p3.X - p3.Y * p1.X ) > 0;
				
		}
		/// <summary>
		/// 获取p1Op2的垂直线
		/// </summary>
		private void GetCenterVertical( PointF p1, PointF p2, float diff, out PointF Res1, out PointF Res2 )
		{
			// Res1 and Res2 lie at distance diff from the chord midpoint, along the perpendicular
			// to p1p2. Res1 takes the negative offset, so a negative diff swaps their sides.
			Res1 = new PointF();
			Res2 = new PointF();
			PointF half;
			half = new PointF();
			half.X = ( p1.X + p2.X ) / 2;
			half.Y = ( p1.Y + p2.Y ) / 2;
			// half.X equals p2.X only when p1.X equals p2.X, which is a vertical chord. The
			// perpendicular is then horizontal, and the slope division below is avoided.
			if( half.X == p2.X )
			{
				Res1.X = half.X - diff;
				Res1.Y = half.Y;
				Res2.X = half.X + diff;
				Res2.Y = half.Y;
			}
			else
			{
				float slice;
				slice = ( p2.Y - half.Y ) / ( p2.X - half.X );
				// A horizontal chord has slope 0, which would make 1/slice divide by zero, so the
				// offset is applied along Y directly.
				if( slice == 0 )
				{
					Res1.X = half.X;
					Res1.Y = half.Y - diff;
					Res2.X = half.X;
					Res2.Y = half.Y + diff;
				}
				else
				{
					// The perpendicular direction is (1, -1/slice). Dividing diff by its length
					// sqrt(1 + 1/slice²) gives the X offset, and -x/slice gives the Y offset.
					// Example: p1 (0,0), p2 (4,4) and diff √2 give slice 1, Res1 (1,3) and Res2
					// (3,1).
					Res1.X = ( -diff ) / Convert.ToSingle( Math.Pow( 1 + 1 / ( slice * slice ), 0.5 ) );
					Res1.Y = -Res1.X / slice;
					Res2.X = diff / Convert.ToSingle( Math.Pow( 1 + 1 / ( slice * slice ), 0.5 ) );
					Res2.Y = -Res2.X / slice;
					Res1.X += half.X;
					Res1.Y += half.Y;
					Res2.X += half.X;
					Res2.Y += half.Y;
				}
			}
		}
		/// <summary>
		/// 将dxf文件中的单张图纸转换成数字snow的VML格式字符串
		/// </summary>
		/// <param name="strDxf"></param>
		/// <returns></returns>
		public string GetSortVml( string strDxf )
		{
			// A block definition runs lazily from AcDbBlockBegin to the next AcDbBlockEnd and may
			// hold only digits, whitespace, '.', '-' and word characters. Text with no such block
			// is treated as one drawing by GetSingleGraph.
			string patt = "AcDbBlockBegin[\\d\\s\\.\\-\\w]*?AcDbBlockEnd";
			System.Text.RegularExpressions.MatchCollection blockMatches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			if( blockMatches.Count == 0 )
			{
				return GetSingleGraph( strDxf );
			}
			string strExpress = "";
			string strBlocks = "";
			string strInsert = "";
			// One fixed style line is written, between the shapes and the inserts, with set
			// colours, layer names and line type.
			string strStyle = @"<Style SolidColor=""blue"" SolidLayerName=""SolidLayer"" DashColor=""red"" DashLayerName=""DashLayer"" DashLtype=""ACAD_ISO02W100""/>" + "\r\n";

			strExpress = "";
			patt = "AcDbBlockBegin[\\d\\s\\.\\-\\w]*?AcDbBlockEnd";
			blockMatches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int blockConner = 0; blockConner < blockMatches.Count; blockConner ++ )
			{
				string thisBlockExpress = blockMatches[ blockConner ].Value;
				string blockPreName = "";
				AcDbBlockStruct execBlock = new AcDbBlockStruct();
				// The block name is the first match of AcDbBlockStruct's BlockPreName followed by
				// word characters. A block whose text has no such name is skipped and gets no
				// Shape.
				patt = execBlock.BlockPreName + @"[\w]*";
				System.Text.RegularExpressions.MatchCollection BlockNameMatches = System.Text.RegularExpressions.Regex.Matches( thisBlockExpress, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
				if( BlockNameMatches.Count >= 1 ) blockPreName = BlockNameMatches[ 0 ].Value;
				if( blockPreName == "" ) continue;
				// Block contents are converted at the current Zoom and keep their '|' style
				// section. Size is the scaled width and height from GetAreaInfo.
				string blockGraphExpress = GetSingleGraph( thisBlockExpress );
				PointF pointMin, pointMax;
				dg.GetAreaInfo( blockGraphExpress, out pointMin, out pointMax );
				strBlocks += string.Format(
				  @"<Shape Id=""{0}"" BasePoint=""0,0"" Size=""{1},{2}"">{3}</Shape>" + "\r\n", blockPreName, ( pointMax.X - pointMin.X ).ToString( CultureInfo.InvariantCulture ), ( pointMax.Y - pointMin.Y ).ToString( CultureInfo.InvariantCulture ), blockGraphExpress );
			}
			// Insert elements come only from INSERT entities whose text after the
			// AcDbBlockReference marker holds a name with the fixed prefix in this pattern. Other
			// references produce nothing.
			patt = "Insert[\\d\\s\\.\\-\\w]*?AcDbBlockReference[\\d\\s\\.\\-\\w]*?ZWgraph_[^\\s]*[\\d\\s\\.\\-e]*";
			blockMatches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			for( int blockConner = 0; blockConner < blockMatches.Count; blockConner ++ )
			{
				string blockExpress = blockMatches[ blockConner ].Value.Replace( "\r", "" );
				string blockName = "";
				// When codes are missing, the defaults give an unrotated insert at the origin with
				// scale 1.
				float startX = 0.0f, startY = 0.0f, rotation = 0.0f, scaleX = 1.0f, scaleY = 1.0f, scaleZ = 1.0f;
				string[] temp = blockExpress.Split( '\n' );
				for( int lineRows = 0; lineRows < temp.Length; lineRows ++ )
				{
					// Group 2 becomes the ShapeId. The insertion point 10/20 is scaled by Zoom
					// with Y negated, like all coordinates, while the 41/42 scales and the 50
					// rotation are written as read.
					if( temp[ lineRows ] == "  2" ) blockName = temp[ lineRows + 1 ];
					else if( temp[ lineRows ] == " 10" ) startX = Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture ) * Zoom;
					else if( temp[ lineRows ] == " 20" ) startY = -Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture ) * Zoom;
					else if( temp[ lineRows ] == " 41" ) scaleX = Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture );
					else if( temp[ lineRows ] == " 42" ) scaleY = Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture );
					else if( temp[ lineRows ] == " 43" ) scaleZ = Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture );
					else if( temp[ lineRows ] == " 50" ) rotation = Convert.ToSingle( temp[ lineRows + 1 ], CultureInfo.InvariantCulture );
				}
				strInsert = strInsert + "<Insert ShapeId=\"" + blockName + "\" InsertPoint=\"" + startX.ToString( CultureInfo.InvariantCulture ) + "," + startY.ToString( CultureInfo.InvariantCulture ) + "\" Scale=\"" + scaleX.ToString( CultureInfo.InvariantCulture ) + "," + scaleY.ToString( CultureInfo.InvariantCulture ) + "\" Rotation=\"" + rotation.ToString( CultureInfo.InvariantCulture ) + "\"/>" + "\r\n";
			}
			// The result is all Shape elements, then the style line, then all Insert elements.
			strExpress = strBlocks + strStyle + strInsert;
			return strExpress;
		}
		private void GetSortVmlSub( ref string strExpress, ref string strLtype, string strLineExpress, string strLayerName )
		{
			// Records with no layer name are dropped rather than appended. Otherwise one style
			// word is added per record, so the n-th entry of strLtype belongs to the n-th record
			// of strExpress. Example: "line:..;line:..;" on the dash layer adds "dash;dash;".
			if( strLayerName != "" )
			{
				string tempStyle = "";
				// The layer is compared case-insensitively with the DashLayerName of a new
				// OutputScript2, and every other layer counts as solid.
				if( strLayerName.ToLower() == ( new OutputScript2() ).DashLayerName.ToLower() )
					tempStyle = "dash";

				else
					tempStyle = "solid";
				// Records end in ';', so the number of parts minus one is the record count. An
				// empty string gives 0.
				int count = strLineExpress.Split( ';' ).Length - 1;
				strExpress = strExpress + strLineExpress;
				for( int i = 0; i < count; i ++ )
				{
					strLtype = strLtype + tempStyle + ";";
				}
			}
		}
		private string GetSingleGraph( string strBlockExpress )
		{
			// One pattern with four alternatives finds line, polyline, circle or arc, and ellipse
			// entities in file order. Its tails use e(?!llipse) so they stop before the name of a
			// following ELLIPSE.
			string patt = @"(LINE[\d\s\.\-\w]*?AcDbLine\s(?:[\d\s\.\-]|e(?!llipse))*)|(\bLWPOLYLINE[\d\s\.\-\w]*?\s10\s(?:[\d\s\.\-]|e(?!llipse))*)|((CIRCLE|ARC)[\d\s\.\-\w]*?AcDbCircle\s(?:[\d\s\.\-]|e(?!llipse))*(AcDbArc(?:[\d\s\.\-]|e(?!llipse))*)*)|(ELLIPSE[\d\s\.\-\w]*?AcDbEllipse\s(?:[\d\s\.\-]|e(?!llipse))*(AcDbEllipse(?:[\d\s\.\-]|e(?!llipse))*)*)";
			System.Text.RegularExpressions.MatchCollection Matches = System.Text.RegularExpressions.Regex.Matches( strBlockExpress, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			string strExpress = "";
			string strLtype = "";
			for( int conner = 0; conner < Matches.Count; conner ++ )
			{
				// Each match is offered to all four parsers. A parser whose own pattern finds
				// nothing in the text returns empty strings, which GetSortVmlSub ignores.
				string strTemp = Matches[ conner ].Value;
				string strExpressLine, strLayerNameLine; //线段信息以及图层
				GetAcDbLine( strTemp, Zoom, out strExpressLine, out strLayerNameLine );
				string strExpressPoly, strLayerNamePoly; //线段信息以及图层
				GetAcDbPolyLines( strTemp, Zoom, out strExpressPoly, out strLayerNamePoly );
				string strExpressCir, strLayerNameCir; //线段信息以及图层
				GetAcDbCircle( strTemp, Zoom, out strExpressCir, out strLayerNameCir );
				string strExpressEll, strLayerNameEll; //线段信息以及图层
				GetAcDbEllipse( strTemp, Zoom, out strExpressEll, out strLayerNameEll );
				GetSortVmlSub( ref strExpress, ref strLtype, strExpressLine, strLayerNameLine );
				GetSortVmlSub( ref strExpress, ref strLtype, strExpressPoly, strLayerNamePoly );
				GetSortVmlSub( ref strExpress, ref strLtype, strExpressCir, strLayerNameCir );
				GetSortVmlSub( ref strExpress, ref strLtype, strExpressEll, strLayerNameEll );

			}
			// The records and their parallel style list are joined by '|'. If there are no records
			// at all, the result is an empty string rather than a lone '|'.
			if( strExpress != "" ) return strExpress + "|" + strLtype;
			else return "";
		}
		public string GetSortVml( string strDxf, PointF fitArea ,out float autoZoom )
		{
			// Without block definitions, the work goes to GetSingleGraphSortVml's fitting
			// overload, which makes the same zero-area check.
			string patt = "AcDbBlockBegin[\\d\\s\\.\\-\\w]*?AcDbBlockEnd";
			System.Text.RegularExpressions.MatchCollection blockMatches = System.Text.RegularExpressions.Regex.Matches( strDxf, patt, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			if( blockMatches.Count == 0 ) return GetSingleGraphSortVml( strDxf, fitArea ,out autoZoom);
			if( fitArea.X == 0 || fitArea.Y == 0 )
			{
				throw new System.ArgumentException( "自适应的区域尺寸不能为0！" );
			}
			string strExpress = GetSortVml( strDxf );
			PointF del;
			del = new PointF();
			PointF Max;
			Max = new PointF();
			dg.GetAreaInfo( strExpress, out del, out Max );
			Max.X -= del.X;
			Max.Y -= del.Y;
			float oldRate = this.Zoom;
			// A zero width or height leaves Zoom unchanged, so autoZoom equals the current Zoom
			// and the second pass repeats the first.
			if( Max.X != 0 && Max.Y != 0 )
			{
				float xrate = fitArea.X / Max.X;
				float yrate = fitArea.Y / Max.Y;
				this.Zoom = oldRate * ( xrate <= yrate ? xrate : yrate );
			}
			// The second pass runs at the fitted zoom, which scales both block contents and
			// insertion points. Zoom is restored right after autoZoom is taken.
			strExpress = GetSortVml( strDxf );
			autoZoom = this.Zoom;
			this.Zoom = oldRate;
			return strExpress;
		}
	}
}
