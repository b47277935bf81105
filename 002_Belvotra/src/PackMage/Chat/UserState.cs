/*
 * Small borderless panel that shows the user's code and, in calc mode, today's active time as a
 * progress bar with a tooltip. It redraws whenever CacheChatData raises RefreshActiveTime, until
 * the form closes. With calcMode false it collapses to a 20-pixel strip showing only the user ID.
 */
using System;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Connect2WCF;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.Chat
{
    public partial class UserState : Form
    {
        private void OnlyUserIDMode()
        {
            Height = 20;
            lblNote.Visible = false;
            pcsActive.Visible = false;
            picSalesPromotion.Visible = false;
        }
        string _ActiveTime = "今天累计在线时长：";
        string _ActiveValues = "本月累计活跃天数：";
        string _ActiveDays = "本月活跃天数：";
        string _Days = "天";
        string _Minutes = "分钟";
        string _Added = "(已积累)";
        public UserState(bool calcMode)
        {
            {
                InitializeComponent();
                // Kept in a local so the same delegate can be removed at FormClosing; otherwise
                // the event would keep calling into a closed form.
                Action<bool> refreshActiveTime = (bool finish) =>
                {
                    StaticMethods.InvokeRun(() => DrawProgressBar(CacheChatData._ActiveTime, finish), this);
                };
                Load += (a, b) =>
                {
                    if (calcMode)
                    {
                        lblAccount.Text = string.Format("[{0}]",Connect2WCF.Connect2WCF.User.Code1);
                        DrawProgressBar(CacheChatData._ActiveTime, CacheChatData._ActiveTime == -1);
                        CacheChatData.RefreshActiveTime += refreshActiveTime;

                    }
                    else
                    {

                        lblAccount.ForeColor = Color.Chocolate;
                        lblAccount.Text = string.Format("{0} [{1}]", MultiLanguage.Chat.UserID, Connect2WCF.Connect2WCF.User.Code1);
                        OnlyUserIDMode();
                    }
                };
                FormClosing += (a, b) =>
                {
                    CacheChatData.RefreshActiveTime -= refreshActiveTime;
                };

                picSalesPromotion.Click += (a, b) => SalesPromotion.ShowSingleTon(FormWindowState.Normal);
            }
        }

        private void DrawProgressBar(int activeTime, bool done = false)
        {
            pcsActive.Maximum = CacheChatData._ActiveTimePerDay;
            // Clamps to the daily maximum; -1 also means full. Example: maximum 3600, value 5000
            // gives 3600.
            if (activeTime == -1 || activeTime >= CacheChatData._ActiveTimePerDay) activeTime = CacheChatData._ActiveTimePerDay;
            pcsActive.Value = activeTime;
            lblNote.Text = _ActiveDays + CacheChatData._ActiveDays;
            var tipMessage = string.Format("{0}{1}/{2}{3}\r\n{4}{5}{6}", _ActiveTime, ToHourAndMinu(activeTime), ToHourAndMinu(CacheChatData._ActiveTimePerDay), done ? _Added : "", _ActiveValues, CacheChatData._ActiveDays, _Days);
            toolTip1.SetToolTip(pcsActive, tipMessage);
        }

        private string ToHourAndMinu(int seconds)
        {
            // Integer division: 125 gives "2分钟".
            return (seconds / 60) + _Minutes;
        }
    }
}
