/*
 * Shows a modal dialog for editing a semicolon-separated list of entries, each either a
 * width*height pair or a single length. ShowDialogEx builds the form from the incoming text, and
 * the constructor parses that text into one of two lists. The Load handler then fills a panel with
 * one checkbox per entry. Clicking a checkbox deletes its entry, and the add button appends a new
 * one from the text boxes. After an OK close, ShowDialogEx joins the list back into text; a
 * cancelled or empty list yields null.
 */
using Belvotra.Quotation.Modle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// Holds one of two modes, chosen once by the constructor's isSize flag, and every handler
    /// branches on that flag.
    /// </summary>
    public class PcsBlockInput : Form
    {
        /// <summary>
        /// Only the list for the active mode is allocated; the other stays null for the form's
        /// lifetime.
        /// </summary>
        private List<SizeF> _allSize;
        private List<float> _allFloat;
        private bool _isSize;

        private IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private Label label5;
        private Label label2;
        private TextBox txtASize;
        private TextBox txtBSize;
        private Button btnAddCustom;
        private FlowLayoutPanel flpAllBlock;
        private Label lblUnit;

        /// <summary>
        /// Private so callers go through ShowDialogEx. For example, sth "10*20;5*5" in size mode
        /// yields two SizeF entries.
        /// </summary>
        private PcsBlockInput(bool isSize, string unit, string sth)
        {
            InitializeComponent();
            this.lblUnit.Text = unit;
            _isSize = isSize;
            if (_isSize)
                _allSize = new List<SizeF>();
            else
                _allFloat = new List<float>();

            if (!string.IsNullOrWhiteSpace(sth))
            {
                List<string> all = ExpondFunc.ToListEx(sth, ";");
                foreach (var item in all)
                {
                    if (_isSize)
                    {
                        var arr = item.Split('*');
                        // Items without exactly one '*' are dropped silently rather than raising
                        // an error.
                        if (arr.Length != 2) continue;
                        _allSize.Add(new SizeF(ExpondFunc.ToFloat(arr[0]), ExpondFunc.ToFloat(arr[1])));
                    }
                    else _allFloat.Add(ExpondFunc.ToFloat(item));
                }
            }

            InputFormatMgr.BindingKeyPress(txtASize, DigitType.UFloat, null, null);
            InputFormatMgr.BindingKeyPress(txtBSize, DigitType.UFloat, null, null);
            this.btnAddCustom.Click += new EventHandler(btnAddCustom_Click);

            btnOK.Click += (a, b) => { this.DialogResult = DialogResult.OK; this.Close(); };
            btnCancel.Click += (a, b) => { this.DialogResult = DialogResult.Cancel; this.Close(); };
            // Runs FloatForm before LoadAll, so length mode is laid out before the checkboxes are
            // added.
            Load += (a, b) =>
            {
                if (!_isSize)
                    FloatForm();
                ExpondFunc.SetFormLocation(this);
                LoadAll();
            };
        }

        /// <summary>
        /// 长度模式
        /// </summary>
        private void FloatForm()
        {
            // Widened to cover the space that the hidden second box and '*' label leave behind.
            this.txtASize.Width = 133;
            this.txtBSize.Visible = false;
            this.label2.Visible = false;
            this.Text = "长度设置";
            this.label5.Text = "新增长度";
        }

        /// <summary>
        /// Stores the value in Tag so the click handler can find the list entry to remove without
        /// looking at the displayed text.
        /// </summary>
        private void AddChk<T>(T content, Func<T, string> toString)
        {
            CheckBox cbx = new CheckBox();
            cbx.Size = new Size(80, 16);
            cbx.Tag = content;
            cbx.Text = toString(content);
            cbx.UseVisualStyleBackColor = true;
            cbx.Checked = true;
            // Any click deletes the entry from both the list and the panel. List.Remove drops only
            // the first equal value, so with duplicates one copy goes per click.
            cbx.Click += (a, b) =>
            {
                if (_isSize)
                {
                    var value = (SizeF)(a as CheckBox).Tag;
                    _allSize.Remove(value);
                }
                else
                {
                    float value = (float)(a as CheckBox).Tag;
                    _allFloat.Remove(value);
                }
                this.flpAllBlock.Controls.Remove(a as CheckBox);
            };
            this.flpAllBlock.Controls.Add(cbx);
        }

        /// <summary>
        /// Produces text such as "30*20", the same format the constructor splits on '*'.
        /// </summary>
        private static Func<SizeF, string> FuncSizeFToString = (x => string.Format("{0}*{1}", x.Width, x.Height));

        private void LoadAll()
        {
            // Cleared first so a second call does not duplicate checkboxes.
            this.flpAllBlock.Controls.Clear();
            if (_isSize)
            {
                if (_allSize == null || _allSize.Count <= 0) return;
                foreach (var item in _allSize)
                {
                    AddChk(item, FuncSizeFToString);
                }
            }
            else
            {
                if (_allFloat == null || _allFloat.Count <= 0) return;
                foreach (var item in _allFloat)
                {
                    var tmp = (float)item;
                    AddChk(tmp, x => x.ToString());
                }
            }
        }

        /// <summary>
        /// Appends to both the list and the panel, then empties the inputs for the next entry.
        /// </summary>
        void btnAddCustom_Click(object sender, EventArgs e)
        {
            float a = 0.0f;
            if (_isSize)
            {
                a = ExpondFunc.ToFloat(this.txtASize.Text);
                float b = ExpondFunc.ToFloat(this.txtBSize.Text);
                SizeF c = new SizeF(a, b);
                _allSize.Add(c);
                AddChk(c, FuncSizeFToString);
            }
            else
            {
                a = ExpondFunc.ToFloat(this.txtASize.Text);
                _allFloat.Add(a);
                AddChk(a, x => x.ToString());
            }

            this.txtASize.Text = string.Empty;
            this.txtBSize.Text = string.Empty;
            this.txtASize.SelectAll();
        }

        public static System.Windows.Forms.DialogResult ShowDialogEx(string txt, out string newTxt, string unit = "cm", bool isSize = true)
        {
            using (PcsBlockInput form = new PcsBlockInput(isSize, unit, txt))
            {
                // ShowDialog returns after the OK or Cancel handler closes the form. DialogResult
                // and the lists are read before the using block disposes it.
                form.ShowDialog();
                newTxt = null;
                if (form.DialogResult == DialogResult.OK)
                {
                    // Sizes are rejoined as "w*h;w*h" and lengths with float's default formatting.
                    // For example, removing 10*20 from "10*20;5*5" returns "5*5".
                    if (isSize && form._allSize != null && form._allSize.Count > 0)
                        newTxt = string.Join(";", form._allSize.Select(FuncSizeFToString));
                    else
                        if (!isSize && form._allFloat != null && form._allFloat.Count > 0)
                            newTxt = string.Join(";", form._allFloat);
                }
                return form.DialogResult;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PcsBlockInput));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtASize = new System.Windows.Forms.TextBox();
            this.txtBSize = new System.Windows.Forms.TextBox();
            this.btnAddCustom = new System.Windows.Forms.Button();
            this.flpAllBlock = new System.Windows.Forms.FlowLayoutPanel();
            this.lblUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(87, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(170, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "新增区块：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "*";
            // 
            // txtASize
            // 
            this.txtASize.Location = new System.Drawing.Point(92, 28);
            this.txtASize.Name = "txtASize";
            this.txtASize.Size = new System.Drawing.Size(61, 21);
            this.txtASize.TabIndex = 0;
            // 
            // txtBSize
            // 
            this.txtBSize.Location = new System.Drawing.Point(164, 28);
            this.txtBSize.Name = "txtBSize";
            this.txtBSize.Size = new System.Drawing.Size(61, 21);
            this.txtBSize.TabIndex = 1;
            // 
            // btnAddCustom
            // 
            this.btnAddCustom.ForeColor = System.Drawing.Color.Chocolate;
            this.btnAddCustom.Location = new System.Drawing.Point(253, 27);
            this.btnAddCustom.Name = "btnAddCustom";
            this.btnAddCustom.Size = new System.Drawing.Size(52, 23);
            this.btnAddCustom.TabIndex = 2;
            this.btnAddCustom.Text = "确定";
            this.btnAddCustom.UseVisualStyleBackColor = true;
            // 
            // flpAllBlock
            // 
            this.flpAllBlock.AutoScroll = true;
            this.flpAllBlock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpAllBlock.Location = new System.Drawing.Point(27, 55);
            this.flpAllBlock.Name = "flpAllBlock";
            this.flpAllBlock.Size = new System.Drawing.Size(278, 80);
            this.flpAllBlock.TabIndex = 3;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.ForeColor = System.Drawing.Color.Red;
            this.lblUnit.Location = new System.Drawing.Point(225, 32);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(17, 12);
            this.lblUnit.TabIndex = 8;
            this.lblUnit.Text = "cm";
            // 
            // PcsBlockInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(332, 210);
            this.Controls.Add(this.txtBSize);
            this.Controls.Add(this.txtASize);
            this.Controls.Add(this.flpAllBlock);
            this.Controls.Add(this.btnAddCustom);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PcsBlockInput";
            this.Text = "加工面积设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
