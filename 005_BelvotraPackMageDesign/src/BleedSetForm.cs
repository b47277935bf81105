/*
 * A fixed-size dialog for entering bleed values that returns them in millimetres through
 * ConfirmBleed. On load it localizes its caption, labels and button, then fills the boxes from
 * values saved under "ValueForm"/"BleedSetForm", falling back to 5 and 0. The boxes filter
 * keystrokes and remember their text on entry. On leaving, a box's value is clamped to 0–20 mm, or
 * its remembered text is restored if conversion throws. OK converts both boxes, invokes
 * ConfirmBleed if set, saves the values and closes with DialogResult.OK.
 */
using System;
namespace Belvotra.PackMage.Design
{
    using Belvotra.PackMage.Common;
    using Belvotra.PackMage.MultiLanguage;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Action = System.Action;

	/// <summary>
	/// 出血设定窗口
	/// </summary>
    public class BleedSetForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblOut;
        private TextBox txtOut;
        private TextBox txtIn;
        private Label lblIn;
        private Button btnOK;

        /// <summary>
        /// 出血数值确认动作
        /// </summary>
        public Action<float, float> ConfirmBleed = null;
        
        public BleedSetForm()
        {
            InitializeComponent();

            txtOut.KeyPress += new KeyPressEventHandler(this.txtKeyPress);
            txtIn.KeyPress += new KeyPressEventHandler(this.txtKeyPress);

            txtOut.Enter += new EventHandler(this.TxtEnter);
            txtIn.Enter += new EventHandler(this.TxtEnter);

            txtOut.Validating += new System.ComponentModel.CancelEventHandler(this.TxtValidating);
            txtIn.Validating += new System.ComponentModel.CancelEventHandler(this.TxtValidating);

            this.Load += new EventHandler(this.BleedSetForm_Load);
        }

        private void BleedSetForm_Load(object sender, EventArgs e)
        {
            // The form and both labels go in the text list, and PackMage.Confirm is handed with
            // btnOK to the generate and relate calls.
            List<dynamic> list1 = new List<dynamic>() { this, lblOut, lblIn };
            List<Field> list2 = new List<Field>() { PackMage.Confirm };
            List<dynamic> list3 = new List<dynamic>() { btnOK };
            MultiLanguage.ExMulLanguage.ExGenerateLangConfig(this, list1, 248, 14, list2, list3, null, null);
            MultiLanguage.ExMulLanguage.ExFillLang(this, list1, null, null);
            MultiLanguage.ExMulLanguage.ExSetRelation(this, list2, list3);

            // These raw defaults stay visible when the stored array does not have exactly two
            // entries.
            txtOut.Text = "5";
            txtIn.Text = "0";
            string[] strSet = { "5", "0" };
            XmlCommon.LoadMany("ValueForm", "BleedSetForm", ref strSet);
            if (strSet.Length == 2)
            {
                // Each box is parsed in its own try, so a bad first value still lets the second
                // load.
                try
                {
                    txtOut.Text = StaticUnits.FormatUnit(float.Parse(strSet[0]), false);
                }
                catch
                {
                }
                try
                {
                    txtIn.Text = StaticUnits.FormatUnit(float.Parse(strSet[1]), false);
                }
                catch
                {
                }
            }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // A box whose text fails conversion is reported and saved as 0.
            float bleed_out = 0, bleed_in = 0;

            try
            {
                bleed_out = StaticUnits.FormatUnit2mm(txtOut.Text);
            }
            catch { }

            try
            {
                bleed_in = StaticUnits.FormatUnit2mm(txtIn.Text);
            }
            catch { }

            if (ConfirmBleed != null) ConfirmBleed(bleed_out, bleed_in);

            // The millimetre floats are stored with ToString, and the Load handler later reads
            // them with float.Parse and reformats them.
            XmlCommon.SaveMany("ValueForm", "BleedSetForm", bleed_out.ToString(), bleed_in.ToString());
            this.DialogResult = DialogResult.OK;
        }
        private void txtKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (char 8), the installed UI culture's decimal separator ('.'
            // if blank), '-' and '/' get through, and every other key is swallowed.
            string separator = System.Globalization.CultureInfo.InstalledUICulture.NumberFormat.NumberDecimalSeparator;
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != (string.IsNullOrWhiteSpace(separator) ? '.' : separator[0]) && e.KeyChar != '-' && e.KeyChar != '/')
            {
                e.Handled = true;
            }
        }
        private void TxtEnter(object sender, EventArgs e)
        {
            // Tag keeps the text as it was on entry so that TxtValidating can restore it.
            if (sender is TextBox)
            {
                ((TextBox)sender).SelectAll();
                ((TextBox)sender).Tag = ((TextBox)sender).Text;
            }
        }
        private void TxtValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // For example, text converting to 25 mm becomes 20 mm and -3 mm becomes 0, each
                // shown again through FormatUnit.
                switch (((TextBox)sender).Name)
                {
                    case "txtOut":
                        txtOut.Text = StaticUnits.FormatUnit(checkTxtBox(StaticUnits.FormatUnit2mm(txtOut.Text), 0, 20), false);
                        break;
                    case "txtIn":
                        txtIn.Text = StaticUnits.FormatUnit(checkTxtBox(StaticUnits.FormatUnit2mm(txtIn.Text), 0, 20), false);
                        break;
                }
            }
            catch
            {
                // Conversion failure puts back the text saved by TxtEnter.
                if (sender is TextBox) ((TextBox)sender).Text = ((TextBox)sender).Tag as string;
            }
        }
        /// <summary>
        /// The lower bound is checked first, so a value below min returns min.
        /// </summary>
        private float checkTxtBox(float value, float min, float max)
        {
            if (value < min) return min;
            else if (value > max) return max;
            else return value;
        }
        /// <summary>
        /// txtIn and lblIn start hidden, and btnOK is the AcceptButton, so pressing Enter runs
        /// btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BleedSetForm));
            this.lblOut = new System.Windows.Forms.Label();
            this.txtOut = new System.Windows.Forms.TextBox();
            this.txtIn = new System.Windows.Forms.TextBox();
            this.lblIn = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOut
            // 
            this.lblOut.AutoSize = true;
            this.lblOut.Location = new System.Drawing.Point(66, 25);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(41, 12);
            this.lblOut.TabIndex = 1;
            this.lblOut.Text = "出血：";
            // 
            // txtOut
            // 
            this.txtOut.Location = new System.Drawing.Point(160, 22);
            this.txtOut.Name = "txtOut";
            this.txtOut.Size = new System.Drawing.Size(66, 21);
            this.txtOut.TabIndex = 2;
            this.txtOut.Text = "5";
            // 
            // txtIn
            // 
            this.txtIn.Location = new System.Drawing.Point(160, 49);
            this.txtIn.Name = "txtIn";
            this.txtIn.Size = new System.Drawing.Size(66, 21);
            this.txtIn.TabIndex = 3;
            this.txtIn.Text = "0";
            this.txtIn.Visible = false;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Location = new System.Drawing.Point(66, 52);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(53, 12);
            this.lblIn.TabIndex = 4;
            this.lblIn.Text = "文字框：";
            this.lblIn.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(151, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BleedSetForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblIn);
            this.Controls.Add(this.txtIn);
            this.Controls.Add(this.txtOut);
            this.Controls.Add(this.lblOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BleedSetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出血设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Disposes the designer container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
