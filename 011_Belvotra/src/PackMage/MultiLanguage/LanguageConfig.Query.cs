/*
 * Runs the search side of the language configuration form. It asks the WCF service how many
 * records match the search text, query language and box-parameter flag, turns that count into a
 * page count, and jumps to the first page. Toggling the box-parameter checkbox reruns the query,
 * and pressing Return in the search box goes through the search button handler. A menu action,
 * after confirmation, asks the service to delete dirty data for the current module.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Text.RegularExpressions;

using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        #region Fileds

        private void DoQuery()
        {
            // Stays zero when Mode is neither AllForm nor Worlds, which yields zero pages.
            int fieldsTotalCount = 0;
            if (Mode == Mode.AllForm)
                Connect2WCF.RunSync((sc) =>
                {
                    fieldsTotalCount = sc.GetFieldsTotalCount(Setting.UserID, this.QueryLanguage, this.query, this.containBoxParams);
                }, 1);
            else if (Mode == Mode.Worlds)
                Connect2WCF.RunSync((sc) =>
                {
                    fieldsTotalCount = sc.CountWorlds(Setting.UserID, this.QueryLanguage, this.query, this.containBoxParams);
                }, 1);

            // Example: if PageSize were 20, 45 records give 45/20.0 = 2.25, rounded up to 3 pages.
            _allNum = (int)Math.Ceiling(fieldsTotalCount / (double)PageSize);
            this.lblAllStep.Text = _allNum.ToString();
            // Runs after the page total is set, so the first page loads against the new count.
            lblGoFirst_Click(null, null);
        }

        #endregion


        private void chkBoxParams_CheckedChanged(object sender, EventArgs e)
        {
            this.containBoxParams = this.chkBoxParams.Checked;
            DoQuery();
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) btnQuery_Click(null, null);
        }

        /// <summary>
        /// 获取参数规则
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static List<string> GetParamsRule(string s)
        {
            List<string> r = new List<string>();
            // For "Hi {0},{1}{0}" the result is {0}, {1}, {0}: source order and duplicates are
            // kept, and no match gives an empty list.
            string reg = @"\{\d+\}";
            MatchCollection matches = Regex.Matches(s, reg);
            for (int i = 0; i < matches.Count; i++) r.Add(matches[i].Value);
            return r;
        }

        private void menuDeleteDirty_Click(object sender, EventArgs e)
        {
            // Does nothing outside AllForm mode.
            if (Mode != Mode.AllForm) return;
            if (MessageBox.Show("确定要清理吗？", "确认信息", MessageBoxButtons.YesNo) == DialogResult.No) return;
            bool done = false;
            Connect2WCF.RunSync((sc) =>
            {
                done = sc.DeleteDirty(UserID, Modular);
            }, 1);

            // done stays false if the service call never assigned it.
            if (done) MessageBox.Show("OK！");
            else MessageBox.Show("Faild！");
        }      
    }
}
