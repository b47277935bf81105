/*
 * Shows a maximized MDI child form where the user enters usage-count ranges in a two-column grid.
 * The ranges become a union of select statements, which are sent with the chosen start time to the
 * WCF service. The button handler builds this text, disables itself and starts the asynchronous
 * call through Connect2WCF.RunAsync. On completion the button is re-enabled and rows with ID 20
 * are plotted on the chart's first series.
 */
namespace Belvotra.PackMage.Chat
{
	using Belvotra.PackMage.Common;
	using Belvotra.PackMage.Connect2WCF;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	
	
	public class FreqAnalyse : Form
	{
		
		/// <summary>
		/// Holds the open instance; ShowSingleTon replaces it only when it is null or disposed.
		/// </summary>
		public static FreqAnalyse SingleTon;
		
		private System.Windows.Forms.Label label1;
		
		private Panel panelFreqAna;
		
		private GroupBox gbFreqAnaFilter;
		
		private Label label11;
		
		private Button btnFreqAnaConfirm;
		
		private DataGridView dataGVFreqAna;
		
		private DataGridViewTextBoxColumn From;
		
		private DataGridViewTextBoxColumn To;
		
		private Chart chartFreqAna;
		
		private PictureBox pictureBox1;
		
		private DateTimePicker dtpTime;
		
		private Label lblTime;
		
		private System.ComponentModel.IContainer components;
		
		public FreqAnalyse()
		{
			this.InitializeComponent();
			this.btnFreqAnaConfirm.Click += new System.EventHandler(this.btnFreqAnaConfirm_Click);
			// Lets only digits and backspace reach a cell editor; any other key is marked handled
			// and dropped.
			KeyPressEventHandler keyPress = delegate(object a, KeyPressEventArgs b)
			{
				if (((b.KeyChar >= '0') 
							&& (b.KeyChar <= '9')) 
							|| (b.KeyChar == '\b'))
				{
					b.Handled = false;
				}
				else
				{
					b.Handled = true;
				}
			};
			// Attaches the digit filter to the editing control the grid shows, so typed cell input
			// is limited to digits.
			this.dataGVFreqAna.EditingControlShowing += delegate(object a, DataGridViewEditingControlShowingEventArgs b)
			{
				Control c = b.Control;
				c.KeyPress += new KeyPressEventHandler(keyPress);
			};
			// Seeds the default ranges 1, 2 to 5, 6 to 10 and 11 upward; the empty To cell in the
			// last row makes that range open-ended.
			this.Load += delegate(object a, EventArgs b)
			{
				this.dataGVFreqAna.Rows.Add(new object[] {
							1,
							1});
				this.dataGVFreqAna.Rows.Add(new object[] {
							2,
							5});
				this.dataGVFreqAna.Rows.Add(new object[] {
							6,
							10});
				this.dataGVFreqAna.Rows.Add(new object[] {
							11,
							null});
			};
		}
		
		private void EnabledButton(bool enabled)
		{
			this.btnFreqAnaConfirm.Enabled = enabled;
		}
		
		private void btnFreqAnaConfirm_Click(object sender, EventArgs e)
		{
			string sql;
			// The start time is read here on the UI thread and captured by the call delegate
			// below.
			DateTime dt = this.dtpTime.Value;
			if (this.GenerateSQLFromDGV(out sql) == false)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(sql))
			{
				MessageBox.Show("sql语句解析错误！");
			}
			else
			{
				if (sql.Length > 200)
				{
					MessageBox.Show("长度超过限制了，最多11行");
				}
				else
				{
					// The button stays disabled until the completion handler re-enables it, on
					// error or on success.
					this.EnabledButton(false);
					Action<Belvotra.PackMage.Connect2WCF.ServiceReference.WcfServiceClient, Action<bool>> a = delegate(Belvotra.PackMage.Connect2WCF.ServiceReference.WcfServiceClient sc, Action<bool> ifError)
					{
						// Re-enables the button through InvokeRun, then reports the outcome to
						// RunAsync through ifError: true after showing the error, false after
						// binding the result.
						sc.GetRreqAnalyseDataByRegionCompleted += delegate(object s, Belvotra.PackMage.Connect2WCF.ServiceReference.GetRreqAnalyseDataByRegionCompletedEventArgs b)
						{
							bool hasError = (b.Error != null);
							StaticMethods.InvokeRun(delegate()
							{
								this.EnabledButton(true);
							}, this);
							if (hasError)
							{
								MessageBox.Show("错啦！" + b.Error);
								ifError(true);
							}
							else
							{
								this.BindingAnaData(b.Result);
								ifError(false);
							}
						};
					};
					Action<Belvotra.PackMage.Connect2WCF.ServiceReference.WcfServiceClient> call = delegate(Belvotra.PackMage.Connect2WCF.ServiceReference.WcfServiceClient sc)
					{
						sc.GetRreqAnalyseDataByRegionAsync(Belvotra.PackMage.Connect2WCF.Connect2WCF.User, sql, dt);
					};
					Belvotra.PackMage.Connect2WCF.Connect2WCF.RunAsync(a, call, 1);
				}
			}
		}
		
