/*
 * Embeds another form as a titled part inside a QuotPartContainer and sizes itself to fit that
 * content. Set PartName and Content before the form loads, because the Load handler reads them
 * once. Close-button clicks on the container go to ActCloseClick when it is set.
 */
namespace Belvotra.Quotation.Modle.ProductModle
{
	using System;
	using System.Windows.Forms;
	public partial class PartModelEx : Form
	{
		public PartModelEx()
		{
			this.PartName = "";
			this.Content = null;
			this.InitializeComponent();
			// Turning TopLevel off lets this form be added as a child control.
			this.TopLevel = false;
			EventHandler handler = (a, b) => {
				if (this.Content != null)
				{
					this.partContainer.TitleText = this.PartName;
					this.partContainer.LoadForm(this.Content);
					// Content never shrinks below the container's minimum height less its vertical
					// padding.
					this.Content.MinimumSize = new System.Drawing.Size(0, (this.partContainer.MinHeight - this.partContainer.PaddingContent.Top) - this.partContainer.PaddingContent.Bottom);
					this.SetHeight();
					// Each later resize of the content recomputes the part's height.
					this.Content.SizeChanged += delegate (object x, EventArgs y) {
						this.SetHeight();
					};
				}
			};
			this.Load += handler;
			EventHandler<EventArgs> closeHandler = (a, b) => {
				// The delegate is copied to a local so the null check and the call see the same
				// value.
				Action actCloseClick = this.ActCloseClick;
				if (actCloseClick != null)
				{
					actCloseClick();
				}
			};
			this.partContainer.CloseClick += closeHandler;
		}
        public string PartName;
		public Form Content;
		public Action ActCloseClick;
		public PartModelEx(string name) : this()
		{
			this.PartName = name;
		}
		public void SetCloseVisible(bool visible)
		{
			if (this.partContainer.ShowCloseBtn != visible)
			{
				this.partContainer.ShowCloseBtn = visible;
			}
		}
		public void SetDisplayText(string displayTxt)
		{
			if (this.partContainer.DisplayText != displayTxt)
			{
				this.partContainer.DisplayText = displayTxt;
			}
		}
		public void SetHeight()
		{
			// For example, content 100 high with padding 10 top and 10 bottom gives a container of
			// 122 and a form of 127.
			this.partContainer.Height = ((((this.Content == null) ? 0 : this.Content.Height) + this.partContainer.PaddingContent.Top) + this.partContainer.PaddingContent.Bottom) + 2;
			this.Height = this.partContainer.Height + 5;
		}
			private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.partContainer = new Belvotra.PackMage.ControlLib.QuotPartContainer();
			this.SuspendLayout();
			this.partContainer.Location = new System.Drawing.Point(0, 0);
			this.partContainer.Name = "partContainer";
			this.partContainer.Size = new System.Drawing.Size(850, 180);
			this.partContainer.TabIndex = 0;
			this.partContainer.Text = "quotPartContainer1";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(850, 180);
			this.Controls.Add(this.partContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PartModelEx";
			this.Text = "PartModelEx";
			this.ResumeLayout(false);
		}
			private Belvotra.PackMage.ControlLib.QuotPartContainer partContainer;
	}
}
