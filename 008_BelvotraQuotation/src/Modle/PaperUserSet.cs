/*
 * A Windows Forms window where one user's paper settings are edited: which default paper types are
 * active, a list of custom paper types with a self-reverse flag and a ratio, and a list of brand
 * names. Load reads the user's master record and fills both grids and the brand panel, keeping
 * _brandLst and _customTypes in step with what is shown. ControlEnable then allows editing only
 * when the shown user is the operating user. Save packs the grids back into strings and passes
 * them to SaveUserPaperMain, whose callback refreshes the caller and closes the form. One shared
 * instance lives in a static field and is opened through ShowSingleTon.
 */
namespace Belvotra.Quotation.Modle
{
    using Belvotra.Quotation.Properties;
    using Belvotra.Quotation.ServiceReference;
    using Belvotra.PackMage.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class PaperUserSet : Form
    {
        /// <summary>
        /// Brand name limits: at most 8 characters each and at most 40 brands. The same pattern of
        /// length and count limits is used for custom types below.
        /// </summary>
        private const int _brandLen = 8;
        private const int _brandCount = 40;
        private const int _typeLen = 7;
        private const int _typeCount = 15;
        /// <summary>
        /// Accepts one or more Chinese characters, ASCII letters, digits, and ASCII or full-width
        /// parentheses. Anything else, including spaces inside the name, fails the match.
        /// </summary>
        private string _pattern = @"^[\u4e00-\u9fa5a-zA-Z0-9\(\)（）]+$";
        private string _userID;
        /// <summary>
        /// Both lists stay null until Load fills them. The handlers that read them are attached
        /// only afterwards, in ControlEnable.
        /// </summary>
        private List<string> _brandLst = null;
        private List<string> _customTypes = null;
        /// <summary>
        /// Invoked after a successful save, just before the form closes.
        /// </summary>
        public Action RefreshData = null;
        private static PaperUserSet _singleTon;
        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSave;
        private ToolStripButton btnClose;
        private Button btnAddBrand;
        private TextBox txtBrand;
        private Label label1;
        private ToolTip toolTip1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tpgBrand;
        private FlowLayoutPanel flpBrandList;
        private DataGridView dgvDefaultType;
        private DataGridViewTextBoxColumn col_Default_Type;
        private DataGridViewCheckBoxColumn col_Default_AllowSelf;
        private DataGridViewTextBoxColumn col_Default_CalRatio;
        private DataGridViewCheckBoxColumn col_Default_Actived;
        private Label label2;
        private Button btnAddType;
        private TextBox txtCustomType;
        private DataGridView dgvCustomType;
        private DataGridViewTextBoxColumn col_Custom_Type;
        private DataGridViewCheckBoxColumn col_Custom_AllowSelf;
        private DataGridViewTextBoxColumn col_Custom_Ratio;
        private DataGridViewLinkColumn col_Custom_Delete;

        /// <summary>
        /// The ratio cell gets an unsigned-float key filter each time its editor is shown. The Add
        /// buttons and grid click handlers are not wired here; ControlEnable attaches them after
        /// Load.
        /// </summary>
        public PaperUserSet(string userID)
        {
            this.InitializeComponent();
            this._userID = userID;
            this.dgvCustomType.EditingControlShowing += delegate (object m, DataGridViewEditingControlShowingEventArgs n) {
                if (this.dgvCustomType.CurrentCell.OwningColumn.Name == "col_Custom_Ratio")
                {
                    InputFormatMgr.BindingKeyPress(n.Control, DigitType.UFloat, null, null);
                }
            };
            this.Load += new EventHandler(this.PaperUserSet_Load);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Click += delegate (object m, EventArgs n) {
                base.Close();
            };
        }

        /// <summary>
        /// Runs every check and gathers all failures into one message, each prefixed with a line
        /// break. The brand is added only when no check fails. For example, a 9-character name when
        /// 40 brands already exist reports both the length error and the count error together.
        /// </summary>
        private void btnAddBrand_Click(object sender, EventArgs e)
        {
            string brand = this.txtBrand.Text.Trim();
            string empty = "";
            if (string.IsNullOrWhiteSpace(brand) || (brand.Length > _brandLen))
            {
                empty = empty + "\r\n" + string.Format("品牌长度应在1~{0}内", _brandLen);
            }
            if (!Regex.IsMatch(brand, this._pattern))
            {
                empty = empty + "\r\n有特殊字符！汉字/字母/数字/()为合法字符";
            }
            if (this._brandLst.Exists(x => DataTableAndControl.Like(x, brand)))
            {
                empty = empty + "\r\n" + string.Format("已存在此品牌[{0}]", brand);
            }
            if (this._brandLst.Count >= _brandCount)
            {
                empty = empty + "\r\n最多添加品牌" + _brandCount + "个";
            }
            if (!string.IsNullOrWhiteSpace(empty))
            {
                MessageBox.Show(empty);
            }
            else
            {
                // The list and the panel get the new brand together, so Save's comma-joined Brand
                // matches the boxes on screen.
                this._brandLst.Add(brand);
                this.flpBrandList.Controls.Add(this.GenerateChk(brand));
                this.txtBrand.Text = string.Empty;
            }
        }

        /// <summary>
        /// Uses the same checks as brands, plus a duplicate check against the system's default
        /// types. A name already used as a default type cannot also become a custom type.
        /// </summary>
        private void btnAddType_Click(object sender, EventArgs e)
        {
            string typeName = this.txtCustomType.Text.Trim();
            string empty = "";
            if (string.IsNullOrWhiteSpace(typeName) || (typeName.Trim().Length > _typeLen))
            {
                empty = empty + "\r\n" + string.Format("纸张种类长度应在1~{0}内", _typeLen);
            }
            if (!Regex.IsMatch(typeName, this._pattern))
            {
                empty = empty + "\r\n有特殊字符！汉字/字母/数字/()为合法字符";
            }
            if (Models.Default.SystemPaperInfo.Exists(x => DataTableAndControl.Like(x.TypeName, typeName)))
            {
                empty = empty + "\r\n默认纸张种类中已存在该纸种：" + typeName;
            }
            if (this._customTypes.Exists(x => DataTableAndControl.Like(x, typeName)))
            {
                empty = empty + "\r\n自定纸张种类中已存在该纸种：" + typeName;
            }
            if (this._customTypes.Count >= _typeCount)
            {
                empty = empty + "\r\n最多添加纸张种类" + _typeCount + "个";
            }
            if (!string.IsNullOrWhiteSpace(empty))
            {
                MessageBox.Show(empty);
            }
            else
            {
                this._customTypes.Add(typeName);
                // A new row starts with self-reverse off and a ratio of 0, which the user can then
                // edit in the grid.
                this.dgvCustomType.Rows.Add(new object[] { typeName, false, 0 });
                this.txtCustomType.Text = string.Empty;
            }
        }

        /// <summary>
        /// Saving is refused outright for another user's data, and otherwise needs confirmation. If
        /// any custom row has an empty name, TryGetCustomType shows its own message and nothing is
        /// sent.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string str;
            if (this._userID != Models.OperateUserID)
            {
                MessageBox.Show("保存出错，不能编辑保存其他用户的纸张数据");
            }
            else if (MessageBox.Show("确定要保存当前设置？", "提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
            {
                bool flag = this.TryGetCustomType(out str);
                if (flag)
                {
                    Action act = () => {
                        if (this.RefreshData != null)
                        {
                            this.RefreshData();
                        }
                        this.Close();
                    };
                    // The record is rebuilt from the screen. Note is read back from the stored
                    // record so that saving keeps it. The completion callback runs act through
                    // ExpondFunc.InvokeRun with this form.
                    Models.Default.SaveUserPaperMain(new Quot_Paper_M {
                        User_ID = Models.OperateUserID,
                        Group_UnActived = this.GetUnActived(),
                        Custom_Type = str,
                        Brand = string.Join(",", this._brandLst),
                        Note = Models.Default.GetPaperMByUserID(this._userID).Note
                    }, () => ExpondFunc.InvokeRun(act, this));
                }
            }
        }

        /// <summary>
        /// Each call appends the user id to the title. The handlers are first detached and then
        /// attached again only when editing is allowed. Detaching a handler that was never attached
        /// does nothing, so a repeat call never leaves a handler attached twice.
        /// </summary>
        private void ControlEnable()
        {
            this.Text += string.Format(" [{0}]", Models.FormatUserID(this._userID));
            bool enable = this._userID == Models.OperateUserID;
            List<Control> list = new List<Control>();
            list.Add(this.txtCustomType);
            list.Add(this.btnAddType);
            list.Add(this.flpBrandList);
            list.Add(this.txtBrand);
            list.Add(this.btnAddBrand);
            list.ForEach(x => x.Enabled = enable);
            this.dgvDefaultType.ReadOnly = !enable;
            this.dgvCustomType.ReadOnly = !enable;
            this.btnSave.Visible = this.btnSave.Enabled = enable;
            this.btnAddBrand.Click -= new EventHandler(this.btnAddBrand_Click);
            this.btnAddType.Click -= new EventHandler(this.btnAddType_Click);
            this.dgvDefaultType.CellMouseClick -= new DataGridViewCellMouseEventHandler(this.dgvDefaultType_CellMouseClick);
            this.dgvCustomType.CellMouseClick -= new DataGridViewCellMouseEventHandler(this.dgvCustomType_CellMouseClick);
            if (enable)
            {
                this.btnAddBrand.Click += new EventHandler(this.btnAddBrand_Click);
                this.btnAddType.Click += new EventHandler(this.btnAddType_Click);
                this.dgvDefaultType.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvDefaultType_CellMouseClick);
                this.dgvCustomType.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvCustomType_CellMouseClick);
            }
        }

