/*
 * Holds a panel's part-name list, which ToString joins with commas, plus static CadData: an Index
 * starting at 0 and two resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 面板结构体
    /// </summary>
    public struct NPanel
    {
        /// <summary>
        /// 部件名列表
        /// </summary>
        public List<string> PNameList;

        public override string ToString()
        {
            return JoinList.Join(PNameList, ",", p => p);
        }
    }

    public class CadData
    {
        public static int Index = 0;
        /// <summary>
        /// Reads the CadBox resource on each access; nothing is stored here.
        /// </summary>
        public static string DxfContant { get { return Properties.Resources.CadBox; } }

        public static string DxfBlockContant { get { return Properties.Resources.CadBlock; } }
    }
}
