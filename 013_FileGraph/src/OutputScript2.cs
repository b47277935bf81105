/*
 * Builds AutoCAD script text from a graph description: ';'-separated tagged expressions (line,
 * polyline, arc, acdbcircle, acdbellipse), optionally followed by '|' and run/dash flags matched
 * to them by index. GetScript either draws the whole string directly or, when it finds <Shape>
 * elements, lays the shapes out left to right, defines each as a block through GetBlockScript, and
 * then writes an Insert line for each <Insert> element. GetObjectScript sorts every expression
 * into a solid or dash layer section through the Output* methods. Those methods shift points by
 * the shared pointMove offset and negate input Y. BlockInsert, SetAcDbBlockStruct and
 * BlockTransfer turn a position and a comma-separated mirror/rotation expression into an Insert
 * command.
 */
using System.Collections;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using Belvotra.PackMage.Resolution;

namespace FileGraph
{
    /// <summary>
    /// OutputScript2 生成CAD脚本
    /// </summary>
    public class OutputScript2
    {
        /// <summary>
        /// 脚本文件说明
        /// </summary>
        const string strAnnounce = ";---------------------------ANNOUNCEMENT-------------------------\r\n" +
            ";Script made by sample author.\r\n" +
            ";CopyRight to Sample Works Inc.\r\n" +
            ";----------------------------------------------------------------";

        /// <summary>
        /// Conver类
        /// </summary>
        private ConvertCenter cc = new ConvertCenter();

        /// <summary>
        /// 是否保持精度
        /// </summary>
        public bool KeepPrecision
        {
            get { return _keepPrecision; }
            set { _keepPrecision = value; }
        }
        private bool _keepPrecision= true;

        /// <summary>
        /// Only GetAreaInfo is used from it. Its two corners give an expression's extent: width is
        /// max minus min, and the centre is their midpoint.
        /// </summary>
        private DrawGraph dg = new DrawGraph();
        /// <summary>
        /// 原点平移量
        /// </summary>
        private PointF pointMove = new PointF();

        /// <summary>
        /// 实线层颜色
        /// </summary>
        public Color SolidColor
        {
            get { return _solidColor; }
            set { _solidColor = value; }
        }
        /// <summary>
        /// Goes into every COLOR option as Color.Name upper-cased, so the default yields BLUE. A
        /// colour with no known name gives its hex ARGB text instead.
        /// </summary>
        private Color _solidColor = System.Drawing.Color.Blue;

        /// <summary>
        /// 虚线层颜色
        /// </summary>
        public Color DashColor
        {
            get { return _dashColor; }
            set { _dashColor = value; }
        }
        private Color _dashColor = System.Drawing.Color.Red;

        /// <summary>
        /// 实线层名
        /// </summary>
        public string SolidLayerName
        {
            get { return _solidLayerName; }
            set { _solidLayerName = value; }
        }
        /// <summary>
        /// Written unquoted into the LAYER commands, so a name holding a space would split into
        /// separate script inputs.
        /// </summary>
        private string _solidLayerName = "SolidLayer";

        /// <summary>
        /// 虚线层名
        /// </summary>
        public string DashLayerName
        {
            get { return _dashLayerName; }
            set { _dashLayerName = value; }
        }
        private string _dashLayerName = "DashLayer";

        /// <summary>
        /// 缩放比例 1 表示与CAD同比例（正常显示）
        /// </summary>
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }
        private float _zoom = 1;

        /// <summary>
        /// 精度常数
        /// </summary>
        private const float E = 0.0001f;

        public OutputScript2()
        {
        }
        public OutputScript2(float zoom)
        {
            this.Zoom = zoom;
        }

