/*
 * Holds one shared Windows Forms window, created lazily through the Singleton property and rebuilt
 * whenever the previous instance has been disposed. Other code reaches the window through that
 * property and can plug navigation behaviour into four public callback fields. Each instance also
 * carries two thread references, a drawing control, and the many toolbar buttons and menu items
 * that make up its tool strip and menu bar.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{ 
    public partial class EditBox : Form
    {

        /// <summary>
        /// Backing field for Singleton; static, so the whole process shares one reference.
        /// </summary>
        static EditBox _Singleton;

        public static EditBox Singleton
        {
            get
            {
                // The IsDisposed check matters because closing a non-modal form disposes it while
                // this field still points at it, and a disposed form cannot be shown again.
                // Example: open the window, close it, then read Singleton again, and a new object
                // with fresh controls comes back.
                if (_Singleton == null || _Singleton.IsDisposed)
                    _Singleton = new EditBox();
                return _Singleton;

            }
        }

        
        /// <summary>
        /// These are public delegate fields rather than events, so any holder of the form can
        /// replace or invoke them directly. Each is null until assigned, and calling a null one
        /// throws NullReferenceException.
        /// </summary>
        public Action ToTextureForm;
        public Action ToManualLayoutForm;
        public Action ToBoxLibrary;
        public Action ToDesign;

        /// <summary>
        /// Per-instance thread references. When Singleton replaces a disposed form, the new
        /// instance starts with both set to null and keeps no link to the old instance's threads.
        /// </summary>
        Thread _runThread1;

        Thread _runThread2;

        #region 画图 包括 版面相关

        /// <summary>
        /// Drawing and layout control; with no access modifier it is private to this class.
        /// </summary>
        SignPicControl signPicControl1;
        #endregion
        /// <summary>
        /// Each control field stays null until assigned, so touching one before the form's controls
        /// are built throws NullReferenceException.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton btnLoadBox;
        private ToolStripButton btnEditTool;
        private ToolStripButton btnBoxLib;
        private ToolStripButton btnSaveout;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnTexture;
        private ToolStripButton btnShow3D;
        private ToolStripButton btnSort;
        private ToolStripButton btnDrag;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuOpen;
        private ToolStripMenuItem menuWindow;
        private ToolStripButton btnFullScreen;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuBoxLib;
        private ToolStripMenuItem menuSave;
        private ToolStripMenuItem menuTools;
        private ToolStripMenuItem menuEditTool;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuFullScreen;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuDrag;
        private ToolStripMenuItem menuTexture;
        private ToolStripMenuItem menuShow3D;
        private ToolStripMenuItem menuSort;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuAbout;
        private ToolStripButton btnZoom;
        private ToolStripButton btnReset;
        private ToolStripContainer toolStripContainer1;
        private ToolStripMenuItem menuQuickLink;
        private ToolStripMenuItem menuZoom;
        private ToolStripMenuItem menuReset;
        private ToolStripMenuItem menuPrint;
        private ToolStripButton btnPrint;
        private ToolStripMenuItem menuInnerMaster;
        private ToolStripMenuItem menuBoxName;
        private ToolStripMenuItem menuToSort;
        private ToolStripButton btnRelation;
        private ToolStripButton btnExit;
        private ToolStripButton btnCMD;
        private ToolStripMenuItem menuLogout;
        private ToolStripButton btnBoxList;
        private ToolStripButton btnAddBox;
        private ToolStripMenuItem menuChangePwd;
        private ToolStripButton btnHelp;
        private ToolStripMenuItem menuHelpLink;
        private GraphObject.LoadingCircle loadingCircle1;
        /// <summary>
        /// This field has no access modifier either, which still makes it private, like the fields
        /// marked explicitly.
        /// </summary>
        ToolStripMenuItem menuRefreshBoxLib;
        private ToolStripMenuItem menuSaveout;
        private ToolStripButton btnSave;
        private ToolStripMenuItem mTalk;
        private ToolStripMenuItem mVideo;
        private ToolStripMenuItem menuBuy;
        private ToolStripButton btnDesign;
        private ToolStripMenuItem menuRegnow;
        private ToolStripMenuItem mRegnowTen;
        private ToolStripMenuItem mRegnowMonthly;
        private ToolStripMenuItem mRegnowYearly;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mRegnowHelp;
        private ToolStripMenuItem mBuy;
        private ToolStripMenuItem mPurchaseHelp;
        private ToolStripMenuItem menuEnBuy;
        private ToolStripMenuItem mEnOTYL;
        private ToolStripMenuItem mEnOTCSYL;
        private ToolStripMenuItem mEnTenTYL;
        private ToolStripMenuItem mEnMFL;
        private ToolStripMenuItem mEnYFL;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mEnHelp;
        private ToolStripMenuItem mBackgroundColor;
        private ToolStripMenuItem menuCheckUpdate;
        /// <summary>
        /// It is typed as a menu item despite its prefix, so it belongs in a menu rather than on
        /// the tool strip.
        /// </summary>
        private ToolStripMenuItem btnViewPb;
        private ToolStripMenuItem mRegnow4;
        private ToolStripMenuItem mRegnow5;
        private ToolStripMenuItem mRegnow6;
        private ToolStripMenuItem mTest;
        private ToolStripMenuItem menu3Dpic;
        private ToolStripMenuItem menuCAngle;
        private ToolStripMenuItem menuMyOrder;
        private ToolStripMenuItem mTest2;
        private ToolStripMenuItem menuPickface;
        private ToolStripMenuItem menuGap;
        private ToolStripButton btnViyip;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem menuOutpms;
        private ToolStripMenuItem menuPms;
        private ToolStripMenuItem menuClearRam;
        private ToolStripButton btnLayer;
        private ToolStripMenuItem menuLayer;
    }
}
