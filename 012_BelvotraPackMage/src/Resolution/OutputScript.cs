/*
 * Turns a text shape description into a command script for a CAD program. Each "line:",
 * "polyline:", "acdbcircle:", "acdbellipse:" or "arc:" entry becomes a LINE, PLINE, CIRCLE/ARC or
 * ELLIPSE command on a solid or a dashed layer, and whole shapes can be wrapped as BLOCKs and
 * placed with Insert commands. GetScript is the entry point: it either draws the objects directly
 * or, when the input holds <Shape> and <Insert> tags, lays each shape out left to right as a block
 * and then replays the inserts. Every Output* method reads the shared pointMove offset and negates
 * y, so pointMove must be set before they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 将ENC支持的字符串转换成其他支持的字符传
    /// </summary>
    public class OutputScript
    {
        /// <summary>
        /// Colour and layer name for entries marked "dash"; the solid pair below is used for all
        /// other entries.
        /// </summary>
        private Color _dashColor;
        private string _dashLayerName;
        private bool _keepPrecision;
        private Color _solidColor;
        private string _solidLayerName;
        private float _zoom;
        private ConvertCenter cc;
        private DrawGraph dg;
        /// <summary>
        /// Tolerance for treating a radius as zero or two arc angles as equal; such entries produce
        /// no output.
        /// </summary>
        private const float E = 0.0001f;
        /// <summary>
        /// Offset added to every written x and subtracted from every written (flipped) y;
        /// GetScript(string) moves it right after each shape so blocks sit side by side.
        /// </summary>
        private PointF pointMove;
        private const string strAnnounce = ";---------------------------ANNOUNCEMENT-------------------------\r\n;Script made by devuser.\r\n;CopyRight to Example Graphics Co.\r\n;----------------------------------------------------------------";

        
        public OutputScript()
        {
            cc = new ConvertCenter();
            dg = new DrawGraph();
            pointMove = new PointF();
            _keepPrecision = true;
            _solidColor = Color.Blue;
            _dashColor = Color.Red;
            _solidLayerName = "SolidLayer";
            _dashLayerName = "DashLayer";
            _zoom = 1f;
        }

        /// <summary>
        /// Uses the same defaults as the parameterless constructor, then assigns zoom through the
        /// Zoom property.
        /// </summary>
        public OutputScript(float zoom)
        {
            cc = new ConvertCenter();
            dg = new DrawGraph();
            pointMove = new PointF();
            _keepPrecision = true;
            _solidColor = Color.Blue;
            _dashColor = Color.Red;
            _solidLayerName = "SolidLayer";
            _dashLayerName = "DashLayer";
            _zoom = 1f;
            Zoom = zoom;
        }
        
        /// <summary>
        /// Builds one Insert command for a block. SetAcDbBlockStruct turns the position, size and
        /// comma-separated transform list into mirror and rotation values, and the line written
        /// holds the name, x,y, both mirror factors and the rotation.
        /// </summary>
        private string BlockInsert(string strShapeId, double l, double t, double w, double h, string strExp)
        {
            AcDbBlockStruct struct2;
            SetAcDbBlockStruct(l, t, w, h, strExp, out struct2);
            struct2.ShapeId = strShapeId;
            return ("Insert " + struct2.BlockName + " " + struct2.X.ToString() + "," + struct2.Y.ToString() + " " + struct2.MirrorX.ToString() + " " + struct2.MirrorY.ToString() + " " + struct2.Rotation.ToString() + "\n");
        }

        /// <summary>
        /// Applies one transform token to block. An empty token changes nothing; "X" flips MirrorX
        /// and negates the rotation; "Y" flips MirrorX and reflects the rotation about 90 degrees;
        /// any other token is parsed as degrees and added. For example, Rotation 30 becomes -30
        /// with "X", 150 with "Y" and 75 with "45".
        /// </summary>
        public void BlockTransfer(ref AcDbBlockStruct block, string strSingleExp)
        {
            if (!(strSingleExp == ""))
            {
                if (strSingleExp == "X")
                {
                    block.MirrorX *= -1;
                    block.Rotation *= -1;
                } else
                { 
                    if (strSingleExp == "Y")
                    {
                        block.MirrorX *= -1;
                        block.Rotation = 180 - block.Rotation;
                    }
                    else
                    {
                        // A token that is neither X, Y nor a number, such as "Z", lands here and
                        // is reported as an ArgumentException instead of the parse error.
                        try
                        {
                            block.Rotation += Convert.ToDouble(strSingleExp);
                        }
                        catch
                        {
                            throw new ArgumentException("函数BlockTransfer处理的参数strSingleExp格式不正确！");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines both layers. N creates the layer, ON and SET make it visible and current, and
        /// the colour name is uppercased, so Color.Blue gives BLUE. The dash layer also gets the
        /// ACAD_ISO02W100 line type, and the blank line after each command ends its LAYER prompts.
        /// </summary>
        public string CreateLayer()
        {
            string str = "LAYER N " + SolidLayerName + " ON " + SolidLayerName + " SET " + SolidLayerName + " COLOR " + SolidColor.Name.ToUpper() + " \n\n";
            string str2 = "LAYER N " + DashLayerName + " ON " + DashLayerName + " SET " + DashLayerName + " Ltype ACAD_ISO02W100 " + DashLayerName + " COLOR " + DashColor.Name.ToUpper() + " \n\n";
            return (str + str2);
        }

        /// <summary>
        /// Returns the direction of (x, y) in degrees. It takes the arcsine of y over the length
        /// and fixes the quadrant by the signs: (1,1) gives 45, (-1,1) gives 135, (-1,-1) gives 225
        /// and (1,-1) gives -45. The zero vector gives 0.
        /// </summary>
        public double GetAngle(double x, double y)
        {
            double num = 0.0;
            if ((x == 0.0) && (y == 0.0))
            {
                return 0;
            }
            // The length is non-zero here, because the zero vector has already returned, so the
            // division below never divides by zero.
            double num2 = Math.Pow(Math.Pow(x, 2) + Math.Pow(y, 2), 0.5);
            num = Math.Abs((double)((Math.Asin(y / num2) / 3.1415926535897931) * 180.0));
            // Points on an axis take the first test that fits: (0,5) gives 90, (-3,0) gives 180
            // and (0,-5) gives 270.
            if ((x >= 0.0) && (y >= 0))
            {
                return num;
            }
            if ((x <= 0.0) && (y >= 0))
            {
                return (180.0 - num);
            }
            if ((x <= 0.0) && (y <= 0))
            {
                return (180.0 + num);
            }
            if ((x >= 0.0) && (y <= 0))
            {
                num = -num;
            }
            return num;
        }

        /// <summary>
        /// Draws the objects of one shape and wraps them in a BLOCK. The base point is the area's
        /// centre, and the selection window reaches 10 units past the area on every side. With
        /// corners (0,0) and (100,50) and no offset, the base is 50,-25 and the window runs from
        /// -10,-60 to 110,10.
        /// </summary>
        public string GetBlockScript(string strExpArray, string strShapeId)
        {
            PointF tf;
            PointF tf2;
            // tf and tf2 are used as opposite corners of the shape: their midpoint becomes the
            // base point and their difference gives the width and height.
            dg.GetAreaInfo(strExpArray, out tf, out tf2);


            PointF tf3 = new PointF((tf.X + tf2.X) / 2f, (tf.Y + tf2.Y) / 2f);
            tf3.X += pointMove.X;
            // These two steps give -cy - pointMove.Y, where cy is the box centre's y; for example
            // cy=50 and pointMove.Y=0 give -50.
            tf3.Y = tf3.Y * -1f;
            tf3.Y = tf3.Y - pointMove.Y;

            PointF tf4 = new PointF(tf2.X - tf.X, tf2.Y - tf.Y);


            string str = ";--------- Graph Info -----------\n;Wide=" + tf4.X.ToString() + "  Height=" + tf4.Y.ToString() + "\n;--------------------------------\n";
            string str2 = GetObjectScript(strExpArray);
            AcDbBlockStruct struct2 = new AcDbBlockStruct
            {
                ShapeId = strShapeId
            };
            PointF tf5 = new PointF((tf3.X - (tf4.X / 2f)) - 10f, (tf3.Y - (tf4.Y / 2f)) - 10f);
            PointF tf6 = new PointF((tf3.X + (tf4.X / 2f)) + 10f, (tf3.Y + (tf4.Y / 2f)) + 10f);
            // The objects are written before the BLOCK command, so that command can gather them
            // from the window.
            string str3 = str2 + "ZOOM E\n";
            return (str3 + "BLOCK " + struct2.BlockName + " " + tf3.X.ToString() + "," + tf3.Y.ToString() + " " + tf5.X.ToString() + "," + tf5.Y.ToString() + " " + tf6.X.ToString() + "," + tf6.Y.ToString() + " \n" + str);
        }

        /// <summary>
        /// Splits the lowercased expression at '|'. The part before it holds ';'-separated entries;
        /// the part after it holds a matching ';'-separated style list, where "dash" at the same
        /// index sends that entry to the dash layer. All other entries, including those beyond a
        /// shorter style list, go to the solid section, and entries with an unknown prefix add
        /// nothing. The dash section is returned ahead of the solid one, each starting with its own
        /// LAYER SET.
        /// </summary>
        public string GetObjectScript(string strExpArray)
        {
            // Lowercasing once here lets the prefix tests and the "dash" comparison ignore the
            // caller's case.
            strExpArray = strExpArray.ToLower();
            string str = ";------ Solid Object --------\nLAYER ON " + SolidLayerName + " SET " + SolidLayerName + " COLOR " + SolidColor.Name.ToUpper() + " \n\n";
            string str2 = ";------ Dash Object --------\nLAYER ON " + DashLayerName + " SET " + DashLayerName + " Ltype ACAD_ISO02W100 " + DashLayerName + " COLOR " + DashColor.Name.ToUpper() + " \n\n";
            // Line breaks are removed so entries written on separate lines still split cleanly on
            // ';'.
            strExpArray = strExpArray.Replace("\n", "").Replace("\r", "");
            string[] strArray = strExpArray.Split(new char[] { '|' });
            string[] strArray2 = new string[0];
            if (strArray.Length >= 1)
            {
                strArray2 = strArray[0].Split(new char[] { ';' });
            }
            string[] strArray3 = new string[0];
            if (strArray.Length >= 2)
            {
                strArray3 = strArray[1].Split(new char[] { ';' });
            }
            for (int i = 0; i < strArray2.Length; i++)
            {
                string strExp = strArray2[i].ToLower();

                if (strExp.StartsWith("arc:"))
                {
                    // The string returned for an arc entry is lowercased and goes through the
                    // prefix tests below, so it is drawn only if it starts with one of them.
                    strExp = cc.Arc2AcdbEllipse(strExp).ToLower();
                }
                if (!strExp.StartsWith("line:"))
                {
                    if (strExp.StartsWith("polyline:"))
                    {
                        if ((strArray3.Length > i) && (strArray3[i] == "dash"))
                        {
                            // The extra newline after PLINE and LINE output acts as Enter to end
                            // those commands; circle and ellipse output already ends its own
                            // command.
                            str2 = str2 + OutputPolyLine(strExp) + "\n";
                        } else
                        {
                            str = str + OutputPolyLine(strExp) + "\n";
                        }
                    } else if (strExp.StartsWith("acdbcircle:"))
                    {
                        if ((strArray3.Length > i) && (strArray3[i] == "dash"))
                        {
                            str2 = str2 + OutputCircle(strExp);
                        } else
                        {
                            str = str + OutputCircle(strExp);
                        }
                    } else if (strExp.StartsWith("acdbellipse:"))
                    {
                        if ((strArray3.Length > i) && (strArray3[i] == "dash"))
                        {
                            str2 = str2 + OutputEllipse(strExp);
                        } else
                        {
                            str = str + OutputEllipse(strExp);
                        }
                    }
                } else
                {
                    if ((strArray3.Length > i) && (strArray3[i] == "dash"))
                    {
                        str2 = str2 + OutputLine(strExp) + "\n";
                    }
                    else
                    {
                        str = str + OutputLine(strExp) + "\n";
                    }
                }
            }
            return (str2 + str);
        }

        /// <summary>
        /// Rotates (x0, y0) about the origin by angle degrees while keeping its length. The
        /// vector's own direction from GetAngle is added to angle before the conversion to radians.
        /// For example, (1,0) rotated by 90 gives about (0,1), and (0,0) stays (0,0).
        /// </summary>
        public void GetRotateVector(double x0, double y0, double angle, out double x1, out double y1)
        {
            double num = Math.Pow(Math.Pow(x0, 2) + Math.Pow(y0, 2), 0.5);
            angle = GetAngle(x0, y0) + angle;
            angle = (3.1415926535897931 * angle) / 180.0;
            x1 = num * Math.Cos(angle);
            y1 = num * Math.Sin(angle);
        }

        /// <summary>
        /// With no &lt;shape ...&lt;/Shape&gt; element, the whole input is drawn directly as one
        /// expression list between the header and the closing ZOOM E, REGEN and OSNAPCOORD 2 lines.
        /// Otherwise each shape becomes a block laid out along x, and then each &lt;Insert&gt; tag
        /// becomes an Insert command naming a block by its ShapeId.
        /// </summary>
        public string GetScript(string strExpArray)
        {
            // A shape body cannot contain '<', since [^<]* stops at the first one; matching
            // ignores case for both tags.
            string pattern = "<shape[^<]*</Shape>";
            MatchCollection matchs = Regex.Matches(strExpArray, pattern, RegexOptions.IgnoreCase); 
            if (matchs.Count == 0)
            {
                string strLayer = CreateLayer();
                string str2 = GetObjectScript(strExpArray);
                string str3 = ";---------------------------ANNOUNCEMENT-------------------------\r\n;Script made by devuser.\r\n;CopyRight to Example Graphics Co.\r\n;----------------------------------------------------------------\nOSNAPCOORD 1\n";
                string txt = str3 + strLayer + str2;
                return (txt + "ZOOM E\nREGEN\nOSNAPCOORD 2\n");
            }

            string strLayer1 = CreateLayer();
            string str6 = ";---------------------------ANNOUNCEMENT-------------------------\r\n;Script made by devuser.\r\n;CopyRight to Example Graphics Co.\r\n;----------------------------------------------------------------\nOSNAPCOORD 1\n" + strLayer1;
            // Resetting the offset makes each call lay out shapes from x = 0 and leaves y
            // unshifted.
            pointMove = new PointF();
            for (int i = 0; i < matchs.Count; i++) //遍历小图形
            {
                PointF tf;
                PointF tf2;
                string str7;
                string strshapeId = "";

                string strShape = matchs[i].Value;


                string tmp;

                AcDbBlockStruct block = new AcDbBlockStruct();

                // Captures the text after "Id=" plus the block's name prefix, up to whitespace,
                // '^' or '>'. If nothing is found, the shape gets an empty id.
                pattern = string.Format(@"(?<=Id={0})[^\s^>]*", block.BlockPreName);//PrefixName
                MatchCollection resultMatchs = Regex.Matches(strShape, pattern, RegexOptions.IgnoreCase); 
                if (resultMatchs.Count >= 1)
                {
                    strshapeId = resultMatchs[0].Value;
                }

                pattern = string.Format(@"(?<=BasePoint=)[^\s^>]*");
                resultMatchs = Regex.Matches(strShape, pattern, RegexOptions.IgnoreCase);
                if (resultMatchs.Count >= 1)
                {
                    tmp = resultMatchs[0].Value;
                }

                pattern = string.Format(@"(?<=Size=)[^\s^>]*");
                resultMatchs = Regex.Matches(strShape, pattern, RegexOptions.IgnoreCase);
                if (resultMatchs.Count >= 1)
                {
                    tmp = resultMatchs[0].Value;
                }

                // Keeps only the text between the opening <Shape ...> tag and the next '<'; with
                // no match, strShape stays the whole element.
                pattern = string.Format(@"(?<=(<Shape[^>]*>))[^<]*");//提取Shape里的图形表达式
                resultMatchs = Regex.Matches(strShape, pattern, RegexOptions.IgnoreCase);
                if (resultMatchs.Count >= 1)
                {
                    strShape = resultMatchs[0].Value; //小图形表达式
                }

                dg.GetAreaInfo(strShape, out tf, out tf2);
                // Subtracting the left edge first puts this shape's left edge at the running x.
                // Afterwards the offset gains the left edge back, plus the width and a 10-unit
                // gap. For example, starting at 0 with a shape spanning x 20 to 70, the offset is
                // -20 while drawing and 60 afterwards, which is where the next shape begins.
                pointMove.X -= tf.X;
                str7 = GetBlockScript(strShape, strshapeId);
                pointMove.X += tf.X + (tf2.X - tf.X) + 10f;
                str6 = str6 + str7;
            }
            // Inserts are processed after all blocks are written. A missing attribute leaves an
            // empty string, which still writes its separating space.
            pattern = "<Insert[^<]*>";
            matchs = Regex.Matches(strExpArray, pattern, RegexOptions.IgnoreCase); //遍历排版图形
            for (int j = 0; j < matchs.Count; j++)
            {
                string strInsert = matchs[j].Value;
                string id = "";
                string point = "";
                string size = "";
                string angle = "";
                
                pattern = @"(?<=ShapeId=)[^\s^>]*";
                MatchCollection resultMatchs = Regex.Matches(strInsert, pattern, RegexOptions.IgnoreCase); 
                if (resultMatchs.Count >= 1)
                {
                    id = resultMatchs[0].Value;
                }

                pattern = @"(?<=InsertPoint=)[^\s^>]*";
                resultMatchs = Regex.Matches(strInsert, pattern, RegexOptions.IgnoreCase);
                if (resultMatchs.Count >= 1)
                {
                    point = resultMatchs[0].Value;
                }
                // Negates the y part of "x,y" to match the flipped drawing: "10,20" becomes
                // "10,-20", and "10,-20" becomes "10,--20" and then "10,20".
                point = point.Replace(@",", @",-").Replace(@"--", "");

                pattern = @"(?<=Scale=)[^\s^>]*";
                resultMatchs = Regex.Matches(strInsert, pattern, RegexOptions.IgnoreCase); 
                if (resultMatchs.Count >= 1)
                {
                    // A "sx,sy" scale becomes "sx sy", answering the X and Y scale prompts
                    // separately.
                    size = resultMatchs[0].Value.Replace(@",", @" ");
                }

                pattern = @"(?<=Rotation=)[^\s^>]*";
                resultMatchs = Regex.Matches(strInsert, pattern, RegexOptions.IgnoreCase); 
                if (resultMatchs.Count >= 1)
                {
                    angle = resultMatchs[0].Value;
                }

                String temp = str6 + "Insert " + id + " " + point + " " + size + " " + angle + "\n";
                str6 = temp;
            }
            return (str6 + "ZOOM E\nREGEN\nOSNAPCOORD 2\n");
        }

        /// <summary>
        /// Single-shape variant. It writes the header, layers, objects and BLOCK command as
        /// GetBlockScript does, then one Insert from BlockInsert with position 0,0 and transform
        /// "0", and then the width and height comment.
        /// </summary>
        private string GetScript(string strExpArray, string strShapeId)
        {
            PointF tf;
            PointF tf2;
            dg.GetAreaInfo(strExpArray, out tf, out tf2);


            PointF tf3 = new PointF((tf.X + tf2.X) / 2f, (tf.Y + tf2.Y) / 2f);
            tf3.X += pointMove.X;
            tf3.Y = tf3.Y * -1f;
            tf3.Y = tf3.Y - pointMove.Y;

            PointF tf4 = new PointF(tf2.X - tf.X, tf2.Y - tf.Y);
            string str = ";--------- Graph Info -----------\n;Wide=" + tf4.X.ToString() + "  Height=" + tf4.Y.ToString() + "\n;--------------------------------\n";

            string strLayer = CreateLayer();
            string str2 = GetObjectScript(strExpArray);
            AcDbBlockStruct struct2 = new AcDbBlockStruct
            {
                ShapeId = strShapeId
            };
            PointF tf5 = new PointF((tf3.X - (tf4.X / 2f)) - 10f, (tf3.Y - (tf4.Y / 2f)) - 10f);
            PointF tf6 = new PointF((tf3.X + (tf4.X / 2f)) + 10f, (tf3.Y + (tf4.Y / 2f)) + 10f);

            string str3 = ";---------------------------ANNOUNCEMENT-------------------------\r\n;Script made by devuser.\r\n;CopyRight to Example Graphics Co.\r\n;----------------------------------------------------------------\nOSNAPCOORD 1\n" + strLayer + str2 + "ZOOM E\n";
            return (str3 + "BLOCK " + struct2.BlockName + " " + tf3.X.ToString() + "," + tf3.Y.ToString() + " " + tf5.X.ToString() + "," + tf5.Y.ToString() + " " + tf6.X.ToString() + "," + tf6.Y.ToString() + " \n" + BlockInsert(strShapeId, 0.0, 0.0, tf4.X, tf4.Y, "0") + str + "ZOOM E\nREGEN\nOSNAPCOORD 2\n");
        }

        /// <summary>
        /// Like the single-shape variant, but inserts the block once per entry of slPoint, in the
        /// list's sorted key order. Each key must be "l,t", because a key without a comma makes
        /// strArray[1] throw. Each value is a comma-separated transform list such as "X,90" for
        /// SetAcDbBlockStruct. The info comment also lists both area corners.
        /// </summary>
        public string GetScript(string strExpArray, string strShapeId, SortedList slPoint)
        {
            PointF tf;
            PointF tf2;
            dg.GetAreaInfo(strExpArray, out tf, out tf2);


            PointF tf3 = new PointF((tf.X + tf2.X) / 2f, (tf.Y + tf2.Y) / 2f);
            tf3.X += pointMove.X;
            tf3.Y = tf3.Y * -1f;
            tf3.Y = tf3.Y - pointMove.Y;
            string strLayer = CreateLayer();
            PointF tf4 = new PointF(tf2.X - tf.X, tf2.Y - tf.Y);
            string str2 = ";--------- Graph Info -----------\n;Wide=" + tf4.X.ToString() + "  Height=" + tf4.Y.ToString() + "\n;--------------------------------\n; minPoint=" + tf.X.ToString() + "," + tf.Y.ToString() + "  maxPoint=" + tf2.X.ToString() + "," + tf2.Y.ToString() + "\n;--------------------------------\n";
            string str3 = GetObjectScript(strExpArray);
            AcDbBlockStruct struct2 = new AcDbBlockStruct
            {
                ShapeId = strShapeId
            };
            PointF tf5 = new PointF((tf3.X - (tf4.X / 2f)) - 10f, (tf3.Y - (tf4.Y / 2f)) - 10f);
            PointF tf6 = new PointF((tf3.X + (tf4.X / 2f)) + 10f, (tf3.Y + (tf4.Y / 2f)) + 10f);
            string str4 = ";---------------------------ANNOUNCEMENT-------------------------\r\n;Script made by devuser.\r\n;CopyRight to Example Graphics Co.\r\n;----------------------------------------------------------------\nOSNAPCOORD 1\n" + strLayer + str3 + "ZOOM E\n";
            string str5 = str4 + "BLOCK " + struct2.BlockName + " " + tf3.X.ToString() + "," + tf3.Y.ToString() + " " + tf5.X.ToString() + "," + tf5.Y.ToString() + " " + tf6.X.ToString() + "," + tf6.Y.ToString() + " \n" + str2;
            for (int i = 0; i < slPoint.Count; i++)
            {
                string[] strArray = ((string)slPoint.GetKey(i)).Split(new char[] { ',' });
                double l = Convert.ToDouble(strArray[0]);
                double t = Convert.ToDouble(strArray[1]);
                str5 = str5 + BlockInsert(strShapeId, l, t, tf4.X, tf4.Y, (string)slPoint.GetByIndex(i));
            }
            return (str5 + "ZOOM E\nREGEN\nOSNAPCOORD 2\n");
        }

        /// <summary>
        /// Handles "acdbcircle:cx,cy,r,start,end" with angles in degrees. It returns an empty
        /// string for another prefix, a field count other than five, a radius of at most E, or
        /// equal start and end angles. Exactly 0 to 360 writes a CIRCLE; any other range writes ARC
        /// C with the centre, start point and end point.
        /// </summary>
        public string OutputCircle(string strExp)
        {
            string str = "";
            if (!strExp.ToLower().StartsWith("acdbcircle:"))
            {
                return str;
            }
            // 11 is the length of "acdbcircle:"; stray ';' characters are dropped before
            // splitting.
            string[] strArray = strExp.Remove(0, 11).Replace(";", "").Split(new char[] { ',' });
            if (strArray.Length != 5)
            {
                return str;
            }
            // The centre's y is negated to flip the input's y axis, and later offsets keep the
            // same flip.
            PointF tf = new PointF(Convert.ToSingle(strArray[0]), -Convert.ToSingle(strArray[1]));
            float num = Convert.ToSingle(strArray[2]);
            if (num <= E)
            {
                return "";
            }
            float num2 = Convert.ToSingle(strArray[3]);
            float num3 = Convert.ToSingle(strArray[4]);
            if (Math.Abs((float)(num2 - num3)) <= E)
            {
                return "";
            }
            if ((num2 == 0f) && (num3 == 360f))
            {
                // The radius is written from the original text rather than from the parsed float.
                return ("CIRCLE " + (tf.X + pointMove.X).ToString() + "," + (tf.Y - pointMove.Y).ToString() + " " + strArray[2] + "\n");
            }
            PointF tf2 = new PointF();
            PointF tf3 = new PointF();
            // End points are computed around the flipped centre before the offset is applied. For
            // centre (10,20), radius 5 and angles 0 to 90, they are (15,-20) and (10,-15).
            tf2.X = (num * Convert.ToSingle(Math.Cos((3.1415926535897931 * num2) / 180.0))) + tf.X;
            tf2.Y = (num * Convert.ToSingle(Math.Sin((3.1415926535897931 * num2) / 180.0))) + tf.Y;
            tf3.X = (num * Convert.ToSingle(Math.Cos((3.1415926535897931 * num3) / 180.0))) + tf.X;
            tf3.Y = (num * Convert.ToSingle(Math.Sin((3.1415926535897931 * num3) / 180.0))) + tf.Y;
            tf.X += pointMove.X;
            tf.Y -= pointMove.Y;
            tf2.X += pointMove.X;
            tf2.Y -= pointMove.Y;
            tf3.X += pointMove.X;
            tf3.Y -= pointMove.Y;
            return ("ARC C " + tf.X.ToString() + "," + tf.Y.ToString() + " " + tf2.X.ToString() + "," + tf2.Y.ToString() + " " + tf3.X.ToString() + "," + tf3.Y.ToString() + "\n");
        }

        /// <summary>
        /// Handles "acdbellipse:" with eight fields: the centre, an offset from the centre that
        /// becomes the second point, a ratio, start and end angles in radians, and a sign where a
        /// negative value reverses the sweep. A wrong prefix, a field count other than eight, or
        /// equal angles give an empty string.
        /// </summary>
        public string OutputEllipse(string strExp)
        {
            float num;
            string str = "";
            if (!strExp.ToLower().StartsWith("acdbellipse:"))
            {
                return str;
            }
            string[] strArray = strExp.Remove(0, 12).Replace(";", "").Split(new char[] { ',' });
            if (strArray.Length != 8)
            {
                return str;
            }
            PointF tf = new PointF(Convert.ToSingle(strArray[0]), -Convert.ToSingle(strArray[1]));
            PointF tf2 = new PointF(Convert.ToSingle(strArray[2]), Convert.ToSingle(strArray[3]));
            float num2 = Convert.ToSingle(strArray[4]);
            // Converts radians to degrees, so 3.14159 becomes about 180.
            float num3 = (Convert.ToSingle(strArray[5]) / Convert.ToSingle(Math.PI)) * 180f;
            float num4 = (Convert.ToSingle(strArray[6]) / Convert.ToSingle(Math.PI)) * 180f;
            float num5 = Convert.ToSingle(strArray[7]);
            if (Math.Abs((float)(num3 - num4)) <= E)
            {
                return "";
            }
            if (num5 < 0f)
            {
                // These three lines swap start and end without a temporary, and then both become
                // 360 minus themselves. Start 30 and end 90 become 270 and 330, while 0 to 360
                // comes back as 0 to 360 and stays a full ellipse.
                num3 += num4;
                num4 = num3 - num4;
                num3 -= num4;
                num3 = 360f - num3;
                num4 = 360f - num4;
            }
            // The value from GetRotationAngle, taken from the unshifted offset, is scaled by the
            // absolute ratio and written as the ellipse's third distance.
            new DrawGraph().GetRotationAngle(tf2.X, tf2.Y, out num);
            float num6 = num * Math.Abs(num2);
            tf.X += pointMove.X;
            tf.Y -= pointMove.Y;
            // The offset becomes an absolute point only after the centre has been shifted, so both
            // points move together.
            tf2.X += tf.X;
            tf2.Y += tf.Y;
            if ((num3 == 0f) && (num4 == 360f))
            {
                return ("ELLIPSE C " + tf.X.ToString() + "," + tf.Y.ToString() + " " + tf2.X.ToString() + "," + tf2.Y.ToString() + " " + num6.ToString() + "\n");
            }
            return ("ELLIPSE A C " + tf.X.ToString() + "," + tf.Y.ToString() + " " + tf2.X.ToString() + "," + tf2.Y.ToString() + " " + num6.ToString() + " <" + num3.ToString() + " <" + num4.ToString() + "\n");
        }

        /// <summary>
        /// Handles "line:x1,y1,x2,y2"; another prefix, or a field count other than four, returns an
        /// empty string.
        /// </summary>
        public string OutputLine(string strExp)
        {
            string str = "";
            if (!strExp.ToLower().StartsWith("line:"))
            {
                return str;
            }
            string[] strArray = strExp.Remove(0, 5).Replace(";", "").Split(new char[] { ',' });
            if (strArray.Length != 4)
            {
                return str;
            }
            PointF tf = new PointF(Convert.ToSingle(strArray[0]), Convert.ToSingle(strArray[1]));
            PointF tf2 = new PointF(Convert.ToSingle(strArray[2]), Convert.ToSingle(strArray[3]));
            // pointMove is added before y is negated, so the written y is -(y + pointMove.Y), the
            // same flipped offset the circle and ellipse code produce. Each point also gets z = 0.
            tf.X += pointMove.X;
            tf.Y += pointMove.Y;
            tf2.X += pointMove.X;
            tf2.Y += pointMove.Y;
            string[] strArray2 = new string[] { "LINE ", tf.X.ToString(), ",", (-tf.Y).ToString(), ",0 ", tf2.X.ToString(), ",", (-tf2.Y).ToString(), ",0\n" };
            return string.Concat(strArray2);
        }

        /// <summary>
        /// Handles "polyline:x1,y1,x2,y2,..." and writes each pair as "x,-y " after "PLINE ", so
        /// "polyline:1,2,3,4" gives "PLINE 1,-2 3,-4 ". An odd field count returns an empty string,
        /// including an empty list, which splits into one empty field. The command is left open for
        /// the caller's newline.
        /// </summary>
        public string OutputPolyLine(string strExp)
        {
            string str = "";
            if (!strExp.ToLower().StartsWith("polyline:"))
            {
                return str;
            }
            string[] strArray = strExp.Remove(0, 9).Replace(";", "").Split(new char[] { ',' });
            if ((strArray.Length % 2) != 0)
            {
                return "";
            }
            str = "PLINE ";
            for (int i = 0; i < (strArray.Length / 2); i++)
            {
                PointF tf = new PointF(Convert.ToSingle(strArray[2 * i]), Convert.ToSingle(strArray[(2 * i) + 1]));
                tf.X += pointMove.X;
                tf.Y += pointMove.Y;
                string temp = str;
                str = temp + tf.X.ToString() + "," + (-tf.Y).ToString() + " ";
            }
            return str;
        }

        /// <summary>
        /// Builds a block placement. The transforms are uppercased, so "x" and "y" also match, and
        /// they are applied left to right, so order matters: from rotation r, "X,90" gives 90 - r
        /// while "90,X" gives -(r + 90). X and Y are the position minus the block's MinX and MinY,
        /// with t negated like every other y here.
        /// </summary>
        public void SetAcDbBlockStruct(double l, double t, double w, double h, string strExpress, out AcDbBlockStruct block)
        {
            block = new AcDbBlockStruct();
            string[] strArray = strExpress.ToUpper().Split(new char[] { ',' });
            foreach (string str in strArray)
            {
                BlockTransfer(ref block, str);
            }
            block.W = w;
            block.H = h;
            block.X = l - block.MinX;
            block.Y = -t - block.MinY;
        }

        /// <summary>
        /// The Name of this colour, uppercased, is written as the dash layer's COLOR value.
        /// </summary>
        public Color DashColor
        {
            get
            {
                return _dashColor;
            }
            set
            {
                _dashColor = value;
            }
        }

        /// <summary>
        /// Read by CreateLayer and GetObjectScript each time they run, so a change applies to the
        /// next script.
        /// </summary>
        public string DashLayerName
        {
            get
            {
                return _dashLayerName;
            }
            set
            {
                _dashLayerName = value;
            }
        }

        /// <summary>
        /// Defaults to true in both constructors.
        /// </summary>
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
        /// Written as the solid layer's COLOR value in the same way as DashColor.
        /// </summary>
        public Color SolidColor
        {
            get
            {
                return _solidColor;
            }
            set
            {
                _solidColor = value;
            }
        }

        /// <summary>
        /// Read on every script build, like DashLayerName.
        /// </summary>
        public string SolidLayerName
        {
            get
            {
                return _solidLayerName;
            }
            set
            {
                _solidLayerName = value;
            }
        }

        /// <summary>
        /// Defaults to 1; the float constructor assigns its argument through this setter.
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
    }
}