        /// <summary>
        /// 转换为内带脚本命名的块语句
        /// </summary>
        /// <param name="strExpArray"></param>
        /// <returns></returns>
        public string GetScript(string strExpArray)
        {
            ///识别转换成的块
            string regBlock = "<shape[^<]*</Shape>";
            // Each match runs case-insensitively from <shape to the next </Shape>, with no '<' in
            // between, so shape bodies cannot hold nested tags. With no match, the whole input is
            // drawn as one plain expression list.
            MatchCollection mBlocks = Regex.Matches(strExpArray, regBlock, RegexOptions.IgnoreCase);
            if (mBlocks.Count == 0)
            {
                string strLayer = CreateLayer();
                string strObj = GetObjectScript(strExpArray);
                // OSNAPCOORD 1 lets typed coordinates override running object snaps while the
                // script draws, and the footer sets it back to 2. ZOOM E fits the drawing's
                // extents into view and REGEN regenerates it.
                return strAnnounce + "\nOSNAPCOORD 1\n" + strLayer + strObj + "ZOOM E\nREGEN\nOSNAPCOORD 2\n";
            }

            string strBlock = CreateLayer();
            string strBlocks = strAnnounce + "\nOSNAPCOORD 1\n" + strBlock;
            // pointMove is shared with every Output* method and with GetBlockScript, so it is
            // cleared before the shapes are laid out. The plain path above does not clear it, and
            // the field persists between calls on one instance.
            pointMove = new PointF();
            for (int i = 0; i < mBlocks.Count; i++)
            {
                string strSolidBlock = mBlocks[i].Value;

                //取参数
                string strShapeId = "";
                string strBasePoint = "";
                string strSize = "";

                AcDbBlockStruct blockPre = new AcDbBlockStruct();
                // Takes the text after Id= plus the block prefix, up to whitespace, '^' or '>'.
                // With a prefix P, Id=Pwheel gives wheel, and a shape without such an attribute
                // keeps an empty id.
                string strId_reg = @"(?<=Id=" + blockPre.BlockPreName + @")[^\s^>]*";
                MatchCollection mIds = Regex.Matches(strSolidBlock, strId_reg, RegexOptions.IgnoreCase);
                if (mIds.Count >= 1)
                    strShapeId = mIds[0].Value;

                string strPoint_reg = @"(?<=BasePoint=)[^\s^>]*";
                MatchCollection mPoints = Regex.Matches(strSolidBlock, strPoint_reg, RegexOptions.IgnoreCase);
                if (mPoints.Count >= 1)
                    strBasePoint = mPoints[0].Value;

                string strSize_reg = @"(?<=Size=)[^\s^>]*";
                MatchCollection mSizes = Regex.Matches(strSolidBlock, strSize_reg, RegexOptions.IgnoreCase);
                if (mSizes.Count >= 1)
                    strSize = mSizes[0].Value;

                // Narrows the match to the text between the first <Shape ...> tag and the next
                // '<', so <Shape Id=x>line:0,0,1,1</Shape> gives line:0,0,1,1.
                string strShape_reg = @"(?<=(<Shape[^>]*>))[^<]*";
                MatchCollection mShapes = Regex.Matches(strSolidBlock, strShape_reg, RegexOptions.IgnoreCase);
                if (mShapes.Count >= 1)
                    strSolidBlock = mShapes[0].Value;

                //平移处理
                PointF minPt, maxPt;
                // Extent of the shape body alone, before any offset. It is used both to place the
                // shape and to advance the offset for the next one.
                dg.GetAreaInfo(strSolidBlock, out minPt, out maxPt);
                // Shift this shape so its left edge lands on the running X offset. pointMove
                // is reset at the start of each call, and every later shape in the call inherits
                // the accumulated offset.
                pointMove.X -= minPt.X;

                //切片输出
                string strBlockTemp = GetBlockScript(strSolidBlock, strShapeId);
                // Undoing the temporary shift and then adding width plus a 10-unit gap lays the
                // shapes out in a row. A first shape spanning X 5 to 25 is drawn with offset -5,
                // so it starts at 0, and the offset is left at 30. A second shape spanning X 3 to
                // 13 is then drawn with offset 27, so it also starts at 30.
                pointMove.X += minPt.X;
                //平移后切片
                pointMove.X += maxPt.X - minPt.X + 10;

                strBlocks += strBlockTemp;
            }

            //取参数
            string strInsertBlock_reg = @"<Insert[^<]*>";
            // Insert tags are found anywhere in the input, inside or outside shapes, as one tag
            // with no '<' before its '>'. Each one yields a single Insert line after all the block
            // definitions.
            mBlocks = Regex.Matches(strExpArray, strInsertBlock_reg, RegexOptions.IgnoreCase);

            for (int i = 0; i < mBlocks.Count; i++)
            {
                string strInsertBlock = mBlocks[i].Value;

                //取参数
                string strShapeId = "";
                string strInsertPint = "";
                string strScale = "";
                string strRotation = "";

                string strShapeId_reg = @"(?<=ShapeId=)[^\s^>]*";
                MatchCollection mShapes = Regex.Matches(strInsertBlock, strShapeId_reg, RegexOptions.IgnoreCase);
                if (mShapes.Count >= 1)
                    strShapeId = mShapes[0].Value;

                string strInsertPoint_reg = @"(?<=InsertPoint=)[^\s^>]*";
                MatchCollection mInsertPoints = Regex.Matches(strInsertBlock, strInsertPoint_reg, RegexOptions.IgnoreCase);
                if (mInsertPoints.Count >= 1)
                    strInsertPint = mInsertPoints[0].Value;
                // Flips the sign of every value after a comma, matching the Y negation used
                // elsewhere. 10,20 becomes 10,-20, while 10,-20 passes through 10,--20 to become
                // 10,20.
                strInsertPint = strInsertPint.Replace(",", ",-").Replace("--", "");

                string strScale_reg = @"(?<=Scale=)[^\s^>]*";
                MatchCollection mScales = Regex.Matches(strInsertBlock, strScale_reg, RegexOptions.IgnoreCase);
                if (mScales.Count >= 1)
                    strScale = mScales[0].Value.Replace(",", " ");

                string strRotation_reg = @"(?<=Rotation=)[^\s^>]*";
                MatchCollection mRotations = Regex.Matches(strInsertBlock, strRotation_reg, RegexOptions.IgnoreCase);
                if (mRotations.Count >= 1)
                    strRotation = mRotations[0].Value;


                //输出到字符串
                strBlocks = strBlocks + "Insert " + strShapeId + " " + strInsertPint + " " + strScale + " " + strRotation + "\n";
            }

            strBlocks += "ZOOM E\nREGEN\nOSNAPCOORD 2\n";
            return strBlocks;
        }
        /// <summary>
        /// Draws one expression list in full and defines it as a block. The output is the header
        /// and layers, the objects, a BLOCK command at the shifted extent centre, one Insert at 0,0
        /// with no extra rotation, a size comment, and the footer.
        /// </summary>
        private string GetScript(string strExpArray, string strShapeId)
        {
            ///坐标转换
            PointF minPt, maxPt;
            dg.GetAreaInfo(strExpArray, out minPt, out maxPt);
            PointF centerPt = new PointF((minPt.X + maxPt.X) / 2, (minPt.Y + maxPt.Y) / 2);
            centerPt.X += pointMove.X;
            // Negating and then subtracting pointMove.Y puts the centre at -(y + offset), the same
            // place where OutputLine puts its points.
            centerPt.Y *= -1;
            centerPt.Y -= pointMove.Y;
            PointF pointWidth = new PointF(maxPt.X - minPt.X, maxPt.Y - minPt.Y);

            ///输出信息
            string strInfo = ";--------- Graph Info -----------\n" + ";Wide=" + pointWidth.X + "  Height=" + pointWidth.Y + "\n;--------------------------------\n";

            string strLayer = CreateLayer();
            string strObj = GetObjectScript(strExpArray);

            AcDbBlockStruct block = new AcDbBlockStruct();
            block.ShapeId = strShapeId;

            // Block corners pad the extent by 10 on every side. A width of 20 and height of 10
            // with centre 30,-5 give corners 10,-20 and 50,10.
            PointF minPoint = new PointF(centerPt.X - pointWidth.X / 2 - 10, centerPt.Y - pointWidth.Y / 2 - 10);
            PointF maxPoint = new PointF(centerPt.X + pointWidth.X / 2 + 10, centerPt.Y + pointWidth.Y / 2 + 10);
            string strBlock = strAnnounce + "\nOSNAPCOORD 1\n" + strLayer + strObj;
            strBlock += "ZOOM E\n";
            strBlock += "BLOCK " + block.BlockName + " " + centerPt.X + "," + centerPt.Y + " " + minPoint.X + "," + minPoint.Y + " " + maxPoint.X + "," + maxPoint.Y + " \n";
            // The expression 0 adds nothing in BlockTransfer, so this single copy goes to 0 -
            // MinX, 0 - MinY with the block's stored mirror and rotation values.
            strBlock += BlockInsert(strShapeId, 0, 0, pointWidth.X, pointWidth.Y, "0");
            strBlock += strInfo;
            strBlock += "ZOOM E\nREGEN\nOSNAPCOORD 2\n";

            return strBlock;
        }
        public string GetBlockScript(string strExpArray, string strShapeId)
        {
            ///坐标转换
            PointF minPt, maxPt;
            // This is the per-shape step of GetScript's layout. It emits the objects, ZOOM E, the
            // BLOCK command with its padded corners, and a size comment. It writes no header,
            // layers, Insert or footer, since the caller writes those once. The caller sets
            // pointMove first, so the objects and the block centre land at the shape's laid-out
            // position.
            dg.GetAreaInfo(strExpArray, out minPt, out maxPt);
            PointF centerPt = new PointF((minPt.X + maxPt.X) / 2, (minPt.Y + maxPt.Y) / 2);
            centerPt.X += pointMove.X;
            // The centre Y ends up as the negated centreY minus pointMove.Y, which matches the other
            // overloads but reaches it in a different order.
            centerPt.Y = pointMove.Y + centerPt.Y;
            centerPt.Y *= -1;
            PointF pointWidth = new PointF(maxPt.X - minPt.X, maxPt.Y - minPt.Y);

            ///输出信息
            string strInfo = ";--------- Graph Info -----------\n" + ";Wide=" + pointWidth.X + "  Height=" + pointWidth.Y + "\n;--------------------------------\n";

            string strObj = GetObjectScript(strExpArray);

            AcDbBlockStruct block = new AcDbBlockStruct();
            block.ShapeId = strShapeId;

            PointF minPoint = new PointF(centerPt.X - pointWidth.X / 2 - 10, centerPt.Y - pointWidth.Y / 2 - 10);
            PointF maxPoint = new PointF(centerPt.X + pointWidth.X / 2 + 10, centerPt.Y + pointWidth.Y / 2 + 10);
            string strBlock = strObj;
            strBlock += "ZOOM E\n";
            strBlock += "BLOCK " + block.BlockName + " " + centerPt.X + "," + centerPt.Y + " " + minPoint.X + "," + minPoint.Y + " " + maxPoint.X + "," + maxPoint.Y + " \n";
            strBlock += strInfo;

            return strBlock;
        }

