using System;
using System.Configuration;
using System.Windows.Forms;
using Belvotra.Quotation.Modle.ProductModle;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The quotation program's main window: the screens open inside it from its menus (count sets,
    /// parts, processes, papers, the set-up flow, and new product and box quotations).
    /// </summary>
    public class MainForm : Form
    {
        private readonly MenuStrip _menu = new MenuStrip { Name = "menuMain" };
        private readonly ToolStripMenuItem _mnuPaperSystemSet;

        public MainForm()
        {
            Text = "报价系统";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = _menu;
            Controls.Add(_menu);
            Models.Default.MDIParentForm = this;
            BoxChoice.Join();

            var set = Add(null, "设置", "mnuSetting");
            Add(set, "核价方案", "mnuCountSet", () => new CountSetting().ShowDialog(this));
            Add(set, "部件设置", "mnuPartSet", () => PartSetting.ShowSingleTon(FormWindowState.Maximized, this));
            Add(set, "工序设置", "mnuProcessSet", () => ProcessSetting.ShowSingleTon(FormWindowState.Maximized, this));
            Add(set, "纸张设置", "mnuPaperSet", () => PaperUserSet.ShowSingleTon(Models.OperateUserID, FormWindowState.Maximized, this));
            _mnuPaperSystemSet = Add(set, "系统纸张种类", "mnuPaperSystemSet", () => new PaperSystemSet().ShowDialog(this));
            _mnuPaperSystemSet.Visible = false;
            Add(set, "报价流程", "mnuFlow", () => new FlowDiagram { MdiParent = this }.Show());
            var quot = Add(null, "报价", "mnuQuot");
            Add(quot, "新建产品报价", "mnuNewProduct", () => ShowOneProduct(PartCfg.单张));
            Add(quot, "新建彩盒报价", "mnuNewBox", () => ShowOneBoxProduct(null));
            Load += MainForm_Load;
        }

        private ToolStripMenuItem Add(ToolStripMenuItem parent, string text, string name, Action act = null)
        {
            var item = new ToolStripMenuItem(text) { Name = name };
            if (act != null) item.Click += (s, e) =>
            {
                try { act(); }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            };
            if (parent == null) _menu.Items.Add(item);
            else parent.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Signs in the user of the program's settings (QuotUser) unless the main program gave one
        /// (Setting.InitUserInfo), and reads the user's default count set.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Models.UserCode.UserID))
            {
                Models.UserCode = new UserCode(ConfigurationManager.AppSettings["QuotUser"]);
                Models.UserName = Models.UserCode.UserID;
            }
            Text += " - " + Models.UserName;
            var count = Models.Default.GetSelfDefaultCount();
            if (count.HasValue) Models.Default.LoadAllDataAfterChangeSet(count.Value);
            _mnuPaperSystemSet.Visible = Models.IsAdmin;
        }

        /// <summary>Opens a quotation of an ordinary part, with the part's saved default processes.</summary>
        public void ShowOneProduct(string partName)
        {
            var count = Models.Default.GetSelfDefaultCount();
            if (!count.HasValue) { MessageBox.Show("请先定义账套数据"); return; }
            new PartModel(partName, count.Value, true) { MdiParent = this, FormBorderStyle = FormBorderStyle.Sizable, WindowState = FormWindowState.Maximized }.Show();
        }

        /// <summary>Opens a box quotation, filled from the box the main program sends (none: a new one).</summary>
        public void ShowOneBoxProduct(BoxPartElement boxData)
        {
            var count = Models.Default.GetSelfDefaultCount();
            if (!count.HasValue) { MessageBox.Show("请先定义账套数据"); return; }
            var frm = new PartModelForBox(count.Value, true) { MdiParent = this, WindowState = FormWindowState.Maximized };
            frm.Show();
            if (boxData != null) frm.DoAfterGetBoxData(boxData);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Models.Default.Dispose();
            base.OnFormClosed(e);
        }
    }
}
