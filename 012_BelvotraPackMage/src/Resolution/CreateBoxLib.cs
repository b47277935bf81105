/*
 * Turns a box description, either text parsed by NBox.ReadDescription or an NBox already in
 * memory, into a library file written by BuildFormatFile, a readable text description, or an
 * encrypted Pb description that is written to disk or returned. The text and Pb builders sort
 * planes by SerialNo and emit one $-terminated block per plane through JoinList.Join, then append
 * the box-wide sections. The Pb builders turn value indices into numbers through
 * box.ValueList(CurrentParamList), so they carry current parameter values, while the text builder
 * keeps value codes. Files are written through WriteString.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Belvotra.PackMage.Common;
using System.IO;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// Every member is static and the class holds no fields, so calls share no state and can come
    /// in any order.
    /// </summary>
    public class CreateBoxLib
    {
        #region 生成盒型库
        public static void Create(string saveName, string boxLibContant)
        {
            // Each whole-word PI, in any case, becomes the text of Math.PI before parsing, so a
            // description can use it in expressions; the \b anchors leave names such as PIN or
            // SPIN alone.
            boxLibContant = Regex.Replace(boxLibContant, @"\bPI\b", Math.PI.ToString(), RegexOptions.IgnoreCase);
            NBox box = new NBox();
            box.ReadDescription(boxLibContant);
            CreateFile(saveName, box, boxLibContant);
        }

        /// <summary>
        /// Writes an already built box without parsing any text.
        /// </summary>
        public static void Create(string saveName, NBox box)
        {
            BuildFormatFile.CreateFile(saveName, box);
        }

        private static void CreateFile(string saveName, NBox box, string boxLibContant)
        {
            BuildFormatFile.CreateFile(saveName, box);
        }

        /// <summary>
        /// Parses the text into a new NBox and hands it to the NBox overload; unlike Create, PI is
        /// not replaced first.
        /// </summary>
        public static void CreateTxt(string saveName, string boxLibContant)
        {
            NBox box = new NBox();
            box.ReadDescription(boxLibContant);
            CreateTxt(saveName, box);
        }

        /// <summary>
        /// Plane blocks hold ID, Base, line and cover expressions with their properties, FoldLine
        /// and Angle; box-wide sections follow, and the file at saveName is replaced.
        /// </summary>
        public static void CreateTxt(string saveName, NBox box)
        {
            IOrderedEnumerable<NPlane> orderedPlanes = box.Planes.OrderBy(t => t.SerialNo);
            string planesStr = JoinList.Join(orderedPlanes.ToList(), "", plane =>
            {
                string contantStr = "";
                string contantPro = "";
                string coverStr = "";
                string coverPro = "";
                foreach (List<int> contant in plane.ContantList)
                {
                    // GetLineExpress gives a string with a '|'; the part before it goes to the
                    // line list and the part after it to the property list, so both lists stay in
                    // the same order.
                    string lineExp = box.GetLineExpress(box.ValueCodes, contant, true);
                    string[] temp = lineExp.Split('|');
                    // Each line gets a leading '#;' and each property a leading ';'; for lines A
                    // and B this gives '#;A#;B'.
                    contantStr = contantStr + "#;" + temp[0];
                    contantPro = contantPro + ";" + temp[1];
                }
                // Cuts the first separator, so '#;A#;B' becomes 'A#;B'; with no lines both strings
                // stay empty.
                if (contantStr.Length >= 2) contantStr = contantStr.Remove(0, 2);
                if (contantPro.Length >= 1) contantPro = contantPro.Remove(0, 1);
                foreach (List<int> cover in plane.CoverList)
                {
                    string lineExp = box.GetLineExpress(box.ValueCodes, cover, true);
                    string[] temp = lineExp.Split('|');
                    coverStr = coverStr + "#;" + temp[0];
                    coverPro = coverPro + ";" + temp[1];
                }

                if (coverStr.Length >= 2) coverStr = coverStr.Remove(0, 2);
                if (coverPro.Length >= 1) coverPro = coverPro.Remove(0, 1);
                string foldLineStr = "";
                // CoordinateX1 of -1 marks a plane with no fold line, and FoldLine{} is left
                // empty; otherwise the four indices are written as their value codes.
                if (plane.FoldLine.CoordinateX1 != -1)
                {
                    foldLineStr = string.Format("line:{0},{1},{2},{3};", box.ValueCodes[plane.FoldLine.CoordinateX1], box.ValueCodes[plane.FoldLine.CoordinateY1], box.ValueCodes[plane.FoldLine.CoordinateX2], box.ValueCodes[plane.FoldLine.CoordinateY2]);
                }
                string angleStr = JoinList.Join(plane.Angle, "|", x => x);
                string result = string.Format(@"
ID{{{0}}}
Base{{{1}}}
Contant{{{2}}}
LineProperty{{{3}}}
CoverContant{{{4}}}
CoverLineProperty{{{5}}}
FoldLine{{{6}}}
Angle{{{7}}}$
",
            plane.Id, plane.Base, contantStr, contantPro, coverStr, coverPro, foldLineStr, angleStr);
                return result;
            });
            // ParamList lists every current parameter as name=value, and LockParamList lists only
            // the names of those with IsLock, both comma-separated.
            string planeInDesc = JoinList.Join(box.CurrentParamList, ",", x => (x.ParamName + "=" + x.Value.ToString()));
            IEnumerable<NParam> lockParams = box.CurrentParamList.Where(s => s.IsLock);
            string lockParamStr = JoinList.Join(lockParams.ToList(), ",", x => x.ParamName);
            // Only Main parameters produce a MainParam block; the others return an empty string,
            // so Join adds nothing for them.
            string paramsDesc = JoinList.Join(box.CurrentParamList, "", mainPara =>
            {
                if (mainPara.ParamType == NParamType.Main)
                    return string.Format(@"
MainParam{{{0}}}
Desc{{{1}}}
Value{{{2}}}$
", mainPara.ParamName, mainPara.Description, mainPara.Value);
                else
                    return "";
            });
            string tempDesc = "";
            string funDesc = JoinList.Join(box.CustomFuncs, "", func =>
            {
                string fProp = JoinList.Join(func.Params, ",", s =>
                {
                    {
                        return s;
                    }
                }); return string.Format(@"
CustomFunc{{{0}}}
Params{{{1}}}
Detail{{{2}}}$
", func.Name, fProp, func.Detail);
            });
            //盒面备注
            string remarkDesc = JoinList.Join(box.Remark, "", (remark) =>
                  string.Format("{0},{1},{2},{3};", remark.ParamName, box.ValueCodes[remark.CoordinateX], box.ValueCodes[remark.CoordinateY], remark.RemarkCode));
            //让位面
            string panels = "";
            // Panels may be null. Each panel's names are comma-joined, panels with no names are
            // skipped, and the rest are divided by '|'; panels [a,b] and [c] give Panel{a,b|c}.
            if (box.Panels != null)
                foreach (NPanel panel in box.Panels)
                {
                    string temp = JoinList.Join(panel.PNameList, ",", x => x);
                    if (!string.IsNullOrEmpty(temp))
                        panels = panels + "|" + temp;
                }
            if (!string.IsNullOrEmpty(panels))
                panels = "Panel{" + panels.Remove(0, 1) + "}\n";
            //几何对称
            string symmetry = JoinList.Join(box.Symmetry, ",", x => x);
            // Symmetry and ToSort lines appear only when they have entries.
            if (symmetry != "")
                symmetry = "Symmetry{" + symmetry + "}\n";
            //排序
            string sort = JoinList.Join(box.ToSort, ",", x => x.ToString());
            if (sort != "")
                sort = "ToSort{" + sort + "}\n";
            string relation = "";

            // With no stored relation text, the relations are rebuilt one per line: in the
            // condition ';' becomes ',' and then '==' becomes '=', so 'a==1;b==2' with result
            // 'c=3' gives 'a=1,b=2 $ c=3'.
            if (box.OrgRelations == "")
            {
                foreach (NRelation r in box.Relation)
                    relation = relation + r.Condition.Replace(";", ",").Replace("==", "=") + " $ " + r.Result + "\r\n";
            }
            else relation = box.OrgRelations;

            // Doubled braces are literal braces; the optional Panel, Symmetry and ToSort lines sit
            // straight after the planes, each ending in its own newline.
            string result2 = string.Format(@"{0}

{1}{2}{3}
ParamList{{{4}}}
LockParamList{{{5}}}
Remark{{{6}}}

{7}
{8}

BoxNo{{{9}}}
BoxName{{{10}}}
OrgRelations{{
{11}
}}
{12}
",
planesStr, panels, symmetry, sort, planeInDesc, lockParamStr, remarkDesc, paramsDesc,
tempDesc, box.BoxNo, box.BoxNameExp(box.BoxNames), relation, funDesc);

            // FileMode.Create truncates any file already at saveName, and FileShare.None blocks
            // other opens while it is written.
            FileStream fs = new FileStream(saveName, FileMode.Create, FileAccess.Write, FileShare.None);
            WriteString(ref fs, result2);
            fs.Flush();
            fs.Close();
        }
        #endregion

        #region 生成Pb
        /// <summary>
        /// Parses the text into a new box and delegates, with no PI replacement.
        /// </summary>
        public static void CreatePb(string saveName, string boxLibContant)
        {
            NBox box = new NBox();
            box.ReadDescription(boxLibContant);
            CreatePb(saveName, box);
        }
        /// <summary>
        /// Contant and Cover are written as raw index lists, commas inside a line and ';' between
        /// lines, so [[1,2],[3,4]] gives 1,2;3,4.
        /// </summary>
        public static void CreatePb(string saveName, NBox box)
        {
            IOrderedEnumerable<NPlane> orderedPlanes = box.Planes.OrderBy(t => t.SerialNo);
            List<float> valueList = box.ValueList(box.CurrentParamList);
            string planesStr = JoinList.Join(orderedPlanes.ToList(), "", plane =>
            {
                string contantStr = "";
                foreach (List<int> contant in plane.ContantList)
                {
                    contantStr = contantStr + ";" + JoinList.Join(contant, ",", x => x.ToString());
                }
                if (contantStr != "") contantStr = contantStr.Remove(0, 1);

                string coverStr = "";
                foreach (List<int> cover in plane.CoverList)
                {
                    coverStr = coverStr + ";" + JoinList.Join(cover, ",", x => x.ToString());
                }
                if (coverStr != "") coverStr = coverStr.Remove(0, 1);

                string foldLineStr = "";
                //如果有直接写
                if (plane.FoldLine.CoordinateX1 != -1)
                {
                    // The fold-line indices are looked up in valueList, so the numbers written are
                    // the current values, not codes.
                    foldLineStr = @"
FoldLine{" + valueList[plane.FoldLine.CoordinateX1].ToString() + "," + valueList[plane.FoldLine.CoordinateY1].ToString() + "," + valueList[plane.FoldLine.CoordinateX2].ToString() + "," + valueList[plane.FoldLine.CoordinateY2].ToString() + "}";
                }

                List<string> angelList = plane.AngleExp(box.CurrentParamList);
                string angleStr = JoinList.Join(angelList, "|", x => x);
                // Angle and Base lines are left out when they are empty, so a plane block can be
                // as short as ID, Contant and Cover.
                if (angleStr != "") angleStr = @"
Angle{" + angleStr + "}";

                string baseStr = "";
                if (plane.Base != "") baseStr = @"
Base{" + plane.Base + "}";

                string result = string.Format(@"
ID{{{0}}}{1}
Contant{{{2}}}
Cover{{{3}}}
{4}{5}$
",
                                          plane.Id, baseStr, contantStr, coverStr, foldLineStr, angleStr);
                return result;
            });
            //体信息
            StringBuilder bodySb = new StringBuilder();
            // For body item i, a DicExLine entry under key i replaces ShapeProperty with its
            // LinePlaneType. Values come from TranedValues when there are any, otherwise from
            // ValueIndexs looked up in valueList; item 0 with property P, type T and values 1.5
            // and 2 gives 0|P|T:1.5,2;.
            for (int i = 0; i < box.Body.Count; i++)
            {
                string property = box.Body[i].ShapeProperty;
                if (box.DicExLine.ContainsKey(i))
                    property = box.DicExLine[i].LinePlaneType;
                if (box.Body[i].TranedValues == null || box.Body[i].TranedValues.Count == 0)
                    bodySb.AppendFormat("{0}|{1}|{2}:{3};\r\n", i, property, box.Body[i].ShapeType, JoinList.Join(box.Body[i].ValueIndexs, ",", x => valueList[x].ToString()));
                else bodySb.AppendFormat("{0}|{1}|{2}:{3};\r\n", i, property, box.Body[i].ShapeType, JoinList.Join(box.Body[i].TranedValues, ",", x => x.ToString()));
            }
            string result2 = string.Format(
@"{0}
BoxID{{{1}}}
$
Body{{
{2}}}
", planesStr, box.BoxNo, bodySb);
            // The whole text passes through ToSLDesc in Encrypt mode with the key and IV strings
            // given here, so the file holds the encrypted form, not the plain description.
            result2 = BoxEditor.SilverLightDESC.ToSLDesc(result2, "KEY_PLACEHOLDER", "IV_PLACEHOLDER", BoxEditor.SilverLightDESC.OperateType.Encrypt);
            FileStream fs = new FileStream(saveName, FileMode.Create, FileAccess.Write, FileShare.None);
            WriteString(ref fs, result2);
            fs.Flush();
            fs.Close();

        }
        #endregion

        #region 生成Pb内容
        /// <summary>
        /// Builds the same Pb text as CreatePb and returns it encrypted rather than writing a file;
        /// fold lines are the only difference.
        /// </summary>
        public static string CreatePbContant(NBox box)
        {
            IOrderedEnumerable<NPlane> orderedPlanes = box.Planes.OrderBy(t => t.SerialNo);
            List<float> valueList = box.ValueList(box.CurrentParamList);
            string planesStr = JoinList.Join(orderedPlanes.ToList(), "", plane =>
            {
                string contantStr = "";
                foreach (List<int> contant in plane.ContantList)
                {
                    contantStr = contantStr + ";" + JoinList.Join(contant, ",", x => x.ToString());
                }
                if (contantStr != "") contantStr = contantStr.Remove(0, 1);

                string coverStr = "";
                foreach (List<int> cover in plane.CoverList)
                {
                    coverStr = coverStr + ";" + JoinList.Join(cover, ",", x => x.ToString());
                }
                if (coverStr != "") coverStr = coverStr.Remove(0, 1);

                string foldLineStr = "";
                //如果有直接写
                if (plane.FoldLine.CoordinateX1 != -1)
                {
                    //改成和虚体一样的转过来的
                    PointF[] foldLine = NFoldLine.TranFoldLine(box, valueList[plane.FoldLine.CoordinateX1], valueList[plane.FoldLine.CoordinateY1], valueList[plane.FoldLine.CoordinateX2], valueList[plane.FoldLine.CoordinateY2]);
                    // The four fold-line values first go through NFoldLine.TranFoldLine with the
                    // box, and only the first two points it returns are written as x1,y1,x2,y2.
                    foldLineStr = string.Format(@"
FoldLine{{{0},{1},{2},{3}}}", foldLine[0].X, foldLine[0].Y, foldLine[1].X, foldLine[1].Y);
                }

                List<string> angelList = plane.AngleExp(box.CurrentParamList);
                string angleStr = JoinList.Join(angelList, "|", x => x);
                if (angleStr != "") angleStr = @"
Angle{" + angleStr + "}";

                string baseStr = "";
                if (plane.Base != "") baseStr = @"
Base{" + plane.Base + "}";

                string result = string.Format(@"
ID{{{0}}}{1}
Contant{{{2}}}
Cover{{{3}}}
{4}{5}$
",
                                          plane.Id, baseStr, contantStr, coverStr, foldLineStr, angleStr);
                return result;
            });

            //体信息
            StringBuilder bodySb = new StringBuilder();
            for (int i = 0; i < box.Body.Count; i++)
            {
                string property = box.Body[i].ShapeProperty;
                if (box.DicExLine.ContainsKey(i))
                    property = box.DicExLine[i].LinePlaneType;
                if (box.Body[i].TranedValues == null || box.Body[i].TranedValues.Count == 0)
                    bodySb.AppendFormat("{0}|{1}|{2}:{3};\r\n", i, property, box.Body[i].ShapeType, JoinList.Join(box.Body[i].ValueIndexs, ",", x => valueList[x].ToString()));
                else bodySb.AppendFormat("{0}|{1}|{2}:{3};\r\n", i, property, box.Body[i].ShapeType, JoinList.Join(box.Body[i].TranedValues, ",", x => x.ToString()));
            }
            string result2 = string.Format(
@"{0}
BoxID{{{1}}}
$
Body{{
{2}}}
", planesStr, box.BoxNo, bodySb);
            // Uses the same ToSLDesc call and key pair as CreatePb, so the two methods encrypt
            // their text the same way.
            result2 = BoxEditor.SilverLightDESC.ToSLDesc(result2, "KEY_PLACEHOLDER", "IV_PLACEHOLDER", BoxEditor.SilverLightDESC.OperateType.Encrypt);
            return result2;
        }
        #endregion

        #region 文件写入
        private static void WriteString(ref FileStream fs, string contant)
        {
            // Empty content writes nothing and leaves the file just created empty.
            if (contant == "") return;

            // Encoding.Default takes its code page from the runtime and machine, so the bytes for
            // non-ASCII text, such as the Chinese in parameter descriptions, can change between
            // systems.
            byte[] bytesData = Encoding.Default.GetBytes(contant);
            foreach (byte b in bytesData)
                fs.WriteByte(b);
        }
        #endregion
    }
}