        public string GetScript(string strExpArray, string strShapeId, SortedList slPoint)
        {
            ///坐标转换
            PointF minPt, maxPt;
            // Works like the single-insert overload, but its size comment also lists the raw
            // corners. After the block definition it writes one Insert per slPoint entry: the key
            // is an x,y position string and the value is that copy's mirror/rotation expression.
            // Entries are emitted in the list's sorted key order.
            dg.GetAreaInfo(strExpArray, out minPt, out maxPt);
            PointF centerPt = new PointF((minPt.X + maxPt.X) / 2, (minPt.Y + maxPt.Y) / 2);
            centerPt.X += pointMove.X;
            centerPt.Y *= -1;
            centerPt.Y -= pointMove.Y;
            string strLayer = CreateLayer();
            PointF pointWidth = new PointF(maxPt.X - minPt.X, maxPt.Y - minPt.Y);

            ///输出信息
            string strInfo = ";--------- Graph Info -----------\n" + ";Wide=" + pointWidth.X + "  Height=" + pointWidth.Y + "\n;--------------------------------\n; minPoint=" + minPt.X + "," + minPt.Y + "  maxPoint=" + maxPt.X + "," + maxPt.Y + "\n;--------------------------------\n";

            string strObj = GetObjectScript(strExpArray);

            AcDbBlockStruct block = new AcDbBlockStruct();
            block.ShapeId = strShapeId;

            PointF minPoint = new PointF(centerPt.X - pointWidth.X / 2 - 10, centerPt.Y - pointWidth.Y / 2 - 10);
            PointF maxPoint = new PointF(centerPt.X + pointWidth.X / 2 + 10, centerPt.Y + pointWidth.Y / 2 + 10);
            string strBlock = strAnnounce + "\nOSNAPCOORD 1\n" + strLayer + strObj + "ZOOM E\n";
            strBlock += "BLOCK " + block.BlockName + " " + centerPt.X + "," + centerPt.Y + " " + minPoint.X + "," + minPoint.Y + " " + maxPoint.X + "," + maxPoint.Y + " \n";
            strBlock += strInfo;
            //块插入
            for (int i = 0; i < slPoint.Count; i++)
            {
                // A key without a comma throws IndexOutOfRangeException. Both numbers are parsed
                // with the current culture's number format.
                string strPos = (string)slPoint.GetKey(i);
                string[] strPosArray = strPos.Split(',');
                double x = Convert.ToDouble(strPosArray[0]);
                double y = Convert.ToDouble(strPosArray[1]);
                // Key 5,8 becomes insert point 5 - MinX, -8 - MinY in SetAcDbBlockStruct, since Y
                // is negated like every other input Y.
                strBlock += BlockInsert(strShapeId, x, y, pointWidth.X, pointWidth.Y, (string)slPoint.GetByIndex(i));
            }
            strBlock += "ZOOM E\nREGEN\nOSNAPCOORD 2\n";

            return strBlock;
        }

