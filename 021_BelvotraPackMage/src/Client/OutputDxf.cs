/*
 * Turns compact shape expressions into DXF text for a block's geometry, and writes DXF INSERT
 * entities that place a named block at a point with an optional rotation or mirror. GetBlockDefine
 * splits the expression into shapes, collects their numbers into one list of distinct sizes, and
 * asks an NShape to write each shape against that shared list. GetInsertDxf takes each entity
 * handle from a static counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.MultiLanguage;
using ICSharpCode.SharpZipLib.Zip;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Common;
using CaltaLor;

namespace Belvotra.PackMage.Client
{
    public class OutputDxf
    {
        /// <summary>
        /// 获取块定义文件
        /// </summary>
        /// <param name="blockName"></param>
        /// <param name="boxExp"></param>
        /// <returns></returns>
        public static string GetBlockDefine(string blockName, string boxExp)
        {
            // The expression is lower-cased here, so the shape keywords and "dash" below match
            // only in lower case; a blank expression gives an empty string.
            boxExp = boxExp.Trim().ToLower();
            if (boxExp == "")return "";

            string shapeExps = "";
            string extraInfo = "";
            // Text before the first '|' holds the shapes, separated by ';'; the optional text
            // after it holds one line-type entry per shape, matched by position.
            string[] eachInfo = boxExp.Split(new char[] { '|' });
            shapeExps = eachInfo[0];
            if (eachInfo.Length >= 2)
                extraInfo = eachInfo[1];
            List<float> sizes = new List<float>();
            string blockContent = "";

            string[] boxExps = shapeExps.Split(new char[] { ';' });
            string[] extraInfos = extraInfo.Split(new char[]{';'});
            for (int i = 0; i < boxExps.Length; i++)
            {
                string boxExp1 = boxExps[i];
                // Entries without ':' are skipped, but i still advances, so line types stay
                // matched to shape positions.
                if (boxExp1.IndexOf(":") == -1) continue;
                string[] shapeInfo = boxExp1.Split(new char[] { '|', ':', ',' });

                List<int> valueIndexs = new List<int>();
                //获取数值索引信息
                for (int j = 1; j < shapeInfo.Length; j++)
                {
                    // Sizes are shared across every shape in the block: for "line:0,0,10,0" the
                    // list becomes [0,10] and the indexes [0,0,1,0], and a later shape using 10
                    // reuses index 1.
                    float size = StringEx.ToFloat(shapeInfo[j]);
                    int valueIndex = sizes.Count;
                    if (sizes.Contains(size))
                        valueIndex = sizes.FindIndex(x => x == size);
                    else
                        sizes.Add(size);
                    valueIndexs.Add(valueIndex);
                }

                //获取线型
                string lineType = "S";
                // With fewer line-type entries than shapes, the extra shapes stay solid ("S").
                if (extraInfos.Length > i)
                {
                    if (extraInfos[i] == "dash")
                        lineType = "D";
                }
                // An unknown keyword leaves the type empty, and the shape is still passed to
                // NShape.
                string shapeType = "";
                //输出Dxf语句
                switch (shapeInfo[0])
                {
                    case "line":
                        shapeType = "L";
                        break;
                    case "polyline":
                        shapeType = "PL";
                        break;
                    case "acdbcircle":
                        shapeType = "C";
                        break;
                    case "acdbellipse":
                        shapeType = "E";
                        break;
                    case "curve":
                        shapeType = "CUR";
                        break;
                }
                NShape shape = new NShape() { ShapeProperty = lineType, ShapeType = shapeType, ValueIndexs = valueIndexs };
                blockContent += shape.OutputDxf(sizes,1f,60);
                
            }
            
            //获取输出
            return blockContent;
        }

     /// <summary>
     /// Static and shared by every caller; the shown code only increments it, so each insert gets a
     /// new handle suffix.
     /// </summary>
     public static     int intPtrBlock = 0;//块引用计算器
        /// <summary>
        /// 获取插入Dxf语句
        /// </summary>
        /// <param name="blockName"></param>
        /// <param name="trans"></param>
        /// <param name="position"></param>
        /// <returns></returns>
      public  static string GetInsertDxf(string blockName, TransformType trans, PointF position)
      {
          string headPositionString = "CCBAB";
          //块引用添加
          string blockId = headPositionString + (intPtrBlock++).ToString();
          string insertStr = "";
          // InvariantCulture keeps '.' as the decimal separator. Y is negated, so a position of
          // (5, 25) is written as 10=5 and 20=-25, with Z fixed at 0.0.
          insertStr = "0\r\nINSERT\r\n  5\r\n" + blockId + "\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n0\r\n100\r\nAcDbBlockReference\r\n  2\r\n" + blockName + "\r\n 10\r\n" + position.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n 20\r\n" + (-position.Y).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n 30\r\n0.0";
          // Group 50 is the rotation angle in degrees, and group 41 (the X scale factor) set to -1
          // mirrors the block. Any other transform adds neither group.
          switch (trans)
          {
              case TransformType.Rotate180:
                  insertStr += "\r\n 50\r\n180.0";
                  break;
              case TransformType.Rotate270:
                  insertStr += "\r\n 50\r\n270.0";
                  break;
              case TransformType.Rotate90:
                  insertStr += "\r\n 50\r\n90.0";
                  break;
              case TransformType.flipUD:
                  insertStr += "\r\n 41\r\n-1.0";
                  break;
              case TransformType.flipUDrotate90:
                   insertStr += "\r\n 41\r\n-1.0\r\n 50\r\n90.0";
                  break;
              case TransformType.flipUDrotate180:
                  insertStr += "\r\n 41\r\n-1.0\r\n 50\r\n180.0";
                  break;
              case TransformType.flipUDrotate270:
                   insertStr += "\r\n 41\r\n-1.0\r\n 50\r\n270.0";
                  break;
          }
          return insertStr;
      }
    }
}
