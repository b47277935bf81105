using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 注册分析: the registration figures DataAnalyse fetched (GetRegAnalyseData) and picked, in its
    /// order (daily first, then weekly and monthly). "刷新" makes DataAnalyse fetch them again.
    /// </summary>
    public class RegAnalyse : GridForm
    {
        public static RegAnalyse SingleTon;
        private Action _refresh;

        public RegAnalyse()
        {
            Text = "注册分析";
            AddButton("刷新", () => { if (_refresh != null) _refresh(); });
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi, List<RegAnalyseData> data, bool refresh, Action refreshAct)
        {
            Open(ref SingleTon, mdi, "btnRegAna", data, refresh, refreshAct);
        }

        /// <summary>
        /// Opens the window on the UI thread; the rows are replaced when the data was fetched anew
        /// (refresh) or the window is new.
        /// </summary>
        protected static void Open<T>(ref T single, Form mdi, string tag, List<RegAnalyseData> data, bool refresh, Action refreshAct) where T : RegAnalyse, new()
        {
            T form = single;
            bool isNew = form == null || form.IsDisposed;
            StaticMethods.InvokeRun(() =>
            {
                ShowOne(ref form, mdi, tag);
                form._refresh = refreshAct;
                if (isNew || refresh) form.ShowRows(data);
            }, mdi);
            single = form;
        }
    }

    /// <summary>
    /// 使用分析: the usage figures of GetRegAnalyseData, as RegAnalyse shows them.
    /// </summary>
    public class UseAnalyse : RegAnalyse
    {
        public static new UseAnalyse SingleTon;

        public UseAnalyse() { Text = "使用分析"; }

        public static new void ShowSingleTon(Form mdi, List<RegAnalyseData> data, bool refresh, Action refreshAct)
        {
            Open(ref SingleTon, mdi, "btnUseAna", data, refresh, refreshAct);
        }
    }

    /// <summary>
    /// 支付分析: the payment figures of GetPayAnalyseData, as RegAnalyse shows them.
    /// </summary>
    public class PayAnalyse : RegAnalyse
    {
        public static new PayAnalyse SingleTon;

        public PayAnalyse() { Text = "支付分析"; }

        public static new void ShowSingleTon(Form mdi, List<RegAnalyseData> data, bool refresh, Action refreshAct)
        {
            Open(ref SingleTon, mdi, "btnPayAna", data, refresh, refreshAct);
        }
    }
}