        /// <summary>
        /// 块插入
        /// </summary>
        /// <param name="strShapeId"></param>
        /// <param name="l"></param>
        /// <param name="t"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="strExp"></param>
        /// <returns></returns>
        private string BlockInsert(string strShapeId, double l, double t, double w, double h, string strExp)
        {
            // Builds one Insert line. The block name and insertion point come from
            // SetAcDbBlockStruct, followed by MirrorX, MirrorY and Rotation as the remaining
            // inputs.
            string strInsert = "";

            //块名、变换矩阵等信息
            AcDbBlockStruct block;
            SetAcDbBlockStruct(l, t, w, h, strExp, out block);
            block.ShapeId = strShapeId;

            strInsert = "Insert " + block.BlockName + " " + block.X + "," + block.Y + " " + block.MirrorX + " " + block.MirrorY + " " + block.Rotation + "\n";

            return strInsert;
        }
        /// <summary>
        /// 生成层
        /// </summary>
        /// <returns></returns>
        public string CreateLayer()
        {
            // LAYER N creates the layer, ON turns it on, SET makes it current and COLOR sets its
            // colour. The solid layer is written first, so the dash layer is current once both
            // have run.
            string layerSolid = "LAYER N " + SolidLayerName + " ON " + SolidLayerName + " SET " + SolidLayerName + " COLOR " + SolidColor.Name.ToUpper() + " \n\n";
            // The dash layer also gets the ACAD_ISO02W100 linetype, which is what makes objects
            // drawn on it appear dashed.
            string layerDash = "LAYER N " + DashLayerName + " ON " + DashLayerName + " SET " + DashLayerName + " Ltype ACAD_ISO02W100 " + DashLayerName + " COLOR " + DashColor.Name.ToUpper() + " \n\n";

            return layerSolid + layerDash;
        }

