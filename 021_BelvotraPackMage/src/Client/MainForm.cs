using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The client's main window after sign-in: its menu opens the box library, the box editor,
    /// the manual layout and the texture screen, and it holds the data those screens share.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// What the screens share: the boxes in work (keyed), their original line expressions,
        /// the box in hand, the layout of the sheet and its margins.
        /// </summary>
        public class ShareData
        {
            public Dictionary<int, BoxListStruct> BoxExpList = new Dictionary<int, BoxListStruct>();
            public Dictionary<int, string> OrgBoxExpList = new Dictionary<int, string>();
            public int NowIndex = -1;
            public List<LayoutResult> LayoutResultList = new List<LayoutResult>();
            public SizeF CardboardSize = SizeF.Empty;
            public Func<string, string, string> GetTransformExp;
            public float L = 10;
            public float T = 10;
            public float R = 10;
            public float B = 10;
        }

        public static ShareData MainShare = new ShareData();

        static MainForm _this;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuBoxLib;
        private ToolStripMenuItem menuTexture;
        private ToolStripMenuItem menuExit;

        public MainForm()
        {
            InitializeComponent();
            _this = this;
            Text = MultiLanguage.PackMage.Packmage;
            menuExit.Click += (s, e) => Close();
            // Closing the main window ends the program: the user is signed out first, as Chat's
            // MainForm.Logout does, so the next start is not refused as still online.
            FormClosed += (s, e) => Logout();
            menuTexture.Click += (s, e) => OpenTexture();
            menuBoxLib.Click += (s, e) =>
            {
                BoxLibrary.Singleton.OpenBox = OpenEditBox;
                BoxLibrary.Singleton.Show();
                BoxLibrary.Singleton.Activate();
            };
            // The box levels are read once after sign-in; the box library builds its tree from them.
            Load += (s, e) => Boxes2WCF.GetLevel(true);
            // A box file given on the command line opens in the box editor, and so does a box
            // asked for by the quotation program (the editor then opens the box library).
            Load += (s, e) => { if (!string.IsNullOrWhiteSpace(Program.DoubleClickOpenFilePath) || Program.QuotationIntPtr != IntPtr.Zero) OpenEditBox(null); };
        }

        /// <summary>
        /// Opens the box editor, wired to the screens it switches to, on box <paramref name="boxId"/>
        /// of the box library (only with the right to edit it), or on its own when none is given.
        /// </summary>
        void OpenEditBox(string boxId)
        {
            EditBox edit = EditBox.Singleton;
            edit.ToTextureForm = OpenTexture;
            edit.ToDesign = edit.EditInDesign;
            if (boxId != null)
            {
                edit.OpenLibraryBox(boxId);
                return;
            }
            edit.Show();
            edit.Activate();
        }

        MultiLanguage.Field msgMustBuyTexture = "你好，需要购买授权才能使用贴图功能！";

        /// <summary>
        /// The texture screen works on the box in hand, and only with the texture right for it.
        /// </summary>
        void OpenTexture()
        {
            BoxListStruct box;
            if (!MainShare.BoxExpList.TryGetValue(MainShare.NowIndex, out box)) return;
            if (!Connect2WCF.Connect2WCF.HasRight2Use(box.Box.NBox.BoxNo, 4))
            {
                MessageBox.Show(msgMustBuyTexture.Text);
                return;
            }
            TextureSetting.Singleton.Show();
            TextureSetting.Singleton.Activate();
        }

        /// <summary>Signs the user out; a failure is swallowed so that the exit still goes ahead.</summary>
        static void Logout()
        {
            try
            {
                Connect2WCF.Connect2WCF.Stop();
                Connect2WCF.Connect2WCF.RunSync(sc => sc.Logout(Connect2WCF.Connect2WCF.User));
            }
            catch { }
        }

        /// <summary>Closes the main window, and with it the program.</summary>
        public static void CloseThis()
        {
            if (_this != null && !_this.IsDisposed)
                StaticMethods.InvokeRun(() => _this.Close(), _this);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.menuBoxLib = new ToolStripMenuItem(MultiLanguage.PackMage.BoxLib);
            this.menuTexture = new ToolStripMenuItem(MultiLanguage.PackMage.Texture);
            this.menuExit = new ToolStripMenuItem(MultiLanguage.PackMage.Exit);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.menuBoxLib.Name = "menuBoxLib";
            this.menuTexture.Name = "menuTexture";
            this.menuExit.Name = "menuExit";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuBoxLib, this.menuTexture, this.menuExit });
            this.menuStrip1.Name = "menuStrip1";
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
