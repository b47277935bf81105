namespace Belvotra.PackMage.Design
{
    partial class FaceList
    {
        private System.ComponentModel.IContainer components = null;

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
            this._sListBox = new System.Windows.Forms.ListView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnViewName = new System.Windows.Forms.Button();
            this.btnAngle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _sListBox
            // 
            this._sListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._sListBox.AutoArrange = false;
            this._sListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._sListBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._sListBox.FullRowSelect = true;
            this._sListBox.GridLines = true;
            this._sListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._sListBox.HideSelection = false;
            this._sListBox.LabelWrap = false;
            this._sListBox.Location = new System.Drawing.Point(0, 77);
            this._sListBox.MultiSelect = false;
            this._sListBox.Name = "_sListBox";
            this._sListBox.Size = new System.Drawing.Size(86, 503);
            this._sListBox.TabIndex = 0;
            this._sListBox.UseCompatibleStateImageBehavior = false;
            this._sListBox.View = System.Windows.Forms.View.Details;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.Location = new System.Drawing.Point(0, 0);
            this.btnNew.Margin = new System.Windows.Forms.Padding(2);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(86, 20);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "新建定义面";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Location = new System.Drawing.Point(0, 19);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(86, 20);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除面定义";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnViewName
            // 
            this.btnViewName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewName.Location = new System.Drawing.Point(0, 57);
            this.btnViewName.Name = "btnViewName";
            this.btnViewName.Size = new System.Drawing.Size(86, 20);
            this.btnViewName.TabIndex = 4;
            this.btnViewName.Text = "显示面名称";
            this.btnViewName.UseVisualStyleBackColor = true;
            this.btnViewName.Click += new System.EventHandler(this.btnViewName_Click);
            // 
            // btnAngle
            // 
            this.btnAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAngle.Location = new System.Drawing.Point(0, 38);
            this.btnAngle.Name = "btnAngle";
            this.btnAngle.Size = new System.Drawing.Size(86, 20);
            this.btnAngle.TabIndex = 3;
            this.btnAngle.Text = "折叠定义";
            this.btnAngle.UseVisualStyleBackColor = true;
            this.btnAngle.Click += new System.EventHandler(this.btnAngle_Click);
            this.btnAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAngle_MouseDown);
            // 
            // FaceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(86, 580);
            this.Controls.Add(this.btnAngle);
            this.Controls.Add(this.btnViewName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this._sListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FaceList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "FaceList";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView _sListBox;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnViewName;
        private System.Windows.Forms.Button btnAngle;
    }
}
