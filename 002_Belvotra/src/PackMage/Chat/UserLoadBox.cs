/*
 * Shows per-user box usage rows in a grid, with a total-count label and a note on the counting
 * start date. The caller sets TotalRows before calling RefreshSearchRes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;


namespace Belvotra.PackMage.Chat
{
    public partial class UserLoadBox : Form
    {
        public int TotalRows = 0;
        public UserLoadBox()
        {
            InitializeComponent();
            Load += (a, b) =>
            {
                dataGVLoadBoxByUser.Columns["lastUseTimeDataGridViewTextBoxColumn"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
                // A start date of 1900-01-01 means none is cached, so the note points elsewhere
                // instead.
                if (CacheChatData._BoxAnaLmtDate != new DateTime(1900, 1, 1))
                    lblNote.Text = "统计的起始时间为：" + CacheChatData._BoxAnaLmtDate.ToString("yyyy-MM-dd");
                else
                    lblNote.Text = "统计的起始时间请查看'盒型分析'";

            };
        }
        public void RefreshSearchRes(List<F_Get_LoadBoxData_ByUserResult> data)
        {
            StaticMethods.InvokeRun(() =>
            {
                // Replaces the designer's binding source with a new collection on each refresh.
                dataGVLoadBoxByUser.DataSource = new BindingCollection<F_Get_LoadBoxData_ByUserResult>(data);
                lblTotalNum.Text ="总共使用盒型总数" + TotalRows.ToString() + "个";
            }, this);

        }
    }

}