		private void BindingAnaData(IEnumerable<Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData> data)
		{
			ChartData freqSortData = new ChartData();
			float 包含计数 = 0;
			// Only items with ID 20 become points, with AnaStyle as X and CountNum as Y; any other
			// ID shows a message and is not plotted.
			foreach (Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData item in data)
			{
				switch (item.ID)
				{
					case 20:
						freqSortData.XData.Add(item.AnaStyle);
						freqSortData.YData.Add(item.CountNum);
						包含计数 += item.CountNum;
						continue;
					default:
						MessageBox.Show("DrawRegAnaData出错了");
						break;
				}
			}
			var 画图 = this.chartFreqAna;

			// Binding goes through InvokeRun with this form, because the data arrives in the
			// service completion handler.
			StaticMethods.InvokeRun(delegate()
			{
				画图.Series[0].Points.DataBindXY(freqSortData.XData, freqSortData.YData);
			}, this);
		}
		
		private bool GenerateSQLFromDGV(out string sql)
		{
			List<NumberPair> nps = new List<NumberPair>();
			sql = "";
			// Count - 1 leaves out the last row, which is the grid's blank new-row entry.
			for (int row = 0; row < (this.dataGVFreqAna.Rows.Count - 1); row++)
			{
				// A null cell counts as blank, so a row with both cells blank or only To filled
				// adds nothing.
				string A = (this.dataGVFreqAna[0, row].Value != null) ? this.dataGVFreqAna[0, row].Value.ToString() : "";
				string B = (this.dataGVFreqAna[1, row].Value != null) ? this.dataGVFreqAna[1, row].Value.ToString() : "";
				if (!(string.IsNullOrWhiteSpace(A) || string.IsNullOrWhiteSpace(B)))
				{
					try
					{
						int a = int.Parse(A);
						int b = int.Parse(B);
						// A reversed range such as From 5 and To 3 rejects the whole grid by
						// returning false, so nothing is sent.
						if (b >= a)
						{
							nps.Add(new NumberPair(a, b));
						}
						else
						{
							MessageBox.Show("数值输入有误，请纠正！");
							return false;
						}
					}
					catch
					{
						
					}
				}
				else
				    if (!string.IsNullOrWhiteSpace(A) && string.IsNullOrWhiteSpace(B))
				    {
				    	// A row with only From becomes a range up to int.MaxValue, and the scan
				    	// stops there, so rows below it are ignored.
				    	try
				    	{
				    		nps.Add(new NumberPair(int.Parse(A)));
				    	}
				    	catch
				    	{
				    		
				    	}
				    	break;
				    }
			}
			foreach (NumberPair item in nps)
			{
				sql += string.Format(" union select {0},{1}", item.FromN, item.ToN);
			}
			if (sql.Length > 0)
			{
				// Dropping seven characters removes the leading " union ". The default rows give
				// "select 1,1 union select 2,5 union select 6,10 union select 11,2147483647".
				sql = sql.Substring(7);
			}
			// An empty grid still returns true with empty text, which the click handler reports as
			// a parse error.
			return true;
		}
		
