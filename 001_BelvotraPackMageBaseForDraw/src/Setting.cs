/*
 * Static hook for reporting errors to the host: AddError forwards a message only when a handler is
 * set, and otherwise drops it.
 */
using System;

namespace Belvotra.PackMage.BaseForDraw
{
    public class Setting
    {
        /// <summary>
        /// 往主程序输出错误时的 使用接口
        /// </summary>
        public static Action<string> _AdminErrorReport;

        public static void AddError(string str)
        {
            if (_AdminErrorReport != null) _AdminErrorReport(str);
        }
    }

}
