/*
 * Stores the given parts in _partsList and runs BefroePick4Web on them. It then returns through
 * the out parameters the _plines, _pdots and _pdotsSave dictionaries as that call leaves them.
 */
using System.Collections.Generic;

namespace Belvotra.PackMage.BaseForDraw
{
    public partial class PickFaceClass
    {
        /// <summary>
        /// 预选取：把零件切成线段与节点（节点另存一份），给自己找面的画图控件使用
        /// </summary>
        public void PrepareFaces(Dictionary<int, Parts> parts, out Dictionary<int, PLine> plines, out Dictionary<int, PDot> pdots, out Dictionary<int, PDot> pdotsSave)
        {
            _partsList = parts;
            BefroePick4Web();
            plines = _plines;
            pdots = _pdots;
            pdotsSave = _pdotsSave;
        }
    }
}
