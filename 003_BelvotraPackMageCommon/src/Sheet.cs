using System.Collections.Generic;
using System.Drawing;
using Belvotra.PackMage.FsLib;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 单张成品对象
    /// </summary>
    public struct Sheet
    {
        //线
        public List<PointF[]> Line;
        //内容
        public List<SheetContent> Contents;
    }
}