		public static void ShowSingleTon(Form mdi)
		{
			if ((FreqAnalyse.SingleTon == null) 
						|| FreqAnalyse.SingleTon.IsDisposed)
			{
				FreqAnalyse.SingleTon = new FreqAnalyse();
				FreqAnalyse.SingleTon.Tag = "btnFreqAna";
			}
			FreqAnalyse.SingleTon.WindowState = FormWindowState.Maximized;
			FreqAnalyse.SingleTon.MdiParent = mdi;
			FreqAnalyse.SingleTon.Show();
		}
		
		protected override void Dispose(bool disposing)
		{
			if ((disposing && (this.components != null)))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The single series added here is the one BindingAnaData fills through Series[0].
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			this.label1 = new System.Windows.Forms.Label();
			this.panelFreqAna = new System.Windows.Forms.Panel();
			this.gbFreqAnaFilter = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnFreqAnaConfirm = new System.Windows.Forms.Button();
			this.dataGVFreqAna = new System.Windows.Forms.DataGridView();
			this.From = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.chartFreqAna = new Chart();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.lblTime = new System.Windows.Forms.Label();
			this.panelFreqAna.SuspendLayout();
			this.gbFreqAnaFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGVFreqAna)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartFreqAna)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("黑体", 15F, (System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label1.ForeColor = System.Drawing.Color.Chocolate;
			label1.Location = new System.Drawing.Point(49, 17);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(189, 20);
			label1.TabIndex = 3;
			label1.Text = "用户活跃度分析统计";
			panelFreqAna.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
									| AnchorStyles.Left) 
									| AnchorStyles.Right)));
			panelFreqAna.Controls.Add(this.gbFreqAnaFilter);
			panelFreqAna.Controls.Add(this.chartFreqAna);
			panelFreqAna.Location = new System.Drawing.Point(0, 53);
			panelFreqAna.Name = "panelFreqAna";
			panelFreqAna.Size = new System.Drawing.Size(755, 515);
			panelFreqAna.TabIndex = 13;
			gbFreqAnaFilter.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
									| AnchorStyles.Right)));
			gbFreqAnaFilter.Controls.Add(this.label11);
			gbFreqAnaFilter.Controls.Add(this.btnFreqAnaConfirm);
			gbFreqAnaFilter.Controls.Add(this.dataGVFreqAna);
			gbFreqAnaFilter.Location = new System.Drawing.Point(597, 0);
			gbFreqAnaFilter.Name = "gbFreqAnaFilter";
			gbFreqAnaFilter.Size = new System.Drawing.Size(155, 514);
			gbFreqAnaFilter.TabIndex = 21;
			gbFreqAnaFilter.TabStop = false;
			gbFreqAnaFilter.Text = "自定义次数";
			label11.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
									| AnchorStyles.Right)));
			label11.AutoSize = true;
			label11.ForeColor = System.Drawing.Color.Chocolate;
			label11.Location = new System.Drawing.Point(4, 374);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(149, 84);
			label11.TabIndex = 5;
			label11.Text = "* 已有0次的统计,不用输入\r\n\r\n* 输入1和1,表示1次；\r\n\r\n* 输入3和5,表示3~5次；\r\n\r\n* 只输入21,表示21次以上";
			label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			btnFreqAnaConfirm.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
									| AnchorStyles.Right)));
			btnFreqAnaConfirm.Location = new System.Drawing.Point(40, 486);
			btnFreqAnaConfirm.Name = "btnFreqAnaConfirm";
			btnFreqAnaConfirm.Size = new System.Drawing.Size(75, 23);
			btnFreqAnaConfirm.TabIndex = 4;
			btnFreqAnaConfirm.Text = "确定";
			btnFreqAnaConfirm.UseVisualStyleBackColor = true;
			dataGVFreqAna.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
									| AnchorStyles.Left) 
									| AnchorStyles.Right)));
			dataGVFreqAna.BackgroundColor = System.Drawing.SystemColors.Control;
			dataGVFreqAna.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGVFreqAna.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.From,
									this.To});
			dataGVFreqAna.Location = new System.Drawing.Point(6, 20);
			dataGVFreqAna.Name = "dataGVFreqAna";
			dataGVFreqAna.RowHeadersWidth = 14;
			dataGVFreqAna.RowTemplate.Height = 23;
			dataGVFreqAna.Size = new System.Drawing.Size(148, 347);
			dataGVFreqAna.TabIndex = 3;
			From.HeaderText = "From";
			From.Name = "From";
			From.Width = 58;
			To.HeaderText = "To";
			To.Name = "To";
			To.Width = 58;
			chartFreqAna.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
									| AnchorStyles.Left) 
									| AnchorStyles.Right)));
			chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDot;
			chartArea1.AxisX.Title = "(注: 数据从2009.4.6开始（2019.8.1为新价格开始），0次仅统计2012.1.1以后数据)   使用次数";
			chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
			chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisX.TitleForeColor = System.Drawing.Color.Red;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDot;
			chartArea1.AxisY.Title = "人数";
			chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisY.TitleForeColor = System.Drawing.Color.Red;
			chartArea1.Name = "ChartMonth";
			chartFreqAna.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Far;
			legend1.BorderDashStyle = ChartDashStyle.NotSet;
			legend1.DockedToChartArea = "ChartMonth";
			legend1.Docking = Docking.Top;
			legend1.Enabled = false;
			legend1.IsDockedInsideChartArea = false;
			legend1.Name = "Legend1";
			chartFreqAna.Legends.Add(legend1);
			chartFreqAna.Location = new System.Drawing.Point(0, 0);
			chartFreqAna.Name = "chartFreqAna";
			chartFreqAna.Palette = ChartColorPalette.Bright;
			series1.ChartArea = "ChartMonth";
			series1.IsValueShownAsLabel = true;
			series1.IsVisibleInLegend = false;
			series1.Legend = "Legend1";
			series1.Name = "SeriesCustom";
			chartFreqAna.Series.Add(series1);
			chartFreqAna.Size = new System.Drawing.Size(591, 515);
			chartFreqAna.TabIndex = 20;
			pictureBox1.Image = global::Belvotra.PackMage.Chat.Properties.Resources.FreqSort;
			pictureBox1.InitialImage = null;
			pictureBox1.Location = new System.Drawing.Point(12, 10);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(38, 35);
			pictureBox1.TabIndex = 14;
			pictureBox1.TabStop = false;
			dtpTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			dtpTime.Location = new System.Drawing.Point(597, 16);
			dtpTime.Name = "dtpTime";
			dtpTime.Size = new System.Drawing.Size(153, 21);
			dtpTime.TabIndex = 15;
			dtpTime.Value = new System.DateTime(2019, 8, 1, 0, 0, 0, 0);
			lblTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			lblTime.AutoSize = true;
			lblTime.Location = new System.Drawing.Point(526, 20);
			lblTime.Name = "lblTime";
			lblTime.Size = new System.Drawing.Size(65, 12);
			lblTime.TabIndex = 16;
			lblTime.Text = "统计起点：";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(752, 568);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panelFreqAna);
			this.Controls.Add(this.label1);
			this.Name = "FreqAnalyse";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "用户活跃度分析统计";
			panelFreqAna.ResumeLayout(false);
			gbFreqAnaFilter.ResumeLayout(false);
			gbFreqAnaFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGVFreqAna)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartFreqAna)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// One count range for the query; FromN may equal ToN, as in the default 1 and 1 row.
		/// </summary>
		private struct NumberPair
		{
			
			public int FromN;
			
			public int ToN;
			
			public NumberPair(int f, int t)
			{
				this.FromN = f;
				this.ToN = t;
			}
			
			/// <summary>
			/// With no upper bound given, ToN is int.MaxValue, and that number is written into the
			/// query text.
			/// </summary>
			public NumberPair(int f)
			{
				this.FromN = f;
				this.ToN = int.MaxValue;
			}
			
			public override string ToString()
			{
				return (this.FromN.ToString() + " ~ " + this.ToN.ToString());
			}
		}
	}
}
