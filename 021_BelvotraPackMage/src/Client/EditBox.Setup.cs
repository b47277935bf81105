/*
 * Builds and wires the box editor window. The constructor hides admin and test menus, then leaves
 * most setup to a Load handler. That handler localises controls, reveals features by account
 * rights, restores saved drawing colours and docks the tool forms (parameter editor, relations,
 * quick links, box list, palette, parameter list) onto one ToolPanel. State is shared through
 * ShareEditItems, shareTexture and MainForm.MainShare.BoxExpList, which the tool forms and static
 * callbacks read and update. The constructor also fills PackMageDesign.Singleton with callbacks
 * that turn a raw pb body into a BoxLibStruct and then load it, export DXF, show 3D, or dump face
 * and gap data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;
using System.IO;
using System.Diagnostics;
using Belvotra.PackMage.Client.ToolForm;
using Belvotra.PackMage.Client.Edit;
using System.Text.RegularExpressions;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.Design;
using BoxesEditor;
using SilverLightDESC = Belvotra.PackMage.BoxEditor.SilverLightDESC;
using System.Linq;
using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Show3D;
using TessBed;
using Belvotra.PackMage.BaseForDraw;
using MathNet.Numerics.LinearAlgebra.Double;
using netDxf;
using netDxf.Entities;
using GraphObject;
using MathNet.Numerics.LinearAlgebra;
namespace Belvotra.PackMage.Client
{
    public partial class EditBox : Form
    {
        #region 多语言
        /// <summary>
        /// Localised message texts. Each field pairs a language key with the default text used when
        /// no translation replaces it.
        /// </summary>
        MultiLanguage.Field msgNameTooLong = new MultiLanguage.Field("msgNameTooLong", "该命名已大于15个字符！");
        MultiLanguage.Field msgNoPDF = new MultiLanguage.Field("msgNoPDF", "此盒型不支持PDF导出！请导出到其他格式。");
        MultiLanguage.Field msgReplaceBox = new MultiLanguage.Field("msgReplaceBox", "是要替换当前盒型吗？是--替换；否--添加到列表");
        MultiLanguage.Field msgNoRight = new MultiLanguage.Field("msgNoRight", "对不起，你没有该盒型的权限！");
        MultiLanguage.Field msgRight = new MultiLanguage.Field("msgRight", "Bad file or not enough right !");
        MultiLanguage.Field msgHad = new MultiLanguage.Field("msgHad", "命名已存在！");
        MultiLanguage.Field msgInclude = new MultiLanguage.Field("msgInclude", "命名不能包含下列任何字符之一：“\\ / : * ? \" ' < > |”");
        MultiLanguage.Field msgMessage = new MultiLanguage.Field("msgMessage", "提示信息");
        MultiLanguage.Field msgName = new MultiLanguage.Field("msgName", "个人化盒型名称：");
        MultiLanguage.Field msgRemark = new MultiLanguage.Field("msgRemark", "含标注");
        MultiLanguage.Field msgNoRemark = new MultiLanguage.Field("msgNoRemark", "不含标注");
        MultiLanguage.Field msgOnMachine = new MultiLanguage.Field("msgOnMachine", "上切割机图");
        MultiLanguage.Field msgBackground = new MultiLanguage.Field("msgBackground", "背景色");
        MultiLanguage.Field msgDimensions = new MultiLanguage.Field("msgDimensions", "标注颜色");
        MultiLanguage.Field msgSelected = new MultiLanguage.Field("msgSelected", "选中时的颜色");
        MultiLanguage.Field msgMain = new MultiLanguage.Field("msgMain", "主参颜色");
        MultiLanguage.Field msgRelated = new MultiLanguage.Field("msgRelated", "相关联的参数的颜色");
        /// <summary>
        /// These fields are assigned a plain string, so MultiLanguage.Field must define an implicit
        /// conversion from string; unlike the fields above, no explicit key is passed here.
        /// </summary>
        MultiLanguage.Field msgSolid = "实线颜色";
        MultiLanguage.Field msgDashed = "虚线颜色";
        MultiLanguage.Field msgAed = "线形A颜色";
        MultiLanguage.Field msgBed = "线形B颜色";
        MultiLanguage.Field msgCed = "线形C颜色";
        MultiLanguage.Field msgOnly = "该文件只允许作者本人使用，请联系：";
        MultiLanguage.Field msgRead = "您好，获取权限后才能使用读取功能，现在去获取权限么？";
        MultiLanguage.Field msgNotSave = "{0}非系统盒型，不允许保存！";
        MultiLanguage.Field msgMustBuyEditbox = "需要购买调参权限使用完整功能！";
        MultiLanguage.Field msgMustBuyTexture = "你好，需要购买授权才能使用贴图功能！";
        MultiLanguage.Field msgNetNotSave = "文件保存失败，可能是网络原因，请重试";
        MultiLanguage.Field msgDescriptionOfSaved = "调参后的盒型将保存在本账号下，可打开 盒型库 -> 我的工作夹 -> 我的模板 查看";
        #endregion

        #region 窗口事件
        /// <summary>
        /// Only wiring that does not depend on the form being shown happens directly here. The rest
        /// runs in the Load handler, which also relies on Width and Height being final when it
        /// places the tool forms.
        /// </summary>
        public EditBox()
        {
            InitializeComponent();
            WireMenus();

            #region 初始化
            // Admin, purchase and test entries start hidden and disabled. The licence checks in
            // the Load handler are what reveal them, so a new restricted menu should be hidden
            // here and shown there.
            menuRegnow.Visible = false;
            menuBuy.Visible = false;
            menuEnBuy.Visible = false;
            btnRelation.Visible = false;
            menuInnerMaster.Visible = false;
            menuBoxName.Visible = false;
            menuToSort.Visible = false;
            menuRefreshBoxLib.Visible = false;
            btnViewPb.Visible = false;
            mTest.Enabled = false;
            mTest.Visible = false;
            mTest2.Enabled = false;
            mTest2.Visible = false;
            #endregion

            // Runs once, when the form first loads. The order matters: language texts are applied
            // first, then visibility by rights, then colours, tool forms and callbacks, and the
            // file or quotation data is opened last, after every tool form exists.
            Load += new EventHandler((sender, e) =>
                {
                    #region 多语言管理
                    // objs lists the form and the controls whose texts ExGenerateLangConfig writes
                    // to the language config and ExFillLang then fills back from it.
                    var objs = new List<Object>() {
                        this, mBuy, mTalk,mVideo, btnDesign, menuBuy, mPurchaseHelp,
                        mRegnowTen, mRegnowMonthly, mRegnowYearly, mRegnowHelp, menuRegnow, menuCheckUpdate,
                        mRegnow4, mRegnow5, mRegnow6, menuMyOrder, btnSave, menuSave, btnSaveout, menuSaveout,   menuPms ,btnLayer,menuLayer
                             };
                    // Shared language entries. ExSetRelation receives this list together with the
                    // controls list below.
                    var fileds = new List<MultiLanguage.Field> {MultiLanguage.PackMage.BoxLib,
                            MultiLanguage.PackMage.Drag,
                            MultiLanguage.PackMage.Edit,
                            MultiLanguage.PackMage.Exit,
                            MultiLanguage.PackMage.FullScreen,
                            MultiLanguage.PackMage.Open,
                            MultiLanguage.PackMage.Print,
                            MultiLanguage.PackMage.Reset,
                            MultiLanguage.PackMage.Sort,
                            MultiLanguage.PackMage.Texture,
                            MultiLanguage.PackMage.Zoom,
                            MultiLanguage.PackMage.About,
                            MultiLanguage.PackMage.BoxLib,
                            MultiLanguage.PackMage.Drag,
                            MultiLanguage.PackMage.Edit,
                            MultiLanguage.PackMage.Exit,
                            MultiLanguage.PackMage.File,
                            MultiLanguage.PackMage.FullScreen,
                            MultiLanguage.PackMage.Help,
                            MultiLanguage.PackMage.Open,
                            MultiLanguage.PackMage.Print,  MultiLanguage.PackMage.QuickLink,
                            MultiLanguage.PackMage.Reset,
                            MultiLanguage.PackMage.Sort,
                            MultiLanguage.PackMage.Texture,
                            MultiLanguage.PackMage.Tool,MultiLanguage.PackMage.Sort,
                            MultiLanguage.PackMage.Window,
                            MultiLanguage.PackMage.Zoom,
                            MultiLanguage.Server.Logout,MultiLanguage.PackMage.ChangePwd,MultiLanguage.PackMage.Help,
                            MultiLanguage.PackMage.BoxList,MultiLanguage.PackMage.AddBox,MultiLanguage.PackMage.Help,
                            MultiLanguage.PackMage.Message,
                            MultiLanguage.PackMage.Color};
                    var controls = new List<object>() {
                        btnBoxLib,
                            btnDrag,
                            btnEditTool,
                            btnExit,
                            btnFullScreen,
                            btnLoadBox,
                            btnPrint,
                            btnReset,
                            btnSort,
                            btnTexture,
                            btnZoom,
                            menuAbout,
                            menuBoxLib,
                            menuDrag,
                            menuEditTool,
                            menuExit,
                            menuFile,
                            menuFullScreen,
                            menuHelp,
                            menuOpen,
                            menuPrint,
                            menuQuickLink,
                            menuReset,
                            menuSort,
                            menuTexture,
                            menuTools,
                            menuToSort,
                            menuWindow ,
                            menuZoom,
                            menuLogout,
                            menuChangePwd,
                            menuHelpLink,
                            btnBoxList,
                            btnAddBox,
                            btnHelp,
                            msgMessage,
                            mBackgroundColor
                     };
                    // The language config has to be generated before ExFillLang reads from it, so
                    // these three calls keep this order.
                    MultiLanguage.ExMulLanguage.ExGenerateLangConfig(this,
                          objs, 600, 0, fileds, controls);
                    MultiLanguage.ExMulLanguage.ExFillLang(this, objs);
                    MultiLanguage.ExMulLanguage.ExSetRelation(this, fileds, controls);
                    #endregion

                    #region License显示控制
                    // Admins get the relation editor, the inner admin menus, the purchase menus
                    // and the pb viewer. Handlers are removed before they are added because the
                    // user-ID block below can attach the same ones, and this keeps each subscribed
                    // once.
                    if (MultiLanguage.Setting.IsAdmin)
                    {
                        btnRelation.Visible = true;
                        menuInnerMaster.Visible = true;
                        menuBoxName.Visible = true;
                        menuToSort.Visible = true;
                        menuRefreshBoxLib.Visible = true;
                        menuRegnow.Visible = true; menuBuy.Visible = true;
                        menuEnBuy.Visible = true;
                        btnViewPb.Visible = true;
                        btnViewPb.Click -= btnViewPb_Click;
                        btnViewPb.Click += btnViewPb_Click;
                        mTest2.Enabled = true;
                        mTest2.Visible = true;
                        menuPickface.Click -= MenuPickface_Click;
                        menuPickface.Click += MenuPickface_Click;
                        menuGap.Click -= MenuGap_Click;
                        menuGap.Click += MenuGap_Click;
                    }

                    // A fixed set of user IDs, plus admins, gets the test menu, the 3D picture
                    // test and the angle tool. An admin passes both checks, so the -=/+= pairs
                    // here keep MenuPickface_Click and MenuGap_Click from firing twice.
                    if (MultiLanguage.Setting.UserID == "214" || MultiLanguage.Setting.UserID == "97" ||
                        MultiLanguage.Setting.UserID == "138586106" || MultiLanguage.Setting.IsAdmin)
                    {
                        mTest.Enabled = true;
                        mTest.Visible = true;
                        menu3Dpic.Click += (a, b) =>
                        {
                            try
                            {
                                // The test form gets the output image of the box at
                                // MainShare.NowIndex. Any failure, such as a missing index, is
                                // caught and shown with its stack trace rather than closing the
                                // editor.
                                TestPic testForm = new TestPic(MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex].GetOutImage());
                                testForm.ShowDialog();
                            }
                            catch (Exception ex)
                            {

                                MessageBox.Show(ex.Message + "\r\n\r\n" + ex.StackTrace);

                            }
                        };
                        menuCAngle.Click += menuCAngle_Click;

                        mTest2.Enabled = true;
                        mTest2.Visible = true;
                        menuPickface.Click -= MenuPickface_Click;
                        menuPickface.Click += MenuPickface_Click;
                        menuGap.Click -= MenuGap_Click;
                        menuGap.Click += MenuGap_Click;
                        menuClearRam.Click -= MenuClearRam_Click;
                        menuClearRam.Click += MenuClearRam_Click;
                    }
                    #endregion

                    // Client-service accounts also get the pb viewer, with the same guard against
                    // a double subscription.
                    if (CacheChatData._IsClientService)
                    {
                        btnViewPb.Visible = true;
                        btnViewPb.Click -= btnViewPb_Click;
                        btnViewPb.Click += btnViewPb_Click;
                    }

                    // pw collects a digit on each Drag (1), Zoom (2) and Reset (3) click. A click
                    // on the edit tool sets IsAromMode to whether the collected sequence matches a
                    // fixed string, then clears pw, so each attempt starts from empty.
                    string pw = "";
                    btnEditTool.Click += (a, b) =>
                    {
                        Belvotra.IxveLin.Common.Setting.IsAromMode = pw.Equals("12112331");
                        pw = "";
                    };
                    btnDrag.Click += (a, b) =>
                    {
                        pw += "1";
                    };
                    btnZoom.Click += (a, b) =>
                    {
                        pw += "2";
                    };
                    btnReset.Click += (a, b) =>
                    {
                        pw += "3";
                    };

                    #region 记住颜色

                    // Hands shareTexture to the texture-setting singleton. GetPlanes below fills
                    // this same object through FillDrawData before it copies the planes out.
                    TextureSetting.Singleton.shareTextureSetting = shareTexture;

                    // Rebuilds the geometric data of the box at index i. FillDrawData computes the
                    // planes, fold lines, bounds and holes of its NBox into shareTexture. Each
                    // plane is then copied into a new SPlane, the lists are copied with ToList,
                    // and the updated entry is stored back at i so the list holds the refreshed
                    // data.
                    DrawData.GetPlanes = (i) =>
                    {
                        NBox box = MainForm.MainShare.BoxExpList[i].Box.NBox;
                        var exp = MainForm.MainShare.BoxExpList[i];
                        exp.BoxPath = box.BoxPath;
                        exp.CurrentPL = NBox.ParamListExp(box.CurrentParamList);
                        FillDrawData(box, shareTexture, false);

                        // The surface list is cleared first, so repeated calls replace the planes
                        // instead of adding duplicates.
                        exp.Surface.Clear();
                        for (int j = 0; j < shareTexture.Planes.Count; j++)
                        {
                            exp.Surface.Add(new SPlane(shareTexture.Planes[j].Id,
                                shareTexture.Planes[j].MinPoint,
                                shareTexture.Planes[j].MaxPoint,
                                shareTexture.Planes[j].ContainList,
                                shareTexture.Planes[j].CoverList));
                        }
                        exp.FoldLine = shareTexture.FoldLines.ToList();
                        exp.BoxMinPoint = shareTexture.MinBoxPt;
                        exp.BoxMaxPoint = shareTexture.MaxBoxPt;
                        exp.HolePoints = shareTexture.HolePoints.ToList();
                        exp.Hole2CenterPoints(shareTexture.HolePoints);

                        MainForm.MainShare.BoxExpList[i] = exp;

                    };

                    // Both delegates are bound to GetBoxCalculateInfo; C# picks the overload whose
                    // signature matches each delegate type.
                    ManualLayout.GetBoxCalculateInfo = GetBoxCalculateInfo;
                    ManualLayout.GetBoxCalculateInfoWithString = GetBoxCalculateInfo;

                    // Numbers are formatted with the global unit formatter when one is set.
                    // Otherwise they fall back to the pattern 0.000#, at least three and at most
                    // four decimals.
                    BoxExpPicControl.FormatUnit = (f) =>
                    {
                        if (PackMage.Common.Units.FormatUnit != null) return PackMage.Common.Units.FormatUnit(f); else return f.ToStringF("0.000#");
                    };

                    // Suffix added to every stored colour key and to the names of the tool forms,
                    // for example BackColor-EditBox. The palette callbacks below save under the
                    // same keys that are loaded here.
                    string name = "-EditBox";
                    try
                    {
                        // Each colour is stored as its ARGB integer written as text. The default
                        // is passed by ref and stays in arg when nothing is stored; Color.Black,
                        // for example, gives -16777216. int.Parse then turns it back into a Color.
                        string arg = Color.Black.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "BackColor" + name, ref arg);
                        // Every load in this try shares one catch. If a stored value fails to
                        // parse, the loads after it are skipped and those colours keep the values
                        // they had before the handler ran.
                        this.signPicControl1.BackColor = Color.FromArgb(int.Parse(arg));

                        arg = Color.LimeGreen.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorDrawSign" + name, ref arg);
                        this.signPicControl1.ColorDrawSign = new SolidBrush(Color.FromArgb(int.Parse(arg)));

                        arg = Color.Yellow.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorSelect" + name, ref arg);
                        this.signPicControl1.ColorSelect = new SolidBrush(Color.FromArgb(int.Parse(arg)));

                        arg = Color.DarkOrange.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorPK" + name, ref arg);
                        this.signPicControl1.ColorPK = new SolidBrush(Color.FromArgb(int.Parse(arg)));

                        arg = Color.Gray.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorGK" + name, ref arg);
                        this.signPicControl1.ColorGK = new SolidBrush(Color.FromArgb(int.Parse(arg)));

                        arg = Color.Blue.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorSolid" + name, ref arg);
                        // The line colours go into static DrawExp fields rather than onto the
                        // control, so every drawing that reads DrawExp picks them up.
                        DrawExp.ColorSolid = Color.FromArgb(int.Parse(arg));

                        arg = Color.Red.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorDash" + name, ref arg);
                        DrawExp.ColorDash = Color.FromArgb(int.Parse(arg));

                        arg = Color.Gray.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorA" + name, ref arg);
                        DrawExp.ColorA = Color.FromArgb(int.Parse(arg));

                        arg = Color.Orange.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorB" + name, ref arg);
                        DrawExp.ColorB = Color.FromArgb(int.Parse(arg));

                        arg = Color.OrangeRed.ToArgb().ToString();
                        XmlCommon.LoadOne("Color", "ColorC" + name, ref arg);
                        DrawExp.ColorC = Color.FromArgb(int.Parse(arg));
                    }
                    catch { }
                    #endregion

                    #region 窗口
                    menuChangePwd.Visible = true;

                    // Same unit-formatting fallback as BoxExpPicControl.FormatUnit above, applied
                    // to the drawing control.
                    signPicControl1.FormatUnit = (f) =>
                    {
                        if (PackMage.Common.Units.FormatUnit != null) return PackMage.Common.Units.FormatUnit(f); else return f.ToStringF("0.000#");
                    };
                    signPicControl1.AllowDrop = true;
                    // Only drags that carry the custom "box" format are accepted. Anything else
                    // gets DragDropEffects.None, so the drop handler never sees it.
                    signPicControl1.DragEnter += new DragEventHandler((obj, ne) =>
                    {
                        if (ne.Data.GetDataPresent("box")) ne.Effect = DragDropEffects.Move;
                        else ne.Effect = DragDropEffects.None;
                    });

                    signPicControl1.DragDrop += new DragEventHandler((obj, ne) =>
                    {
                        if (!ne.Data.GetDataPresent("box")) return;
                        // The payload is the ListView that started the drag (see ItemDrag below),
                        // so a drop opens the selection the same way a double-click on the list
                        // does.
                        DoubleClickBox(ne.Data.GetData("box"));
                    });

                    // _tp hosts the floating tool forms. Its move range is the form size measured
                    // at load time.
                    _tp = new ToolPanel(this);
                    var resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualLayout));
                    _tp.ButtonCloseBgImage = Properties.Resources.xx;
                    _tp.PanelToolHeadBgImage = Properties.Resources.ToolStripBg;
                    _tp.SetMoveRange(new Point(Width, Height));
                    // Lets the tool panel tick or untick the menu item or toolbar button tied to a
                    // tool form when that form is shown or hidden.
                    _tp.SetRewriteAction((obj, b) =>
                    {
                        if (obj is ToolStripMenuItem)
                            ((ToolStripMenuItem)obj).Checked = b;
                        else if (obj is ToolStripButton)
                            ((ToolStripButton)obj).Checked = b;
                    });

                    // Parameter edits reach the drawing through this static reference. Setting it
                    // early lets EditParam, assigned further down, work on signPicControl1.
                    DataEditItems.PicControl = signPicControl1;

                    #region 调参工具
                    // The parameter editor works on the shared ShareEditItems. DoTestPmsInput
                    // forwards text to its InputPms only while that delegate is set.
                    Editor editFind = new Editor();
                    editFind.ShareEditItems = ShareEditItems;
                    DoTestPmsInput = (s) =>
                    {
                        if (editFind.InputPms != null) editFind.InputPms(s);
                    };
                    // The button and the menu item are each bound separately, so either one
                    // toggles the editor. Switch then shows the editor when the window opens.
                    _tp.BindSwitchEvent(editFind, new ToolStripItem[] { btnEditTool });
                    _tp.BindRewriteForm(editFind.Name, btnEditTool);
                    _tp.BindSwitchEvent(editFind, new ToolStripItem[] { menuEditTool });
                    _tp.BindRewriteForm(editFind.Name, menuEditTool);
                    _tp.AddTool(editFind, new Point(0, _tp.PicH), btnEditTool.Image);
                    _tp.Switch(editFind.Name);
                    #endregion

                    #region 关联调参
                    // The relation editor uses the same ShareEditItems and ShareRelation as the
                    // rest of the form. After a change it asks the shared items to refresh their
                    // control, if a refresh action has been set.
                    EditRelations editRelations = new EditRelations();
                    editRelations.ShareBox = ShareEditItems;
                    editRelations.ShareRelation = ShareRelation;
                    editRelations.RefreshParent = () =>
                    {
                        if (ShareEditItems.RefreshControl != null)
                        {
                            ShareEditItems.RefreshControl();
                        }
                    };
                    _tp.BindSwitchEvent(editRelations, new ToolStripItem[] { btnRelation });
                    _tp.BindRewriteForm(editRelations.Name, btnRelation);
                    _tp.AddTool(editRelations, new Point(0, 560), btnRelation.Image);
                    #endregion

                    // Without a file path from a double-click and without a quotation window
                    // handle, the sample box is loaded and drawn. In those two cases OpenFile or
                    // BoxLibraryReadBoxInfo, at the end of this handler, load the box instead.
                    if (string.IsNullOrWhiteSpace(Program.DoubleClickOpenFilePath) &&
                                    Program.QuotationIntPtr == IntPtr.Zero)
                    {
                        LoadSimpleBox();
                        string sData;
                        var signS = new List<SignStruct>();
                        // OutputData returns the drawing data string and the dimension signs that
                        // RefreshValue draws for the current box number.
                        ShareEditItems.OutputData(out sData, out signS);
                        signPicControl1.RefreshValue(
                            ShareEditItems.BoxStruct.NBox.BoxNo, sData, signS, false);
                    }

                    #region 快速链接
                    QuickLink quickLink = new QuickLink();
                    quickLink.SwitchTool = () => { _tp.Switch(quickLink.Name); };
                    _tp.BindSwitchEvent(quickLink, new ToolStripItem[] { menuQuickLink });
                    // Centred horizontally: a 1000-wide form and a 400-wide panel give x = (1000 -
                    // 400) / 2 = 300.
                    _tp.AddTool(quickLink, new Point((this.Width - quickLink.Width) / 2, _tp.PicH));
                    #endregion
                    #region 图库
                    boxListFrom.Name += name;
                    boxListFrom.Load += (obj, ne) =>
                    {
                        boxListFrom.listViewBox.AllowDrop = true;
                    };
                    // Delete removes every selected box except the one being edited
                    // (MainShare.NowIndex). Each item's Tag holds its index in both lists, and the
                    // list view is rebuilt afterwards.
                    boxListFrom.KeyDown += (obj, ne) =>
                    {
                        switch (ne.KeyData)
                        {
                            case Keys.Delete:
                                if (boxListFrom.listViewBox.SelectedItems.Count == 0) return;
                                for (int i = boxListFrom.listViewBox.SelectedItems.Count - 1; i > -1; i--)
                                {
                                    int index = (int)boxListFrom.listViewBox.SelectedItems[i].Tag;
                                    if (index == MainForm.MainShare.NowIndex) continue;
                                    MainForm.MainShare.OrgBoxExpList.Remove(index);
                                    MainForm.MainShare.BoxExpList.Remove(index);
                                }
                                RefreshAllListView();
                                break;
                        }
                    };
                    boxListFrom.listViewBox.DoubleClick += new EventHandler((obj, ne) =>
                    {
                        DoubleClickBox(obj);
                    });
                    boxListFrom.listViewBox.ItemDrag += (obj, ne) =>
                    {
                        ((ListView)obj).DoDragDrop(new DataObject("box", obj), DragDropEffects.Move);
                    };

                    boxListFrom.listViewBox.DragEnter += new DragEventHandler((obj, ne) =>
                    {
                        if (ne.Data.GetDataPresent("box")) ne.Effect = DragDropEffects.Move;
                        else ne.Effect = DragDropEffects.None;
                    });
                    _tp.BindRewriteForm(boxListFrom.Name, btnBoxList);
                    _tp.BindSwitchEvent(boxListFrom, new ToolStripItem[] { btnBoxList });
                    // The box list starts beyond the right edge (Width + 50), is loaded, then
                    // tucked to the right side, so it exists without covering the drawing.
                    _tp.AddTool(boxListFrom, new Point(this.Width + 50, _tp.PicH),
                        resources.GetObject("btnBoxList.Image") as Image);
                    _tp.LoadForm(boxListFrom.Name);
                    _tp.HiddToRight(boxListFrom.Name);
                    #endregion

                    #region 颜色背景
                    // Each palette entry shows a colour under its localised name. Its callback
                    // applies the chosen colour, saves it under the same key the load code uses,
                    // and invalidates the canvas so it repaints with the new colour.
                    Design.Palette pteColor = new Design.Palette(new PaletteStruct[] {new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    DrawExp.ColorC = c;
                                    signPicControl1.SetDrawExpColorSolid(c);
                                    XmlCommon.SaveOne("Color", "ColorC" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorC" + name,
                                Name=msgCed,
                                TheColor = DrawExp.ColorC
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    DrawExp.ColorB = c;
                                    signPicControl1.SetDrawExpColorSolid(c);
                                    XmlCommon.SaveOne("Color", "ColorB" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorB" + name,
                                Name=msgBed,
                                TheColor = DrawExp.ColorB
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    DrawExp.ColorA = c;
                                    signPicControl1.SetDrawExpColorSolid(c);
                                    XmlCommon.SaveOne("Color", "ColorA" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorA" + name,
                                Name=msgAed,
                                TheColor = DrawExp.ColorA
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    DrawExp.ColorDash = c;
                                    signPicControl1.SetDrawExpColorDash(c);
                                    XmlCommon.SaveOne("Color", "ColorDash" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorDash" + name,
                                Name=msgDashed,
                                TheColor = DrawExp.ColorDash
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    DrawExp.ColorSolid = c;
                                    signPicControl1.SetDrawExpColorSolid(c);
                                    XmlCommon.SaveOne("Color", "ColorSolid" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorSolid" + name,
                                Name=msgSolid,
                                TheColor = DrawExp.ColorSolid
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    // The canvas stores brushes, so a new SolidBrush is built from
                                    // the picked colour. The initial TheColor values cast the
                                    // current brushes to SolidBrush, which assumes they were set
                                    // as solid brushes, as the load code does.
                                    signPicControl1.ColorGK = new SolidBrush(c);
                                    XmlCommon.SaveOne("Color", "ColorGK" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorGK" + name,
                                Name=msgRelated,
                                TheColor = ((SolidBrush)(this.signPicControl1.ColorGK)).Color
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = c=>
                                {
                                    signPicControl1.ColorPK = new SolidBrush(c);
                                    XmlCommon.SaveOne("Color", "ColorPK" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorPK" + name,
                                Name=msgMain,
                                TheColor = ((SolidBrush)(this.signPicControl1.ColorPK)).Color
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    signPicControl1.ColorSelect = new SolidBrush(c);
                                    XmlCommon.SaveOne("Color", "ColorSelect" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorSelect" + name,
                                Name=msgSelected,
                                TheColor = ((SolidBrush)(signPicControl1.ColorSelect)).Color
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    signPicControl1.ColorDrawSign = new SolidBrush(c);
                                    XmlCommon.SaveOne("Color", "ColorDrawSign" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "ColorDrawSign" + name,
                                Name=msgDimensions,
                                TheColor = ((SolidBrush)(this.signPicControl1.ColorDrawSign)).Color
                            },
                            new PaletteStruct 
                            {
                                ColorSetBack = (c)=>
                                {
                                    signPicControl1.BackColor = c;
                                    XmlCommon.SaveOne("Color", "BackColor" + name, c.ToArgb().ToString());
                                    signPicControl1.Invalidate();
                                },
                                ID = "BackColor" + name,
                                Name=msgBackground,
                                TheColor = this.signPicControl1.BackColor
                            }
                        });
                    pteColor.Name += name;
                    _tp.BindSwitchEvent(pteColor, new ToolStripItem[] { mBackgroundColor });
                    // Right-aligned: x = Width - pteColor.Width puts the palette flush with the
                    // right edge of the form.
                    _tp.AddTool(pteColor, new Point(this.Width - pteColor.Width, _tp.PicH));
                    #endregion

                    #region PMS

                    // The parameter list is loaded but kept hidden. The canvas opens it through
                    // ShowPmsList, and the menu item toggles it.
                    PmsList pmsList = new PmsList();
                    pmsList.Name += name;
                    _tp.BindSwitchEvent(pmsList, new ToolStripItem[] { menuPms });
                    _tp.AddTool(pmsList, new Point(this.Width - pmsList.Width, _tp.PicH));
                    _tp.LoadForm(pmsList.Name);
                    _tp.NotVisibleForm(pmsList.Name);
                    signPicControl1.ShowPmsList = () => _tp.ShowForm(pmsList.Name);
                    // LoadComplete is called after every tool form has been added, so later tools
                    // would need to be added before this call.
                    _tp.LoadComplete();
                    // Highlights one parameter on the canvas. A leading "in" is stripped, so
                    // "inLength" matches the sign "Length", case-insensitively. That sign is
                    // marked captured and every other sign is cleared. Each element is copied,
                    // changed and written back at index i.
                    DataEditItems.EditParam = (paramName) =>
                        {
                            if (paramName.StartsWith("in"))
                                paramName = paramName.Remove(0, 2);
                            for (int i = 0; i < signPicControl1._signS.Count; i++)
                            {
                                SignStruct lcs = signPicControl1._signS[i];
                                if (lcs.ParamName.Equals(paramName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    lcs.IsCapture = true;
                                    signPicControl1._signS[i] = lcs;
                                }
                                else
                                {
                                    lcs.IsCapture = false;
                                    signPicControl1._signS[i] = lcs;
                                }
                            }
                            signPicControl1.Invalidate();
                        };
                    #endregion
                    #endregion

                    #region 动作

                    // These delegates let code outside this handler refresh the box list item and
                    // the image through the form's own methods.
                    DoRefreshBoxListItem = RefreshBoxListItem;
                    ShareEditItems.RefreshImage = RefreshImage;

                    #region 别的依赖  这到是代码执行的顺序

                    btnDrag.ToolTipText += "(Spaces)";
                    btnZoom.ToolTipText += "(Z)";

                    menuDrag.Text += "(Spaces)";
                    menuZoom.Text += "(Z)";

                    // The texture and manual-layout tools switch to each other through this form's
                    // button handlers, called with null sender and arguments.
                    TextureSetting.ToManualLayout = () => btnSort_Click(null, null);
                    ManualLayout.ToTextureSetting = () => btnTexture_Click(null, null);
                    #endregion

                    // Registered installs see the registration menu, and the rest see the buy
                    // menu.
                    if (Belvotra.IxveLin.Common.RegeditClass.IsRegnow())
                        menuRegnow.Visible = true;
                    else
                   menuBuy.Visible = true;
                    EditFinished.GetCalculateInfo = GetBoxCalculateInfo;
                    // Opening a startup file or reading quotation data runs last, after the tool
                    // forms, palettes and callbacks are in place.
                    OpenFile(Program.DoubleClickOpenFilePath);
                    if (Program.QuotationIntPtr != IntPtr.Zero)
                        BoxLibraryReadBoxInfo();
                    #endregion
                });
            MouseWheel += (sender, e) =>
                {
                    // Wheel delta is passed straight to the zoom; one standard wheel notch reports
                    // ±120.
                    signPicControl1.ZoomChange(e.Delta);
                };
            KeyDown += EditBox_KeyDown;
            KeyUp += EditBox_KeyUp;

            #region PackMageDesign
            // Called with a file name, a pb body and a path. A name that does not end in a pb-like
            // suffix (case-insensitive) and is not a key of Boxes2WCF._boxDataItem gets ".PB"
            // appended, so "carton" becomes "carton.PB". The body is then converted and parsed
            // into a new NBox, resolved and given a 150 thumbnail.
            PackMageDesign.Singleton.SaveBoxBack = (name, s, path) =>
                {
                    try
                    {
                        #region
                        string regexDxf = @"(?:.pb)$";
                        Regex rgDxf = new Regex(regexDxf, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        var rgMDxfMatch = rgDxf.IsMatch(name);
                        if (!rgMDxfMatch)
                        {
                            if (!Boxes2WCF._boxDataItem.ContainsKey(name))
                                name += ".PB";
                        }
                        string resultData = SilverLightDESC.ToSLDesc(PbBody.GetPbBody(s), "packmage", "boxeditor",
                                                                         SilverLightDESC.OperateType.SaveToFile);


                        ReadFildSL fileByte = new ReadFildSL(resultData);

                        BoxLibStruct bls = new BoxLibStruct();
                        bls.NBox = new NBox();
                        bls.NBox.ReadDescription(fileByte.ZwbFileStr(name));

                        // Parameter values are resolved only when the box has value codes.
                        // Otherwise ResolutionValue keeps its default when BuildImage is called.
                        if (bls.NBox.ValueCodes.Count != 0)
                            bls.ResolutionValue = bls.NBox.ValueList(bls.NBox.CurrentParamList);

                        bls.Thumb = new Bitmap(bls.NBox.BuildImage(bls.ResolutionValue, 150));
                        // The box number is reduced by Getlast8string and upper-cased; the given
                        // path replaces the box's own path.
                        bls.NBox.BoxNo = Getlast8string(bls.NBox.BoxNo).ToUpper();
                        bls.NBox.BoxPath = path;
                        ShareEditItems.BoxStruct = bls;
                        ShareEditItems.Pb = s;

                        // IsFirst is set before LoadNBox, which is what marks this as a freshly
                        // loaded box. _cacheBoxInfo is a struct field of the form, so this changes
                        // the stored value in place.
                        _cacheBoxInfo.IsFirst = true;
                        LoadNBox();
                        // The title is set through InvokeRun on the main form, so the callback can
                        // come from any thread.
                        StaticMethods.InvokeRun(() => Program.App.MainForm.Text = string.Format("{0} - [{1}]", MultiLanguage.PackMage.Packmage, name), this);
                        AddBoxToList(false);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "PackMageDesign.SaveBoxBack");
                    }
                };

            // Builds the box independently of the editor state and asks for DXF options. The
            // document is built inside ConfirmOutput with the current line colours and unit zoom,
            // and saved only when the dialog returns OK.
            PackMageDesign.Singleton.OutDxf = (fileName, name, s) =>
                {
                    #region
                    BoxLibStruct box = IndependentBox(name, s);
                    try
                    {
                        DxfSettingForm outForm = new DxfSettingForm();
                        DxfDocument dxfDoc = null;

                        outForm.ConfirmOutput = (cutToCutter, cutWidth, dxfVersion, box3D) =>
                        {
                            dxfDoc = box.NBox.GenerateDxfDocument(
                                box.ResolutionValue,
                                LineAttributeToString.ColorSolid, LineAttributeToString.ColorDash,
                                LineAttributeToString.ColorA, LineAttributeToString.ColorB,
                                LineAttributeToString.ColorC, cutToCutter, cutWidth,
                                GetUnitZoom(), dxfVersion, false, box3D);
                        };

                        if (outForm.ShowDialog() == DialogResult.OK)

                            dxfDoc.Save(fileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("DXF" + ex.Message);
                        FileWriteClass.AddError(ex, "DXF");
                    }
                    #endregion
                };
            // Shows the 3D view of a box built from the given name and body, without touching the
            // box being edited.
            PackMageDesign.Singleton.Show3D = (name, s) =>
                {
                    #region
                    BoxLibStruct box = IndependentBox(name, s);

                    Independent3D(box);
                    #endregion
                };
            // Produces a text dump for testing. Each face writes its expression, a separator, then
            // one "polyline:x,y,x,y,...;" line per polygon after Init fills PData, so points (0,0)
            // and (10,0) give "polyline:0,0,10,0,;". The outer-hole text of the last face
            // enumerated is appended at the end.
            PackMageDesign.Singleton.Test3DData = (name, s) =>
                {
                    StringBuilder sb = new StringBuilder();
                    Func<string> outholedata = null;
                    var faceData = GetFaceDataDic(IndependentBox(name, s));
                    foreach (var item in faceData)
                    {
                        FaceData fd = item.Value;
                        outholedata = fd.OuterHole;
                        sb.Append(fd.Exp);
                        sb.Append("==================");
                        sb.Append("\r\n");
                        fd.Init();
                        foreach (Polygon pl in fd.PData)
                        {
                            sb.Append("polyline:");
                            foreach (PolygonPoint pp in pl)
                            {
                                sb.AppendFormat("{0},{1},", pp.X, pp.Y);
                            }
                            sb.Append(";\r\n");
                        }
                        sb.Append("=========end=========");
                        sb.Append("\r\n");
                        sb.Append("\r\n");
                    }
                    if (outholedata != null)
                    {
                        sb.Append("//---Hole -----------------\r\n");
                        sb.Append(outholedata());
                        sb.Append("\r\n");
                    }
                    return sb.ToString();
                };
            // Collects gap points from the plane outlines of a box. Each line expression is split
            // and passed to PlaneResolution.GetGapPts, and the points build up in res. The helper
            // rr returns null; its work is the AddRange.
            PackMageDesign.Singleton.TestGap = (name, s) =>
                {
                    #region
                    NBox nbox = IndependentBox(name, s).NBox;
                    List<PointF> res = new List<PointF>();
                    try
                    {
                        List<float> para = nbox.ValueList(nbox.CurrentParamList);


                        Func<string, PointF[]> rr = (input) =>
                        {
                            string ss = Plane.GetSplitLine(input, false);
                            res.AddRange(PlaneResolution.GetGapPts(ss));
                            return null;
                        };

                        string errorPlane = "";

                        foreach (var plane in nbox.Planes)
                        {
                            // errorPlane holds the plane being processed, so a failure is logged
                            // with that plane's Id and the loop goes on to the next plane.
                            errorPlane = plane.Id;

                            try
                            {
                                // Main, Side and Hole planes (the faces) are handled in the same
                                // way. Other planes (line-type planes) add no gap points.
                                if (plane.PlaneType == NPlaneType.Main || plane.PlaneType == NPlaneType.Side)
                                {
                                    for (int i = 0; i < plane.ContantList.Count; i++)
                                    {
                                        string input = nbox.GetLineExpress(para, plane.ContantList[i], false);
                                        PointF[] rsB = rr(input);
                                    }
                                }
                                else if (plane.PlaneType == NPlaneType.Hole)
                                {
                                    for (int i = 0; i < plane.ContantList.Count; i++)
                                    {
                                        string input = nbox.GetLineExpress(para, plane.ContantList[i], false);
                                        PointF[] rsB = rr(input);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                StaticMethods.InvokeRun(() => FileWriteClass.AddError(ex, "面［" + errorPlane + "］"), this);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure outside the per-plane loop, such as resolving parameter
                        // values, is logged. The points collected so far are still returned.
                        StaticMethods.InvokeRun(() => FileWriteClass.AddError(ex, "盒型轮廓"), this);
                    }
                    return res;
                    #endregion
                };
            // Gives the designer direct access to the independently built BoxLibStruct.
            PackMageDesign.Singleton.GetBoxLib =
                (name, s) => IndependentBox(name, s);
            PackMageDesign.Singleton.Texture3D = (nb, b3d, max, bmp) => SetAngel3D(nb, b3d, max, bmp);

            #endregion
        }
        #endregion
        /// <summary>
        /// The shared editing state. The parameter editor, the relation editor and the save
        /// callback all read and replace the box held here.
        /// </summary>
        public DataEditItems ShareEditItems = new DataEditItems();
        public DataLineExp ShareLineExp = new DataLineExp();
        public ToolForm.DataRelations ShareRelation = new ToolForm.DataRelations();
        /// <summary>
        /// 模块盒型提交排产
        /// </summary>
        public List<int> ModularList = null;

        private ToolPanel _tp = null;

        #region 从客户端启动的相关数据项
        /// <summary>
        /// Startup cache state. SaveBoxBack sets IsFirst before it calls LoadNBox.
        /// </summary>
        struct CacheBoxInfo
        {
            public bool IsFirst;
            public string Fn;                 //缓存标志
            public string Difference;         //用来区分同一个参数的不同值，做了修改的那个
            public List<string> PList;        //没有修改过的参数集合
        }
        /// <summary>
        /// Default struct value: IsFirst is false and Fn, Difference and PList are null until they
        /// are assigned.
        /// </summary>
        CacheBoxInfo _cacheBoxInfo = new CacheBoxInfo();
        #endregion

        private BoxList boxListFrom = new BoxList();

        /// <summary>
        /// The DrawData that GetPlanes fills and the texture-setting singleton shares.
        /// </summary>
        DrawData shareTexture = new DrawData();
        int _imageIndex = -1;
        int newBoxNo = 0;
        Action DoRefreshBoxListItem = null;
        Action<string> DoTestPmsInput = null;

        #region 切换参数


        bool _TextureSettingXml = false;

        /// <summary>
        /// Current mouse tool; it starts with no mode selected.
        /// </summary>
        MouseMode _nowMouseMode = MouseMode.None;



        #endregion

        bool _isfilling = false;

        private System.ComponentModel.IContainer components = null;
    }

}