        /// <summary>
        /// Builds one ticked box per brand. Clicking the box is how a brand is deleted.
        /// </summary>
        private CheckBox GenerateChk(string brand)
        {
            CheckBox box1 = new CheckBox {
                Margin = new Padding(10, 5, 5, 5),
                Size = new Size(120, 0x10),
                Text = brand,
                UseVisualStyleBackColor = true,
                Checked = true
            };
            // The click has already unticked the box by the time this runs. Cancelling ticks it
            // again. Confirming drops the brand from the list and the panel, and the change is
            // stored only on save.
            box1.Click += delegate (object sender, EventArgs e) {
                CheckBox box = sender as CheckBox;
                bool flag = Models.Default.IsBrandUsing(Models.OperateUserID, box.Text);
                string str = "";
                str = flag ? ("纸张数据中已经调用此品牌[" + box.Text + "]！\r\n点击确定将在保存后删除品牌，删除所有相关数据，确定删除？") : ("确定删除品牌[" + box.Text + "]？");
                if (MessageBox.Show(str, "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    box.Checked = true;
                }
                else
                {
                    this._brandLst.Remove(box.Text);
                    this.flpBrandList.Controls.Remove(box);
                }
            };
            return box1;
        }

        /// <summary>
        /// Header clicks (row -1) are ignored. Only the delete link column acts.
        /// </summary>
        private void dgvCustomType_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            string name = this.dgvCustomType["col_Custom_Type", e.RowIndex].Value as string;
            if (this.dgvCustomType.Columns[e.ColumnIndex].Name == "col_Custom_Delete")
            {
                string msg = "确定删除此纸张种类[" + name + "]？";
                // The lambda captures msg as a variable, not its current text. The reassignment in
                // the last branch therefore changes the prompt it shows.
                Action action = delegate {
                    if (MessageBox.Show(msg, "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.Cancel)
                    {
                        this._customTypes.RemoveAll(x => DataTableAndControl.Like(x, name));
                        this.dgvCustomType.Rows.RemoveAt(e.RowIndex);
                    }
                };
                if (string.IsNullOrWhiteSpace(name))
                {
                    action();
                }
                else if (Models.Default.SystemPaperInfo.Exists(x => DataTableAndControl.Like(x.TypeName, name)))
                {
                    action();
                }
                else
                {
                    // Only a custom name that is not a default type is checked against the user's
                    // saved paper records. When a record uses it, the stronger warning is shown
                    // instead.
                    List<Quot_Paper_D> list = Models.Default.GetPaperInfosByUserID(Models.OperateUserID);
                    if (list.Exists(x => DataTableAndControl.Like(x.Paper_Material, name)))
                    {
                        msg = "纸张数据中已经使用此种类[" + name + "]！\r\n点击确定将在保存后删除纸种及所有相关数据，确定删除？";
                    }
                    action();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when an active default type is about to be turned off and the
        /// user's paper records already use it. Turning a type on, or off while unused, goes ahead
        /// without a prompt.
        /// </summary>
        private void dgvDefaultType_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (this.dgvDefaultType.Columns[e.ColumnIndex].Name == "col_Default_Actived")
            {
                string name = this.dgvDefaultType["col_Default_Type", e.RowIndex].Value as string;
                object edit = this.dgvDefaultType["col_Default_Actived", e.RowIndex].EditedFormattedValue;
                // EditedFormattedValue is read before the click toggles the box, so true here
                // means the type is active now and is being turned off.
                bool flag = (edit != null) && ((bool) edit);
                if (flag)
                {
                    if (Models.Default.GetPaperInfosByUserID(Models.OperateUserID).Exists(x => DataTableAndControl.Like(x.Paper_Material, name)))
                    {
                        if (MessageBox.Show("纸张数据中已经使用此种类[" + name + "]！\r\n点击确定将在保存后禁用纸种，删除所有相关数据，确定禁用？", "禁用提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        {
                            // The click toggles the box only after this handler, so the box is put
                            // back once the click is done; EndEdit commits the restored value.
                            this.BeginInvoke((Action)delegate
                            {
                                this.dgvDefaultType.CancelEdit();
                                this.dgvDefaultType["col_Default_Actived", e.RowIndex].Value = flag;
                                this.dgvDefaultType.EndEdit();
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the shared instance if there is one and always clears the field, so the next
        /// ShowSingleTon builds a new form.
        /// </summary>
        public static void DisposeSingleTon()
        {
            if (_singleTon != null)
            {
                _singleTon.Dispose();
            }
            _singleTon = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collects the names in unticked Active rows and joins them with commas. For example, rows
        /// A ticked, B unticked and C unticked give "B,C". If every row is ticked, the result is an
        /// empty string.
        /// </summary>
        private string GetUnActived()
        {
            List<string> list = new List<string>();
            foreach (DataGridViewRow row in (IEnumerable) this.dgvDefaultType.Rows)
            {
                object edit = row.Cells["col_Default_Actived"].EditedFormattedValue;
                if ((edit == null) || !((bool) edit))
                {
                    string str = row.Cells["col_Default_Type"].Value as string;
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        list.Add(str);
                    }
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// Points the flow diagram's two paper actions at this form for the given user. The brand
        /// action also switches to the brand tab after showing the form.
        /// </summary>
        public static void InitDiagramAction(string userID)
        {
            FlowDiagram.DoSetPaperBrand = () => {
                ShowSingleTon(userID, FormWindowState.Maximized, Models.Default.MDIParentForm);
                _singleTon.tabControl1.SelectTab("tpgBrand");
            };
            FlowDiagram.DoSetPaperType = () => ShowSingleTon(userID, FormWindowState.Maximized, Models.Default.MDIParentForm);
        }

        /// <summary>
        /// Designer-style layout. The column and control names set here are the strings the
        /// handlers use to find cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style1 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PaperUserSet));
            this.toolStrip1 = new ToolStrip();
            this.btnSave = new ToolStripButton();
            this.btnClose = new ToolStripButton();
            this.toolTip1 = new ToolTip(this.components);
            this.label1 = new Label();
            this.btnAddBrand = new Button();
            this.txtBrand = new TextBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.dgvDefaultType = new DataGridView();
            this.col_Default_Type = new DataGridViewTextBoxColumn();
            this.col_Default_AllowSelf = new DataGridViewCheckBoxColumn();
            this.col_Default_CalRatio = new DataGridViewTextBoxColumn();
            this.col_Default_Actived = new DataGridViewCheckBoxColumn();
            this.tabPage2 = new TabPage();
            this.label2 = new Label();
            this.btnAddType = new Button();
            this.txtCustomType = new TextBox();
            this.dgvCustomType = new DataGridView();
            this.col_Custom_Type = new DataGridViewTextBoxColumn();
            this.col_Custom_AllowSelf = new DataGridViewCheckBoxColumn();
            this.col_Custom_Ratio = new DataGridViewTextBoxColumn();
            this.col_Custom_Delete = new DataGridViewLinkColumn();
            this.tpgBrand = new TabPage();
            this.flpBrandList = new FlowLayoutPanel();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            (this.dgvDefaultType as ISupportInitialize).BeginInit();
            this.tabPage2.SuspendLayout();
            (this.dgvCustomType as ISupportInitialize).BeginInit();
            this.tpgBrand.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnSave, this.btnClose });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x1b6, 0x19);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.btnSave.Image = Resources.Save;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x4c, 0x16);
            this.btnSave.Text = "保存设置";
            this.btnClose.Image = Resources.Close;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x34, 0x16);
            this.btnClose.Text = "关闭";
            this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x43, 0x131);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "品牌名称：";
            this.btnAddBrand.Location = new Point(0x12b, 300);
            this.btnAddBrand.Name = "btnAddBrand";
            this.btnAddBrand.Size = new Size(0x40, 0x17);
            this.btnAddBrand.TabIndex = 2;
            this.btnAddBrand.Text = "新增";
            this.btnAddBrand.UseVisualStyleBackColor = true;
            this.txtBrand.Location = new Point(0x84, 0x12d);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new Size(0x9c, 0x15);
            this.txtBrand.TabIndex = 1;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tpgBrand);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0x19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x1b6, 0x174);
            this.tabControl1.TabIndex = 0;
            this.tabPage1.Controls.Add(this.dgvDefaultType);
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new Size(430, 0x15a);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "默认纸张种类";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.dgvDefaultType.AllowUserToAddRows = false;
            this.dgvDefaultType.AllowUserToDeleteRows = false;
            this.dgvDefaultType.BackgroundColor = SystemColors.Control;
            this.dgvDefaultType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDefaultType.Columns.AddRange(new DataGridViewColumn[] { this.col_Default_Type, this.col_Default_AllowSelf, this.col_Default_CalRatio, this.col_Default_Actived });
            this.dgvDefaultType.Dock = DockStyle.Fill;
            this.dgvDefaultType.Location = new Point(3, 3);
            this.dgvDefaultType.Name = "dgvDefaultType";
            this.dgvDefaultType.RowHeadersVisible = false;
            this.dgvDefaultType.RowTemplate.Height = 0x17;
            this.dgvDefaultType.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDefaultType.Size = new Size(0x1a8, 0x154);
            this.dgvDefaultType.TabIndex = 0;
            this.col_Default_Type.HeaderText = "纸张种类";
            this.col_Default_Type.Name = "col_Default_Type";
            this.col_Default_Type.ReadOnly = true;
            this.col_Default_Type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_Default_AllowSelf.HeaderText = "允许自反";
            this.col_Default_AllowSelf.Name = "col_Default_AllowSelf";
            this.col_Default_AllowSelf.ReadOnly = true;
            this.col_Default_AllowSelf.Width = 70;
            this.col_Default_CalRatio.HeaderText = "克重厚度系数(um/g)";
            this.col_Default_CalRatio.Name = "col_Default_CalRatio";
            this.col_Default_CalRatio.ReadOnly = true;
            this.col_Default_CalRatio.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_Default_CalRatio.Width = 150;
            this.col_Default_Actived.HeaderText = "启用";
            this.col_Default_Actived.Name = "col_Default_Actived";
            this.col_Default_Actived.Resizable = DataGridViewTriState.True;
            this.col_Default_Actived.Width = 60;
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.btnAddType);
            this.tabPage2.Controls.Add(this.txtCustomType);
            this.tabPage2.Controls.Add(this.dgvCustomType);
            this.tabPage2.Location = new Point(4, 0x16);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new Size(430, 0x15a);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "自定纸张种类";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x43, 0x131);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "纸张种类：";
            this.btnAddType.Location = new Point(0x12b, 300);
            this.btnAddType.Name = "btnAddType";
            this.btnAddType.Size = new Size(0x40, 0x17);
            this.btnAddType.TabIndex = 8;
            this.btnAddType.Text = "新增";
            this.btnAddType.UseVisualStyleBackColor = true;
            this.txtCustomType.Location = new Point(0x84, 0x12d);
            this.txtCustomType.Name = "txtCustomType";
            this.txtCustomType.Size = new Size(0x9c, 0x15);
            this.txtCustomType.TabIndex = 7;
            this.dgvCustomType.AllowUserToAddRows = false;
            this.dgvCustomType.AllowUserToDeleteRows = false;
            this.dgvCustomType.BackgroundColor = SystemColors.Control;
            this.dgvCustomType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomType.Columns.AddRange(new DataGridViewColumn[] { this.col_Custom_Type, this.col_Custom_AllowSelf, this.col_Custom_Ratio, this.col_Custom_Delete });
            this.dgvCustomType.Dock = DockStyle.Top;
            this.dgvCustomType.Location = new Point(3, 3);
            this.dgvCustomType.Name = "dgvCustomType";
            this.dgvCustomType.RowHeadersVisible = false;
            this.dgvCustomType.RowTemplate.Height = 0x17;
            this.dgvCustomType.Size = new Size(0x1a8, 0x113);
            this.dgvCustomType.TabIndex = 2;
            this.col_Custom_Type.DataPropertyName = "D1";
            this.col_Custom_Type.HeaderText = "纸张种类";
            this.col_Custom_Type.Name = "col_Custom_Type";
            this.col_Custom_Type.ReadOnly = true;
            this.col_Custom_Type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_Custom_AllowSelf.DataPropertyName = "D2";
            this.col_Custom_AllowSelf.HeaderText = "允许自反";
            this.col_Custom_AllowSelf.Name = "col_Custom_AllowSelf";
            this.col_Custom_AllowSelf.Width = 70;
            this.col_Custom_Ratio.DataPropertyName = "D3";
            this.col_Custom_Ratio.HeaderText = "克重厚度系数(um/g)";
            this.col_Custom_Ratio.Name = "col_Custom_Ratio";
            this.col_Custom_Ratio.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_Custom_Ratio.Width = 150;
            style1.NullValue = "删除";
            this.col_Custom_Delete.DefaultCellStyle = style1;
            this.col_Custom_Delete.HeaderText = "";
            this.col_Custom_Delete.Name = "col_Custom_Delete";
            this.col_Custom_Delete.Resizable = DataGridViewTriState.True;
            this.col_Custom_Delete.SortMode = DataGridViewColumnSortMode.Automatic;
            this.col_Custom_Delete.Width = 40;
            this.tpgBrand.Controls.Add(this.label1);
            this.tpgBrand.Controls.Add(this.btnAddBrand);
            this.tpgBrand.Controls.Add(this.flpBrandList);
            this.tpgBrand.Controls.Add(this.txtBrand);
            this.tpgBrand.Location = new Point(4, 0x16);
            this.tpgBrand.Name = "tpgBrand";
            this.tpgBrand.Padding = new System.Windows.Forms.Padding(3);
            this.tpgBrand.Size = new Size(430, 0x15a);
            this.tpgBrand.TabIndex = 2;
            this.tpgBrand.Text = "品牌";
            this.tpgBrand.UseVisualStyleBackColor = true;
            this.flpBrandList.AutoScroll = true;
            this.flpBrandList.BorderStyle = BorderStyle.FixedSingle;
            this.flpBrandList.Dock = DockStyle.Top;
            this.flpBrandList.Location = new Point(3, 3);
            this.flpBrandList.Name = "flpBrandList";
            this.flpBrandList.Size = new Size(0x1a8, 0x113);
            this.flpBrandList.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1b6, 0x18d);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.toolStrip1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "PaperUserSet";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "纸张种类和纸张品牌";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            (this.dgvDefaultType as ISupportInitialize).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            (this.dgvCustomType as ISupportInitialize).EndInit();
            this.tpgBrand.ResumeLayout(false);
            this.tpgBrand.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void PaperUserSet_Load(object sender, EventArgs e)
        {
            Quot_Paper_M paperMByUserID = Models.Default.GetPaperMByUserID(this._userID);
            // Brand is stored as a comma-separated string and becomes the editable list.
            this._brandLst = ExpondFunc.ToListEx(paperMByUserID.Brand, ",");
            this._customTypes = new List<string>();
            // The user's paper settings are loaded: the set-up flow's paper steps open them from now on.
            InitDiagramAction(this._userID);
            this.toolTip1.SetToolTip(this.txtBrand, "* 注：限制输入汉字/字母/数字/(),长度范围1~" + _brandLen.ToString());
            this.toolTip1.SetToolTip(this.txtCustomType, "* 注：限制输入汉字/字母/数字/(),长度范围1~" + _typeLen.ToString());
            foreach (PaperType type in Models.Default.SystemPaperInfo)
            {
                // A default type starts ticked unless its name appears in the stored
                // comma-separated inactive list.
                string[] source = paperMByUserID.Group_UnActived.Split(new char[] { ',' });
                this.dgvDefaultType.Rows.Add(new object[] { type.TypeName, type.AllowSelfReverse, type.CalRatio, !source.Contains<string>(type.TypeName) });
            }
            foreach (PaperType type in Models.Default.GetPaperTypeCustom(paperMByUserID.Custom_Type))
            {
                this.dgvCustomType.Rows.Add(new object[] { type.TypeName, type.AllowSelfReverse, type.CalRatio });
                this._customTypes.Add(type.TypeName);
            }
            // The panel is cleared before rebuilding so that no boxes from an earlier fill remain.
            this.flpBrandList.Controls.Clear();
            this._brandLst.ForEach(x => this.flpBrandList.Controls.Add(this.GenerateChk(x)));
            // Must run last, once the lists exist, because it attaches the handlers that use them.
            this.ControlEnable();
        }

        /// <summary>
        /// A live instance is reused as it is, so userID takes effect only when a new form is
        /// created. The window is brought to the front only if it already has a handle, which means
        /// it was shown before.
        /// </summary>
        public static void ShowSingleTon(string userID, FormWindowState windowState = FormWindowState.Maximized, Form parent = null)
        {
            if ((_singleTon == null) || _singleTon.IsDisposed)
            {
                _singleTon = new PaperUserSet(userID);
            }
            if (parent != null)
            {
                _singleTon.MdiParent = parent;
            }
            if (_singleTon.WindowState != windowState)
            {
                _singleTon.WindowState = windowState;
            }
            if ((Setting.SetFrontWindow != null) && _singleTon.IsHandleCreated)
            {
                Setting.SetFrontWindow(_singleTon.Handle);
            }
            _singleTon.Show();
        }

        /// <summary>
        /// Builds one "|name_flag_ratio" entry per row, with the flag as 1 or 0. For example, a row
        /// named X with self-reverse ticked and ratio 1.2 gives "|X_1_1.2". No rows gives an empty
        /// string.
        /// </summary>
        private bool TryGetCustomType(out string customType)
        {
            customType = "";
            foreach (DataGridViewRow row in (IEnumerable) this.dgvCustomType.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                object obj2 = row.Cells["col_Custom_AllowSelf"].EditedFormattedValue;
                bool flag = (obj2 != null) && ((bool) obj2);
                string str = (row.Cells["col_Custom_Type"].Value == null) ? "" : row.Cells["col_Custom_Type"].Value.ToString();
                // A ratio cell with no value counts as 0. Otherwise the cell's text is converted
                // with ExpondFunc.ToFloat.
                float num = (row.Cells["col_Custom_Ratio"].EditedFormattedValue == null) ? 0f : ExpondFunc.ToFloat(row.Cells["col_Custom_Ratio"].EditedFormattedValue.ToString());
                // Stops at the first row with an empty name and returns false. customType may
                // already hold earlier entries by then, but the caller does not use it on false.
                if (string.IsNullOrWhiteSpace(str))
                {
                    MessageBox.Show("保存失败！纸张种类不能为空。");
                    return false;
                }
                customType = customType + string.Format("|{0}_{1}_{2}", str, flag ? "1" : "0", num);
            }
            return true;
        }
    }
}