        /// <summary>
        /// 生成对象脚本，支持线、圆、和圆弧
        /// </summary>
        /// <param name="strExpArray"></param>
        /// <returns></returns>
        public string GetObjectScript(string strExpArray)
        {
            // Lower-casing the whole input makes both tags and flags case-insensitive, so Line:
            // and DASH match too.
            strExpArray = strExpArray.ToLower();
            // Each section starts by re-selecting its own layer, so whatever is appended to it is
            // drawn there, whichever layer was current before.
            string strLayer = ";------ Solid Object --------\n" + "LAYER ON " + SolidLayerName + " SET " + SolidLayerName + " COLOR " + SolidColor.Name.ToUpper() + " \n\n";
            string strDashLayer = ";------ Dash Object --------\n" + "LAYER ON " + DashLayerName + " SET " + DashLayerName + " Ltype ACAD_ISO02W100 " + DashLayerName + " COLOR " + DashColor.Name.ToUpper() + " \n\n";
            ArrayList alSolid = new ArrayList();
            ArrayList alDash = new ArrayList();

            // Line breaks are dropped so expressions may be wrapped. Then '|' separates the
            // expression list from the flag list, and each list is split on ';'.
            strExpArray = strExpArray.Replace("\n", "").Replace("\r", "");
            string[] myArray = strExpArray.Split('|');
            string[] exp = new string[0];
            if (myArray.Length >= 1)
                exp = myArray[0].Split(';');

            string[] runOrDash = new string[0];
            // With no '|' the flag list stays empty and every object goes to the solid section.
            // Flags pair with expressions by index: line:...;acdbcircle:...|run;dash puts the line
            // on the solid layer and the circle on the dash layer.
            if (myArray.Length >= 2)
                runOrDash = myArray[1].Split(';');

            for (int i = 0; i < exp.Length; i++)
            {
                // Arcs are first rewritten by ConvertCenter, and the result is handled by
                // whichever tag branch it starts with. Empty entries, such as after a trailing
                // ';', and unknown tags add nothing.
                string strSingleExp = exp[i].ToLower();

                //圆弧
                if (strSingleExp.StartsWith("arc:"))
                    strSingleExp = cc.Arc2AcdbEllipse(strSingleExp).ToLower();

                //线
                if (strSingleExp.StartsWith("line:"))
                    if ((runOrDash.Length > i) && (runOrDash[i] == "dash"))
                        strDashLayer += OutputLine(strSingleExp) + "\n";
                    else
                        strLayer += OutputLine(strSingleExp) + "\n";
                //多线
                else if (strSingleExp.StartsWith("polyline:"))
                    if ((runOrDash.Length > i) && (runOrDash[i] == "dash"))
                        strDashLayer += OutputPolyLine(strSingleExp) + "\n";
                    else
                        strLayer += OutputPolyLine(strSingleExp) + "\n";

                ///圆-------------------
                //说明：圆标签 p0x,p0y,r,start angle,end angle
                else if (strSingleExp.StartsWith("acdbcircle:"))
                    if ((runOrDash.Length > i) && (runOrDash[i] == "dash"))
                        strDashLayer += OutputCircle(strSingleExp);
                    else
                        strLayer += OutputCircle(strSingleExp);

                ///椭圆----------------------
                //说明：椭圆标签 p0x,p0y,x0,y0,radio,start angle,end angle
                else if (strSingleExp.StartsWith("acdbellipse:"))
                    if ((runOrDash.Length > i) && (runOrDash[i] == "dash"))
                        strDashLayer += OutputEllipse(strSingleExp);
                    else
                        strLayer += OutputEllipse(strSingleExp);
            }

            // Both section headers are always returned, even when a section has no objects, and
            // the dash section comes first.
            return strDashLayer + strLayer;
        }
        /// <summary>
        /// 线转换
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public string OutputLine(string strExp)
        {
            // Emits one LINE with two 3D points from line:x1,y1,x2,y2. Any other tag or field
            // count gives an empty string, and a non-numeric field throws from Convert.ToSingle.
            string strLine = "";
            string[] strLineArray;
            PointF pt01, pt02;
            if (strExp.ToLower().StartsWith("line:"))
            {
                // Remove(0, 5) drops the line: prefix, and stripping ';' tolerates a trailing
                // separator.
                strLineArray = strExp.Remove(0, 5).Replace(";", "").Split(',');
                if (strLineArray.Length == 4)
                {
                    pt01 = new PointF(Convert.ToSingle(strLineArray[0]), Convert.ToSingle(strLineArray[1]));
                    pt02 = new PointF(Convert.ToSingle(strLineArray[2]), Convert.ToSingle(strLineArray[3]));

                    pt01.X += pointMove.X;
                    pt01.Y += pointMove.Y;
                    pt02.X += pointMove.X;
                    pt02.Y += pointMove.Y;

                    strLine = "LINE " + pt01.X + "," + (-pt01.Y).ToString() + ",0 " + pt02.X + "," + (-pt02.Y).ToString() + ",0\n";
                }
            }
            return strLine;
        }
        /// <summary>
        /// 多线段转换
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public string OutputPolyLine(string strExp)
        {
            // Emits PLINE followed by each x,-y vertex and a space, with no line end of its own;
            // GetObjectScript appends the newline after it.
            string strPoly = "";
            string[] strLineArray;
            int i;
            PointF pt01;
            if (strExp.ToLower().StartsWith("polyline:"))
            {
                strLineArray = strExp.Remove(0, 9).Replace(";", "").Split(',');
                // An empty list also ends here, because polyline: alone splits into one empty
                // field, an odd count.
                if (strLineArray.Length % 2 != 0) //不能被2整除说明不是成对的点
                    return "";
                strPoly = "PLINE ";
                for (i = 0; i < strLineArray.Length / 2; i++)
                {
                    pt01 = new PointF(Convert.ToSingle(strLineArray[2 * i]), Convert.ToSingle(strLineArray[2 * i + 1]));

                    pt01.X += pointMove.X;
                    pt01.Y += pointMove.Y;

                    // Vertices shift and flip like line ends, so vertex 3,4 with offset 10,2 is
                    // written as 13,-6.
                    strPoly += pt01.X + "," + (-pt01.Y).ToString() + " ";
                }
            }
            return strPoly;
        }
        /// <summary>
        /// 转成CAD脚本
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public string OutputCircle(string strExp)
        {
            // Reads acdbcircle:cx,cy,r,start,end with angles in degrees. It emits CIRCLE for the
            // exact pair 0 and 360, otherwise ARC C with the centre, start point and end point. A
            // wrong field count gives an empty string.
            string strCircle = "";
            string[] strCircleArray;
            PointF ptCircle;
            float fRadio;
            float startAngle, endAngle;
            PointF ptStart, ptEnd;
            if (strExp.ToLower().StartsWith("acdbcircle:"))
            {
                strCircleArray = strExp.Remove(0, 11).Replace(";", "").Split(',');
                if (strCircleArray.Length == 5)
                {
                    // Centre Y is negated here, so the start and end points below are computed
                    // around the flipped centre, and only the offset is left to apply.
                    ptCircle = new PointF(Convert.ToSingle(strCircleArray[0]), -Convert.ToSingle(strCircleArray[1]));
                    fRadio = Convert.ToSingle(strCircleArray[2]);
                    // A radius up to E, or start and end angles within E of each other, returns an
                    // empty string instead of a shape.
                    if (fRadio <= E)
                        return "";
                    startAngle = Convert.ToSingle(strCircleArray[3]);
                    endAngle = Convert.ToSingle(strCircleArray[4]);
                    if (Math.Abs(startAngle - endAngle) <= E)
                        return "";

                    // Only exactly 0 and 360 draw a full circle. Its radius is written as the
                    // original field text rather than the parsed value.
                    if ((startAngle == 0) && (endAngle == 360))
                        return "CIRCLE " + (ptCircle.X + pointMove.X) + "," + (ptCircle.Y - pointMove.Y) + " " + strCircleArray[2] + "\n";

                    ptStart = new PointF();
                    ptEnd = new PointF();

                    // For centre 0,5 (held as 0,-5), radius 2 and angles 0 to 90, the start is
                    // 2,-5 and the end is near 0,-3 before the offset.
                    ptStart.X = (float)fRadio * Convert.ToSingle((Math.Cos(Math.PI * startAngle / 180))) + ptCircle.X;
                    ptStart.Y = (float)fRadio * Convert.ToSingle((Math.Sin(Math.PI * startAngle / 180))) + ptCircle.Y;
                    ptEnd.X = (float)fRadio * Convert.ToSingle((Math.Cos(Math.PI * endAngle / 180))) + ptCircle.X;
                    ptEnd.Y = (float)fRadio * Convert.ToSingle((Math.Sin(Math.PI * endAngle / 180))) + ptCircle.Y;

                    ptCircle.X += pointMove.X;
                    // Subtracting pointMove.Y from the already-negated Y gives -(y + offset), the
                    // same place OutputLine reaches by adding before negating.
                    ptCircle.Y -= pointMove.Y;
                    ptStart.X += pointMove.X;
                    ptStart.Y -= pointMove.Y;
                    ptEnd.X += pointMove.X;
                    ptEnd.Y -= pointMove.Y;

                    strCircle = "ARC C " + ptCircle.X + "," + ptCircle.Y + " " + ptStart.X + "," + ptStart.Y + " " + ptEnd.X + "," + ptEnd.Y + "\n";
                }
            }
            return strCircle;
        }
        /// <summary>
        /// 转换椭圆，AcDbEllipse
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public string OutputEllipse(string strExp)
        {
            // Reads eight fields: the tag's listed values plus a direction sign. It emits ELLIPSE
            // C for a full ellipse, or ELLIPSE A C with both angles prefixed by '<' for a partial
            // one. A wrong field count returns an empty string.
            string strCircle = "";
            string[] strCircleArray;
            PointF ptStart, ptEnd;
            float fRadio;
            float startAngle, endAngle, rotateDir;
            float angle, raian;


            if (strExp.ToLower().StartsWith("acdbellipse:"))
            {
                strCircleArray = strExp.Remove(0, 12).Replace(";", "").Split(',');
                if (strCircleArray.Length == 8)
                {
                    ptStart = new PointF(Convert.ToSingle(strCircleArray[0]), -Convert.ToSingle(strCircleArray[1]));
                    // Only the centre's Y is negated. The vector in fields 2 and 3 is used as read
                    // and later made absolute by adding the shifted centre.
                    ptEnd = new PointF(Convert.ToSingle(strCircleArray[2]), Convert.ToSingle(strCircleArray[3]));
                    fRadio = Convert.ToSingle(strCircleArray[4]);
                    // Radians become degrees here (PI gives 180), so the E check and the 0/360
                    // test work in degrees.
                    startAngle = Convert.ToSingle(strCircleArray[5]) / Convert.ToSingle(Math.PI) * 180/*转角度*/;
                    endAngle = Convert.ToSingle(strCircleArray[6]) / Convert.ToSingle(Math.PI) * 180/*转角度*/;
                    rotateDir = Convert.ToSingle(strCircleArray[7]);
                    if (Math.Abs(startAngle - endAngle) <= E)
                        return "";
                    // For a negative direction, the two angles are swapped through sums and
                    // differences, and each is then taken as 360 minus itself. Start 30 and end 90
                    // become start 270 and end 330.
                    if (rotateDir < 0)/* 反转起始角度方向 */
                    {
                        startAngle = startAngle + endAngle;
                        endAngle = (startAngle - endAngle);
                        startAngle = startAngle - endAngle;/*交换*/
                        startAngle = 360f - startAngle;
                        endAngle = 360f - endAngle;
                    }
                    //求起始点角度
                    DrawGraph dg = new DrawGraph();
                    dg.GetRotationAngle(ptEnd.X, ptEnd.Y, out angle);
                    // The third ELLIPSE input is GetRotationAngle of the axis vector, scaled by
                    // the absolute ratio. A local DrawGraph is used here rather than the field.
                    raian = angle * Math.Abs(fRadio);

                    ptStart.X += pointMove.X;
                    ptStart.Y -= pointMove.Y;

                    // The axis end is the shifted centre plus the vector. Input centre 5,5 with
                    // offset 10,0 and vector 4,0 gives centre 15,-5 and axis end 19,-5.
                    ptEnd.X += ptStart.X;
                    ptEnd.Y += ptStart.Y;

                    //标准椭圆
                    if ((startAngle == 0) && (endAngle == 360))
                        return "ELLIPSE C " + ptStart.X + "," + ptStart.Y + " " + ptEnd.X + "," + ptEnd.Y + " " + raian + "\n";

                    //参数椭圆
                    return "ELLIPSE A C " + ptStart.X + "," + ptStart.Y + " " + ptEnd.X + "," + ptEnd.Y + " " + raian + " <" + startAngle + " <" + endAngle + "\n";
                }
            }
            return strCircle;
        }

