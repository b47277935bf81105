/*
 * Holds one P x N combination of a composite layout and turns its stored pricing results into
 * paper loss, printing, post-printing and paper fees, each with a readable formula. Init fills
 * PaperQty, IsBigSmallBoard, DataKey and the DATA results. Every later lookup builds its key as
 * DataKey plus "_A", "_B" or "_AB", so P must be set before Init runs. Each Get method computes
 * its tuple once and returns the cached value until the matching Clear method is called. GetInfo
 * adds the print, post-print and product-loss-adjusted paper fees into one subtotal, and
 * GetXElement and RenewFromXElement write and rebuild the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.PackMage.FSharp;
using Belvotra.Quotation.ServiceReference;
using System.Data;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.DynamicLogic;
using System.Xml.Linq;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// 复合型的结果
    /// </summary>
    public class TieComplex
    {
        /// <summary>
        /// Element name for the "P*N" text, shared by GetXElement when writing and
        /// RenewFromXElement when reading, so both sides stay matched.
        /// </summary>
        private const string PN = "PxN";
        public int P;//车头
        public int N;//筒
        /// <summary>
        /// Pricing results filled by Init. Result dictionaries are looked up by DataKey plus a
        /// board suffix.
        /// </summary>
        public DATA Data;
        public string DataKey;

        /// <summary>
        /// Sheet count read from the "车头数量" entry in Init. It is the base that paper loss and
        /// product-layer loss are added to.
        /// </summary>
        public int PaperQty;//印张数
        public bool IsBigSmallBoard;//是否大小版

        //计算出的方便外面调用的属性
        private Tuple<int, string> _LossQty;
        /// <summary>
        /// Cached results. Each stays in place until its Clear method sets it back to null, so a
        /// Get call after the inputs change still returns the old tuple.
        /// </summary>
        private Tuple<double, string> _PrintFee;//印刷价格,印刷核价结果
        private Tuple<double, string> _PostPrintFee;//印后价格
        private Tuple<double, string> _PaperFee;//原纸价格和印刷损耗
        //产品层损耗
        private Dictionary<Fraction, Tuple<double, string>> _DicPaperFeeFromPdtLoss;

        public override string ToString()
        {
            return string.Format("{0} x {1}", P, N);
        }

        #region 设置数据

        /// <summary>
        /// P must already be assigned, because DataKey is built from it. The dictionaries are
        /// searched by key through ExpondFunc.GetValueFromDicts.
        /// </summary>
        public void Init(string printName, LayoutResoultComplex layout, List<string> listPostPr, Dictionary<string, DataSet> processDS, params Dictionary<string, Object>[] dics)
        {
            this.PaperQty = ExpondFunc.GetValueFromDicts<int>(dics, "车头数量");
            this.IsBigSmallBoard = ExpondFunc.GetValueFromDicts<bool>(dics, "大小版");
            // The key is P, an underscore and the layout's string form, with every space removed,
            // so the same P and layout always give the same key.
            this.DataKey = (this.P + "_" + layout).Replace(" ", "");
            // Printing data is set only when a print process is named. Post-print data is set once
            // for each name in listPostPr.
            this.Data = new DATA();
            //印刷
            if (printName != "") this.Data.SetABPrintData(DataKey, printName, processDS, dics);
            //印后
            foreach (string item in listPostPr) this.Data.SetABProcessData(this.DataKey, item, processDS, dics);
        }

        #endregion

        #region 返回 纸损

        public void ClearLossQty()
        {
            _LossQty = null;
        }

        /// <summary>
        /// The result is cached, and later calls ignore new arguments until ClearLossQty is called.
        /// The value is printing loss plus, for each post-print process, the larger of its A and B
        /// losses.
        /// </summary>
        public Tuple<int, string> GetLossQty(string printName, bool printLossAlone)
        {
            if (_LossQty == null)
            {
                int val = 0;
                string lossA = "", lossB = "";
                string descBoard = "", descBoxOut = "";
                // Sums the "纸损" of every print result stored for one board suffix. It returns 0
                // when the key is absent.
                Func<string, int> printQty = postfix =>
                {
                    int result = 0;
                    string keyA = this.DataKey + '_' + postfix;
                    if (this.Data.印刷工序核价结果.ContainsKey(keyA))
                    {
                        // When printing loss is counted on its own, the results stored under "-1"
                        // are read instead of those under the print name.
                        var astr = printLossAlone ? "-1" : printName;
                        foreach (var item in this.Data.印刷工序核价结果[keyA][astr])
                            result += ExpondFunc.ToInt(item["纸损"]);
                    }
                    return result;
                };
                // A shared big-small board prints A and B on one sheet. Its AB loss is halved and
                // rounded up, so AB = 7 gives Ceiling(3.5) = 4.
                if (IsBigSmallBoard)
                {
                    int AB = printQty("AB");
                    descBoard += "印刷纸损：AB:" + AB;
                    val = (int)Math.Ceiling((float)AB / 2);
                    descBoxOut += "印刷(AB)" + val;
                }
                else
                {
                    int A = printQty("A");
                    int B = printQty("B");
                    // With separate boards, the larger side is kept, so A = 10 and B = 6 gives 10.
                    val = Math.Max(A, B);
                    descBoard += "印刷纸损：A:" + A + ", B:" + B;
                    descBoxOut += "印刷" + val;
                }
                
                //取出A版、B版各印后工序的纸损
                Func<string,Dictionary<string, int>> JianghouQty = postfix =>
                    {
                        string key = this.DataKey + '_' + postfix;
                        return this.Data.印后工序核价结果.ContainsKey(key) ?
                        this.Data.印后工序核价结果[key].ToDictionary(x => x.Key, x => ExpondFunc.ToInt(x.Value["纸损"])) : new Dictionary<string, int>();
                    };
                var A版印后 = JianghouQty("A");
                var B版印后 = JianghouQty("B");
               
                foreach (var item in A版印后) lossA += (lossA == "" ? "" : " + ") + item.Key + item.Value;
                foreach (var item in B版印后) lossB += (lossB == "" ? "" : " + ") + item.Key + item.Value;

                // Groups A and B losses by process name and keeps the larger one. If A has 覆膜 5
                // and B has 覆膜 8 and 烫金 3, the result is 覆膜 8 and 烫金 3.
                var maxAB工序 = A版印后.Concat(B版印后).GroupBy(x => x.Key).Select(x => new KeyValuePair<string, int>(x.Key, x.Select(y => y.Value).Max())).ToList();
                // In that example, 11 sheets are added to the printing loss.
                val += maxAB工序.Sum(x => x.Value);

                //拼成物料名称-值-物料名称-值这种形式
                foreach (var item in maxAB工序) descBoxOut += (descBoxOut == "" ? "" : " + ") + item.Key + item.Value;

                // Builds the multi-line explanation. Each part is added only when its text is
                // non-empty.
                string lossDesc = (descBoard == "" ? "" : descBoard)
                    + (lossA == "" ? "" : "\r\nA版印后纸损：" + lossA)
                    + (lossB == "" ? "" : "\r\nB版印后纸损：" + lossB)
                    + (descBoxOut != "" ? string.Format("\r\n大纸损耗(取较大值)：{0} = {1}", descBoxOut, val) : "");
                if (string.IsNullOrWhiteSpace(lossDesc))
                    lossDesc = lossDesc.Remove(0, 2);
                _LossQty = Tuple.Create(val, lossDesc);
            }
            return _LossQty;
        }

        #endregion

        #region 返回 印刷费

        public void ClearPrintFee()
        {
            _PrintFee = null;
        }

        /// <summary>
        /// The cached result ignores a different printName until ClearPrintFee is called. Unlike
        /// GetLossQty, it always reads the results under printName, never "-1".
        /// </summary>
        public Tuple<double, string> GetPrintFee(string printName)
        {
            if (_PrintFee == null)
            {
                string desc = "";
                double fee = 0;
                Action<string> AddDes = postfix =>
                {
                    string key = this.DataKey + '_' + postfix;
                    if (!this.Data.印刷工序核价结果.ContainsKey(key))
                    {
                        return;
                    }
                    else
                    {
                        string desc2 = "", zifan = "";
                        // Indexing by printName requires that entry to exist once the board key is
                        // present.
                        var dicTemp = this.Data.印刷工序核价结果[key][printName];
                        foreach (var item in dicTemp)
                        {
                            fee += ExpondFunc.ToDouble(item["工费"]);
                            desc2 += "\r\n+[" + BaseProcess.BaseGetFeeDesc(printName, item, true) + "]";
                            // bool.Parse needs each "自翻版" value to be "True" or "False" text. The
                            // "(自反)" tag is added once, for the first true item.
                            if (string.IsNullOrWhiteSpace(zifan) && bool.Parse(item["自翻版"]))
                                zifan = "(自反)";
                        }
                        //不能在这里分别减去自反纸纸损的费用，只能总数减去，因为有时同一操作既用进了自反纸，又用进了正常纸张
                        desc += string.Format("{0}印刷费({1}){2} = {3}",
                            desc == "" ? "" : "\r\n", postfix, zifan, desc2 != "" ? desc2.Remove(0, 3) : "0");
                    }
                };
                if (!string.IsNullOrWhiteSpace(printName))//没有印刷工序时，计算印刷费用为 0
                {
                    if (this.IsBigSmallBoard) AddDes("AB");
                    else
                    {
                        AddDes("A");
                        AddDes("B");
                    }
                }
                // With no print process, or no matching keys, the fee stays 0 and the description
                // stays empty.
                _PrintFee = Tuple.Create(fee, desc);
            }
            return _PrintFee;
        }

        public void ClearPostPrintFee()
        {
            this._PostPrintFee = null;
        }

        /// <summary>
        /// Adds the "工费" of every post-print result on both the A and B boards. Unlike the loss, A
        /// and B are summed rather than maxed, and a shared board uses the same A and B keys.
        /// </summary>
        public Tuple<double, string> GetPostPrintFee()
        {
            if (_PostPrintFee == null)
            {
                double fee = 0;
                string desc = "";
                Action<string> AddDes = postfix =>
                {
                    string key = this.DataKey + '_' + postfix;
                    if (this.Data.印后工序核价结果.ContainsKey(key))
                    {
                        foreach (var item in this.Data.印后工序核价结果[key])
                        {
                            fee += ExpondFunc.ToDouble(item.Value["工费"]);
                            if (!string.IsNullOrWhiteSpace(desc)) desc += " + ";
                            desc += string.Format("{0}({1}){2}", item.Key, postfix, item.Value["工费"]);
                        }
                    }
                };
                // Order matters only for the text: A entries come before B entries.
                AddDes("A");
                AddDes("B");
                if (!string.IsNullOrWhiteSpace(desc))//当desc不为空时添加公式
                    desc = string.Format("印后工费 = {0} = {1}", desc, fee);
                _PostPrintFee = Tuple.Create(fee, desc);
            }
            return _PostPrintFee;
        }

        #endregion

        #region 返回 纸费

        public void ClearPaperFee()
        {
            this._PaperFee = null;
        }

        /// <summary>
        /// 返回：纸费 和 描述 
        /// </summary>
        /// <param name="printLossAlone">印刷纸损单独计算时为TRUE</param>
        public Tuple<double, string> GetPaperFee(Tuple<System.Drawing.Size, Quot_Paper_D> orgPaper, string printName, bool paperFromCus, bool printLossAlone)
        {
            if (_PaperFee == null)
            {
                // This uses the cached loss quantity. Clearing only _PaperFee recomputes the fee
                // from the loss that was cached earlier.
                int lossQty = this.GetLossQty(printName, printLossAlone).Item1;
                // Paper supplied by the customer costs nothing, but its formula still shows
                // "(客来)".
                double paperPrice = paperFromCus ? 0 : orgPaper.Item2.GetPaperPrice(orgPaper.Item1.Width, orgPaper.Item1.Height);
                // For example, 1000 sheets plus 50 loss at 0.3 each gives 315.
                double paperFee = (this.PaperQty + lossQty) * paperPrice;
                // The "]" closing the sheet bracket is where GetPaperFeeWithPdt inserts its extra
                // term.
                string paperFeeDesc = string.Format("纸费 = (印张数[{0}+印张损耗{1}])*原纸张价{2}",
                    this.PaperQty,
                    lossQty,
                    (paperFromCus ? "(客来)" : "") + Math.Round(paperPrice, 8));
                this._PaperFee = Tuple.Create(paperFee, paperFeeDesc);
            }
            return _PaperFee;
        }

        //一个方法，带进去产品层损的参数，利用产品层损和LossQty计算出纸费
        public Tuple<double, string> GetPaperFeeWithPdt(Tuple<System.Drawing.Size, Quot_Paper_D> orgPaper, string printName,
            Fraction pdtLossRate, bool paperFromCus, bool printLossAlone)
        {
            // Created on first use and never cleared. It keeps one product-loss fee per rate for
            // this instance.
            if (this._DicPaperFeeFromPdtLoss == null)
                this._DicPaperFeeFromPdtLoss = new Dictionary<Fraction, Tuple<double, string>>();

            //一个存放现在产品层损的小字典，用计算受产品层损影响的纸费，既能计算纸费损耗纸费，也可以计算印刷损耗纸费
            //因为不同的产品层损对应的纸费是不同的，所以需要一个小字典放对应的纸费
            Tuple<double, string> LossTimesFee = Tuple.Create<double, string>(0, "");
            if (!_DicPaperFeeFromPdtLoss.ContainsKey(pdtLossRate))
            {
                // Fractional sheets are rounded up on the next step, so a loss of 12.4 is charged
                // as 13 sheets.
                double pdtLoss = pdtLossRate.Calc(this.PaperQty);
                double price = orgPaper.Item2.GetPaperPrice(orgPaper.Item1.Width, orgPaper.Item1.Height);
                // This price is taken straight from the paper and does not apply the
                // customer-paper zero used in GetPaperFee.
                double fee = Math.Ceiling(pdtLoss) * price;
                string desc = string.Format("产品层损耗({0}*{1})", pdtLossRate, this.PaperQty);
                this._DicPaperFeeFromPdtLoss.Add(pdtLossRate, Tuple.Create(fee, desc));
            }
            LossTimesFee = this._DicPaperFeeFromPdtLoss[pdtLossRate];//这里的纸费是仅仅计算产品成层损的纸费，没有纸费操作的影响
            Tuple<double, string> orgRes = this.GetPaperFee(orgPaper, printName, paperFromCus, printLossAlone);
            // The insert goes just before the first "]". That turns "[1000+印张损耗50]" into
            // "[1000+印张损耗50+产品层损耗(...)]".
            int indexDest = orgRes.Item2.IndexOf("]");
            // Appends the combined total. For example, 315 + 13 * 0.3 gives "=318.9".
            string dest = orgRes.Item2.Insert(indexDest, "+" + LossTimesFee.Item2) + "=" + (orgRes.Item1 + LossTimesFee.Item1);
            return Tuple.Create((orgRes.Item1 + LossTimesFee.Item1), dest);
        }

        #endregion

        #region 报表显示用重载报价信息

        /// <summary>
        /// 产品与详细报价，构造出界面中的计算信息
        /// </summary>
        /// <param name="compos">拼版空间和牙位</param>
        /// <returns></returns>
        public string GetComposeInfo4Report(QuotResultComplex dad, Tuple<int, int, int> compos
            , Book book, bool printLossAlone, string printName, Func<string, string> filterPcsDesc)
        {
            // Computes A and B sheet sizes from each board's rows, columns and layout type.
            // Gripper and pull-guide margins come from compos, with zero for the last two
            // arguments.
            var boardXY   = new LayoutResoult(dad.Layout.Boards.Item1.Rows, dad.Layout.Boards.Item1.Columns, dad.Layout.LayoutType).PageSize(book, compos.Item1, compos.Item2, 0, 0);
            var boardXY_B = new LayoutResoult(dad.Layout.Boards.Item2.Rows, dad.Layout.Boards.Item2.Columns, dad.Layout.LayoutType).PageSize(book, compos.Item1, compos.Item2, 0, 0);

            // Reuses the cached loss text. The optional filter can rewrite it before it is placed
            // last in the report.
            var InfoSw_Os = this.GetLossQty(printName, printLossAlone).Item2;
            return string.Format("原纸信息:{0}   原纸尺寸:{1}*{2}", dad.OrgPaper.Item2.ToStringEx(), dad.OrgPaper.Item1.Width, dad.OrgPaper.Item1.Height)
            + string.Format("\r\n印张尺寸:[A版]{0}*{1}   [B版]{2}*{3}", boardXY.Item1, boardXY.Item2, boardXY_B.Item1 ,boardXY_B.Item2)
                 + "\r\nAB版开部件数:" + dad.Layout.Count() / this.P
                + "\r\nAB版共用版:" + (IsBigSmallBoard ? "共用" : "不共用")
                + string.Format("\r\n牙口:{0}   拉规:{1}   出血:{2}", compos.Item1, compos.Item2, compos.Item3)
                + "\r\n" + (filterPcsDesc == null ? InfoSw_Os : filterPcsDesc(InfoSw_Os));
        }

        #endregion
        #region ToString返回 文本信息

        public string GetInfo(string printName, Tuple<System.Drawing.Size, Quot_Paper_D> orgPaper, bool isBookPair,
            bool paperFromCus, bool printLossAlone, Func<string, string> filterPcsDesc, Fraction pdtLossRate)
        {
            // Product-layer loss is counted only here. The subtotal adds it to the print and
            // post-print fees.
            var kv = this.GetPaperFeeWithPdt(orgPaper, printName, pdtLossRate, paperFromCus, printLossAlone);
            double TotalFee = this.GetPrintFee(printName).Item1 + this.GetPostPrintFee().Item1 + kv.Item1;
            // The page count is P * 2, doubled again for book pairs. P = 4 with a pair gives "16P
            // * N".
            string desc = this.P * 2 * (isBookPair ? 2 : 1) + "P * " + N + "   大小版共用版：" + (this.IsBigSmallBoard == true ? "是" : "否");

            //第一个funcS，返回一个字符串，如果参数不为空，在原字符串前面换行，否则返回空
            Func<string, string> AddN = input =>
                string.IsNullOrWhiteSpace(input) ? "" : "\r\n" + input;
            string sw_os = AddN(this.GetLossQty(printName, printLossAlone).Item2),
                cost_postPr = AddN(this.GetPostPrintFee().Item2);

            desc += string.Format("{0}{1}{2}{3}\r\n小计: {4}",
                filterPcsDesc == null ? sw_os : filterPcsDesc(sw_os), AddN(this.GetPrintFee(printName).Item2) + "=" + this.GetPrintFee(printName).Item1,
                filterPcsDesc == null ? cost_postPr : filterPcsDesc(cost_postPr), AddN(kv.Item2), TotalFee);
            // When more than one set is needed, the subtotal is multiplied by N. A subtotal of 400
            // with N = 3 shows "* 3 ＝ 1200".
            if (!(N == 1)) desc += string.Format(" * {0} ＝ {1}", N, TotalFee * N);
            return desc;
        }

        #endregion
        #region 获取产品XML描述字符串

        /// <summary>
        /// 返回 一个XML节点
        /// </summary>
        public XElement GetXElement()
        {
            // The root element is named after the class, taken from the type's full name.
            XElement res = new XElement(ExpondFunc.GetClassName(this.GetType().FullName));
            res.Add(new XElement(PN, string.Format("{0}*{1}", P, N)));
            res.Add(new XElement("PaperQty", PaperQty));
            res.Add(new XElement("IsBigSmallBoard", IsBigSmallBoard));
            res.Add(new XElement("DataKey", DataKey));
            res.Add(this.Data.GetXElement());
            return res;
        }

        public static TieComplex RenewFromXElement(XElement node)
        {
            // Reads "P*N" back as a size, with P in Width and N in Height. Missing fields fall
            // back to empty, false or 0.
            var boardSize = XmlCenterExpond.ConvertXElementToSize(node, PN) ?? System.Drawing.Size.Empty;
            bool IsBigSmallBoard = XmlCenterExpond.ConvertXElement(node, "IsBigSmallBoard", bool.Parse) ?? false;
            string dataKey = XmlCenterExpond.ConvertXElementToStr(node, "DataKey");
            int PaperQty = XmlCenterExpond.ConvertXElementToInt(node, "PaperQty") ?? 0;
            
            var dataNode = node.Element("DATA");
            // Only the DATA child is required. Without it an ArgumentException stops the rebuild.
            if (dataNode == null) throw new ArgumentException("xml中Tie的数据结构不正确！");
            var dataVal = DATA.RenewFromXElement(dataNode);

            return new TieComplex
            {
                P = boardSize.Width,
                N = boardSize.Height,
                DataKey = dataKey,
                PaperQty = PaperQty,
                Data = dataVal,
                IsBigSmallBoard = IsBigSmallBoard,
            };
        }

        /// <summary>
        /// 返回：<父拼数量，单拼与父拼的比，没有单拼返回空> 的元组
        /// 这里通过P值和拼版结果，算出单拼数量
        /// </summary>
        public Tuple<int, int?> GetHandP(LayoutResoultComplex layout)
        {
            // When A's count divides evenly by P, there is no separate single board and the second
            // value is null.
            if (layout.Boards.Item1.Count() % this.P == 0)
                return Tuple.Create(P, (int?)null);

            // Integer division splits P between A and B. With P = 4, an A count of 6 and
            // layout.Count() = 9, the result is 4 * 6 / 9 = 2, and a B count of 3 gives 1.
            return Tuple.Create(P * layout.Boards.Item1.Count() / layout.Count(), 
                (int?)(P * layout.Boards.Item2.Count() / layout.Count()));
        }
        #endregion
    }


}
