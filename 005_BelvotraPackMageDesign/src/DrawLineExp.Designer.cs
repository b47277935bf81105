using System;
using System.Collections.Generic;
using System.Text;

namespace Belvotra.PackMage.Design
{
    public class DrawLineExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtExp = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbLineExp = new System.Windows.Forms.RadioButton();
            this.rbPdfExp = new System.Windows.Forms.RadioButton();
            this.btnTextExLineType = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtExp
            // 
            this.txtExp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExp.Location = new System.Drawing.Point(12, 12);
            this.txtExp.Multiline = true;
            this.txtExp.Name = "txtExp";
            this.txtExp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtExp.Size = new System.Drawing.Size(579, 187);
            this.txtExp.TabIndex = 0;
            this.txtExp.Text = "polyline:100,100,300,300;";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(516, 205);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "GO";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbLineExp
            // 
            this.rbLineExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbLineExp.AutoSize = true;
            this.rbLineExp.Location = new System.Drawing.Point(13, 206);
            this.rbLineExp.Name = "rbLineExp";
            this.rbLineExp.Size = new System.Drawing.Size(131, 16);
            this.rbLineExp.TabIndex = 2;
            this.rbLineExp.TabStop = true;
            this.rbLineExp.Text = "线条表达式(可简式)";
            this.rbLineExp.UseVisualStyleBackColor = true;
            // 
            // rbPdfExp
            // 
            this.rbPdfExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbPdfExp.AutoSize = true;
            this.rbPdfExp.Location = new System.Drawing.Point(150, 206);
            this.rbPdfExp.Name = "rbPdfExp";
            this.rbPdfExp.Size = new System.Drawing.Size(65, 16);
            this.rbPdfExp.TabIndex = 3;
            this.rbPdfExp.TabStop = true;
            this.rbPdfExp.Text = "pdf线条";
            this.rbPdfExp.UseVisualStyleBackColor = true;
            // 
            // btnTextExLineType
            // 
            this.btnTextExLineType.Location = new System.Drawing.Point(423, 205);
            this.btnTextExLineType.Name = "btnTextExLineType";
            this.btnTextExLineType.Size = new System.Drawing.Size(75, 23);
            this.btnTextExLineType.TabIndex = 4;
            this.btnTextExLineType.Text = "测试线形";
            this.btnTextExLineType.UseVisualStyleBackColor = true;
            this.btnTextExLineType.Click += new System.EventHandler(this.btnTextExLineType_Click);
            // 
            // DrawLineExp
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 239);
            this.Controls.Add(this.btnTextExLineType);
            this.Controls.Add(this.rbPdfExp);
            this.Controls.Add(this.rbLineExp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtExp);
            this.Name = "DrawLineExp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DrawLineExp";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DrawLineExp()
        {
            InitializeComponent();

            string rbStr = "0";
            Common.XmlCommon.LoadOne("DrawLineExpRb", MultiLanguage.Setting.UserID, "Rb", ref rbStr);
            switch (rbStr)
            {
                case "0":
                    this.rbLineExp.Checked = true;
                    break;
                case "1":
                    this.rbPdfExp.Checked = true;
                    break;
            }
            this.rbLineExp.CheckedChanged += (a,b) =>
                {
                    if(this.rbLineExp.Checked)
                        Common.XmlCommon.SaveOne("DrawLineExpRb", MultiLanguage.Setting.UserID, "Rb", "0");
                };
            this.rbPdfExp.CheckedChanged += (a, b) =>
                {
                    if (this.rbPdfExp.Checked)
                        Common.XmlCommon.SaveOne("DrawLineExpRb", MultiLanguage.Setting.UserID, "Rb", "1");
                };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.rbLineExp.Checked)
            {
                if (this.txtExp.Text.StartsWith("{\"shape\":"))//web的表达式
                {
                    PackMageDesign.Singleton.AddParts(BaseForDraw.Parts.ReadExpToParts(WebExpToLineExp(this.txtExp.Text)));
                }
                else
                {
                    PackMageDesign.Singleton.AddParts(BaseForDraw.Parts.ReadExpToParts(this.txtExp.Text));
                }
            }
            else if (this.rbPdfExp.Checked)
            {
                PackMageDesign.Singleton.AddParts(BaseForDraw.Parts.ReadPdfExpToParts(this.txtExp.Text));
            }
        }

        private string WebExpToLineExp(string webExp)
        {
            StringBuilder parts = new StringBuilder();
            string[] partExp = webExp.Split(new string[] { "},{" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in partExp)
            {
                int stInt = s.IndexOf("\"shape\":\"") + 9;
                int edInt = s.IndexOf("\",\"type\"");
                switch (s.Substring(stInt, edInt - stInt))
                {
                    case "L":
                        parts.Append("line:");
                        break;
                    case "C":
                        parts.Append("arc:");
                        break;
                    case "PL":
                        parts.Append("polyline:");
                        break;
                    case "CUR":
                        parts.Append("curve:");
                        break;
                    default:
                        continue;
                }
                stInt = s.IndexOf('[') + 1;
                edInt = s.IndexOf(']');
                parts.Append(s.Substring(stInt, edInt - stInt));
                parts.Append(";");
            }
            return parts.ToString();
        }

        /// <summary>
        /// 显示线形组件中模拟的线条
        /// </summary>
        private void btnTextExLineType_Click(object sender, EventArgs e)
        {
            List<BaseForDraw.Parts> prts = new List<BaseForDraw.Parts>();
            if (this.rbLineExp.Checked)
            {
                if (this.txtExp.Text.StartsWith("{\"shape\":"))//web的表达式
                {
                    prts = BaseForDraw.Parts.ReadExpToParts(WebExpToLineExp(this.txtExp.Text));
                }
                else
                {
                    prts = BaseForDraw.Parts.ReadExpToParts(this.txtExp.Text);
                }
            }
            else if (this.rbPdfExp.Checked)
            {
                prts = BaseForDraw.Parts.ReadPdfExpToParts(this.txtExp.Text);
            }
            foreach (BaseForDraw.Parts p in prts)
            {
                List<System.Drawing.PointF> pfs = Resolution.ExLineType.ArcTearingCable(p.Stp, p.Edp);
                for (int i = 3; i < pfs.Count; i += 4)
                    PackMageDesign.Singleton.AddParts(new BaseForDraw.Parts(0, pfs[i - 3],pfs[i], pfs[i - 2], pfs[i - 1]));
            }
        }

        private System.Windows.Forms.TextBox txtExp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbLineExp;
        private System.Windows.Forms.RadioButton rbPdfExp;
        private System.Windows.Forms.Button btnTextExLineType;
    }
}
