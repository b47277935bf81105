using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 盒型使用排行: per box, how many users loaded it and how often, paid or not
    /// (GetBoxAnaDataByAll, since CacheChatData._BoxAnaLmtDate), a page at a time.
    /// </summary>
    public class LoadBoxAnalyse : GridForm
    {
        public static LoadBoxAnalyse SingleTon;
        private ComboBox cbOrder = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };

        public LoadBoxAnalyse()
        {
            Text = "盒型使用排行";
            // The order key is the index of the column the rows are sorted by.
            cbOrder.Items.AddRange(new object[] { "使用人数", "付费人数", "使用次数", "付费次数" });
            cbOrder.SelectedIndex = 0;
            AddInput("排序：", cbOrder);
            AddPaging(Search);
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi)
        {
            bool isNew = SingleTon == null || SingleTon.IsDisposed;
            ShowOne(ref SingleTon, mdi, "btnLoadBoxSort");
            if (isNew) SingleTon.Search(0);
        }

        private void Search(int page)
        {
            int orderKey = cbOrder.SelectedIndex;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetBoxAnaDataByAllCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    ShowPage(page, b.Result, b.totalCount);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetBoxAnaDataByAllAsync(Connect2WCF.Connect2WCF.User, CacheChatData._BoxAnaLmtDate, orderKey, page * _pageLength, _pageLength), 1);
        }
    }
}
