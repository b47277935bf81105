/*
 * A dialog for managing the count sets the user may write to. Each button reads the selected set
 * at click time, with null when nothing is selected. It passes that set to an action, which Change
 * runs. Change calls the service synchronously, shows the message for any result but Success,
 * reloads the program's data and refills the list. Canceling a prompt or leaving a name blank
 * returns Success, so nothing is reported, but the reload and refill still happen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>The user's count sets: add (empty or as a copy of the chosen one), rename, delete and make the default.</summary>
    public class CountSetting : Form
    {
        /// <summary>
        /// Items are KeyValuePair&lt;QuotCode, string&gt;; DisplayMember "Value" shows their
        /// description text.
        /// </summary>
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, Name = "lstCounts", DisplayMember = "Value" };

        public CountSetting()
        {
            Text = "核价方案";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(420, 360);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            // The helper builds a button for the bottom bar. Chosen is read inside the click
            // handler, so every action sees the selection at the moment of the click.
            Action<string, string, Action<QuotCode?>> btn = (text, name, act) =>
            {
                var b = new Button { Text = text, Name = name, AutoSize = true };
                b.Click += (s, e) => act(Chosen);
                bar.Controls.Add(b);
            };
            btn("新建", "btnNew", c => Change(() =>
            {
                var name = Microsoft.VisualBasic.Interaction.InputBox("新核价方案的名称：", "新建").Trim();
                if (name.Length == 0) return NMessagge.Success;
                DateTime dt;
                var one = new Quot_Count_Set { User_ID = Models.OperateUserID, Count_Set_Name = name, IsDefault = false, SystemStatus = 0 };
                NMessagge msg = NMessagge.ServiceError;
                // msg starts as ServiceError, so a call that never runs the lambda is reported as
                // a failure. With a set selected, it and 1 are passed; with none, both are null.
                Connect2WCF.RunSync(sc => msg = Models.LongWaitHandle(() => sc.AddNewCountSet(out dt, Models.UserCode, one, c, c.HasValue ? 1 : (int?)null)));
                return msg;
            }));
            btn("重命名", "btnRename", c => Change(() =>
            {
                if (!c.HasValue) return NMessagge.Success;
                var name = Microsoft.VisualBasic.Interaction.InputBox("新的名称：", "重命名").Trim();
                if (name.Length == 0) return NMessagge.Success;
                NMessagge msg = NMessagge.ServiceError;
                Connect2WCF.RunSync(sc => msg = Models.LongWaitHandle(() => sc.RenameCountSet(Models.UserCode, c.Value, name)));
                return msg;
            }));
            btn("删除", "btnDelete", c => Change(() =>
            {
                // Deletion needs a selection and an OK in the confirmation box; anything else
                // returns without calling the service.
                if (!c.HasValue || MessageBox.Show("确定删除该核价方案及其全部设置？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK) return NMessagge.Success;
                NMessagge msg = NMessagge.ServiceError;
                Connect2WCF.RunSync(sc => msg = Models.LongWaitHandle(() => sc.DeleteCountSet(Models.UserCode, c.Value)));
                return msg;
            }));
            btn("设为默认", "btnDefault", c => Change(() =>
            {
                if (!c.HasValue) return NMessagge.Success;
                NMessagge msg = NMessagge.ServiceError;
                Connect2WCF.RunSync(sc => msg = Models.LongWaitHandle(() => sc.SetDefaultCountSet(Models.UserCode, c.Value)));
                return msg;
            }));
            // Close ignores the selected set and does not go through Change.
            btn("关闭", "btnClose", c => Close());
            Controls.Add(_list);
            Controls.Add(bar);
            Load += (s, e) => Fill();
        }

        private QuotCode? Chosen
        {
            get { return _list.SelectedItem == null ? (QuotCode?)null : ((KeyValuePair<QuotCode, string>)_list.SelectedItem).Key; }
        }

        private void Fill()
        {
            _list.Items.Clear();
            // Only sets the user holds the Write right to are listed, each keyed by its user and
            // set IDs.
            foreach (var x in Models.Default.GetRightableCountList(CountSetRight.Write))
                _list.Items.Add(new KeyValuePair<QuotCode, string>(new QuotCode(x.User_ID, x.Count_Set_ID), Models.Default.GetCountDesc(x, true)));
        }

        /// <summary>Runs a change at the service, tells a failure, and reads the count sets again.</summary>
        private void Change(Func<NMessagge> act)
        {
            var msg = act();
            if (msg != NMessagge.Success) MessageBox.Show(Models.WcfFaildMsg(msg));
            // The reload uses the count set currently in use (QuotCount), not the one just
            // changed.
            var count = Models.Default.QuotCount;
            Models.Default.LoadAllDataAfterChangeSet(count);
            // Refilling clears the list, so the selection is lost after every action.
            Fill();
        }
    }
}
