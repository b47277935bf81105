/*
 * Rewrites a drawing expression as two-point "line:" segments. Each "polyline:" entry is broken
 * into consecutive segments, and then the existing "line:" entries are appended, each ending with
 * a semicolon.
 */
using System;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.Show3D
{
    public class Vector2DConvertCenter
    {
        /// <summary>
        /// 转换线段
        /// </summary>
        /// <param name="sInput">输入字符串</param>
        /// <returns></returns>
        public string ConvertToLine(string sInput)
        {
            string sLine = "";
            // The lookbehind captures the bare coordinate list after "polyline:" up to the next
            // semicolon, ignoring case.
            string exp = @"(?<=\bpolyline\:)[^\;]*";
            MatchCollection mc = Regex.Matches(sInput, exp, RegexOptions.IgnoreCase);
            if (mc != null)
            {
                for (int I = 0; I < mc.Count; I++)
                {
                    string[] aryPoint = mc[I].Value.Split(',');
                    // A list with fewer than two points or an odd number of values produces
                    // nothing.
                    if ((aryPoint.Length >= 4) && (aryPoint.Length % 2 == 0))
                    {
                        //线段起点 X Y坐标
                        string sStart_X = "";
                        string sStart_Y = "";
                        for (int n = 1; n < aryPoint.Length; n = n + 2)
                        {
                            //线段X Y的坐标 如果为空，则首次初始化
                            if (sStart_X == "" || sStart_Y == "")
                            {
                                sStart_X = aryPoint[n - 1];
                                sStart_Y = aryPoint[n];
                            }
                            else
                            {
                                // Points are compared as text, so "10" and "10.0" differ. For
                                // example, "polyline:0,0,10,0,10,0,10,5" yields
                                // "line:0,0,10,0;line:10,0,10,5;".
                                if (sStart_X + "," + sStart_Y == aryPoint[n - 1] + "," + aryPoint[n])
                                {
                                    continue;
                                }
                                sLine += "line:" + sStart_X + "," + sStart_Y + "," + aryPoint[n - 1] + "," + aryPoint[n] + ";";
                                sStart_X = aryPoint[n - 1];
                                sStart_Y = aryPoint[n];
                            }
                        }

                    }
                }
            }
            else
            {
                //无多边行的情况，直接判断为线段的表达式
                return sInput;
            }

            //线段说明格式
            exp = @"\bline\:[\-\d\.e]*,[\-\d\.e]*,[\-\d\.e]*,[\-\d\.e]*";
            mc = Regex.Matches(sInput, exp, RegexOptions.IgnoreCase);
            if (mc != null)
            {
                for (int I = 0; I < mc.Count; I++)
                {
                    // These segments come after all segments built from polylines, whatever their
                    // order in the input.
                    sLine += mc[I].Value + ";";
                }
            }

            return sLine;
        }
    }
}
