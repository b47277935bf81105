/*
 * Lets the user edit the list of system paper types in a grid, with a name, a self-reverse flag
 * and a thickness ratio on each row. Load copies Models.Default.SystemPaperInfo into the grid and
 * into _existType. New names are checked against that list before a row is added, and deleting a
 * saved type first asks the model. Save reads every grid row back into PaperType objects and hands
 * them to SaveSystemPaperType, passing the form's close as a callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage;
using Belvotra.PackMage.Common;

namespace Belvotra.Quotation.Modle
{
    public class PaperSystemSet : Form
    {
        /// <summary>
        /// 类型名称的长度
        /// </summary>
        const int _typeLen = 7;
        /// <summary>
        /// 纸张种类的正则匹配模式
        /// </summary>
        string _pattern = @"^[\u4e00-\u9fa5a-zA-Z0-9\(\)（）]+$";
        /// <summary>
        /// Names already in the grid, used for duplicate checks. It is created in Load, so
        /// ValidateTypeName needs Load to have run first.
        /// </summary>
        List<String> _existType;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSave;
        private ToolStripButton btnClose;
        private DataGridView dgvData;
        private ToolStripButton btnNew;
        private DataGridViewTextBoxColumn col_Type;
        private DataGridViewCheckBoxColumn col_AllowSelf;
        private DataGridViewTextBoxColumn col_Ratio;
        private DataGridViewLinkColumn col_Delete;

        public PaperSystemSet()
        {
            InitializeComponent();
            // Only the ratio column's editor gets the UFloat key filter; the other columns'
            // editors are left as they are.
            dgvData.EditingControlShowing += (a, b) =>
            {
                if (dgvData.CurrentCell.OwningColumn.Name == "col_Ratio")
                    InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            };
            Load += PaperSystemSet_Load;
            btnNew.Click += btnNew_Click;
            btnSave.Click += btnSave_Click;
            btnClose.Click += (a, b) => this.Close();
            dgvData.CellMouseClick += dgvData_CellMouseClick;
        }

        private void PaperSystemSet_Load(object sender, EventArgs e)
        {
            _existType = new List<string>();
            foreach (PaperType pm in Models.Default.SystemPaperInfo)
            {
                _existType.Add(pm.TypeName);
                dgvData.Rows.Add(pm.TypeName, pm.AllowSelfReverse, pm.CalRatio);
            }
        }

        private void dgvData_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header give a row index of -1 and are ignored.
            if (e.RowIndex < 0) return;
            string name = dgvData["col_Type", e.RowIndex].Value as string;
            if (dgvData.Columns[e.ColumnIndex].Name == "col_Delete")
            {
                Action dtp = () => dgvData.Rows.RemoveAt(e.RowIndex);
                // Rows with a blank name are removed at once, with no model check.
                if (string.IsNullOrWhiteSpace(name)) { dtp(); return; }
                name = name.Trim();
                // A name not in the saved system list, such as one added in this session, is
                // removed without asking.
                if (!Models.Default.SystemPaperInfo.Exists(x => x.TypeName.Like(name)))
                    dtp();
                else
                {
                    // A result of -1 cancels the delete, and 0 asks the user to confirm because
                    // the type is in use. Any other value deletes the row directly.
                    int _b = Models.Default.VerifySystemTypeB4Del(name);
                    if (_b == -1) return;
                    if (_b == 0 && MessageBox.Show($"谨慎操作！此种类[{name}]已被用户调用！\r\n删除会导致用户数据丢失，尽量不要执行此操作！\r\n确定删除？"
                        , "重要提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return;
                    dtp();
                }
            }
        }
        /// <summary>
        /// 合法返回"", 不合法返回提示
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        private string ValidateTypeName(string typeName)
        {
            string _rslt = "";
            // Each failed check adds its own line to the message, so one name can report several
            // problems. For example, "ABCDEFGH" has 8 characters, which is more than 7, and fails
            // the length check.
            if (string.IsNullOrWhiteSpace(typeName) || typeName.Trim().Length > _typeLen)
                _rslt += "\r\n" + $"纸张种类长度应在1~{_typeLen}内";
            // Allows CJK ideographs, ASCII letters, digits, and half-width and full-width
            // parentheses; a space makes the name fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(typeName, _pattern))
                _rslt += "\r\n有特殊字符！汉字/字母/数字/()为合法字符";
            if (_existType.Exists(x => x.Like(typeName))) _rslt += "\r\n已存在该纸种：" + typeName;
            return _rslt;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // If the box is cancelled it returns an empty string, which fails validation and shows
            // the message.
            string newTypeName = Microsoft.VisualBasic.Interaction.InputBox("新增纸张种类的名称：", "新增").Trim();
            string _m = ValidateTypeName(newTypeName);
            if (!string.IsNullOrWhiteSpace(_m)) { MessageBox.Show(_m); return; }
            // The name is recorded before the row is added, so a later add of the same name is
            // caught as a duplicate.
            _existType.Add(newTypeName);
            dgvData.Rows.Add(newTypeName, false, 0);
        }

        private List<PaperType> GetTypesFromDGV()
        {
            List<PaperType> _lstType = new List<PaperType>();
            foreach (DataGridViewRow item in dgvData.Rows)
            {
                // EditedFormattedValue is read so a cell still being edited is saved with its
                // pending value.
                object _checkObj = item.Cells["col_AllowSelf"].EditedFormattedValue;
                bool _check = _checkObj == null ? false : (bool)_checkObj;
                string _name = item.Cells["col_Type"].Value == null ? "" : item.Cells["col_Type"].Value.ToString();
                float _ratio = item.Cells["col_Ratio"].EditedFormattedValue == null ?
                    0 : item.Cells["col_Ratio"].EditedFormattedValue.ToString().ToFloat();
                _lstType.Add(new PaperType(_name, _check, _ratio));
            }
            return _lstType;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要保存当前设置？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            List<PaperType> _lptynew = GetTypesFromDGV();
            //保存下新纸种数据后关闭窗口
            Action act = () => this.Close();
            // The form closes only when SaveSystemPaperType runs this callback.
            Models.Default.SaveSystemPaperType(_lptynew, () => act.InvokeRun(this));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle deleteCellStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.btnNew = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnClose = new ToolStripButton();
            this.dgvData = new DataGridView();
            this.col_Type = new DataGridViewTextBoxColumn();
            this.col_AllowSelf = new DataGridViewCheckBoxColumn();
            this.col_Ratio = new DataGridViewTextBoxColumn();
            this.col_Delete = new DataGridViewLinkColumn();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)this.dgvData).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnNew, this.btnSave, this.btnClose });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(406, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.Image = global::Belvotra.Quotation.Properties.Resources.New;
            this.btnNew.ImageTransparentColor = Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(76, 22);
            this.btnNew.Text = "新增纸种";
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Belvotra.Quotation.Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(52, 22);
            this.btnSave.Text = "保存";
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Belvotra.Quotation.Properties.Resources.Close;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(52, 22);
            this.btnClose.Text = "关闭";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.BackgroundColor = SystemColors.Control;
            this.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new DataGridViewColumn[] { this.col_Type, this.col_AllowSelf, this.col_Ratio, this.col_Delete });
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.Location = new Point(0, 25);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.Size = new Size(406, 358);
            this.dgvData.TabIndex = 0;
            // 
            // col_Type
            // 
            this.col_Type.DataPropertyName = "D1";
            this.col_Type.HeaderText = "纸张种类";
            this.col_Type.Name = "col_Type";
            this.col_Type.ReadOnly = true;
            this.col_Type.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_AllowSelf
            // 
            this.col_AllowSelf.DataPropertyName = "D2";
            this.col_AllowSelf.HeaderText = "允许自反";
            this.col_AllowSelf.Name = "col_AllowSelf";
            this.col_AllowSelf.Width = 70;
            // 
            // col_Ratio
            // 
            this.col_Ratio.DataPropertyName = "D3";
            this.col_Ratio.HeaderText = "克重厚度系数(um/g)";
            this.col_Ratio.Name = "col_Ratio";
            this.col_Ratio.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_Ratio.Width = 150;
            // 
            // col_Delete
            // 
            deleteCellStyle.NullValue = "删除";
            this.col_Delete.DefaultCellStyle = deleteCellStyle;
            this.col_Delete.HeaderText = "";
            this.col_Delete.Name = "col_Delete";
            this.col_Delete.Resizable = DataGridViewTriState.True;
            this.col_Delete.SortMode = DataGridViewColumnSortMode.Automatic;
            this.col_Delete.Width = 40;
            // 
            // PaperSystemSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(406, 383);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "PaperSystemSet";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "纸张种类和纸张品牌";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)this.dgvData).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
