/*
 * Holds one print run (a layout on big sheets, P blocks by N pieces and a press name) and prices
 * its sheet loss, printing, post-press and paper fees. Init must run first: it builds DataKey from
 * the sheet count and the printed-sheet size, then fills Data with print and post-press results
 * filed under that key. Each Get method reads those results, adds up the loss or fee, and builds a
 * readable formula string. It caches the tuple in a private field until the matching Clear method
 * runs. Because Tie is a struct, those caches and Clear calls act only on the copy they are made
 * on. GetXElement and RenewFromXElement write and read the same element names.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Belvotra.Quotation.Modle.ProcessModle;
namespace Belvotra.Quotation.Modle.ProductModle
{
    //表示一片以内的印刷要求
    public struct Tie
    {
        const string PN = "PxN";
        public PackMage.FSharp.LayDetail Paper;//拼大纸排版信息
        public int P;//块数
        public int N;//片数
        public string PrintName;//印机名
        public DATA Data;//计算好的数据记录到这里
        public string DataKey;//计算好的数据的key部分

        public override string ToString()
        {
            return string.Format("[{0} {1}x{2}{3}{4}] ", Paper.ToStringEx(), this.P, this.N, PackMage.Common.SChar.GetCharByIndex(2), this.PrintName);
        }

        /// <summary>
        /// The dictionaries are searched through GetValueFromDicts for the sheet count and
        /// printed-sheet size. The same dictionaries are then passed on to Data for pricing.
        /// </summary>
        public void Init(List<string> listPostPr,
            Dictionary<string, System.Data.DataSet> processDS,
            params Dictionary<string, object>[] dics)
        {
            PaperQty = dics.GetValueFromDicts<int>("车头数量");
            System.Drawing.Size one = dics.GetValueFromDicts<System.Drawing.Size>("印张开度");

            this.Data = new DATA();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The long side always comes first, so 1000 sheets of 787x1092 and of 1092x787 both
            // give the key "1000_1092*787". GetInfo and GetComposeInfo4Report split on '_' and
            // show the size part.
            sb.AppendFormat("{0}_{1}*{2}", PaperQty, Math.Max(one.Width, one.Height), Math.Min(one.Width, one.Height));
            this.DataKey = sb.ToString().Replace(" ",""); ;
            // An empty press name skips print pricing, but post-press processes are still priced.
            if (this.PrintName != "")
                Data.SetPrintData(this.DataKey.ToString(), PrintName, processDS, dics);
            foreach (var item in listPostPr)
                Data.SetProcessData(this.DataKey.ToString(), item, processDS, dics);
        }

        public int PaperQty;

        Tuple<int, string> _LossQty;
        public void ClearLossQty()
        {
            _LossQty = null;
        }


        /// <summary>
        /// The result is cached on the first call. A later call with a different printLossAlone
        /// returns the same tuple until ClearLossQty runs. GetPaperFee and the report methods
        /// depend on this cache.
        /// </summary>
        public Tuple<int, string> GetLossQty(bool printLossAlone)
        {
            if (_LossQty == null)
            {
                int Num = 0;
                string des = "";
                if (this.Data.印刷工序核价结果.ContainsKey(this.DataKey))
                {
                    if (!string.IsNullOrWhiteSpace(this.PrintName))
                    {
                        string tmpStr = "";
                        // With printLossAlone, the loss is read from the entry filed under "-1"
                        // instead of the press's own entry.
                        string tmpPrintName = printLossAlone ? "-1" : PrintName;
                        if (!this.Data.印刷工序核价结果[this.DataKey].ContainsKey(tmpPrintName))
                            throw new ArgumentException("找不到此印机[" + tmpPrintName + "]的报价结果");
                        // A press entry can hold several result dictionaries. Each one must carry
                        // 纸损, and their values are added, e.g. 30 and 20 give 50 and "印刷30+20".
                        foreach (var dic in this.Data.印刷工序核价结果[this.DataKey][tmpPrintName])
                        {
                            if (!dic.ContainsKey("纸损"))
                                throw new ArgumentException("找不到此印机[" + tmpPrintName + "]的报价结果中的[纸损]数据");
                            Num += dic["纸损"].ToInt();
                            tmpStr += "+" + dic["纸损"].ToInt();
                        }
                        // The leading "+" is dropped. An entry with no dictionaries shows "印刷0".
                        des += "印刷" + (tmpStr == "" ? "0" : tmpStr.Remove(0, 1));
                    }
                }
                if (Data.印后工序核价结果.ContainsKey(DataKey))
                    foreach (var item in Data.印后工序核价结果[DataKey])
                    {
                        // Post-press results are not checked for 纸损 the way print results are.
                        Num += item.Value["纸损"].ToInt();
                        if (!string.IsNullOrWhiteSpace(des))
                            des += " + ";
                        des += item.Key + item.Value["纸损"].ToInt();
                    }
                // For example, "纸张损耗 = 印刷50 + 覆膜10 = 60".
                des = "纸张损耗 = " + des + " = " + Num;
                _LossQty = Tuple.Create(Num, des);
            }
            return _LossQty;
        }


        Tuple<double, string> _PrintFee;
        public void ClearPrintFee()
        {
            _PrintFee = null;
        }

        /// <summary>
        /// Print fee is zero with an empty description when there is no press name or no print
        /// results for DataKey.
        /// </summary>
        public Tuple<double, string> GetPrintFee()
        {
            if (_PrintFee == null)
            {
                string des = "";
                double Fee = 0;
                if (!string.IsNullOrWhiteSpace(PrintName) && this.Data.印刷工序核价结果.ContainsKey(this.DataKey))
                {
                    var tmpStr = "";
                    foreach (var dic in this.Data.印刷工序核价结果[this.DataKey][this.PrintName])
                    {
                        Fee += dic["工费"].ToDouble();
                        // Each part starts with "\r\n+". Remove(0, 3) later strips the first one,
                        // so the parts are joined by a line break and "+".
                        des += "\r\n+[" + BaseProcess.BaseGetFeeDesc(this.PrintName, dic, true) + "]";
                        // Only the first result whose 自翻版 parses true adds the marker, so it
                        // appears at most once.
                        if (string.IsNullOrWhiteSpace(tmpStr) && bool.Parse(dic["自翻版"]))
                            tmpStr = "(自反)";
                    }
                    des = string.Format("印刷费{0} = {1}", tmpStr, (des != "" ? des.Remove(0, 3) : "0"));
                }
                _PrintFee = Tuple.Create(Fee, des);
            }
            return _PrintFee;
        }

        Tuple<double, string> _PostPrintFee;
        public void ClearPostPrintFee()
        {
            _PostPrintFee = null;
        }
        public Tuple<double, string> GetPostPrintFee()
        {
            if (_PostPrintFee == null)
            {
                double Fee = 0;
                string des = "";
                if (this.Data.印后工序核价结果.ContainsKey(DataKey))
                {
                    foreach (var item in this.Data.印后工序核价结果[this.DataKey])
                    {
                        Fee += item.Value["工费"].ToDouble();
                        if (!string.IsNullOrWhiteSpace(des))
                            des += " + ";
                        // Unlike the loss text, the fee here is the raw stored value and is not
                        // converted to a number.
                        des += item.Key + item.Value["工费"];
                    }
                    des = "印后工费 = " + des + " = " + Fee;
                }
                _PostPrintFee = Tuple.Create(Fee, des);
            }
            return _PostPrintFee;
        }


        Tuple<double, string> _PaperFee;
        public void ClearPaperFee()
        {
            _PaperFee = null;
        }
        /// <summary>
        /// The result is cached like the loss, so a later call with other arguments returns the
        /// first result until ClearPaperFee runs. A customer-supplied paper sets the raw-sheet
        /// price to zero, while the formula text is still built.
        /// </summary>
        public Tuple<double, string> GetPaperFee(Tuple<System.Drawing.Size, ServiceReference.Quot_Paper_D> orgPaper, bool paperFromCus, bool printLossAlone)
        {
            if (_PaperFee == null)
            {
                int LossQty = this.GetLossQty(printLossAlone).Item1;
                double PaperFee = paperFromCus ? (double)0 : orgPaper.Item2.GetPaperPrice(orgPaper.Item1.Width, orgPaper.Item1.Height);

                // The number of raw sheets is rounded up. For example, 1000 printed sheets plus 50
                // loss, cut 4 from each raw sheet, gives 1050/4 = 262.5, so 263 raw sheets are
                // charged at the raw-sheet price.
                double Fee = Math.Ceiling((double)(this.PaperQty + LossQty) / Paper.GetPrintPaperQty()) * PaperFee;
                string des = "纸费 = (印张数[" + PaperQty + "+印张损耗" + LossQty + "]/开纸数" + Paper.GetPrintPaperQty() + ")*原纸张价" + (paperFromCus ? "(客来)" : "") + Math.Round(PaperFee, 8);

                _PaperFee = Tuple.Create(Fee, des);
            }
            return _PaperFee;
        }

        /// <summary>
        /// This cache keeps one extra-fee entry per product-level loss rate. It is not cleared by
        /// any Clear method.
        /// </summary>
        Dictionary<Fraction, Tuple<double, string>> _DicPaperFeeFromPdtLoss;
        public Tuple<double, string> GetPaperFeeWithPdt(Tuple<System.Drawing.Size, ServiceReference.Quot_Paper_D> orgPaper, Fraction pdtLossRate, bool paperFromCus, bool printLossAlone)
        {
            if (_DicPaperFeeFromPdtLoss == null) _DicPaperFeeFromPdtLoss = new Dictionary<Fraction, Tuple<double, string>>();

            Tuple<double, string> extra = new Tuple<double, string>(0.0, "");
            if (!_DicPaperFeeFromPdtLoss.ContainsKey(pdtLossRate))
            {
                // The extra quantity is the rate applied to PaperQty only; sheet loss is not
                // included. It is rounded up to whole raw sheets on its own, apart from the base
                // paper fee.
                double ExtraQty = pdtLossRate.Calc(this.PaperQty);
                double ExtraPaperFee = paperFromCus ? (double)0 : orgPaper.Item2.GetPaperPrice(orgPaper.Item1.Width, orgPaper.Item1.Height);

                double extraFee = Math.Ceiling(ExtraQty / Paper.GetPrintPaperQty()) * ExtraPaperFee;
                string extraDes = "产品层损耗(" + pdtLossRate + "*" + this.PaperQty + ")";

                _DicPaperFeeFromPdtLoss.Add(pdtLossRate, Tuple.Create(extraFee, extraDes));
            }
            extra = _DicPaperFeeFromPdtLoss[pdtLossRate];

            var org = GetPaperFee(orgPaper, paperFromCus, printLossAlone);
            // The first "]" in the GetPaperFee text closes the printed-sheet bracket. The
            // product-level loss text therefore lands after "印张损耗N" inside that bracket.
            int tmpIndex = org.Item2.IndexOf(@"]");
            string newDes = org.Item2.Insert(tmpIndex, @"+" + extra.Item2) + "=" + (org.Item1 + extra.Item1);
            return Tuple.Create(org.Item1 + extra.Item1, newDes);
        }

        /// <summary>
        /// compos gives the gripper, side-guide and bleed values in that order. filterPcsDesc, when
        /// given, rewrites only the loss description.
        /// </summary>
        public string GetComposeInfo4Report(Tuple<System.Drawing.Size, ServiceReference.Quot_Paper_D> orgPaper, Tuple<int, int, int> compos, bool printLossAlone, Func<string, string> filterPcsDesc)
        {
            var tmp = this.DataKey.Split('_');
            string info = this.GetLossQty(printLossAlone).Item2;
            return
            string.Format("原纸信息:{0}, {1}*{2}, {3}元/吨" +
                                    "\r\n大纸开数:{4}" +
                                    "\r\n印张尺寸:{5}" +
                                    "\r\n印张开部件数:{6}" +
                                    "\r\n牙口(+版尾):{7}；拉规(左+右):{8}；出血:{9}" +
                                    "\r\n{10}"
                                    , orgPaper.Item2.ToStringEx(), orgPaper.Item1.Width, orgPaper.Item1.Height, orgPaper.Item2.TonPrice
                                    , Paper.GetPrintPaperQty(), tmp[1], this.Paper.PaperRows * this.Paper.PaperColumns / this.P
                                    , compos.Item1, compos.Item2, compos.Item3
                                    , filterPcsDesc == null ? info : filterPcsDesc(info)
                );
        }

        /// <summary>
        /// The subtotal adds print, post-press and paper fees, with paper including the
        /// product-level loss for pdtLossRate. When N is not 1, the subtotal is also shown
        /// multiplied by N.
        /// </summary>
        public string GetInfo(Tuple<System.Drawing.Size, ServiceReference.Quot_Paper_D> orgPaper, bool isBookPair, bool paperFromCus, bool printLossAlone, Func<string, string> getPrintDesc, Func<string, string> filterPcsDesc, Fraction pdtLossRate)
        {
            var pap = GetPaperFeeWithPdt(orgPaper, pdtLossRate, paperFromCus, printLossAlone);
            string[] tmp = DataKey.Split('_');
            double Fee = GetPrintFee().Item1 + GetPostPrintFee().Item1 + pap.Item1;
            string content = string.Format(@"{0}P * {1}
印刷工序(机)：{2}
大纸开印张数：{3}
印张尺寸：{4}  印张正数：{5}  排版：{6}*{7}"
            , this.P * 2 * (isBookPair ? 2 : 1), this.N
            , getPrintDesc == null ? this.PrintName : getPrintDesc(this.PrintName), this.Paper.GetPrintPaperQty()
            , tmp[1], this.PaperQty, this.Paper.PaperColumns, this.Paper.PaperRows);

            // A blank part adds nothing, so no empty lines appear. Any other part starts on its
            // own line.
            Func<string, string> tmpInput = (input) =>
            {
                return string.IsNullOrWhiteSpace(input) ? "" : "\r\n" + input;
            };

            var LossQty = tmpInput(GetLossQty(printLossAlone).Item2);
            var PP = tmpInput(GetPostPrintFee().Item2);
            content += string.Format(@"{0}{1}{2}{3}
小计: {4}"
            , filterPcsDesc == null ? LossQty : filterPcsDesc(LossQty), tmpInput(GetPrintFee().Item2) + "=" + GetPrintFee().Item1
            , filterPcsDesc == null ? PP : filterPcsDesc(PP), tmpInput(pap.Item2), Fee);
            if (this.N != 1)
                content += string.Format(@" * {0} ＝ {1}", this.N, Fee * this.N);
            return content;
        }


        /// <summary>
        /// It reads the first result dictionary of the press entry. The size is returned with the
        /// longer side as width.
        /// </summary>
        public System.Drawing.SizeF GetMachineMinSize()
        {
            float width = this.Data.印刷工序核价结果[this.DataKey][this.PrintName][0]["最小上机宽度"].ToFloat();
            float height = this.Data.印刷工序核价结果[this.DataKey][this.PrintName][0]["最小上机高度"].ToFloat();
            return new System.Drawing.SizeF(Math.Max(width, height), Math.Min(width, height));
        }

        /// <summary>
        /// Any string other than "Hor" or "HorOrVer", including null, gives Ver.
        /// </summary>
        public static Belvotra.PackMage.FSharp.LayoutType GetLayoutTypeFromStr(string str)
        {
            PackMage.FSharp.LayoutType layoutType = PackMage.FSharp.LayoutType.Ver;
            switch (str)
            {
                case "Ver":
                    break;
                case "Hor":
                    layoutType = PackMage.FSharp.LayoutType.Hor;
                    break;
                case "HorOrVer":
                    layoutType = PackMage.FSharp.LayoutType.HorOrVer;
                    break;
            }
            return layoutType;
        }

        /// <summary>
        /// Missing integer elements become 0. mSeq holds the machine sequence that GetXElement
        /// writes joined by mchsSplit.
        /// </summary>
        static Belvotra.PackMage.FSharp.LayDetail RenewLayDetailFromXElement(System.Xml.Linq.XElement paper)
        {
            int orgP = paper.ConvertXElementToInt("orgP") ?? 0;
            var orgType = GetLayoutTypeFromStr(paper.ConvertXElementToStr("orgType"));
            int paperR = paper.ConvertXElementToInt("paperR") ?? 0;
            int paperC = paper.ConvertXElementToInt("paperC") ?? 0;
            var m_seq = paper.ConvertXElementToStr("mSeq").ToListEx(",", int.Parse);

            return new PackMage.FSharp.LayDetail(orgP, orgType, paperR, paperC, m_seq);
        }

        /// <summary>
        /// PxN is read as a size whose width is P and height is N, matching the "P*N" text
        /// GetXElement writes. The cached fees are not stored, so a restored Tie starts with empty
        /// caches.
        /// </summary>
        public static Tie RenewFromXElement(System.Xml.Linq.XElement node)
        {
            System.Drawing.Size pN = node.ConvertXElementToSize(PN) ?? System.Drawing.Size.Empty;
            string printName = node.ConvertXElementToStr("PrintName");
            string dataKey = node.ConvertXElementToStr("DataKey");
            int paperQty = node.ConvertXElementToInt("PaperQty") ?? 0;
            var paper = node.Element("Paper");
            var data = node.Element("DATA");
            // The Paper and DATA children are required. The scalar fields fall back to null, 0 or
            // an empty size.
            if (paper == null || data == null)
                throw new ArgumentException("xml中Tie的数据结构不正确！");
            return new Tie
            {
                P = pN.Width,
                N = pN.Height,
                PrintName = printName,
                DataKey = dataKey,
                PaperQty = paperQty,
                Paper = RenewLayDetailFromXElement(paper),
                Data = DATA.RenewFromXElement(data)
            };
        }

        const string mchsSplit = ",";
        public System.Xml.Linq.XElement GetXElement()
        {
            // The root element is named from the type's full name through GetClassName. The enum
            // value is written by its ToString text, which GetLayoutTypeFromStr reads back.
            var tie = new System.Xml.Linq.XElement(ExpondFunc.GetClassName(this.GetType().FullName));
            tie.Add(new System.Xml.Linq.XElement(PN, string.Format("{0}*{1}", P, N)));
            tie.Add(new System.Xml.Linq.XElement("PrintName", this.PrintName));
            tie.Add(new System.Xml.Linq.XElement("PaperQty", this.PaperQty));

            var paper = new System.Xml.Linq.XElement("Paper");
            paper.Add(new System.Xml.Linq.XElement("orgP", Paper.OrgP));
            paper.Add(new System.Xml.Linq.XElement("orgType", Paper.OrgLayoutType));
            paper.Add(new System.Xml.Linq.XElement("paperR", Paper.PaperRows));
            paper.Add(new System.Xml.Linq.XElement("paperC", Paper.PaperColumns));
            paper.Add(new System.Xml.Linq.XElement("mSeq", string.Join(mchsSplit, Paper.Machines.Select(i => i.ToString()))));
            tie.Add(paper);

            tie.Add(new System.Xml.Linq.XElement("DataKey", this.DataKey));
            tie.Add(this.Data.GetXElement());
            return tie;
        }
    }

}
