/*
 * Main MDI workspace of the support console: it links each toolbar button to a child window,
 * caches analysis data fetched from the WCF service, and manages which account is being demoed.
 * Registration and usage analysis share one cached array and one refresh flag, while payment
 * analysis has its own pair. Each analysis click builds an openForm callback and passes it to a
 * fetch method, which either calls the service and runs the callback on completion or runs it at
 * once from the cache. Demo changes go through DoDemo, which validates the id, calls
 * SetDemoIDAsync and on success updates the status label, CacheChatData._DemoID and the
 * Setting.DoAfterSetDemo hook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Chat.Properties;
using System.Linq;
using System.ServiceModel;
using Belvotra.PackMage.MultiLanguage;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 数据分析（主页）
    /// </summary>
    public partial class DataAnalyse : Form
    {
        /// <summary>
        /// 单例模式静态对象
        /// </summary>
        public static DataAnalyse Singleton;
        /// <summary>
        /// 注册用户信息和使用用户信息
        /// </summary>
        RegAnalyseData[] _regAndUsedata;
        /// <summary>
        /// 支付信息
        /// </summary>
        RegAnalyseData[] _paydata;
        /// <summary>
        /// 依次为是否刷新注册分析、是否刷新支付分析
        /// </summary>
        bool _bRefresh = true, _pRefresh = true;

        //修改查询SQL后，记得修改此字串
        string _freqSortSQL = "";

        /// <summary>
        /// All event wiring happens here rather than in the designer file, so a button not wired
        /// below does nothing when clicked.
        /// </summary>
        public DataAnalyse()
        {
            InitializeComponent();
           
            // Runs once when the form first loads; the server and operator labels are filled then,
            // not in the constructor.
            Load += (a, b) =>
            {
                txtOperator.Text = "操作员：" + Connect2WCF.Connect2WCF.User.Code1;

                string sr = WcfClient.UriString;
                // The check ignores case and tests ".cn" before ".com", so a URI containing both
                // is labelled as the CN server. Each branch appends to the designer's prefix text
                // already in lblServer.
                if (sr.IndexOf(".cn", StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    lblServer.Text += "CN服务器";
                }
                else if (sr.IndexOf(".com", StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    lblServer.Text += "COM服务器";
                }
                else
                {
                    lblServer.Text += "未知服务器";
                }

                //初始化Demo对象
                if (!string.IsNullOrWhiteSpace(CacheChatData._DemoID))
                {
                    // A demo id cached before this form opened is shown at once in blue; otherwise
                    // the designer's grey placeholder stays.
                    lblDemoInfo.Text = "Demo对象：" + CacheChatData._DemoID;
                    lblDemoInfo.ForeColor = Color.Blue;
                }
            };
            btnRegAna.Click += btnRegAna_Click;
            btnUseAna.Click += btnUseAna_Click;
            btnFreqAna.Click += btnFreqAna_Click;
            btnFreqSort.Click += btnFreqSort_Click;
            btnOperateLog.Click += btnOperateLog_Click;
            btnChatHis.Click += btnChatHis_Click;
            btnOnlineUser.Click += btnOnlineUser_Click;
            btnLoadBoxSort.Click += btnLoadBoxSort_Click;
            btnSendSystemMsg.Click += btnSendSystemMsg_Click;
            btnPublishProduct.Click += btnPublishProduct_Click;
            btnMailMgr.Click += btnMailMgr_Click;
            btnSwitchControl.Click += btnSwitchControl_Click;
            btnUserTrack.Click += btnUserTrack_Click;
            btnMutiLangMgr.Click += btnMutiLangMgr_Click;
            btnFreeBoxMgr.Click += btnFreeBoxMgr_Click;
            menuDemoID.Click += menuDemoID_Click;
            // Only these five operator codes get the error-report and payment buttons shown and
            // wired; every other operator has both hidden with no click handler attached.
            if (Connect2WCF.Connect2WCF.User.Code1 == "214"
                || Connect2WCF.Connect2WCF.User.Code1 == "97"
                || Connect2WCF.Connect2WCF.User.Code1 == "12057"
                || Connect2WCF.Connect2WCF.User.Code1 == "199"
                || Connect2WCF.Connect2WCF.User.Code1 == "140165309")
            {
                btnError.Visible = true;
                btnError.Click += btnError_Click;
                btnPayAna.Visible = true;
                btnPayAna.Click += btnPayAna_Click;
            }
            else
            {
                btnError.Visible = false;
                btnPayAna.Visible = false;
            }
        }

        /// <summary>
        /// Payment analysis: opens the PayAnalyse child from _paydata, fetching it first when
        /// _pRefresh is set.
        /// </summary>
        void btnPayAna_Click(object sender, EventArgs e)
        {
            Action openForm = () =>
            {
                // Null or empty data reaches the else branch, which shows an error box instead of
                // opening the child.
                if (_paydata != null && _paydata.Length > 0)
                {
                    List<int> legalID = new List<int>() { 50 };
                    // First group holds only records with ID 50, ordered by the numeric prefix of
                    // AnaStyle.
                    var dataForAna1 = _paydata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna1.Sort((x, y) =>
                    {
                        // The key is the text before '(' split on '.'. For example "1.5(...)"
                        // gives 1*10000+5 = 10005 and "2.3(...)" gives 2*100+3 = 203, so entries
                        // whose prefix is "1" sort after the others. AnaStyle must contain '(' and
                        // a '.' before it, or Substring or the index access throws.
                        string[] xx = x.AnaStyle.Substring(0, x.AnaStyle.IndexOf('(')).Split('.');
                        string[] yy = y.AnaStyle.Substring(0, y.AnaStyle.IndexOf('(')).Split('.');
                        int xn = int.Parse(xx[0]) * (xx[0] == "1" ? 10000 : 100) + int.Parse(xx[1]);
                        int yn = int.Parse(yy[0]) * (yy[0] == "1" ? 10000 : 100) + int.Parse(yy[1]);
                        return (xn < yn) ? -1 : 1;
                    });

                    // Second group holds IDs 51 and 52, sorted by AnaStyle parsed as a whole
                    // integer in ascending order, and is appended after the first group.
                    legalID = new List<int>() { 51, 52 };
                    var dataForAna2 = _paydata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna2.Sort((x, y) =>
                    {
                        return (int.Parse(x.AnaStyle) < int.Parse(y.AnaStyle)) ? -1 : 1;
                    });
                    dataForAna1.AddRange(dataForAna2);

                    // Handed to the child so it can force a new fetch: it sets the flag and
                    // replays this click, which then goes through the service path.
                    Action refresh = () =>
                    {
                        _pRefresh = true;
                        btnPayAna_Click(null, null);
                    };
                    // openForm runs after an asynchronous fetch, during which this form may have
                    // been closed.
                    if (!IsDisposed)
                        PayAnalyse.ShowSingleTon(this, dataForAna1, _pRefresh, refresh);
                }
                else
                {
                    // Setting the flag makes the next click fetch again instead of reusing the
                    // empty cache.
                    _pRefresh = true;
                    MessageBox.Show("出错了！");
                }
            };

            // Either fetches and then runs openForm, or runs openForm immediately when cached data
            // is still valid.
            GetPayAnaData(openForm);
        }

        /// <summary>
        /// Registration analysis: same shape as the payment handler but reads the shared
        /// _regAndUsedata array and the _bRefresh flag.
        /// </summary>
        void btnRegAna_Click(object sender, EventArgs e)
        {
            Action openForm = () =>
            {
                if (_regAndUsedata != null && _regAndUsedata.Length > 0)
                {
                    //第一轮显示 "按日统计"、"按日指标" 两种分析结果
                    List<int> legalID = new List<int>() { 0, 30 };
                    var dataForAna1 = _regAndUsedata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna1.Sort((x, y) =>
                    {
                        // Same sort key as in the payment handler; for example "3.12(...)" becomes
                        // 3*100+12 = 312.
                        string[] xx = x.AnaStyle.Substring(0, x.AnaStyle.IndexOf('(')).Split('.');
                        string[] yy = y.AnaStyle.Substring(0, y.AnaStyle.IndexOf('(')).Split('.');
                        int xn = int.Parse(xx[0]) * (xx[0] == "1" ? 10000 : 100) + int.Parse(xx[1]);
                        int yn = int.Parse(yy[0]) * (yy[0] == "1" ? 10000 : 100) + int.Parse(yy[1]);
                        return (xn < yn) ? -1 : 1;
                    });

                    //第二轮显示 "按周统计","按周指标","按月统计","按月指标" 四种分析结果
                    legalID = new List<int>() { 1, 2, 31, 32 };
                    // Second-round records are ordered by AnaStyle as a plain integer and follow
                    // the first round in the list given to the child.
                    var dataForAna2 = _regAndUsedata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna2.Sort((x, y) =>
                    {
                        return (int.Parse(x.AnaStyle) < int.Parse(y.AnaStyle)) ? -1 : 1;
                    });
                    dataForAna1.AddRange(dataForAna2);

                    // Because _bRefresh is shared, a refresh requested here also makes the next
                    // usage-analysis click refetch.
                    Action refresh = () =>
                    {
                        _bRefresh = true;
                        btnRegAna_Click(null, null);
                    };
                    if (!IsDisposed)
                        RegAnalyse.ShowSingleTon(this, dataForAna1, _bRefresh, refresh);
                }
                else
                {
                    _bRefresh = true;
                    MessageBox.Show("出错了！");
                }
            };

            GetRegOrUseAnaData(openForm);
        }

        /// <summary>
        /// Usage analysis reads the same cached array as registration analysis, only selecting IDs
        /// 10 and 40, then 11, 12, 41 and 42; if registration data was already fetched, this opens
        /// from cache without a service call.
        /// </summary>
        void btnUseAna_Click(object sender, EventArgs e)
        {
            Action openForm = () =>
            {
                if (_regAndUsedata != null && _regAndUsedata.Length > 0)
                {
                    //第一轮显示 "按日统计"、"按日指标" 两种分析结果
                    List<int> legalID = new List<int>() { 10, 40 };
                    var dataForAna1 = _regAndUsedata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna1.Sort((x, y) =>
                    {
                        string[] xx = x.AnaStyle.Substring(0, x.AnaStyle.IndexOf('(')).Split('.');
                        string[] yy = y.AnaStyle.Substring(0, y.AnaStyle.IndexOf('(')).Split('.');
                        int xn = int.Parse(xx[0]) * (xx[0] == "1" ? 10000 : 100) + int.Parse(xx[1]);
                        int yn = int.Parse(yy[0]) * (yy[0] == "1" ? 10000 : 100) + int.Parse(yy[1]);
                        return (xn < yn) ? -1 : 1;
                    });

                    //第二轮显示 "按周统计","按周指标","按月统计","按月指标" 四种分析结果
                    legalID = new List<int>() { 11, 12, 41, 42 };
                    var dataForAna2 = _regAndUsedata.Where(x => legalID.Contains(x.ID)).ToList();
                    dataForAna2.Sort((x, y) =>
                    {
                        return (int.Parse(x.AnaStyle) < int.Parse(y.AnaStyle)) ? -1 : 1;
                    });
                    dataForAna1.AddRange(dataForAna2);

                    Action refresh = () =>
                    {
                        _bRefresh = true;
                        //refresh reg data and use ana
                        btnUseAna_Click(null, null);
                    };
                    if (!IsDisposed)
                        UseAnalyse.ShowSingleTon(this, dataForAna1, _bRefresh, refresh);
                }
                else
                {
                    _bRefresh = true;
                    MessageBox.Show("出错了！");
                }
            };

            GetRegOrUseAnaData(openForm);
        }

        /// <summary>
        /// The following handlers only open or bring up the matching child window, passing this
        /// form; none touch the cached analysis data.
        /// </summary>
        void btnFreqAna_Click(object sender, EventArgs e)
        {            
            FreqAnalyse.ShowSingleTon(this);            
        }

        void btnFreqSort_Click(object sender, EventArgs e)
        {
            FreqSort.ShowSingleTon(this);
        }

        void btnOperateLog_Click(object sender, EventArgs e)
        {
            OprLogAnalyse.ShowSingleTon(this);
        }

        void btnChatHis_Click(object sender, EventArgs e)
        {
            ChatHisAnalyse.ShowSingleTon(this);                
        }

        /// <summary>
        /// Selecting a user in the online list calls DoDemo with confirmation enabled.
        /// </summary>
        void btnOnlineUser_Click(object sender, EventArgs e)
        {
            OnlineInfoAnalyse.ShowSingleTon(this, x => DoDemo(x, true));
        }

        void btnLoadBoxSort_Click(object sender, EventArgs e)
        {
            LoadBoxAnalyse.ShowSingleTon(this);
        }

        /// <summary>
        /// Shown modally and disposed as soon as the dialog closes, so each click starts a fresh
        /// editor.
        /// </summary>
        void btnSendSystemMsg_Click(object sender, EventArgs e)
        {
            using (EditSystemMsg editSysMsg = new EditSystemMsg())
            {
                editSysMsg.ShowDialog();
            }
        }

        void btnPublishProduct_Click(object sender, EventArgs e)
        {
            using (PublishProduct pp = new PublishProduct())
            {
                pp.ShowDialog();
            }
        }

        void btnMailMgr_Click(object sender, EventArgs e)
        {
            MailManager.ShowSingleTon(this);
        }

        void btnSwitchControl_Click(object sender, EventArgs e)
        {
            ChangeSwitch.ShowSingleTon(this);
        }

        void btnUserTrack_Click(object sender, EventArgs e)
        {
            UserTrack.ShowSingleTon(this);
        }

        void btnMutiLangMgr_Click(object sender, EventArgs e)
        {
            MutiLanguageMgr.ShowSingleTon(this);
        }

        void btnFreeBoxMgr_Click(object sender, EventArgs e)
        {
            FreeBoxMgr.ShowSingleTon(this);
        }

        /// <summary>
        /// Demo selection from the menu: asks for an id and applies it.
        /// </summary>
        void menuDemoID_Click(object sender, EventArgs e)
        {
            string demoID;
            var dr = InputBoxDemoID.ShowDialogEx(out demoID);
            // Cancelling the input box leaves the current demo untouched.
            if (dr == DialogResult.Cancel) return;

            // No confirmation here because the operator has just typed the id; a blank entry
            // clears the current demo.
            DoDemo(demoID, false);
        }

        void btnError_Click(object sender, EventArgs e)
        {
            using (GetError editSysMsg = new GetError())
            {
                editSysMsg.ShowDialog();
            }
        }

        /// <summary>
        /// Checks run in this order: demoing one's own code is refused, clearing when nothing is
        /// set is refused, and setting the id already active is refused. Only then is the optional
        /// confirmation shown and the service called. A blank or whitespace demoID means "cancel
        /// the demo".
        /// </summary>
        void DoDemo(string demoID, bool alertB4Do = true)
        {
            if (demoID == Connect2WCF.Connect2WCF.User.Code1)
            {
                MessageBox.Show("不能Demo自己！");
                return;
            }
            if (string.IsNullOrWhiteSpace(CacheChatData._DemoID) && string.IsNullOrWhiteSpace(demoID))
            {
                MessageBox.Show("当前已无Demo对象");
                return;
            }
            if (CacheChatData._DemoID == demoID)
            {
                MessageBox.Show("当前Demo对象已是：" + CacheChatData._DemoID);
                return;
            }

            // The confirmation text depends on whether the call will clear the demo or set a new
            // account.
            if (alertB4Do)
            {
                string des;
                if (string.IsNullOrWhiteSpace(demoID))
                    des = "确定取消Demo？";
                else
                    des = string.Format("确定Demo当前用户：{0}？", demoID);
                var dr = MessageBox.Show(des, "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel) return;
            }

            // The action subscribes the completion handler and receives ifError to report failure;
            // the call starts the request. Both are handed to Connect2WCF.RunAsync.
            Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
            {
                sc.SetDemoIDCompleted += (a, b) =>
                {
                    var isError = b.Error != null;
                    if (isError)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        ifError(true);
                    }
                    else
                    {
                        // Each known failure code only shows a message; local state changes only
                        // in the final else branch.
                        if (b.Result == NMessagge.UserIDNotExist)
                        {
                            MessageBox.Show("Demo帐号不存在，请检查后重试！");
                        }
                        else if (b.Result == NMessagge.NoConnect)
                        {
                            MessageBox.Show("当前已经掉线！请检查网络并重启程序");
                        }
                        else if (b.Result == NMessagge.UnAuthentication)
                        {
                            MessageBox.Show("用户无此操作权限！");
                        }
                        else if (b.Result == NMessagge.SystemError)
                        {
                            MessageBox.Show("系统错误！请通知管理员。");
                        }
                        else
                        {
                            // Local state is changed only after the server accepts the id, so the
                            // label and cache never show an id the server rejected.
                            Action deal = () =>
                            {
                                if (string.IsNullOrWhiteSpace(demoID))
                                {
                                    lblDemoInfo.Text = "当前无Demo对象";
                                    lblDemoInfo.ForeColor = Color.LightGray;
                                    // Clearing stores null rather than the blank input, matching
                                    // the IsNullOrWhiteSpace checks used elsewhere.
                                    CacheChatData._DemoID = null;
                                }
                                else
                                {
                                    lblDemoInfo.Text = "Demo对象：" + demoID;
                                    lblDemoInfo.ForeColor = Color.Blue;
                                    CacheChatData._DemoID = demoID;
                                }

                                // Optional hook so other parts of the program can react to the new
                                // demo target; skipped when unset.
                                if (Setting.DoAfterSetDemo != null)
                                    Setting.DoAfterSetDemo();
                            };
                            // The label and cache update goes through StaticMethods.InvokeRun with
                            // this form, the same route used for every UI change raised from a
                            // service completion here.
                            StaticMethods.InvokeRun(deal, this);
                        }
                    }
                };
            };
            // Sends the current user together with the new id; an empty id is sent as is to
            // request clearing.
            Action<WcfServiceClient> call = sc => sc.SetDemoIDAsync(Connect2WCF.Connect2WCF.User, demoID);
            Connect2WCF.Connect2WCF.RunAsync(action, call);
        }

        /// <summary>
        /// Keeps exactly one toolbar button checked, the one for the active child window, by
        /// matching the child's Tag against button names.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);

            // Every button is unchecked first, so if no match is found below, none stays checked.
            foreach (var item in toolStrip.Items)
            {
                if (item is ToolStripButton)
                    ((ToolStripButton)item).CheckState = CheckState.Unchecked;
            }

            var frm = ActiveMdiChild;
            if (frm == null || frm.Tag == null || string.IsNullOrWhiteSpace(frm.Tag.ToString()))
                return;

            var key = frm.Tag as string;
            if (string.IsNullOrWhiteSpace(key))
                key = string.Empty;

            // Find matches the item's Name, not its text, searching only the toolbar's own items.
            var items = toolStrip.Items.Find(key, false);
            if (items.Length == 0)
                return;

            if (items[0] is ToolStripButton)
                ((ToolStripButton)items[0]).CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Fetches registration and usage data from the service when _bRefresh is set, caches it in
        /// _regAndUsedata, then runs openForm; otherwise runs openForm straight from the cache.
        /// </summary>
        void GetRegOrUseAnaData(Action openForm)
        {
            if (_bRefresh)
            {
                //refresh
                lblLoading.Text = "正在加载数据...";
                // Disabled during the fetch so no other button starts a second request. It is
                // re-enabled when the call completes.
                toolStrip.Enabled = false;

                Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
                {
                    // A new completion handler is attached to the client passed into this action
                    // each time a fetch starts.
                    sc.GetRegAnalyseDataCompleted += (a, b) =>
                    {
                        var isError = b.Error != null;
                        if (isError)
                        {
                            // On failure the flag is left set and openForm is not run, so no child
                            // opens and the next click retries the fetch.
                            MessageBox.Show("错啦！" + b.Error);
                            Action deal = () =>
                            {
                                lblLoading.Text = string.Empty;
                                toolStrip.Enabled = true;
                            };
                            StaticMethods.InvokeRun(deal, this);
                            ifError(true);
                        }
                        else
                        {
                            // The cache is replaced before openForm runs, because openForm reads
                            // _regAndUsedata.
                            _regAndUsedata = b.Result;

                            Action deal = () =>
                            {
                                lblLoading.Text = "分析完成";
                                toolStrip.Enabled = true;
                            };
                            StaticMethods.InvokeRun(deal, this);

                            //打开Form
                            if (openForm != null)
                                openForm();

                            // Cleared only after openForm has run, so the child form gets true for
                            // its refresh flag on a fresh fetch and false when it is reopened from
                            // cached data. It stays set when no data arrived.
                            _bRefresh = _regAndUsedata == null || _regAndUsedata.Length == 0;

                            // Reported only after openForm and the flag update have finished.
                            ifError(false);
                        }
                    };
                };
                // _freqSortSQL is passed unchanged as the second argument of every registration
                // fetch.
                Action<WcfServiceClient> call = sc => sc.GetRegAnalyseDataAsync(Connect2WCF.Connect2WCF.User, _freqSortSQL);
                Connect2WCF.Connect2WCF.RunAsync(action, call);
            }
            else
            {
                // Cached path: no service call is made, so the toolbar stays enabled and the
                // status text is unchanged.
                if (openForm != null)
                    openForm();
            }
        }

        /// <summary>
        /// Payment counterpart of GetRegOrUseAnaData, using _pRefresh and _paydata and calling
        /// GetPayAnalyseDataAsync without a SQL argument.
        /// </summary>
        void GetPayAnaData(Action openForm)
        {
            if (_pRefresh)
            {
                //refresh
                lblLoading.Text = "正在加载数据...";
                toolStrip.Enabled = false;

                Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
                {
                    sc.GetPayAnalyseDataCompleted += (a, b) =>
                    {
                        var isError = b.Error != null;
                        if (isError)
                        {
                            MessageBox.Show("错啦！" + b.Error);
                            Action deal = () =>
                            {
                                lblLoading.Text = string.Empty;
                                toolStrip.Enabled = true;
                            };
                            StaticMethods.InvokeRun(deal, this);
                            ifError(true);
                        }
                        else
                        {
                            _paydata = b.Result;

                            Action deal = () =>
                            {
                                lblLoading.Text = "分析完成";
                                toolStrip.Enabled = true;
                            };
                            StaticMethods.InvokeRun(deal, this);

                            //打开Form
                            if (openForm != null)
                                openForm();

                            // Same rule as for registration data: the flag stays set only when the
                            // fetch returned nothing.
                            _pRefresh = _paydata == null || _paydata.Length == 0;

                            ifError(false);
                        }
                    };
                };
                Action<WcfServiceClient> call = sc => sc.GetPayAnalyseDataAsync(Connect2WCF.Connect2WCF.User);
                Connect2WCF.Connect2WCF.RunAsync(action, call);
            }
            else
            {
                if (openForm != null)
                    openForm();
            }
        }

        /// <summary>
        /// Entry point for this window: reuses the static instance unless it was never created or
        /// has been disposed.
        /// </summary>
        public static void ShowSingleton(
            FormWindowState windowState = FormWindowState.Maximized)
        {
            if (Singleton == null || Singleton.IsDisposed)
            {
                Singleton = new DataAnalyse();
            }

            // Only a minimized window takes the requested state; a normal or maximized one keeps
            // its current size.
            if (Singleton.WindowState == FormWindowState.Minimized)
            {
                Singleton.WindowState = windowState;
            }
            // A failure in Show is logged through FileWriteClass.AddError and not rethrown, so the
            // caller continues.
            try
            {
                Singleton.Show();
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "Belvotra.PackMage.Chat->CSPlatform->DataAnalyse->ShowSingleton");
            }

            // Optional hook given the window handle to bring the form to the front; skipped when
            // unset.
            if (Setting.SetForegroundWindow != null)
                Setting.SetForegroundWindow(Singleton.Handle);
        }
    }
}
