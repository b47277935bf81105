/*
 * Holds the outcome of one pricing run for a sheet layout: the parent paper size and record, the
 * padded page count, paper flags and a list of ties whose paper and processing costs add up to
 * TotalFee. Subclasses override the fee getters to sum over their ties on first call and keep the
 * sums in the base's protected fields, which ClearPaperFee and ClearProcessFee reset. Results
 * order by TotalFee. GetXElement writes a node and QuotResultBase.RenewFromXElement reads one
 * back, choosing QuotResultComplex when PrintName is present, QuotResultForBox when CompositionIdx
 * is, and QuotResult otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.Quotation.ServiceReference;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FSharp;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// -------------------------------------------------
    /// 算价结果的基础类，含算价过程中产生的拼版信息,
    /// -------------------------------------------------
    /// </summary>
    public class QuotResultBase : IComparable<QuotResultBase> 
    {
        /// <summary>
        /// 开本时，补缺的数量。
        /// </summary>
        public int AddP;
        /// <summary>
        /// 所用原纸大小，不包含损耗纸
        /// </summary>
        public Tuple<Size, Quot_Paper_D> OrgPaper;
        /// <summary>
        /// 是否胶印纸。目前设计，自来纸可能需要计算切数，胶印纸不需要计算切数。
        /// </summary>
        public bool PaperFromCustomer;
        /// <summary>
        /// 印刷损耗独算
        /// </summary>
        public bool PrintLossAlone;
        public bool AutoMakeup;
        /// <summary>
        /// Cached fee sums. The overriding getters treat zero as not yet computed, so a result
        /// whose true sum is zero is summed again on every call.
        /// </summary>
        protected double _PaperFee,_ProcessFee;

        protected QuotResultBase() {

        }

        /// <summary>
        /// Restores the shared fields from a node made by GetXElement. A missing AddP gives 0,
        /// missing flags give false and a missing Size gives Size.Empty. The OrgPaper child must be
        /// present, since Element is called on it directly.
        /// </summary>
        protected QuotResultBase(XElement node) {
            int addP = XmlCenterExpond.ConvertXElementToInt(node, "AddP") ?? 0;
            bool paperFromCustomer = XmlCenterExpond.ConvertXElement<bool>(node, "PaperFromCustomer", bool.Parse) ?? false;
            bool printLossAlone = XmlCenterExpond.ConvertXElement<bool>(node, "PrintLossAlone", bool.Parse) ?? false;
            bool autoMakeup = XmlCenterExpond.ConvertXElement<bool>(node, "AutoMakeup", bool.Parse) ?? false;
            var orgPaperNode = node.Element("OrgPaper");
            Size size = XmlCenterExpond.ConvertXElementToSize(orgPaperNode, "Size") ?? Size.Empty;
            var paperNode = orgPaperNode.Element("Quot_Paper_D");
            var tonPrice = XmlCenterExpond.ConvertXElementToFloat(paperNode, "TonPrice");
            // Weight falls back to "0" when the reader yields null, while Flag takes the reader's
            // nullable result with no default.
            var paper = new Quot_Paper_D() {
                User_ID = XmlCenterExpond.ConvertXElementToStr(paperNode, "User_ID"),
                Weight = XmlCenterExpond.ConvertXElementToStr(paperNode, "Weight") ?? "0",
                Paper_Material = XmlCenterExpond.ConvertXElementToStr(paperNode, "Paper_Material"),
                Brand = XmlCenterExpond.ConvertXElementToStr(paperNode, "Brand"),
                Spec = XmlCenterExpond.ConvertXElementToStr(paperNode, "Spec"),
                TonPrice = tonPrice.HasValue ? (double?)tonPrice.Value : null,
                Flag = XmlCenterExpond.ConvertXElement<bool>(paperNode, "Flag", bool.Parse)
            };
            this.AddP = addP;
            this.OrgPaper = Tuple.Create(size, paper);
            this.PaperFromCustomer = paperFromCustomer;
            this.PrintLossAlone = printLossAlone;
            this.AutoMakeup = autoMakeup;
        }


        /// <summary>
        /// The base getters only return the cache and nothing in QuotResultBase adds to it, so a
        /// plain base result reports 0.
        /// </summary>
        public virtual double GetPaperFee() {
            return this._PaperFee;
        }
        /// <summary>
        /// Resetting to zero makes the overriding getters rebuild the sum from the ties on their
        /// next call. Without it, changes to ties or paper leave the old sum in place.
        /// </summary>
        public void ClearPaperFee() {
            this._PaperFee = 0;
        }

        public virtual double GetProcessFee() {
            return this._ProcessFee;
        }
        public void ClearProcessFee() {
            this._ProcessFee = 0;   
        }


        /// <summary>
        /// 用于压膜等的纸张费
        /// </summary>
        /// <param name="pdtLossRate"></param>
        /// <returns></returns>
        public virtual double GetPaperFeeWithPdtLoss(Fraction pdtLossRate) {
            // The base ignores pdtLossRate and returns the cached paper fee. Both subclasses
            // instead reprice every tie with the rate on each call, in a local sum that never
            // touches the cache.
            return this._PaperFee;
        }

        /// <summary>
        /// Reading the total calls both getters, so in the subclasses it also fills both caches on
        /// first use.
        /// </summary>
        public double TotalFee
        {
            get { return this.GetPaperFee() + this.GetProcessFee(); }
        }
        public int CompareTo(QuotResultBase other) {
            return this.TotalFee.CompareTo(other.TotalFee);
        }

        /// <summary>
        /// Fees are not written, so a restored result starts with empty caches and recomputes them.
        /// Size is written as width*height, e.g. 787 by 1092 becomes "787*1092".
        /// </summary>
        public virtual XElement GetXElement() {
            var orgPaperNode = new XElement("OrgPaper");
            orgPaperNode.Add(new XElement("Size", string.Format("{0}*{1}", this.OrgPaper.Item1.Width, this.OrgPaper.Item1.Height)));
            orgPaperNode.Add(XmlCenterExpond.GetXElementFromInstance<Quot_Paper_D>(this.OrgPaper.Item2, null));
            // Every type writes this same element name, so the readers tell the types apart by
            // their child elements.
            var node = new XElement("QuotResultBase");
            node.Add(new XElement("AddP", this.AddP));
            node.Add(new XElement("PaperFromCustomer", PaperFromCustomer));
            node.Add(new XElement("PrintLossAlone", PrintLossAlone));
            node.Add(new XElement("AutoMakeup", AutoMakeup));
            node.Add(orgPaperNode);
            return node;
        }

        /// <summary>
        /// PrintName is checked first, then CompositionIdx. Example: a node with Tie children but
        /// neither of those children is restored as a QuotResult.
        /// </summary>
        public static QuotResultBase RenewFromXElement(XElement node) {
            var printNameNode = node.Element("PrintName");
            if (printNameNode != null) {
                return QuotResultComplex.RenewFromXElement(node);
            } else {
                var compositionNode = node.Element("CompositionIdx");
                if (compositionNode == null) {
                    return QuotResult.RenewFromXElement(node);
                } else {
                    return QuotResultForBox.RenewFromXElement(node);
                }
            }
        }
       
    }

    /// <summary>
    /// 适用于单面印刷或是多张对裱在一起的情况。
    /// 存储单个自来纸尺寸算价过程中有关拼版的全部数据。
    /// 存储可以用于计算纸张的国标展开，纸张加纸的费用，印刷和表面处理加工的费用等。
    /// * 双面拼版用此，对裱坑用此，左右对开用此，书刊用此（有机率有裱坑）。
    /// </summary>
    public class QuotResult : QuotResultBase {
        public List<Tie> Ties;

        public QuotResult() {}
        protected QuotResult(XElement node) : base(node) { 
            
        }
        /// <summary>
        /// Copies the shared fields and builds a new tie list holding the same entries, so adding
        /// or removing ties on the copy leaves the source list alone. Cached fees are not copied
        /// and are recomputed on demand.
        /// </summary>
        public QuotResult(QuotResult oth) {
            this.OrgPaper = oth.OrgPaper;
            this.Ties = oth.Ties.ToList();
            this.PrintLossAlone = oth.PrintLossAlone;
            this.PaperFromCustomer = oth.PaperFromCustomer;
            this.AutoMakeup = oth.AutoMakeup;
            this.AddP = oth.AddP;
        }
        /// <summary>
        /// 输出简要信息
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Example: ties with P 4, N 2 and P 2, N 1 give " 4*2 + 2*1", keeping one leading
            // space because only two characters are cut. Each tie's own text follows, and a
            // nonzero AddP adds a bracketed prefix.
            string info = "";
            string pEpress = "";
            foreach (var tie in this.Ties) {
                pEpress += string.Format(" + {0}*{1}",tie.P,tie.N);
                info += " " + tie;
            }
            if (pEpress != "") pEpress = pEpress.Remove(0, 2);
            var addPInfo = ""; if (AddP != 0) addPInfo = string.Format("[已补{0}P]", AddP);
            return addPInfo + pEpress + "   各贴:" + info;
        }
        /// <summary>
        /// 返回最终的开数通用表达方式
        /// </summary>
        /// <returns></returns>
        public string GetDivideExpress(bool isBooPair) {
            // Each P is doubled, and doubled again when isBooPair is true. Example: P 4 and N 2
            // give "8*2", or "16*2" with isBooPair. The first " + " is cut, and no ties give an
            // empty string.
            string pEpress = "";
            foreach (var tie in this.Ties)
                pEpress += string.Format(" + {0}*{1}", tie.P * 2 * (isBooPair ? 2 : 1), tie.N);
            if (pEpress != "") pEpress = pEpress.Remove(0, 3);
            return pEpress;
        }

        public override double GetPaperFee() {
            // Summed only while the cache is zero, using Item1 of each tie's result. Example: tie
            // fees 12.5 with N 2 and 8 with N 1 give 33.
            if (this._PaperFee == 0) {
                foreach (var tie in this.Ties)
                    this._PaperFee += tie.GetPaperFee(this.OrgPaper, PaperFromCustomer, this.PrintLossAlone).Item1 * tie.N;
            }
            return this._PaperFee;
        }
        public override double GetPaperFeeWithPdtLoss(Fraction pdtLossRate) {
            double pFee = 0;
            foreach (var tie in this.Ties)
                pFee += tie.GetPaperFeeWithPdt(this.OrgPaper, pdtLossRate, PaperFromCustomer, PrintLossAlone).Item1 * tie.N;
            return pFee;
        }
        /// <summary>
        /// 返回印刷费（含版费）
        /// </summary>
        /// <returns></returns>
        public override double GetProcessFee() {
            // Per tie, the print fee (with plates) plus the post-print fee, times N. Example: (100
            // + 20) × 3 gives 360.
            if (this._ProcessFee == 0) {
                foreach (var tie in this.Ties)
                    this._ProcessFee += (tie.GetPrintFee().Item1 + tie.GetPostPrintFee().Item1) * tie.N;
            }
            return this._ProcessFee;
        }

        public override XElement GetXElement() {
            var node = base.GetXElement();
            foreach (var t in Ties) node.Add(t.GetXElement());
            return node;
        }
        /// <summary>
        /// Hides the base method. The tie list is always created, so a node with no Tie elements
        /// gives an empty list, not null.
        /// </summary>
        public static new QuotResult RenewFromXElement(XElement node) {
            var re = new QuotResult(node);
            re.Ties = new List<Tie>();
            foreach (var subNode in node.Elements("Tie")) {
                re.Ties.Add(Tie.RenewFromXElement(subNode));    
            }
            return re;
        }

    }

    /// <summary>
    /// 包装盒印刷，拼版专用，添加了几个瓦楞层编号
    /// </summary>
    public class QuotResultForBox : QuotResult {
        public int CompositionIdx;
        public QuotResultForBox() { }
        protected QuotResultForBox(XElement node)
            : base(node) {
        }
        public QuotResultForBox(QuotResultForBox oth) : base(oth) {
            this.CompositionIdx = oth.CompositionIdx;
        }
        public override XElement GetXElement() {
            var node = base.GetXElement();
            // The presence of this element is what makes QuotResultBase.RenewFromXElement restore
            // the node as a QuotResultForBox.
            node.Add(new XElement("CompositionIdx", 0));
            return node;
        }
        public static new QuotResultForBox RenewFromXElement(XElement node) {
            var re = new QuotResultForBox(node);
            re.Ties = new List<Tie>();
            re.CompositionIdx = XmlCenterExpond.ConvertXElementToInt(node, "CompositionIdx") ?? 0;
            foreach (var subNode in node.Elements("Tie")) {
                re.Ties.Add(Tie.RenewFromXElement(subNode));
            }
            return re;
        }
    }
    /// <summary>
    /// 不适用于单面印刷的拉页，宜版拼版专用
    /// * 非同色双面拼版用此，非同色裱坑用此，左右对开用此，书刊与非同色裱坑用此
    /// </summary>
    public class QuotResultComplex : QuotResultBase {
        /// <summary>
        /// Holds the A and B boards read through Boards.Item1 and Boards.Item2, plus the row and
        /// column pairs and the layout type that GetXElement writes.
        /// </summary>
        public Belvotra.PackMage.FSharp.LayoutResoultComplex Layout;
        public List<TieComplex> Ties;
        /// <summary>
        /// Passed to the ties when pricing paper and printing, and selects the machine entry in
        /// GetMachineMinSize. Its XML element marks a node as this type.
        /// </summary>
        public string PrintName;

        public QuotResultComplex() {}
        protected QuotResultComplex(XElement node)
            : base(node) {            
        }
        public override string ToString() {
            string info = "";
            foreach (var tie in this.Ties)
                info += string.Format(" + {0}*{1}", tie.P, tie.N);
            if (info != "") info = info.Remove(0, 2);
            //添加了已补P的输出
            var addPInfo = AddP == 0 ? "" : string.Format("[已补{0}P]", this.AddP);
            // Joins the AddP prefix, the layout's own text, the P*N expression, a character taken
            // from SChar and PrintName.
            return string.Format("{0} {1}  {2}{3}{4}", addPInfo, this.Layout, info, SChar.GetCharByIndex(2), PrintName );
        }
        /// <summary>
        /// 返回最终的开数通用表达方式
        /// </summary>
        /// <returns></returns>
        public string GetDivideExpress(bool isBooPair) {
            string pEpress = "";
            foreach (var tie in this.Ties)
                pEpress += string.Format(" + {0}*{1}", tie.P * 2 * (isBooPair ? 2 : 1), tie.N);
            if (pEpress != "") pEpress = pEpress.Remove(0, 3);
            return pEpress;
        }
        /// <summary>
        /// 返回算价指令书需要的开纸信息
        /// </summary>
        /// <returns></returns>
        public string GetCompositionInfo(Book book, int bite, int pull, int minW = 0, int minH = 0, Func<string, string> getPrintDesc = null) {
            // Builds text for the pricing instruction sheet: a header, the print process line,
            // then one line per board with rows x columns and the page size from
            // LayoutResoult.PageSize. When getPrintDesc is given it turns PrintName into display
            // text; otherwise PrintName is shown as is.
            string re = "";
            // a and b are the A and B board page sizes, shown as Item1 x Item2.
            var a = new LayoutResoult(this.Layout.Boards.Item1.Rows, this.Layout.Boards.Item1.Columns, this.Layout.LayoutType).PageSize(book, bite, pull, minW, minH);
            var b = new LayoutResoult(this.Layout.Boards.Item2.Rows, this.Layout.Boards.Item2.Columns, this.Layout.LayoutType).PageSize(book, bite, pull, minW, minH);
            re += string.Format("原纸上大(A)小(B)版开纸",OrgPaper.Item1.Width , OrgPaper.Item1.Height);
            re += string.Format("\r\n印刷工序(机)：{0}", getPrintDesc == null ? PrintName : getPrintDesc(PrintName));
            re +=        string.Format("\r\nA版：排法:{0}x{1}，尺寸:{2}x{3}" , this.Layout.Boards.Item1.Rows, this.Layout.Boards.Item1.Columns, a.Item1, a.Item2 );
            re +=        string.Format("\r\nB版：排法:{0}x{1}，尺寸:{2}x{3}" , this.Layout.Boards.Item2.Rows, this.Layout.Boards.Item2.Columns, b.Item1, b.Item2);
            return re;
        }

        /// <summary>
        /// Reads only the first tie. Among its 印刷工序核价结果 entries whose key starts with DataKey plus
        /// an underscore, the first match's row for PrintName gives the minimum machine width and
        /// height. The longer side is returned as width, so 500 and 700 give 700 by 500. No ties or
        /// no match give SizeF.Empty.
        /// </summary>
        public SizeF GetMachineMinSize() {
            try {
                if (this.Ties.Count <= 0) return SizeF.Empty;
                var tie = this.Ties[0];
                // The underscore keeps DataKey 3 from matching a key such as 31_x while still
                // matching 3_x.
                var ies = tie.Data.印刷工序核价结果.Where(x => x.Key.StartsWith(tie.DataKey + "_"));
                if (ies.Count() <= 0) return SizeF.Empty;
                var printResult = ies.First().Value;
                var w = ExpondFunc.ToFloat( printResult[this.PrintName][0]["最小上机宽度"]);
                var h = ExpondFunc.ToFloat( printResult[this.PrintName][0]["最小上机高度"]);
                return  new SizeF(Math.Max( w, h), Math.Min( w, h));
            } catch  {
                MessageBox.Show(Models.MsgShow0 + "016");
                return SizeF.Empty;
            }
        }

        public override double GetPaperFee() {
            if (this._PaperFee == 0) {
                foreach (var tie in this.Ties)
                    this._PaperFee += tie.GetPaperFee(this.OrgPaper, this.PrintName, PaperFromCustomer, this.PrintLossAlone).Item1 * tie.N;
            }
            return this._PaperFee;
        }
        public override double GetPaperFeeWithPdtLoss(Fraction pdtLossRate) {
            double pFee = 0;
            foreach (var tie in this.Ties)
                pFee += tie.GetPaperFeeWithPdt(this.OrgPaper, this.PrintName, pdtLossRate, PaperFromCustomer, PrintLossAlone).Item1 * tie.N;
            return pFee;
        }
        /// <summary>
        /// 返回印刷费（含版费）
        /// </summary>
        /// <returns></returns>
        public override double GetProcessFee() {
            // Unlike QuotResult, the print fee depends on PrintName. The sum is still cached only
            // while zero.
            if (this._ProcessFee == 0) {
                foreach (var tie in this.Ties)
                    this._ProcessFee += (tie.GetPrintFee(this.PrintName).Item1 + tie.GetPostPrintFee().Item1) * tie.N;
            }
            return this._ProcessFee;
        }

        public override XElement GetXElement() {
            var node = base.GetXElement();
            node.Add(new XElement("PrintName",this.PrintName));
            var layoutNode=new XElement("Layout");
            // Pairs are written as a*b, so Rows (2, 3) becomes "2*3".
            layoutNode.Add(new XElement("Rows",string.Format("{0}*{1}",Layout.Rows.Item1,Layout.Rows.Item2)));
            layoutNode.Add(new XElement("Columns",string.Format("{0}*{1}",Layout.Columns.Item1,Layout.Columns.Item2)));
            layoutNode.Add(new XElement("LayoutType",Layout.LayoutType));
            node.Add(layoutNode);
            foreach (var t in Ties) node.Add(t.GetXElement());
            return node;
        }
        /// <summary>
        /// Reads the a*b pairs back through the size reader, so a missing Rows or Columns gives (0,
        /// 0). LayoutType is parsed from its written text by Tie.GetLayoutTypeFromStr.
        /// </summary>
        private static LayoutResoultComplex RenewLayoutResoultComplex(XElement node) {
            Size rows = XmlCenterExpond.ConvertXElementToSize(node,"Rows")??Size.Empty;
            Size columns = XmlCenterExpond.ConvertXElementToSize(node, "Columns") ?? Size.Empty;
            var layoutType = Tie.GetLayoutTypeFromStr(XmlCenterExpond.ConvertXElementToStr(node, "LayoutType"));
            return new LayoutResoultComplex(
                Tuple.Create(rows.Width,rows.Height),
                Tuple.Create(columns.Width,columns.Height),
                layoutType);
        }
        /// <summary>
        /// Tie children are read from TieComplex elements, not Tie. Any failure while restoring is
        /// rethrown as an ArgumentException that carries only the original message after a fixed
        /// prefix.
        /// </summary>
        public static new QuotResultComplex RenewFromXElement(XElement node) {
            try {
                var re = new QuotResultComplex(node);
                re.PrintName = XmlCenterExpond.ConvertXElementToStr(node, "PrintName");
                re.Layout = QuotResultComplex.RenewLayoutResoultComplex(node.Element("Layout"));
                re.Ties = new List<TieComplex>();
                foreach (var subNode in node.Elements("TieComplex"))
                    re.Ties.Add(TieComplex.RenewFromXElement(subNode));
                return re;
            } catch (Exception ex) {                
                throw new ArgumentException("数据读取失败。-->" + ex.Message);
            }
        }
    }
}
