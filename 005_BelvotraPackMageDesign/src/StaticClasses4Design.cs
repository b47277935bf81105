/*
 * Formats a service material record as a "BoxMaterial{name,cal,lose,increase,price}" block
 * followed by a "$" line.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 一些用于Design的静态扩展方法
    /// </summary>
    public static class StaticClasses4Design
    {
        /// <summary>
        /// 将Box_Material实体转换成BoxMaterial格式的字符串
        /// </summary>
        /// <param name="bm">Box_Material实体</param>
        /// <param name="cal">可选</param>
        public static String ToPbString(this Connect2WCF.ServiceReference.Box_Material bm, float cal = -1)
        {
            // A cal above -1 replaces the record's Cal and puts half of it in each of the next two
            // fields, e.g. 0.4 gives "0.4,0.2,0.2". Otherwise a missing Lose or Increase is
            // written as 0, and a missing Price is written as 1.
            return String.Format("BoxMaterial{{{0},{1},{2},{3},{4}}}\r\n$\r\n",
                        bm.Material_Name,
                        cal > -1 ? cal : bm.Cal.GetValueOrDefault(),
                        cal > -1 ? cal / 2 : (bm.Lose.HasValue ? bm.Lose.GetValueOrDefault() : 0),
                        cal > -1 ? cal / 2 : (bm.Increase.HasValue ? bm.Increase.GetValueOrDefault() : 0),
                        bm.Price.HasValue ? bm.Price.GetValueOrDefault() : 1);


        }
    }
}