        /// <summary>
        /// 向量旋转
        /// </summary>
        /// <param name="x0"></param>
        /// <param name="y0"></param>
        /// <param name="angle"></param>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        public void GetRotateVector(double x0, double y0, double angle, out double x1, out double y1)
        {
            // Rotates x0,y0 by angle degrees. It takes the length, adds angle to the direction
            // from GetAngle and rebuilds the vector, so 1,0 rotated by 90 gives about 0,1. A zero
            // vector stays zero.
            double r = Math.Pow(Math.Pow(x0, 2) + Math.Pow(y0, 2), 0.5);
            double a = GetAngle(x0, y0);
            angle = a + angle;
            angle = Math.PI * angle / 180;

            x1 = r * Math.Cos(angle);
            y1 = r * Math.Sin(angle);
        }
        /// <summary>
        /// 求出向量的角度
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public double GetAngle(double x, double y)
        {
            double angle = 0;
            // The zero vector returns 0 before y / r would divide by zero.
            if (x == 0 && y == 0)
            {
                return angle;
            }
            double r = Math.Pow(Math.Pow(x, 2) + Math.Pow(y, 2), 0.5);
            // asin yields only a magnitude from 0 to 90, and the quadrant checks restore the
            // direction, so results run from just above -90 up to 270. For example, -1,1 gives
            // 135, -1,-1 gives 225, 1,-1 gives -45 and 0,-1 gives 270.
            angle = Math.Abs(Math.Asin(y / r) / Math.PI * 180);
            //---------------像限改变角度
            if (x >= 0 && y >= 0)
            {
            }
            else if (x <= 0 && y >= 0)
            {
                angle = 180 - angle;
            }
            else if (x <= 0 && y <= 0)
            {
                angle = 180 + angle;
            }
            else if (x >= 0 && y <= 0)
            {
                angle = -angle;
            }
            return angle;
        }

