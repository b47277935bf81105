using System;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 用户-历史总行数、历史总查询时间: what HistroyMessage keeps per contact after the first query.
    /// </summary>
    public class ItemA
    {
        public int Count;
        public DateTime SearchTime;
    }
}
