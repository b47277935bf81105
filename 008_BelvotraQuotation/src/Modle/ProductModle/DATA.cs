/*
 * Collects fee results for printing and post-press steps, keyed first by a caller-chosen key and
 * then by step name, and converts them to and from XML. Each Set method builds a parameter array
 * from the caller's dictionaries plus its own per-call entries. It passes that array to
 * BaseProcess.BaseGetFee, and to PrintLossEx.GetFee for the optional "-1" entry, then stores the
 * returned string dictionaries. A key/step pair that is already stored is skipped, so the first
 * result kept is final. The AB variants run the same steps once per sheet under suffixed keys, and
 * Merge folds in another DATA with the same first-wins rule.
 */
using Belvotra.PackMage.Common;
using Belvotra.Quotation.Modle.ProcessModle;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// 产品核价张数数据类
    /// </summary>
    public class DATA
    {
        /// <summary>
        /// YS and YH are both the XML element names and the context passed to XmlCenter.KeyModify
        /// and KeyRenew, so writing and reading must use the same values.
        /// </summary>
        private const string YS = "YS";
        private const string YH = "YH";

        /// <summary>
        /// Maps a key (k, or k with an "_A", "_B" or "_AB" suffix) to a print name or "-1", then to
        /// a list with one result dictionary per colour tuple priced.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<Dictionary<string, string>>>> 印刷工序核价结果;
        /// <summary>
        /// Maps a key to a process name, then to the single result dictionary returned by
        /// BaseGetFee for that process.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> 印后工序核价结果;

        #region 构造函数
        /// <summary>
        /// Both maps start empty so the Set methods can call ContainsKey without null checks; Merge
        /// still null-checks the other instance because these fields are public and can be
        /// reassigned.
        /// </summary>
        public DATA()
        {
            this.印刷工序核价结果 = new Dictionary<string, Dictionary<string, List<Dictionary<string, string>>>>();
            this.印后工序核价结果 = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        }
        #endregion 构造函数

        #region 公共方法

        /// <summary>
        /// For each outer key only in other, adds other's inner dictionary by reference, so later
        /// changes through either DATA show in both. Keys already present are kept whole and are
        /// not merged entry by entry.
        /// </summary>
        public void Merge(DATA other)
        {
            if (other.印后工序核价结果 != null)
                foreach (var item in other.印后工序核价结果)
                {
                    if (this.印后工序核价结果.ContainsKey(item.Key))
                        continue;
                    else
                        this.印后工序核价结果.Add(item.Key, item.Value);
                }
            if (other.印刷工序核价结果 != null)
                foreach (var item in other.印刷工序核价结果)
                {
                    if (this.印刷工序核价结果.ContainsKey(item.Key))
                        continue;
                    else
                        this.印刷工序核价结果.Add(item.Key, item.Value);
                }
        }

        /// <summary>
        /// Prices one print step under key k and stores it once; a repeat call for the same k and
        /// printName returns without recomputing.
        /// </summary>
        public void SetPrintData(string k, string printName, Dictionary<string, DataSet> processDS, params Dictionary<string, object>[] dics)
        {
            if (this.印刷工序核价结果.ContainsKey(k) && 印刷工序核价结果[k].ContainsKey(printName))
                return;
            if (!processDS.ContainsKey(printName))
                return;//接装订--骑马订起订色数为0，数据未添加印刷数据
            // Kept as a lambda so the 印色自翻 lookup runs only when 其他自翻 is true, thanks to the &&
            // short-circuit on the next line.
            Func<bool> PrintIsAllowReverse = () =>
            {
                var selfReverse = ExpondFunc.GetValueFromDicts<Dictionary<string, bool>>(dics, "印色自翻", true);
                return selfReverse.ContainsKey(printName) && selfReverse[printName];
            };
            var allowReverse = ExpondFunc.GetValueFromDicts<bool>(dics, "其他自翻", true) && PrintIsAllowReverse();//是print自翻
            List<Dictionary<string, string>> res = new List<Dictionary<string, string>>();
            var printDic = new Dictionary<string, object>();
            // Layout of newDic: the caller's dictionaries, then printDic for the current colour
            // counts, then a dictionary holding the computed 自翻版 flag.
            var newDic = new Dictionary<string, object>[dics.Length + 2];
            for (int i = 0; i < dics.Length; i++)
                newDic[i] = dics[i];
            newDic[dics.Length] = printDic;
            newDic[dics.Length + 1] = new Dictionary<string, object>();
            newDic[dics.Length + 1].Add("自翻版", allowReverse);
            Action<List<Tuple<int, List<PrintColor>>>> PrintFee = (colors) =>
            {
                foreach (var item in colors)
                {
                    // The same printDic instance sits in newDic, so clearing and refilling it
                    // means each BaseGetFee call sees only the current tuple's 普色数 and 专色数.
                    printDic.Clear();
                    printDic.Add("普色数", item.Item1);
                    printDic.Add("专色数", item.Item2);
                    var oneRes = BaseProcess.BaseGetFee(printName, processDS[printName], newDic);
                    res.Add(oneRes);
                }
            };
            var zmColor = ExpondFunc.GetValueFromDicts<Tuple<int, List<PrintColor>>>(dics, "正面印色", false);
            var bmColor = ExpondFunc.GetValueFromDicts<Tuple<int, List<PrintColor>>>(dics, "背面印色", false);
            // With self-reversing allowed, both sides are priced as one plate set. Example: front
            // (4, [X]) and back (1, [Y]) become (4, [X, Y]), taking the larger ordinary count and
            // the union of spot colours.
            if (allowReverse)
            {
                var pl = Math.Max(zmColor.Item1, bmColor.Item1);
                var spl = zmColor.Item2.Union(bmColor.Item2).ToList();
                PrintFee(Print.SplitColorBeforePrintFee(processDS[printName], Tuple.Create(pl, spl)));
            }
            else
            {
                // Without self-reversing, front tuples are appended to res before back tuples, so
                // list order encodes the side.
                PrintFee(Print.SplitColorBeforePrintFee(processDS[printName], zmColor));
                PrintFee(Print.SplitColorBeforePrintFee(processDS[printName], bmColor));
            }
            if (!印刷工序核价结果.ContainsKey(k))
                印刷工序核价结果.Add(k, new Dictionary<string, List<Dictionary<string, string>>>());
            // Cannot collide, because the check at the top returns early when printName already
            // exists under k.
            this.印刷工序核价结果[k].Add(printName, res);

            var ExYh = ExpondFunc.GetValueFromDicts<bool>(dics, "印刷损耗独算", true);
            // The "-1" entry is added at most once per key, however many print names are priced
            // under it. When the flag is true, processDS must contain "-1" or the indexer throws
            // KeyNotFoundException. The result is stored as a one-item list whose 纸损 value is
            // resD.ToString().
            if (ExYh && !this.印刷工序核价结果[k].ContainsKey("-1"))
            {
                string description;
                var resD = PrintLossEx.GetFee(processDS["-1"], out description, newDic);
                var resDic = new Dictionary<string, string>();
                resDic.Add("纸损", resD.ToString());
                this.印刷工序核价结果[k].Add("-1", new List<Dictionary<string, string>> { resDic });
            }
        }

        /// <summary>
        /// Silently does nothing when processName is absent from processDS, and creates the inner
        /// dictionary for k only when a result is stored.
        /// </summary>
        public void SetProcessData(string k, string processName, Dictionary<string, DataSet> processDS, params Dictionary<string, object>[] dics)
        {
            if (this.印后工序核价结果.ContainsKey(k) && 印后工序核价结果[k].ContainsKey(processName))
                return;
            if (processDS.ContainsKey(processName))
            {
                var res = BaseProcess.BaseGetFee(processName, processDS[processName], dics);
                if (!印后工序核价结果.ContainsKey(k))
                    印后工序核价结果.Add(k, new Dictionary<string, Dictionary<string, string>>());
                this.印后工序核价结果[k].Add(processName, res);
            }
        }

        /// <summary>
        /// Like SetPrintData, but prices per sheet under suffixed keys. The self-reverse flag comes
        /// from the per-sheet 自翻 value combined with 印色自翻, with no 其他自翻 check.
        /// </summary>
        public void SetABPrintData(string k, string printName, Dictionary<string, DataSet> processDS, params Dictionary<string, object>[] dics)
        {
            if (processDS.ContainsKey(printName))
            {
                var colorReverse = ExpondFunc.GetValueFromDicts<Dictionary<string, bool>>(dics, "印色自翻", true);
                // Computed once and shared by every sheet priced below.
                var colorAllow = colorReverse.ContainsKey(printName) && colorReverse[printName];
                var newDic = new Dictionary<string, object>[dics.Length + 2];
                var printDic = new Dictionary<string, object>();
                for (int i = 0; i < dics.Length; i++)
                    newDic[i] = dics[i];
                newDic[dics.Length] = printDic;

                // Receives the target key, that sheet's self-reverse flag and its Size for 印张开度.
                // Duplicate checking happens here per suffixed key, not on k itself.
                Action< string, bool, Size> PrintFee = (key, selfReverse, kai) =>
                {
                    var allowReverse = selfReverse && colorAllow;
                    if (this.印刷工序核价结果.ContainsKey(key) && 印刷工序核价结果[key].ContainsKey(printName))
                        return;
                    var res = new List<Dictionary<string, string>>();
                    // The last slot of newDic is replaced on each call, so the A and B sheets each
                    // carry their own 印张开度 and 自翻版 values.
                    newDic[dics.Length + 1] = new Dictionary<string, object>();
                    newDic[dics.Length + 1].Add("印张开度", kai);
                    newDic[dics.Length + 1].Add("自翻版", allowReverse);
                    Action<List<Tuple<int, List<PrintColor>>>> pfee = (colors) =>
                    {
                        foreach (var item in colors)
                        {
                            printDic.Clear();
                            printDic.Add("普色数", item.Item1);
                            printDic.Add("专色数", item.Item2);
                            var oneRes = BaseProcess.BaseGetFee(printName, processDS[printName], newDic);
                            res.Add(oneRes);
                        }
                    };
                    var zm = ExpondFunc.GetValueFromDicts<Tuple<int, List<PrintColor>>>(dics, "正面印色", false);
                    var bm = ExpondFunc.GetValueFromDicts<Tuple<int, List<PrintColor>>>(dics, "背面印色", false);
                    if (allowReverse)
                    {
                        var pl = Math.Max(zm.Item1, bm.Item1);
                        var spl = zm.Item2.Union(bm.Item2).ToList();
                        pfee(Print.SplitColorBeforePrintFee(processDS[printName], Tuple.Create(pl, spl)));
                    }
                    else
                    {
                        pfee(Print.SplitColorBeforePrintFee(processDS[printName], zm));
                        pfee(Print.SplitColorBeforePrintFee(processDS[printName], bm));
                    }
                    if (!印刷工序核价结果.ContainsKey(key))
                        印刷工序核价结果.Add(key, new Dictionary<string, List<Dictionary<string, string>>>());
                    this.印刷工序核价结果[key].Add(printName, res);
                    var ExYh = ExpondFunc.GetValueFromDicts<bool>(dics, "印刷损耗独算", true);
                    if (ExYh && !this.印刷工序核价结果[key].ContainsKey("-1"))
                    {
                        string description;
                        var resD = PrintLossEx.GetFee(processDS["-1"], out description, newDic);
                        var resDic = new Dictionary<string, string>();
                        resDic.Add("纸损", resD.ToString());
                        this.印刷工序核价结果[key].Add("-1", new List<Dictionary<string, string>> { resDic });
                    }
                };
                var ABChaiTie = ExpondFunc.GetValueFromDicts<bool>(dics, "大小版", true);
                {
                    if (ABChaiTie)
                    {
                        // With 大小版 set, one combined entry is priced under k + "_AB". It uses A版开度
                        // and self-reverses only if both A版自翻 and B版自翻 are true. The return skips
                        // the separate A/B pricing.
                        var aKey = k + "_AB";
                        var allowRe = ExpondFunc.GetValueFromDicts<bool>(dics, "A版自翻", true) && ExpondFunc.GetValueFromDicts<bool>(dics, "B版自翻", true);
                        var kai = ExpondFunc.GetValueFromDicts<Size>(dics, "A版开度", true);
                        PrintFee(aKey, allowRe, kai);
                        return;
                    }
                }
                {//不考虑参拼
                    // Example: k = "P1" stores results under "P1_A" and "P1_B", and each suffixed
                    // key can get its own "-1" loss entry.
                    var aKey = k + "_A";
                    var bKey = k + "_B";
                    PrintFee(aKey, ExpondFunc.GetValueFromDicts<bool>(dics, "A版自翻", true), ExpondFunc.GetValueFromDicts<Size>(dics, "A版开度", true));
                    PrintFee(bKey, ExpondFunc.GetValueFromDicts<bool>(dics, "B版自翻", true), ExpondFunc.GetValueFromDicts<Size>(dics, "B版开度", true));
                }
            }
        }

        /// <summary>
        /// Runs SetProcessData twice, once for "P1_A"-style and once for "P1_B"-style keys. Each
        /// run gets 印张开度, 印张P数 and 拆贴P数 for that sheet. There is no 大小版 branch here.
        /// </summary>
        public void SetABProcessData(string k, string processName, Dictionary<string, DataSet> processDS, params Dictionary<string, object>[] dics)
        {
            var newDic = new Dictionary<string, object>[dics.Length + 1];
            var printDic = new Dictionary<string, object>();
            for (int i = 0; i < dics.Length; i++)
                newDic[i] = dics[i];
            newDic[dics.Length] = printDic;
            Action<string,Size,int,int> ProcessFee = (key,kai,pNum,tiePNum) =>
            {
                // printDic is cleared between the A and B calls so B's values replace A's rather
                // than clashing on Add.
                printDic.Clear();
                printDic.Add("印张开度", kai);
                printDic.Add("印张P数", pNum);
                printDic.Add("拆贴P数", tiePNum);
                // Inherits SetProcessData's rules: a missing processName is skipped, and an
                // existing key/process pair is not recomputed.
                SetProcessData(key,processName, processDS,newDic);
            };
            var aKey = k + "_A";
            var bKey = k + "_B";
            {//不考虑参拼
                ProcessFee(aKey, ExpondFunc.GetValueFromDicts<Size>(dics, "A版开度", true), ExpondFunc.GetValueFromDicts<int>(dics, "A版P数", true), ExpondFunc.GetValueFromDicts<int>(dics, "A版拆贴P数", true));
                ProcessFee(bKey, ExpondFunc.GetValueFromDicts<Size>(dics, "B版开度", true), ExpondFunc.GetValueFromDicts<int>(dics, "B版P数", true), ExpondFunc.GetValueFromDicts<int>(dics, "B版拆贴P数", true));
            }
        }
        #endregion

        #region xml

        /// <summary>
        /// Produces a root element with a YS child and a YH child. Nested element names pass
        /// through XmlCenter.KeyModify, and each result dictionary is flattened to a string with
        /// '︙' and '§' as separators.
        /// </summary>
        public XElement GetXElement()
        {
            XElement node = new XElement(ExpondFunc.GetClassName(this.GetType().FullName));
            //印刷工序核价结果
            var YSnode = new XElement(YS);
            foreach (var itemX in this.印刷工序核价结果)
            {
                XElement eX = new XElement(XmlCenter.KeyModify(itemX.Key, YS));
                foreach (var itemY in itemX.Value)
                {
                    var eY = new XElement(XmlCenter.KeyModify(itemY.Key, YS));
                    foreach (var itemxx in itemY.Value)
                    {
                        // Each list entry becomes its own element in list order, so
                        // RenewFromXElement rebuilds the list in the same order.
                        var s = DataTableAndControl.ToStringDB<string>(itemxx, (x) => x, '︙', '§');
                        eY.Add(new XElement(XmlCenter.KeyModify("Item", YS), s));
                    }
                    eX.Add(eY);
                }
                YSnode.Add(eX);
            }
            node.Add(YSnode);
            //印后工序核价结果
            XElement YHnode = new XElement(YH);
            foreach (var itemX in this.印后工序核价结果)
            {
                XElement eX = new XElement(XmlCenter.KeyModify(itemX.Key, YH));
                foreach (var itemY in itemX.Value)
                {
                    var s = DataTableAndControl.ToStringDB<string>(itemY.Value, (x) => x, '︙', '§');
                    eX.Add(new XElement(XmlCenter.KeyModify(itemY.Key, YH), s));
                }
                YHnode.Add(eX);
            }
            node.Add(YHnode);
            return node;
        }

        /// <summary>
        /// The root element's own name is not checked; only the YS and YH children are required.
        /// </summary>
        public static DATA RenewFromXElement(XElement node)
        {
            DATA data = new DATA();
            XElement ysNode = node.Element(YS);
            XElement yhNode = node.Element(YH);
            // Both children must exist, even when one of the maps was empty when written.
            if (ysNode == null || yhNode == null)
                throw new ArgumentException("xml中无工序的详细数据！");
            //印刷工序核价结果还原
            foreach (var ele_x in ysNode.Elements())
            {
                XElement eX = ele_x;
                string key_x = XmlCenter.KeyRenew(eX.Name.LocalName, YS);
                var value_xx = new Dictionary<string, List<Dictionary<string, string>>>();
                foreach (var ele_y in eX.Elements())
                {
                    var eY = ele_y;
                    string key_Y = XmlCenter.KeyRenew(eY.Name.LocalName, YS);
                    var value_Y = new List<Dictionary<string, string>>();
                    // Every child element is read as a list entry whatever its name, so the "Item"
                    // name written by GetXElement is not checked.
                    foreach (var ele in eY.Elements())
                    {
                        var dic = DataTableAndControl.ToDictionaryEx(ele.Value, '︙', '§');
                        value_Y.Add(dic);
                    }
                    value_xx.Add(key_Y, value_Y);
                }
                data.印刷工序核价结果.Add(key_x, value_xx);
            }
            //印后工序核价结果
            foreach (var ele_x in yhNode.Elements())
            {
                XElement eX = ele_x;
                string key_x = XmlCenter.KeyRenew(eX.Name.LocalName, YH);
                var value_x = new Dictionary<string, Dictionary<string, string>>();
                foreach (var ele in eX.Elements())
                {
                    string key = XmlCenter.KeyRenew(ele.Name.LocalName, YH);
                    var dic = DataTableAndControl.ToDictionaryEx(ele.Value, '︙', '§');
                    // Two sibling elements that map back to the same key make Dictionary.Add throw
                    // ArgumentException.
                    value_x.Add(key, dic);
                }
                data.印后工序核价结果.Add(key_x, value_x);
            }
            return data;
        }
        #endregion xml
    }
}