        /// <summary>
        /// 设置块结构参数
        /// </summary>
        /// <param name="l"></param>
        /// <param name="t"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="strExpress"></param>
        /// <param name="block"></param>
        public void SetAcDbBlockStruct(double l, double t, double w, double h, string strExpress, out AcDbBlockStruct block)
        {
            // Applies each comma-separated token in order through BlockTransfer, then stores the
            // size. MinX and MinY are read only after the transforms and size are in place.
            block = new AcDbBlockStruct();
            // Upper-casing lets lowercase x and y match the mirror tokens.
            string strBlockExpress = strExpress.ToUpper();
            string[] blockBlockTransfer = strBlockExpress.Split(',');
            foreach (string strSingleExp in blockBlockTransfer)
            {
                BlockTransfer(ref block, strSingleExp);
            }
            block.W = w;
            block.H = h;

            block.X = l - block.MinX;
            // t is negated like every other input Y, so l 5 and t 8 give X 5 - MinX and Y -8 -
            // MinY.
            block.Y = -t - block.MinY;
        }
        /// <summary>
        /// 根据摄莹变换而综合的Block变换
        /// </summary>
        /// <param name="block"></param>
        /// <param name="strSingleExp"></param>
        public void BlockTransfer(ref AcDbBlockStruct block, string strSingleExp)
        {
            // Empty tokens, such as from an empty expression or a trailing comma, change nothing.
            if (strSingleExp == "")
                return;

            //处理镜像
            if (strSingleExp == "X")
            {
                // X flips MirrorX and negates the rotation, so 30 becomes -30. Token order
                // matters: from a rotation of 0, 30,X ends at -30 while X,30 ends at 30.
                block.MirrorX = block.MirrorX * (-1);
                block.Rotation = block.Rotation * (-1);
            }
            else if (strSingleExp == "Y")
            {
                block.MirrorX = block.MirrorX * (-1);
                // Y also flips MirrorX rather than MirrorY, and turns rotation R into 180 - R, so
                // 30 becomes 150 while 90 stays 90.
                block.Rotation = block.Rotation = 180 - block.Rotation;
            }
            else//处理旋转
            {
                try
                {
                    // Any other token must be a number of degrees, parsed with the current
                    // culture, and is added to the rotation. A parse failure surfaces as
                    // ArgumentException.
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
