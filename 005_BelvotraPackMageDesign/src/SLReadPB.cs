/*
 * Parses a '$'-separated text description of a design into line parts, dimension signs and surface
 * definitions, then shifts everything so its bounding box is centred on a given point. The
 * constructor, and SLReadPB0 on an existing instance, scan each segment for Key{...} blocks. Body
 * text goes to FillPartsList and Sign text to FillSignList, while ID, Name, Base, Contant, Cover,
 * FoldLine, Angle and AngleEquation blocks build one SurfaceDefine per segment. FillPartsList
 * keeps a running bounding box in _minX.._maxY, which Width, Height and the recentering read. Move
 * shifts parts, signs and fold lines together, and the reverse shift is returned through
 * forChange. ZwbFileStr writes the held parts and surfaces back out as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 拉链文件读取，重构算法 设计临时使用
    /// </summary>
    public class SLReadPB
    {
        #region PrivateFiled

        /// <summary>
        /// 外形中心
        /// </summary>
        private PointF _centerP;
        /// <summary>
        /// Bounding box of every point read by FillPartsList, in input coordinates until the reader
        /// shifts it by the recentering offset; Width and Height are derived from these four
        /// values.
        /// </summary>
        private float _minX;
        private float _minY;
        private float _maxX;
        private float _maxY;
        /// <summary>
        /// True until the first valid part is read; that part's first point then overwrites all
        /// four bounds instead of being compared with them, so the zero starting values only remain
        /// when no part is read at all.
        /// </summary>
        private bool _isFirst = true;
        /// <summary>
        /// 如果有属性先添加的话，需要把属性添加操作保存到这个方法，在最后添加点属性时执行
        /// </summary>
        private Action AddedPartsList;

        /// <summary>
        /// Surfaces keyed by their final ID; in the constructor IDs beginning with A, B or C are
        /// kept out of it. Move replaces this dictionary with a new one, so a reference obtained
        /// earlier from SurfaceList() keeps the unmoved entries.
        /// </summary>
        private Dictionary<string, SurfaceDefine> _surfaceList = new Dictionary<string, SurfaceDefine>(); //表面数据
        /// <summary>
        /// Receives surfaces whose ID begins with A, B or C in the constructor only; SLReadPB0
        /// never fills it and Move does not shift it.
        /// </summary>
        public Dictionary<string, SurfaceDefine> ExfaceList = new Dictionary<string, SurfaceDefine>();
        /// <summary>
        /// Parts keyed by the numeric id at the start of each Body entry; because entries are added
        /// with Dictionary.Add, a repeated id throws.
        /// </summary>
        private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>(); //点列表
        /// <summary>
        /// Filled by FillSignList in read order and changed in place by Move.
        /// </summary>
        private List<Signs> _signList = new List<Signs>(); //尺寸标示
        /// <summary>
        /// Overwritten by each ZwbFileStr call with the map Parts.OutPutZwB produces, which is then
        /// handed to SurfaceDefine.OutPutZwB.
        /// </summary>
        public Dictionary<int, int> _transList = new Dictionary<int, int>(); //转换点-->转换标识

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="s"></param>
        /// <param name="cp"></param>
        /// <param name="forChange"></param>
        /// <param name="boxID"></param>
        public SLReadPB(string s, PointF cp, out PointF forChange, out string boxID)
        {
            // Per-prefix counters for generated IDs: mcount starts at -1 so the first M surface
            // gets 0, while S and H start at 0 so their first surface gets 1. A counter advances
            // for every ID block with its prefix, even when the written ID is kept.
            var mcount = -1;
            var scount = 0;
            var hcount = 0;
            // Stays empty unless a BoxID block is read.
            boxID = "";
            _isFirst = true;
            _centerP = cp;
            // emoNum is the current brace depth, so marks where the content of the open top-level
            // block starts, and emoOLD is the key read before its '{'.
            var emoNum = 0;
            var so = 0;
            var emoOLD = "";
            var strb = new System.Text.StringBuilder();
            // Surface being assembled from the blocks of the current '$' segment; a fresh one
            // replaces it after each segment.
            SurfaceDefine sf = new SurfaceDefine();
            string[] temp = null;
            var s1 = "";
            // surfaceName maps the ID as written to the ID actually assigned, and nameSurface maps
            // the assigned ID to its Name; together they let the pass after parsing turn Base
            // references into names.
            var surfaceName = new Dictionary<string, string>(); //模板-->模板名称
            var nameSurface = new Dictionary<string, string>(); //模板名称-->模板
            // Assigned IDs of surfaces stored in _surfaceList, in read order, for the Base pass.
            var suid = new List<string>(); //模板名称-->模板

            // Each '$' segment holds the blocks of one item; an empty segment, such as the one
            // after a trailing '$', is skipped before any state changes.
            var arrs = s.Split('$');
            foreach (var value in arrs)
            {
                s1 = value;
                if (string.IsNullOrEmpty(s1))
                    continue;
                for (var i = 0; i < s1.Length; i++)
                {
                    // Whitespace is ignored only for brace matching and key names; block contents
                    // are cut from the raw text with Substring and still contain it.
                    if (s1[i] == '\r' || s1[i] == '\n' || s1[i] == ' ') continue;
                    if (s1[i] == '}')
                    {
                        // Only when the depth falls back below one is the top-level block
                        // dispatched, so braces nested inside a block stay part of its content.
                        emoNum--;
                        if (emoNum < 1)
                        {
                            switch (emoOLD)
                            {
                                case "Body":
                                    // The substring runs from just after the opening brace to just
                                    // before the closing one, e.g. 'Body{1|S|L:0,0,5,0;}' passes
                                    // '1|S|L:0,0,5,0;'.
                                    FillPartsList(s1.Substring(so, i - so));
                                    break;
                                case "Sign":
                                    FillSignList(s1.Substring(so, i - so));
                                    break;
                                case "LineProperties":
                                    var kVal = s1.Substring(so, i - so);
                                    // LineProperties can come before Body, so it is kept as a
                                    // closure: it runs now if parts already exist, and
                                    // FillPartsList runs it again at its end. Each ';' entry needs
                                    // three '|' fields: part id, thickness and a dash pattern that
                                    // S2LA converts when it is not empty.
                                    AddedPartsList = () =>
                                    {
                                        string[] ss = null;
                                        var sxs = kVal.Replace("\r", "").Replace("\n", "").Replace(" ", "").Split(';');
                                        for (var j = 0; j < sxs.Length; ++j)
                                        {
                                            if (string.IsNullOrEmpty(sxs[j])) continue;
                                            ss = sxs[j].Split('|');
                                            //ID|线厚 属性
                                            Parts parts;
                                            // Entries naming an id with no part are skipped.
                                            if (!_partsList.TryGetValue(Convert.ToInt32(ss[0]), out parts)) continue;
                                            parts.Thick = Convert.ToSingle(ss[1]);
                                            if (!string.IsNullOrEmpty(ss[2])) parts.Attribute = S2LA(ss[2]);
                                            // The changed part is stored back under its id.
                                            _partsList[Convert.ToInt32(ss[0])] = parts;
                                        }
                                    };
                                    if (_partsList.Count > 0) AddedPartsList();
                                    break;
                                case "ID":
                                    // The first character picks the counter and prefix, so an
                                    // empty ID block throws here on sidtmp[0]. A blank ID gets one
                                    // generated from the prefix and counter; any other text is
                                    // kept as the ID.
                                    var sidtmp = s1.Substring(so, i - so);
                                    switch (sidtmp[0])
                                    {
                                        case 'S':
                                            scount++;
                                            //与历史版本兼容
                                            sf = new SurfaceDefine(string.IsNullOrWhiteSpace(sidtmp) ? StaticClasses.Add("S", scount + "") : sidtmp, sidtmp);
                                            break;
                                        case 'H':
                                            hcount++;
                                            sf = new SurfaceDefine(string.IsNullOrWhiteSpace(sidtmp) ? StaticClasses.Add("H", hcount + "") : sidtmp, sidtmp);
                                            break;
                                        default:
                                            mcount++;
                                            sf = new SurfaceDefine(
                                                string.IsNullOrWhiteSpace(sidtmp) ? StaticClasses.Add("M", mcount + "") : sidtmp, sidtmp);
                                            break;
                                    }
                                    // A repeated ID text throws from Dictionary.Add.
                                    surfaceName.Add(sidtmp, sf.ID);
                                    break;
                                case "Name":
                                    sf.Name = s1.Substring(so, i - so);
                                    // The name is set on the current sf, which an ID block
                                    // replaces, so it only stays with the surface when ID comes
                                    // first in the segment.
                                    nameSurface.Add(sf.ID, sf.Name);
                                    break;
                                case "Base":
                                    // Holds the base surface's ID text as read; the pass after
                                    // parsing rewrites it to that surface's name.
                                    sf.Base = s1.Substring(so, i - so);
                                    break;
                                case "Contant":
                                    //这两种类型都在
                                    temp = s1.Substring(so, i - so).Split(';');
                                    for (int j = 0; j < temp.Length; j++)
                                    {
                                        if (string.IsNullOrEmpty(temp[j])) continue;
                                        var temp2 = temp[j].Split(',');
                                        var lp = new List<int>();
                                        for (var l = 0; l < temp2.Length; l++)
                                            lp.Add(Convert.ToInt32(temp2[l]));
                                        sf.Contain.Add(lp);
                                    }
                                    break;
                                case "Cover":
                                    // Same format as Contant, filling Cover instead.
                                    temp = s1.Substring(so, i - so).Split(';');
                                    for (int j = 0; j < temp.Length; j++)
                                    {
                                        if (string.IsNullOrEmpty(temp[j])) continue;
                                        var temp2 = temp[j].Split(',');
                                        var lp = new List<int>();
                                        for (var l = 0; l < temp2.Length; l++)
                                            lp.Add(Convert.ToInt32(temp2[l]));
                                        sf.Cover.Add(lp);
                                    }
                                    break;
                                case "FoldLine":
                                    // The first four numbers are read as two points; any further
                                    // values are ignored.
                                    temp = s1.Substring(so, i - so).Split(',');
                                    sf.FoldLine = new[] { new PointF(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1])), new PointF(Convert.ToSingle(temp[2]), Convert.ToSingle(temp[3])) };
                                    break;
                                case "Angle":
                                    sf.Angle = s1.Substring(so, i - so);
                                    break;
                                case "AngleEquation":
                                    sf.AngleEquation = s1.Substring(so, i - so);
                                    break;
                                case "BoxID":
                                    // Only the last BoxID block read is returned.
                                    boxID = s1.Substring(so, i - so);
                                    break;
                                // Recognised so the segment ends without producing a surface, but
                                // its content is discarded.
                                case "BoxMaterial":
                                    break;
                            }
                        }
                        continue;
                    }
                    if (s1[i] == '{')
                    {
                        // Only a top-level '{' starts a block; its key is the text gathered since
                        // the previous block, e.g. 'Name{' makes emoOLD 'Name'.
                        if (emoNum < 1)
                        {
                            so = i + 1;
                            emoOLD = strb.ToString();
                            strb.Clear();
                        }
                        emoNum++;
                        continue;
                    }
                    // Characters outside any block build the next key.
                    if (emoNum < 1)
                        strb.Append(s1[i]);
                }
                // The key of the segment's last block decides whether it described a surface, and
                // emoOLD is not reset between segments. A surface whose ID starts with A, B or C
                // goes to ExfaceList and not into suid, so its Base stays as read.
                if (!(emoOLD.Equals("Body") || emoOLD.Equals("Sign") || emoOLD.Equals("LineProperties") || emoOLD.Equals("BoxID") || emoOLD.Equals("BoxMaterial")))
                {
                    //这里要把附加地图去掉，因为辅助地图是在PB计算时附加的，而SS计算时没有附加辅助地图，加上去就会不一致
                    if (!(sf.ID.StartsWith("A") || sf.ID.StartsWith("B") || sf.ID.StartsWith("C")))
                    {
                        suid.Add(sf.ID);
                        _surfaceList.Add(sf.ID, sf);
                    }
                    else ExfaceList.Add(sf.ID, sf);
                }
                // A fresh surface for the next segment.
                sf = new SurfaceDefine();
            }
            // Base pass: when a surface's Base is a known written ID whose assigned ID has a name,
            // Base becomes that name. E.g. Base 'S2' with surfaceName['S2'] = 'S2' and
            // nameSurface['S2'] = 'Lid' gives 'Lid'. Any exception leaves that Base unchanged and
            // prints a console line.
            foreach (var tmpSID in suid)
            {
                try
                {
                    if (surfaceName.ContainsKey(_surfaceList[tmpSID].Base))
                        if (nameSurface.ContainsKey(surfaceName[_surfaceList[tmpSID].Base]))
                        {
                            var tmpS = _surfaceList[tmpSID];
                            tmpS.Base = nameSurface[surfaceName[_surfaceList[tmpSID].Base]];
                            _surfaceList[tmpSID] = tmpS;
                        }
                }
                catch { Console.WriteLine(@"-->SLReadPB-->Base"); }
            }
            //再次修正尺寸线位置 原始点集读取之后的长宽
            var stp = new PointF(_minX, _minY);

            // The target is the minimum corner of a box of the same size centred on cp. E.g.
            // bounds (10,20)-(110,70) with cp (0,0) give Width 100, Height 50, etp (-50,-25) and
            // offset (-60,-45).
            var etp = new PointF(_centerP.X - Width / 2, _centerP.Y - Height / 2); //修正后的长宽
            var tx = etp.X - stp.X; //偏移量
            var ty = etp.Y - stp.Y;
            // The bounds move by the same offset, so Width and Height are unchanged and the box is
            // now centred on cp.
            _minX += tx;
            _minY += ty;
            _maxX += tx;
            _maxY += ty;
            // Applies the offset to parts, signs and fold lines; Move does nothing when both
            // components are under 0.0001.
            Move(stp, etp);
            // forChange carries the reverse offset, (60,45) in the example, so a caller can map
            // recentred coordinates back to the input ones.
            tx = -tx;
            ty = -ty;
            forChange = new PointF(tx, ty);
        }

        /// <summary>
        /// 不去标识，兼容已有数据
        /// </summary>
        /// <param name="s"></param>
        /// <param name="cp"></param>
        /// <param name="forChange"></param>
        /// <param name="boxID"></param>
        public void SLReadPB0(string s, PointF cp, out PointF forChange, out string boxID)
        {
            // Same parsing and recentering as the constructor, run on this instance. Every surface
            // gets a generated ID whatever its written ID, and no A, B or C split is made. Parts,
            // signs and surfaces already held are kept, so ids and IDs in s must not already be
            // present, since Dictionary.Add throws on repeats.
            var mcount = -1;
            var scount = 0;
            var hcount = 0;
            boxID = "";
            // Bound tracking restarts, so the first new part overwrites the box left by an earlier
            // read.
            _isFirst = true;
            _centerP = cp;
            var emoNum = 0;
            var so = 0;
            var emoOLD = "";
            var strb = new System.Text.StringBuilder();
            SurfaceDefine sf = new SurfaceDefine();
            string[] temp = null;
            var s1 = "";
            var surfaceName = new Dictionary<string, string>(); //模板-->模板名称
            var nameSurface = new Dictionary<string, string>(); //模板名称-->模板
            var suid = new List<string>(); //模板名称-->模板

            var arrs = s.Split('$');
            foreach (var value in arrs)
            {
                s1 = value;
                if (string.IsNullOrEmpty(s1))
                    continue;
                for (var i = 0; i < s1.Length; i++)
                {
                    if (s1[i] == '\r' || s1[i] == '\n' || s1[i] == ' ') continue;
                    if (s1[i] == '}')
                    {
                        emoNum--;
                        if (emoNum < 1)
                        {
                            switch (emoOLD)
                            {
                                case "Body":
                                    FillPartsList(s1.Substring(so, i - so));
                                    break;
                                case "Sign":
                                    FillSignList(s1.Substring(so, i - so));
                                    break;
                                case "LineProperties":
                                    var kVal = s1.Substring(so, i - so);
                                    AddedPartsList = () =>
                                    {
                                        string[] ss = null;
                                        var sxs = kVal.Replace("\r", "").Replace("\n", "").Replace(" ", "").Split(';');
                                        for (var j = 0; j < sxs.Length; ++j)
                                        {
                                            if (string.IsNullOrEmpty(sxs[j])) continue;
                                            ss = sxs[j].Split('|');
                                            //ID|线厚 属性
                                            var parts = _partsList[Convert.ToInt32(ss[0])];
                                            parts.Thick = Convert.ToSingle(ss[1]);
                                            if (!string.IsNullOrEmpty(ss[2])) parts.Attribute = S2LA(ss[2]);
                                            _partsList[Convert.ToInt32(ss[0])] = parts;
                                        }
                                    };
                                    if (_partsList.Count > 0) AddedPartsList();
                                    break;
                                case "ID":
                                    var sidtmp = s1.Substring(so, i - so);
                                    switch (sidtmp[0])
                                    {
                                        case 'S':
                                            scount++;
                                            // The written ID only chooses the prefix; the stored
                                            // ID is always generated from the prefix and counter.
                                            sf = new SurfaceDefine(StaticClasses.Add("S", scount + ""), sidtmp);
                                            break;
                                        case 'H':
                                            hcount++;
                                            sf = new SurfaceDefine(StaticClasses.Add("H", hcount + ""), sidtmp);
                                            break;
                                        default:
                                            mcount++;
                                            sf = new SurfaceDefine(StaticClasses.Add("M", mcount + ""), sidtmp);
                                            break;
                                    }
                                    // Records written ID to generated ID, which the Base pass
                                    // needs because the two now differ; e.g. a third 'S' block
                                    // written as 'S9' is stored under the ID made from 'S' and
                                    // '3'.
                                    surfaceName.Add(sidtmp, sf.ID);
                                    break;
                                case "Name":
                                    sf.Name = s1.Substring(so, i - so);
                                    nameSurface.Add(sf.ID, sf.Name);
                                    break;
                                case "Base":
                                    sf.Base = s1.Substring(so, i - so);
                                    break;
                                case "Contant":
                                    //这两种类型都在
                                    temp = s1.Substring(so, i - so).Split(';');
                                    for (int j = 0; j < temp.Length; j++)
                                    {
                                        if (string.IsNullOrEmpty(temp[j])) continue;
                                        var temp2 = temp[j].Split(',');
                                        var lp = new List<int>();
                                        for (var l = 0; l < temp2.Length; l++)
                                            lp.Add(Convert.ToInt32(temp2[l]));
                                        sf.Contain.Add(lp);
                                    }
                                    break;
                                case "Cover":
                                    temp = s1.Substring(so, i - so).Split(';');
                                    for (int j = 0; j < temp.Length; j++)
                                    {
                                        if (string.IsNullOrEmpty(temp[j])) continue;
                                        var temp2 = temp[j].Split(',');
                                        var lp = new List<int>();
                                        for (var l = 0; l < temp2.Length; l++)
                                            lp.Add(Convert.ToInt32(temp2[l]));
                                        sf.Cover.Add(lp);
                                    }
                                    break;
                                case "FoldLine":
                                    temp = s1.Substring(so, i - so).Split(',');
                                    sf.FoldLine = new[] { new PointF(Convert.ToSingle(temp[0]), Convert.ToSingle(temp[1])), new PointF(Convert.ToSingle(temp[2]), Convert.ToSingle(temp[3])) };
                                    break;
                                case "Angle":
                                    sf.Angle = s1.Substring(so, i - so);
                                    break;
                                case "AngleEquation":
                                    sf.AngleEquation = s1.Substring(so, i - so);
                                    break;
                                case "BoxID":
                                    boxID = s1.Substring(so, i - so);
                                    break;
                                case "BoxMaterial":
                                    break;
                            }
                        }
                        continue;
                    }
                    if (s1[i] == '{')
                    {
                        if (emoNum < 1)
                        {
                            so = i + 1;
                            emoOLD = strb.ToString();
                            strb.Clear();
                        }
                        emoNum++;
                        continue;
                    }
                    if (emoNum < 1)
                        strb.Append(s1[i]);
                }
                // Every segment whose last block is not structural stores its surface in
                // _surfaceList and suid.
                if (!(emoOLD.Equals("Body") || emoOLD.Equals("Sign") || emoOLD.Equals("LineProperties")
                    || emoOLD.Equals("BoxID") || emoOLD.Equals("BoxMaterial")))
                {
                    {
                        suid.Add(sf.ID);
                        _surfaceList.Add(sf.ID, sf);
                    }
                }
                sf = new SurfaceDefine();
            }
            // Same Base pass as the constructor; here a Base of 'S9' is looked up to the generated
            // ID and then to that surface's Name.
            foreach (var tmpSID in suid)
            {
                try
                {
                    if (surfaceName.ContainsKey(_surfaceList[tmpSID].Base))
                        if (nameSurface.ContainsKey(surfaceName[_surfaceList[tmpSID].Base]))
                        {
                            var tmpS = _surfaceList[tmpSID];
                            tmpS.Base = nameSurface[surfaceName[_surfaceList[tmpSID].Base]];
                            _surfaceList[tmpSID] = tmpS;
                        }
                }
                catch { Console.WriteLine(@"-->SLReadPB-->Base"); }
            }
            //再次修正尺寸线位置 原始点集读取之后的长宽
            var stp = new PointF(_minX, _minY);

            // Same recentering as the constructor; forChange again carries the reverse offset.
            var etp = new PointF(_centerP.X - Width / 2, _centerP.Y - Height / 2); //修正后的长宽
            var tx = etp.X - stp.X; //偏移量
            var ty = etp.Y - stp.Y;
            _minX += tx;
            _minY += ty;
            _maxX += tx;
            _maxY += ty;
            Move(stp, etp);
            tx = -tx;
            ty = -ty;
            forChange = new PointF(tx, ty);
        }

        /// <summary>
        /// 操作点列表
        /// </summary>
        /// <param name="s"></param>
        private void FillPartsList(string s)
        {
            // Whitespace is removed, then entries split on ';'. The loop stops before the last
            // element, which is the empty text after the final ';', so an entry with no trailing
            // ';' is not read; e.g. '1|S|L:0,0,5,0;2|P|L:5,0,5,5;' reads two parts.
            var ss = s.Replace("\r", "").Replace("\n", "").Replace(" ", "").Split(';');
            string[] tmp = null;
            int pid = -1;
            PointF point1 = new PointF(), point2 = new PointF(), rPoint = new PointF();
            float radiu = 0;
            // Declared outside the loop, so an unknown kind or attribute code keeps the previous
            // entry's value, or the enum default for the first entry.
            Kind skd = default(Kind);
            LineAttribute lineAttribute = default(LineAttribute);
            float offsetX = 0, offsetY = 0;
            for (int i = 0; i < ss.Length - 1; i++)
            {
                if (string.IsNullOrWhiteSpace(ss[i]))
                    continue;
                tmp = ss[i].Split('|');
                // Entry format is id|attribute code|kind:comma-separated numbers.
                pid = Convert.ToInt32(tmp[0].Trim());
                switch (tmp[1])
                {
                    case "S":
                        lineAttribute = LineAttribute.Base;
                        break;
                    case "D":
                        lineAttribute = LineAttribute.Duan;
                        break;
                    case "P":
                        lineAttribute = LineAttribute.Default;//计算属性
                        break;
                    case "A":
                        lineAttribute = LineAttribute.Aux;
                        break;
                    case "AA":
                        lineAttribute = LineAttribute.AuxAux;
                        break;
                    case "B":
                        lineAttribute = LineAttribute.BasAux;
                        break;
                    case "C":
                        lineAttribute = LineAttribute.BasAuxAux;
                        break;
                    default:
                        break;
                }
                // Separates the kind code from its numbers, which are split out after this switch
                // from tmp[1].
                tmp = tmp[2].Split(':');
                switch (tmp[0])
                {
                    case "L":
                        skd = Kind.Line;
                        break;
                    case "C":
                        skd = Kind.CrArc;
                        break;
                    case "PL":
                        skd = Kind.Polygon;
                        break;
                    case "CUR":
                        skd = Kind.Curve;
                        break;
                    case "EL":
                        skd = Kind.EL;
                        break;
                }
                int n = 0;
                tmp = tmp[1].Split(',');
                switch (skd)
                {
                    case Kind.Line:
                        // A 'NaN' in any of the four values, matched without regard to case, drops
                        // the line with neither a part nor a bounds update.
                        if (tmp[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            break;
                        point1 = new PointF(Convert.ToSingle(tmp[0]), Convert.ToSingle(tmp[1]));
                        point2 = new PointF(Convert.ToSingle(tmp[2]), Convert.ToSingle(tmp[3]));
                        var pts = new[] { point1, point2 };
                        _partsList.Add(pid, new Parts(pid, pts, lineAttribute));
                        // The first valid point of the whole read sets all four bounds; later
                        // points only widen them.
                        if (_isFirst)
                        {
                            _minX = point1.X < point2.X ? point1.X : point2.X; _minY = point1.Y < point2.Y ? point1.Y : point2.Y;
                            _maxX = point1.X > point2.X ? point1.X : point2.X; _maxY = point1.Y > point2.Y ? point1.Y : point2.Y;
                            _isFirst = false;
                        }
                        else
                        {
                            _minX = _minX < point1.X ? _minX : point1.X; _minY = _minY < point1.Y ? _minY : point1.Y;
                            _maxX = _maxX > point1.X ? _maxX : point1.X; _maxY = _maxY > point1.Y ? _maxY : point1.Y;

                            _minX = _minX < point2.X ? _minX : point2.X; _minY = _minY < point2.Y ? _minY : point2.Y;
                            _maxX = _maxX > point2.X ? _maxX : point2.X; _maxY = _maxY > point2.Y ? _maxY : point2.Y;
                        }
                        break;
                    case Kind.CrArc:
                        if (tmp[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[4].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            break;
                        // Arc numbers are centre x and y, the radius, and two values that
                        // UiMath.AnglePoint turns into the two end points.
                        rPoint = new PointF(Convert.ToSingle(tmp[0]), Convert.ToSingle(tmp[1]));
                        radiu = Convert.ToSingle(tmp[2]);
                        point1 = UiMath.AnglePoint(rPoint, radiu, Convert.ToSingle(tmp[3]));
                        point2 = UiMath.AnglePoint(rPoint, radiu, Convert.ToSingle(tmp[4]));
                        // The last argument tells IsItLargeArc whether those two values differ.
                        var large = UiMath.IsItLargeArc(rPoint, point1, point2, !(Convert.ToSingle(tmp[3]) == Convert.ToSingle(tmp[4])));
                        _partsList.Add(pid, new Parts(pid, point1, point2, rPoint, radiu, large, lineAttribute));
                        // Bounds use the points GetPolyFromArc returns for the arc, not only its
                        // two end points.
                        var ptss = SLDrawExp.GetPolyFromArc(16, radiu, Convert.ToSingle(tmp[3]), Convert.ToSingle(tmp[4]), rPoint, large);
                        for (int j = 0; j < ptss.Length; ++j)
                        {
                            if (_isFirst)
                            {
                                _minX = ptss[j].X; _minY = ptss[j].Y; _maxX = ptss[j].X; _maxY = ptss[j].Y;
                                _isFirst = false;
                            }
                            else
                            {
                                _minX = _minX < ptss[j].X ? _minX : ptss[j].X; _minY = _minY < ptss[j].Y ? _minY : ptss[j].Y;
                                _maxX = _maxX > ptss[j].X ? _maxX : ptss[j].X; _maxY = _maxY > ptss[j].Y ? _maxY : ptss[j].Y;
                            }
                        }
                        break;
                    case Kind.Polygon:
                        // Numbers are x,y pairs; the array has fcount / 2 slots, so with an odd
                        // count the last value is ignored, e.g. 7 values give 3 points.
                        var fcount = tmp.Length;//number
                        var der = new PointF[fcount / 2];//堆锚点问题
                        bool isbreak = false;
                        for (int k = 1; k < fcount; k += 2)
                        {
                            if (tmp[k - 1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[k].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            {
                                isbreak = true;
                                break;
                            }
                            der[n++] = new PointF(Convert.ToSingle(tmp[k - 1]), Convert.ToSingle(tmp[k]));
                            if (_isFirst)
                            {
                                _minX = der[n - 1].X; _minY = der[n - 1].Y; _maxX = der[n - 1].X; _maxY = der[n - 1].Y;
                                _isFirst = false;
                            }
                            else
                            {
                                _minX = _minX < der[n - 1].X ? _minX : der[n - 1].X; _minY = _minY < der[n - 1].Y ? _minY : der[n - 1].Y;
                                _maxX = _maxX > der[n - 1].X ? _maxX : der[n - 1].X; _maxY = _maxY > der[n - 1].Y ? _maxY : der[n - 1].Y;
                            }
                        }
                        // A 'NaN' stops the read, and no polygon part is added.
                        if (isbreak)
                        {
                            break;
                        }
                        _partsList.Add(pid, new Parts(pid, der, Kind.Polygon, lineAttribute));
                        break;
                    case Kind.Curve:
                        if (tmp[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[4].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) ||
                            tmp[5].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[6].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[7].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[8].Equals("NaN", StringComparison.CurrentCultureIgnoreCase) || tmp[9].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            break;
                        // Curve numbers are a start point, a reference point, two more points and
                        // an end point. The offset from the reference point to the start is added
                        // to the last three. E.g. start (5,5) and reference (0,0) give offset
                        // (5,5), turning (1,2) into (6,7).
                        point1 = new PointF(Convert.ToSingle(tmp[0]), Convert.ToSingle(tmp[1]));
                        offsetX = point1.X - Convert.ToSingle(tmp[2]);
                        offsetY = point1.Y - Convert.ToSingle(tmp[3]);
                        var point3 = new PointF(Convert.ToSingle(tmp[4]) + offsetX, Convert.ToSingle(tmp[5]) + offsetY);
                        var point4 = new PointF(Convert.ToSingle(tmp[6]) + offsetX, Convert.ToSingle(tmp[7]) + offsetY);
                        point2 = new PointF(Convert.ToSingle(tmp[8]) + offsetX, Convert.ToSingle(tmp[9]) + offsetY);
                        var ptp = new Parts(pid, point1, point2, point3, point4, lineAttribute);
                        _partsList.Add(pid, ptp);
                        // Bounds take every point the new Parts exposes in Points.
                        for (int j = 0; j < ptp.Points.Length; ++j)
                        {
                            if (_isFirst)
                            {
                                _minX = ptp.Points[j].X; _minY = ptp.Points[j].Y; _maxX = ptp.Points[j].X; _maxY = ptp.Points[j].Y;
                                _isFirst = false;
                            }
                            else
                            {
                                _minX = _minX < ptp.Points[j].X ? _minX : ptp.Points[j].X; _minY = _minY < ptp.Points[j].Y ? _minY : ptp.Points[j].Y;
                                _maxX = _maxX > ptp.Points[j].X ? _maxX : ptp.Points[j].X; _maxY = _maxY > ptp.Points[j].Y ? _maxY : ptp.Points[j].Y;
                            }
                        }
                        break;
                    case Kind.EL:
                        if (tmp[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[4].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[5].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[6].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            || tmp[7].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                            )
                            break;
                        var scpx = Convert.ToSingle(tmp[0]);
                        var scpy = Convert.ToSingle(tmp[1]);
                        var sprx = Convert.ToSingle(tmp[2]);
                        // The fourth value is passed with its sign flipped.
                        var spry = -Convert.ToSingle(tmp[3]);
                        var eprx = Convert.ToSingle(tmp[4]);
                        var ras0 = Convert.ToSingle(tmp[5]);
                        var ras1 = Convert.ToSingle(tmp[6]);
                        // An entry whose sixth and seventh values are equal is dropped without a
                        // part or bounds update.
                        if (ras0 == ras1)
                        {
                            break;
                        }
                        var cor = Convert.ToSingle(tmp[7]);
                        var ptpt = new Parts(pid, scpx, scpy, sprx, spry, eprx, ras0, ras1, cor, lineAttribute);
                        _partsList.Add(pid, ptpt);
                        for (int j = 0; j < ptpt.Points.Length; ++j)
                        {
                            if (_isFirst)
                            {
                                _minX = ptpt.Points[j].X; _minY = ptpt.Points[j].Y; _maxX = ptpt.Points[j].X; _maxY = ptpt.Points[j].Y;
                                _isFirst = false;
                            }
                            else
                            {
                                _minX = _minX < ptpt.Points[j].X ? _minX : ptpt.Points[j].X; _minY = _minY < ptpt.Points[j].Y ? _minY : ptpt.Points[j].Y;
                                _maxX = _maxX > ptpt.Points[j].X ? _maxX : ptpt.Points[j].X; _maxY = _maxY > ptpt.Points[j].Y ? _maxY : ptpt.Points[j].Y;
                            }
                        }
                        break;
                }
            }
            // Replays deferred line properties now that parts exist, which covers a LineProperties
            // block that came before Body.
            if (AddedPartsList != null) AddedPartsList();
        }

        /// <summary>
        /// 尺寸表
        /// </summary>
        /// <param name="s"></param>
        private void FillSignList(string s)
        {
            // Same ';' rule as FillPartsList: the element after the last ';' is not read. Entries
            // are index|name|kind code|coordinates.
            string[] ss = s.Replace("\r", "").Replace("\n", "").Replace(" ", "").Split(';'), tmp = null;
            int index = -1;
            string url = "";
            // Kind codes '0', '1' and '2' map to Length, Angle and Txt; an unknown code keeps the
            // previous entry's kind, or Length for the first.
            SignKind sk = SignKind.Length;
            List<PointF> lists = new List<PointF>();
            for (int i = 0; i < ss.Length - 1; i++)
            {
                if (string.IsNullOrWhiteSpace(ss[i]))
                    continue;
                // The point buffer is reused for each entry; ToArray below gives each sign its own
                // array, so clearing the buffer does not alter signs already stored.
                lists.Clear();
                tmp = ss[i].Split('|');
                index = Convert.ToInt32(tmp[0].Trim());
                //标识 s名称 i类型 s坐标
                url = UrlDescClass.ExUrlDesc(tmp[1], 3, false);
                switch (tmp[2])
                {
                    case "0":
                        sk = SignKind.Length;
                        break;
                    case "1":
                        sk = SignKind.Angle;
                        break;
                    case "2":
                        sk = SignKind.Txt;
                        break;
                }
                tmp = tmp[3].Split(',');
                // Coordinates are x,y pairs; with an odd count the last value is ignored, e.g.
                // '0,0,10,0' gives two points.
                for (int j = 1; j < tmp.Length; j += 2)
                    lists.Add(new PointF(float.Parse(tmp[j - 1]), float.Parse(tmp[j])));
                _signList.Add(new Signs(index, url, sk, lists.ToArray()));
            }
        }

        /// <summary>
        /// 线属性转换
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private Belvotra.PackMage.BaseForDraw.LineAttribute S2LA(string item)
        {
            //虚线
            switch (item)
            {
                // Maps dash-pattern text to a dashed-line attribute by exact match, so '2,4' falls
                // through to Default.
                case "1,1":
                    return LineAttribute.Xuxian1;
                case "2,2":
                    return LineAttribute.Xuxian2;
                case "3,3":
                    return LineAttribute.Xuxian3;
                case "4,2":
                    return LineAttribute.Xuxian4;
                case "6,6":
                    return LineAttribute.Xuxian5;
                case "10,10":
                    return LineAttribute.Xuxian6;
                case "12,6":
                    return LineAttribute.Xuxian7;
                case "12,12":
                    return LineAttribute.Xuxian8;
                case "18,6":
                    return LineAttribute.Xuxian9;
                default:
                    //格式不认识
                    return LineAttribute.Default;
            }
        }

        #region PublicMethod
        /// <summary>
        /// Width of the bounding box; zero on a fresh instance when no part has been read.
        /// </summary>
        public float Width
        {
            get { return _maxX - _minX; }
        }

        /// <summary>
        /// Height, taken the same way from the Y bounds.
        /// </summary>
        public float Height
        {
            get { return _maxY - _minY; }
        }

        public void Move(PointF stp, PointF etp)
        {
            var op = _partsList;
            var os = _surfaceList;
            // Both components of the shift must be under this tolerance for Move to return without
            // changing anything.
            float limit = .0001f; //因为坐标是单精度，同理要求为float型

            var tx = etp.X - stp.X;
            var ty = etp.Y - stp.Y;//移动增量
            if (tx > -limit && tx < limit && ty > -limit && ty < limit)
                return;
            // Parts go into a new dictionary that replaces the field, so a dictionary obtained
            // earlier from PartsList() keeps the unmoved parts.
            _partsList = new Dictionary<int, Parts>();
            foreach (var tp in op)
            {
                _partsList.Add(tp.Key, Parts.MovePoint(tp.Value, tx, ty));
            }
            // Signs are replaced in place in the same list, so a list obtained from SignsList()
            // sees the moved signs.
            for (var i = 0; i < _signList.Count; i++)
                _signList[i] = Signs.MoveSign(_signList[i], tx, ty);
            //!!表面数据需要回退，因为后面将表面数据写出
            //多层可以继续写入，因为此属性无内容
            _surfaceList = new Dictionary<string, SurfaceDefine>();
            // Only FoldLine holds coordinates to shift; surfaces without one are carried over
            // unchanged, each under its old key in the new dictionary.
            foreach (var kv in os)
            {
                //log 表面里面有一个属性不属于表面数据
                var s = kv.Value;
                if (s.FoldLine != null)
                {
                    // A new array is built instead of editing FoldLine in place, so the array held
                    // by the old dictionary keeps its values.
                    var ps = new PointF[s.FoldLine.Length];
                    for (var i = 0; i < s.FoldLine.Length; ++i)
                    {
                        ps[i] = new PointF(s.FoldLine[i].X + tx, s.FoldLine[i].Y + ty);
                    }
                    s.FoldLine = ps;
                }
                _surfaceList.Add(kv.Key, s);
            }
        }

        public Dictionary<string, SurfaceDefine> SurfaceList()
        {
            // Returns the dictionary held right now; a later Move replaces it with a new one.
            return _surfaceList;
        }

        public Dictionary<int, Parts> PartsList()
        {
            // Returns the dictionary held right now; a later Move replaces it with a new one.
            return _partsList;
        }

        public List<Signs> SignsList()
        {
            // Returns the list itself, which Move updates in place.
            return _signList;
        }

        public string ZwbFileStr(string boxNo)
        {
            List<float> constValues = new List<float>();
            var sp = new System.Text.StringBuilder();
            // Parts are written first because that call fills _transList and starts constValues,
            // which the surface output then uses and, being passed by ref, can extend.
            string partString = Parts.OutPutZwB(_partsList, out _transList, ref constValues);
            // Output order is the surface text, BoxNo{boxNo}, a blank line, the part text, then
            // ValueCodes{...}.
            sp.Append(SurfaceDefine.OutPutZwB(_surfaceList, _transList, ref constValues));
            sp.Append("\r\nBoxNo{");
            sp.Append(boxNo);
            sp.Append("}\r\n\r\n");
            sp.Append(partString);
            sp.Append("\r\nValueCodes{");
            // Values are joined by commas with none trailing, e.g. [1.5, 2] gives
            // 'ValueCodes{1.5,2}'; an empty list gives 'ValueCodes{}'.
            if (constValues.Count > 0)
                sp.Append(constValues[0]);
            for (var i = 1; i < constValues.Count; i++)
            {
                sp.Append(",");
                sp.Append(constValues[i]);
            }
            sp.Append("}\r\n");
            return sp.ToString();

        }
        #endregion
    }
}
