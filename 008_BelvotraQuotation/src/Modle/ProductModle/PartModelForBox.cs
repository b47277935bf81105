/*
 * Drives the colour-box part editor in the quotation program, a borderless form that is embedded
 * as one part of a product. An external callback supplies the box layout through
 * DoAfterGetBoxData, and the user sets colours, paper, presses, post-press processes and extra
 * fees. The paper combos cascade from type to weight to brand, and FillChosenPaper turns the
 * chosen paper into raw sheet sizes in _dicOrgPaper. Quot reads this state: FillPartDic builds the
 * part parameters, presses are filtered against the layout's sheet size, every raw size and box
 * composition is expanded into Tie-based QuotResultForBox schemes, and the pruned list becomes
 * _quotRes. comResultList then picks the scheme that GenerateResultDetail displays and that
 * CalcPartLevelCost, GetXElement and the hand-split helpers read. Box data and a paper must exist
 * before Quot, and InitcomResultList must run after it so a scheme is selected.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FSharp;
using Belvotra.Quotation.Modle;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.Quotation.ServiceReference;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// Implements IPartModel for the part named "彩盒". The designer layout sits in the first region
    /// and the hand-written quoting and persistence logic follows it.
    /// </summary>
    public class PartModelForBox : Form, IPartModel
    {
        #region 设计器代码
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
            // components owns the tooltip created with it in InitializeComponent, so disposing the
            // container also releases that tooltip along with any other component added to it.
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
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCommon = new System.Windows.Forms.Button();
            this.flpItemOption = new System.Windows.Forms.Panel();
            this.btnToPM = new System.Windows.Forms.Button();
            this.flpSize = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtW = new System.Windows.Forms.TextBox();
            this.lblH = new System.Windows.Forms.Label();
            this.txtH = new System.Windows.Forms.TextBox();
            this.picNotice1 = new System.Windows.Forms.PictureBox();
            this.panShow2 = new System.Windows.Forms.Panel();
            this.txtPartRate = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pan1 = new System.Windows.Forms.Panel();
            this.flpQuotRes = new System.Windows.Forms.FlowLayoutPanel();
            this.panSplit = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comResultList = new System.Windows.Forms.ComboBox();
            this.lblResultDesc = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.flpQuotResult = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTipPart = new System.Windows.Forms.ToolTip(this.components);
            this.picHidePrint = new System.Windows.Forms.PictureBox();
            this.picHideProcess = new System.Windows.Forms.PictureBox();
            this.panBasic = new System.Windows.Forms.Panel();
            this.panCustomMakeup = new System.Windows.Forms.Panel();
            this.panSubMakeUp = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panAfterPrint = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panCommonProcess = new System.Windows.Forms.Panel();
            this.panMore = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.flpProcessParams = new System.Windows.Forms.FlowLayoutPanel();
            this.panOtherFee = new System.Windows.Forms.Panel();
            this.flpOtherFee = new System.Windows.Forms.FlowLayoutPanel();
            this.panOther1 = new System.Windows.Forms.Panel();
            this.txtFee = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lnkAdd3 = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lnkAdd2 = new System.Windows.Forms.LinkLabel();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lnkAdd1 = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panNoPrint = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.panHasPrint = new System.Windows.Forms.Panel();
            this.panPrint = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.panOtherObjectiveRef = new System.Windows.Forms.Panel();
            this.chkPrintLossAlone = new System.Windows.Forms.CheckBox();
            this.btnObjectiveRef = new System.Windows.Forms.Button();
            this.txtObjectiveRef = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panPaper = new System.Windows.Forms.Panel();
            this.txtPaperUnitPrice = new System.Windows.Forms.TextBox();
            this.cboPaperBrand = new System.Windows.Forms.ComboBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboPaperWeight = new System.Windows.Forms.ComboBox();
            this.cboPaperType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panColor = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flpSpotColor = new System.Windows.Forms.FlowLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtFrontBaseColor = new System.Windows.Forms.TextBox();
            this.txtBackBaseColor = new System.Windows.Forms.TextBox();
            this.txtSpotColorQty = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.btnToPMStep = new System.Windows.Forms.Button();
            this.flpItemOption.SuspendLayout();
            this.flpSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).BeginInit();
            this.panShow2.SuspendLayout();
            this.pan1.SuspendLayout();
            this.flpQuotRes.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHidePrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHideProcess)).BeginInit();
            this.panBasic.SuspendLayout();
            this.panCustomMakeup.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panAfterPrint.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panOtherFee.SuspendLayout();
            this.panOther1.SuspendLayout();
            this.panNoPrint.SuspendLayout();
            this.panHasPrint.SuspendLayout();
            this.panOtherObjectiveRef.SuspendLayout();
            this.panPaper.SuspendLayout();
            this.panColor.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCommon
            // 
            this.btnCommon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCommon.Location = new System.Drawing.Point(505, 3);
            this.btnCommon.Name = "btnCommon";
            this.btnCommon.Size = new System.Drawing.Size(70, 20);
            this.btnCommon.TabIndex = 10;
            this.btnCommon.Tag = "Admin";
            this.btnCommon.Text = "设置工序";
            this.btnCommon.UseVisualStyleBackColor = true;
            this.btnCommon.Visible = false;
            this.btnCommon.Click += new System.EventHandler(this.btnCommon_Click);
            // 
            // flpItemOption
            // 
            this.flpItemOption.Controls.Add(this.btnToPM);
            this.flpItemOption.Controls.Add(this.btnCommon);
            this.flpItemOption.Controls.Add(this.flpSize);
            this.flpItemOption.Controls.Add(this.panShow2);
            this.flpItemOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpItemOption.Location = new System.Drawing.Point(150, 0);
            this.flpItemOption.Margin = new System.Windows.Forms.Padding(0);
            this.flpItemOption.Name = "flpItemOption";
            this.flpItemOption.Size = new System.Drawing.Size(640, 28);
            this.flpItemOption.TabIndex = 0;
            // 
            // btnToPM
            // 
            this.btnToPM.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToPM.ForeColor = System.Drawing.Color.Chocolate;
            this.btnToPM.Location = new System.Drawing.Point(1, 2);
            this.btnToPM.Name = "btnToPM";
            this.btnToPM.Size = new System.Drawing.Size(71, 23);
            this.btnToPM.TabIndex = 11;
            this.btnToPM.Text = "选择盒型";
            this.btnToPM.UseVisualStyleBackColor = true;
            // 
            // flpSize
            // 
            this.flpSize.AutoSize = true;
            this.flpSize.Controls.Add(this.label1);
            this.flpSize.Controls.Add(this.txtW);
            this.flpSize.Controls.Add(this.lblH);
            this.flpSize.Controls.Add(this.txtH);
            this.flpSize.Controls.Add(this.picNotice1);
            this.flpSize.Location = new System.Drawing.Point(72, 0);
            this.flpSize.Margin = new System.Windows.Forms.Padding(0);
            this.flpSize.Name = "flpSize";
            this.flpSize.Size = new System.Drawing.Size(198, 27);
            this.flpSize.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "展开宽";
            // 
            // txtW
            // 
            this.txtW.Location = new System.Drawing.Point(44, 3);
            this.txtW.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtW.Name = "txtW";
            this.txtW.ReadOnly = true;
            this.txtW.Size = new System.Drawing.Size(42, 21);
            this.txtW.TabIndex = 0;
            this.txtW.Tag = "s-ave";
            this.txtW.Text = "210";
            // 
            // lblH
            // 
            this.lblH.AutoSize = true;
            this.lblH.Location = new System.Drawing.Point(86, 6);
            this.lblH.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(47, 12);
            this.lblH.TabIndex = 6;
            this.lblH.Text = "*展开高";
            // 
            // txtH
            // 
            this.txtH.Location = new System.Drawing.Point(133, 3);
            this.txtH.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtH.Name = "txtH";
            this.txtH.ReadOnly = true;
            this.txtH.Size = new System.Drawing.Size(42, 21);
            this.txtH.TabIndex = 1;
            this.txtH.Tag = "s-ave";
            this.txtH.Text = "285";
            // 
            // picNotice1
            // 
            this.picNotice1.Image = global::Belvotra.Quotation.Properties.Resources.Notice;
            this.picNotice1.Location = new System.Drawing.Point(181, 5);
            this.picNotice1.Margin = new System.Windows.Forms.Padding(6, 5, 0, 0);
            this.picNotice1.Name = "picNotice1";
            this.picNotice1.Size = new System.Drawing.Size(9, 16);
            this.picNotice1.TabIndex = 31;
            this.picNotice1.TabStop = false;
            this.picNotice1.Visible = false;
            // 
            // panShow2
            // 
            this.panShow2.Controls.Add(this.txtPartRate);
            this.panShow2.Controls.Add(this.label14);
            this.panShow2.Controls.Add(this.label20);
            this.panShow2.Location = new System.Drawing.Point(280, 0);
            this.panShow2.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panShow2.Name = "panShow2";
            this.panShow2.Size = new System.Drawing.Size(99, 28);
            this.panShow2.TabIndex = 2;
            this.panShow2.Visible = false;
            // 
            // txtPartRate
            // 
            this.txtPartRate.Location = new System.Drawing.Point(46, 3);
            this.txtPartRate.Name = "txtPartRate";
            this.txtPartRate.Size = new System.Drawing.Size(24, 21);
            this.txtPartRate.TabIndex = 6;
            this.txtPartRate.Tag = "save";
            this.txtPartRate.Text = "1";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(70, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "部件";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 6);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "1产品＝";
            // 
            // pan1
            // 
            this.pan1.AutoSize = true;
            this.pan1.Controls.Add(this.flpQuotRes);
            this.pan1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan1.Location = new System.Drawing.Point(0, 250);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(790, 99);
            this.pan1.TabIndex = 1;
            // 
            // flpQuotRes
            // 
            this.flpQuotRes.AutoSize = true;
            this.flpQuotRes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpQuotRes.Controls.Add(this.panSplit);
            this.flpQuotRes.Controls.Add(this.panel1);
            this.flpQuotRes.Controls.Add(this.flpQuotResult);
            this.flpQuotRes.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpQuotRes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpQuotRes.Location = new System.Drawing.Point(0, 0);
            this.flpQuotRes.Name = "flpQuotRes";
            this.flpQuotRes.Size = new System.Drawing.Size(790, 99);
            this.flpQuotRes.TabIndex = 5;
            this.flpQuotRes.Visible = false;
            this.flpQuotRes.WrapContents = false;
            // 
            // panSplit
            // 
            this.panSplit.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSplit.Location = new System.Drawing.Point(0, 0);
            this.panSplit.Margin = new System.Windows.Forms.Padding(0);
            this.panSplit.Name = "panSplit";
            this.panSplit.Size = new System.Drawing.Size(790, 3);
            this.panSplit.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnToPMStep);
            this.panel1.Controls.Add(this.comResultList);
            this.panel1.Controls.Add(this.lblResultDesc);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Location = new System.Drawing.Point(0, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 27);
            this.panel1.TabIndex = 0;
            // 
            // comResultList
            // 
            this.comResultList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comResultList.FormattingEnabled = true;
            this.comResultList.Location = new System.Drawing.Point(80, 4);
            this.comResultList.Name = "comResultList";
            this.comResultList.Size = new System.Drawing.Size(72, 20);
            this.comResultList.TabIndex = 1;
            this.comResultList.SelectedIndexChanged += new System.EventHandler(this.comResultList_SelectedIndexChanged);
            // 
            // lblResultDesc
            // 
            this.lblResultDesc.AutoSize = true;
            this.lblResultDesc.ForeColor = System.Drawing.Color.Red;
            this.lblResultDesc.Location = new System.Drawing.Point(291, 8);
            this.lblResultDesc.Name = "lblResultDesc";
            this.lblResultDesc.Size = new System.Drawing.Size(0, 12);
            this.lblResultDesc.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(231, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "方案说明：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "报价方案：";
            // 
            // flpQuotResult
            // 
            this.flpQuotResult.Location = new System.Drawing.Point(10, 30);
            this.flpQuotResult.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.flpQuotResult.Name = "flpQuotResult";
            this.flpQuotResult.Size = new System.Drawing.Size(780, 69);
            this.flpQuotResult.TabIndex = 1;
            // 
            // toolTipPart
            // 
            this.toolTipPart.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // picHidePrint
            // 
            this.picHidePrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHidePrint.Image = global::Belvotra.Quotation.Properties.Resources.Expand;
            this.picHidePrint.Location = new System.Drawing.Point(43, 7);
            this.picHidePrint.Name = "picHidePrint";
            this.picHidePrint.Size = new System.Drawing.Size(9, 9);
            this.picHidePrint.TabIndex = 3;
            this.picHidePrint.TabStop = false;
            this.toolTipPart.SetToolTip(this.picHidePrint, "展开印刷选项");
            // 
            // picHideProcess
            // 
            this.picHideProcess.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHideProcess.Image = global::Belvotra.Quotation.Properties.Resources.Expand;
            this.picHideProcess.Location = new System.Drawing.Point(43, 7);
            this.picHideProcess.Name = "picHideProcess";
            this.picHideProcess.Size = new System.Drawing.Size(9, 9);
            this.picHideProcess.TabIndex = 3;
            this.picHideProcess.TabStop = false;
            this.toolTipPart.SetToolTip(this.picHideProcess, "展开更多工序");
            // 
            // panBasic
            // 
            this.panBasic.Controls.Add(this.panCustomMakeup);
            this.panBasic.Controls.Add(this.flowLayoutPanel2);
            this.panBasic.Controls.Add(this.panNoPrint);
            this.panBasic.Controls.Add(this.panHasPrint);
            this.panBasic.Controls.Add(this.panOtherObjectiveRef);
            this.panBasic.Controls.Add(this.panPaper);
            this.panBasic.Controls.Add(this.panColor);
            this.panBasic.Controls.Add(this.flpItemOption);
            this.panBasic.Controls.Add(this.panel3);
            this.panBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBasic.Location = new System.Drawing.Point(0, 0);
            this.panBasic.Name = "panBasic";
            this.panBasic.Size = new System.Drawing.Size(790, 250);
            this.panBasic.TabIndex = 2;
            // 
            // panCustomMakeup
            // 
            this.panCustomMakeup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panCustomMakeup.Controls.Add(this.panSubMakeUp);
            this.panCustomMakeup.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCustomMakeup.Location = new System.Drawing.Point(150, 233);
            this.panCustomMakeup.Name = "panCustomMakeup";
            this.panCustomMakeup.Size = new System.Drawing.Size(640, 14);
            this.panCustomMakeup.TabIndex = 11;
            this.panCustomMakeup.Visible = false;
            // 
            // panSubMakeUp
            // 
            this.panSubMakeUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panSubMakeUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSubMakeUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSubMakeUp.Location = new System.Drawing.Point(0, 0);
            this.panSubMakeUp.Name = "panSubMakeUp";
            this.panSubMakeUp.Size = new System.Drawing.Size(640, 14);
            this.panSubMakeUp.TabIndex = 0;
            this.panSubMakeUp.Visible = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.panAfterPrint);
            this.flowLayoutPanel2.Controls.Add(this.flpProcessParams);
            this.flowLayoutPanel2.Controls.Add(this.panOtherFee);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(150, 151);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(640, 82);
            this.flowLayoutPanel2.TabIndex = 10;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panAfterPrint
            // 
            this.panAfterPrint.AutoSize = true;
            this.panAfterPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panAfterPrint.Controls.Add(this.flowLayoutPanel1);
            this.panAfterPrint.Controls.Add(this.picHideProcess);
            this.panAfterPrint.Controls.Add(this.label10);
            this.panAfterPrint.Location = new System.Drawing.Point(0, 0);
            this.panAfterPrint.Margin = new System.Windows.Forms.Padding(0);
            this.panAfterPrint.Name = "panAfterPrint";
            this.panAfterPrint.Size = new System.Drawing.Size(640, 19);
            this.panAfterPrint.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.panCommonProcess);
            this.flowLayoutPanel1.Controls.Add(this.panMore);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(64, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(576, 17);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // panCommonProcess
            // 
            this.panCommonProcess.Location = new System.Drawing.Point(0, 0);
            this.panCommonProcess.Margin = new System.Windows.Forms.Padding(0);
            this.panCommonProcess.Name = "panCommonProcess";
            this.panCommonProcess.Size = new System.Drawing.Size(488, 5);
            this.panCommonProcess.TabIndex = 0;
            // 
            // panMore
            // 
            this.panMore.Location = new System.Drawing.Point(0, 5);
            this.panMore.Margin = new System.Windows.Forms.Padding(0);
            this.panMore.Name = "panMore";
            this.panMore.Size = new System.Drawing.Size(442, 5);
            this.panMore.TabIndex = 1;
            this.panMore.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(2, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "工艺：";
            // 
            // flpProcessParams
            // 
            this.flpProcessParams.BackColor = System.Drawing.SystemColors.Control;
            this.flpProcessParams.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpProcessParams.Location = new System.Drawing.Point(86, 19);
            this.flpProcessParams.Margin = new System.Windows.Forms.Padding(86, 0, 0, 3);
            this.flpProcessParams.Name = "flpProcessParams";
            this.flpProcessParams.Size = new System.Drawing.Size(554, 16);
            this.flpProcessParams.TabIndex = 1;
            this.flpProcessParams.WrapContents = false;
            // 
            // panOtherFee
            // 
            this.panOtherFee.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panOtherFee.Controls.Add(this.flpOtherFee);
            this.panOtherFee.Controls.Add(this.panOther1);
            this.panOtherFee.Location = new System.Drawing.Point(0, 38);
            this.panOtherFee.Margin = new System.Windows.Forms.Padding(0);
            this.panOtherFee.Name = "panOtherFee";
            this.panOtherFee.Size = new System.Drawing.Size(790, 41);
            this.panOtherFee.TabIndex = 17;
            // 
            // flpOtherFee
            // 
            this.flpOtherFee.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpOtherFee.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpOtherFee.Location = new System.Drawing.Point(0, 23);
            this.flpOtherFee.Margin = new System.Windows.Forms.Padding(0);
            this.flpOtherFee.Name = "flpOtherFee";
            this.flpOtherFee.Size = new System.Drawing.Size(640, 17);
            this.flpOtherFee.TabIndex = 0;
            // 
            // panOther1
            // 
            this.panOther1.Controls.Add(this.txtFee);
            this.panOther1.Controls.Add(this.txtName);
            this.panOther1.Controls.Add(this.lnkAdd3);
            this.panOther1.Controls.Add(this.label17);
            this.panOther1.Controls.Add(this.label16);
            this.panOther1.Controls.Add(this.lnkAdd2);
            this.panOther1.Controls.Add(this.lblUnit2);
            this.panOther1.Controls.Add(this.lnkAdd1);
            this.panOther1.Controls.Add(this.label15);
            this.panOther1.Controls.Add(this.label11);
            this.panOther1.Location = new System.Drawing.Point(0, 0);
            this.panOther1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panOther1.Name = "panOther1";
            this.panOther1.Size = new System.Drawing.Size(790, 23);
            this.panOther1.TabIndex = 0;
            // 
            // txtFee
            // 
            this.txtFee.Location = new System.Drawing.Point(384, 2);
            this.txtFee.Name = "txtFee";
            this.txtFee.Size = new System.Drawing.Size(40, 21);
            this.txtFee.TabIndex = 2;
            this.txtFee.Tag = "Save";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(246, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Tag = "Save";
            // 
            // lnkAdd3
            // 
            this.lnkAdd3.AutoSize = true;
            this.lnkAdd3.Location = new System.Drawing.Point(632, 6);
            this.lnkAdd3.Name = "lnkAdd3";
            this.lnkAdd3.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd3.TabIndex = 9;
            this.lnkAdd3.TabStop = true;
            this.lnkAdd3.Text = "模板3";
            this.lnkAdd3.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(19, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "其他费项：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(345, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 3;
            this.label16.Text = "费用：";
            // 
            // lnkAdd2
            // 
            this.lnkAdd2.AutoSize = true;
            this.lnkAdd2.Location = new System.Drawing.Point(593, 6);
            this.lnkAdd2.Name = "lnkAdd2";
            this.lnkAdd2.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd2.TabIndex = 6;
            this.lnkAdd2.TabStop = true;
            this.lnkAdd2.Text = "模板2";
            this.lnkAdd2.Visible = false;
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(426, 6);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 4;
            this.lblUnit2.Text = "元";
            // 
            // lnkAdd1
            // 
            this.lnkAdd1.AutoSize = true;
            this.lnkAdd1.Location = new System.Drawing.Point(554, 6);
            this.lnkAdd1.Name = "lnkAdd1";
            this.lnkAdd1.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd1.TabIndex = 7;
            this.lnkAdd1.TabStop = true;
            this.lnkAdd1.Text = "模板1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(586, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 19;
            this.label15.Text = "）";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(466, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "添加更多费项（";
            // 
            // panNoPrint
            // 
            this.panNoPrint.Controls.Add(this.label19);
            this.panNoPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.panNoPrint.Location = new System.Drawing.Point(150, 128);
            this.panNoPrint.Name = "panNoPrint";
            this.panNoPrint.Size = new System.Drawing.Size(640, 23);
            this.panNoPrint.TabIndex = 9;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(2, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "无需印刷";
            // 
            // panHasPrint
            // 
            this.panHasPrint.AutoSize = true;
            this.panHasPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panHasPrint.Controls.Add(this.panPrint);
            this.panHasPrint.Controls.Add(this.label18);
            this.panHasPrint.Controls.Add(this.picHidePrint);
            this.panHasPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHasPrint.Location = new System.Drawing.Point(150, 104);
            this.panHasPrint.Name = "panHasPrint";
            this.panHasPrint.Size = new System.Drawing.Size(640, 24);
            this.panHasPrint.TabIndex = 8;
            // 
            // panPrint
            // 
            this.panPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panPrint.AutoSize = true;
            this.panPrint.Location = new System.Drawing.Point(64, 0);
            this.panPrint.Margin = new System.Windows.Forms.Padding(0);
            this.panPrint.Name = "panPrint";
            this.panPrint.Size = new System.Drawing.Size(576, 24);
            this.panPrint.TabIndex = 1;
            this.panPrint.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(2, 5);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 0, 3, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "印刷：";
            // 
            // panOtherObjectiveRef
            // 
            this.panOtherObjectiveRef.Controls.Add(this.chkPrintLossAlone);
            this.panOtherObjectiveRef.Controls.Add(this.btnObjectiveRef);
            this.panOtherObjectiveRef.Controls.Add(this.txtObjectiveRef);
            this.panOtherObjectiveRef.Controls.Add(this.label29);
            this.panOtherObjectiveRef.Controls.Add(this.label13);
            this.panOtherObjectiveRef.Dock = System.Windows.Forms.DockStyle.Top;
            this.panOtherObjectiveRef.Location = new System.Drawing.Point(150, 79);
            this.panOtherObjectiveRef.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panOtherObjectiveRef.Name = "panOtherObjectiveRef";
            this.panOtherObjectiveRef.Size = new System.Drawing.Size(640, 25);
            this.panOtherObjectiveRef.TabIndex = 7;
            // 
            // chkPrintLossAlone
            // 
            this.chkPrintLossAlone.AutoSize = true;
            this.chkPrintLossAlone.Enabled = false;
            this.chkPrintLossAlone.ForeColor = System.Drawing.Color.Chocolate;
            this.chkPrintLossAlone.Location = new System.Drawing.Point(421, 5);
            this.chkPrintLossAlone.Name = "chkPrintLossAlone";
            this.chkPrintLossAlone.Size = new System.Drawing.Size(168, 16);
            this.chkPrintLossAlone.TabIndex = 3;
            this.chkPrintLossAlone.Tag = "save";
            this.chkPrintLossAlone.Text = "印刷损耗按印色穷举表取值";
            this.chkPrintLossAlone.UseVisualStyleBackColor = true;
            // 
            // btnObjectiveRef
            // 
            this.btnObjectiveRef.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnObjectiveRef.Location = new System.Drawing.Point(386, 2);
            this.btnObjectiveRef.Margin = new System.Windows.Forms.Padding(0);
            this.btnObjectiveRef.Name = "btnObjectiveRef";
            this.btnObjectiveRef.Size = new System.Drawing.Size(24, 20);
            this.btnObjectiveRef.TabIndex = 2;
            this.btnObjectiveRef.Text = "...";
            this.btnObjectiveRef.UseVisualStyleBackColor = true;
            // 
            // txtObjectiveRef
            // 
            this.txtObjectiveRef.Location = new System.Drawing.Point(99, 2);
            this.txtObjectiveRef.Name = "txtObjectiveRef";
            this.txtObjectiveRef.ReadOnly = true;
            this.txtObjectiveRef.Size = new System.Drawing.Size(287, 21);
            this.txtObjectiveRef.TabIndex = 1;
            this.txtObjectiveRef.Tag = "Save";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(62, 6);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 0;
            this.label29.Text = "客来：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(2, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "干预因素：";
            // 
            // panPaper
            // 
            this.panPaper.Controls.Add(this.txtPaperUnitPrice);
            this.panPaper.Controls.Add(this.cboPaperBrand);
            this.panPaper.Controls.Add(this.lblUnit1);
            this.panPaper.Controls.Add(this.label3);
            this.panPaper.Controls.Add(this.label5);
            this.panPaper.Controls.Add(this.label2);
            this.panPaper.Controls.Add(this.cboPaperWeight);
            this.panPaper.Controls.Add(this.cboPaperType);
            this.panPaper.Controls.Add(this.label9);
            this.panPaper.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPaper.Location = new System.Drawing.Point(150, 54);
            this.panPaper.Name = "panPaper";
            this.panPaper.Size = new System.Drawing.Size(640, 25);
            this.panPaper.TabIndex = 4;
            // 
            // txtPaperUnitPrice
            // 
            this.txtPaperUnitPrice.Location = new System.Drawing.Point(412, 1);
            this.txtPaperUnitPrice.Name = "txtPaperUnitPrice";
            this.txtPaperUnitPrice.Size = new System.Drawing.Size(65, 21);
            this.txtPaperUnitPrice.TabIndex = 7;
            this.txtPaperUnitPrice.Tag = "Save_A_4";
            // 
            // cboPaperBrand
            // 
            this.cboPaperBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaperBrand.FormattingEnabled = true;
            this.cboPaperBrand.Location = new System.Drawing.Point(280, 1);
            this.cboPaperBrand.Name = "cboPaperBrand";
            this.cboPaperBrand.Size = new System.Drawing.Size(71, 20);
            this.cboPaperBrand.TabIndex = 5;
            this.cboPaperBrand.Tag = "Save_A_3";
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(477, 5);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(35, 12);
            this.lblUnit1.TabIndex = 8;
            this.lblUnit1.Text = "元/吨";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(371, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "纸价：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(208, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "g";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "品牌：";
            // 
            // cboPaperWeight
            // 
            this.cboPaperWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaperWeight.FormattingEnabled = true;
            this.cboPaperWeight.Location = new System.Drawing.Point(152, 1);
            this.cboPaperWeight.Name = "cboPaperWeight";
            this.cboPaperWeight.Size = new System.Drawing.Size(56, 20);
            this.cboPaperWeight.TabIndex = 2;
            this.cboPaperWeight.Tag = "Save_A_2";
            // 
            // cboPaperType
            // 
            this.cboPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaperType.FormattingEnabled = true;
            this.cboPaperType.Location = new System.Drawing.Point(43, 1);
            this.cboPaperType.Name = "cboPaperType";
            this.cboPaperType.Size = new System.Drawing.Size(98, 20);
            this.cboPaperType.TabIndex = 1;
            this.cboPaperType.Tag = "Save_A_1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(2, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "用纸：";
            // 
            // panColor
            // 
            this.panColor.AutoSize = true;
            this.panColor.Controls.Add(this.panel4);
            this.panColor.Controls.Add(this.label23);
            this.panColor.Controls.Add(this.label25);
            this.panColor.Controls.Add(this.label26);
            this.panColor.Controls.Add(this.label24);
            this.panColor.Controls.Add(this.txtFrontBaseColor);
            this.panColor.Controls.Add(this.txtBackBaseColor);
            this.panColor.Controls.Add(this.txtSpotColorQty);
            this.panColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panColor.Location = new System.Drawing.Point(150, 28);
            this.panColor.Name = "panColor";
            this.panColor.Size = new System.Drawing.Size(640, 26);
            this.panColor.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.flpSpotColor);
            this.panel4.Location = new System.Drawing.Point(200, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 17);
            this.panel4.TabIndex = 21;
            // 
            // flpSpotColor
            // 
            this.flpSpotColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpSpotColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpSpotColor.Location = new System.Drawing.Point(0, 0);
            this.flpSpotColor.Margin = new System.Windows.Forms.Padding(0);
            this.flpSpotColor.MaximumSize = new System.Drawing.Size(592, 500);
            this.flpSpotColor.Name = "flpSpotColor";
            this.flpSpotColor.Size = new System.Drawing.Size(440, 10);
            this.flpSpotColor.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(2, 5);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 0, 3, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "普色：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(114, 5);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(17, 12);
            this.label25.TabIndex = 4;
            this.label25.Text = "有";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(156, 5);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 6;
            this.label26.Text = "个专色";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(68, 5);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(11, 12);
            this.label24.TabIndex = 2;
            this.label24.Text = "+";
            // 
            // txtFrontBaseColor
            // 
            this.txtFrontBaseColor.Location = new System.Drawing.Point(43, 1);
            this.txtFrontBaseColor.Name = "txtFrontBaseColor";
            this.txtFrontBaseColor.Size = new System.Drawing.Size(25, 21);
            this.txtFrontBaseColor.TabIndex = 1;
            this.txtFrontBaseColor.Tag = "save";
            this.txtFrontBaseColor.Text = "4";
            // 
            // txtBackBaseColor
            // 
            this.txtBackBaseColor.Location = new System.Drawing.Point(79, 1);
            this.txtBackBaseColor.Name = "txtBackBaseColor";
            this.txtBackBaseColor.Size = new System.Drawing.Size(25, 21);
            this.txtBackBaseColor.TabIndex = 3;
            this.txtBackBaseColor.Tag = "save";
            this.txtBackBaseColor.Text = "4";
            // 
            // txtSpotColorQty
            // 
            this.txtSpotColorQty.Location = new System.Drawing.Point(131, 1);
            this.txtSpotColorQty.Name = "txtSpotColorQty";
            this.txtSpotColorQty.Size = new System.Drawing.Size(25, 21);
            this.txtSpotColorQty.TabIndex = 5;
            this.txtSpotColorQty.Tag = "save";
            this.txtSpotColorQty.Text = "0";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.picBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(150, 250);
            this.panel3.TabIndex = 3;
            // 
            // picBox
            // 
            this.picBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(150, 150);
            this.picBox.TabIndex = 2;
            this.picBox.TabStop = false;
            // 
            // btnToPMStep
            // 
            this.btnToPMStep.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToPMStep.ForeColor = System.Drawing.Color.Chocolate;
            this.btnToPMStep.Location = new System.Drawing.Point(152, 3);
            this.btnToPMStep.Name = "btnToPMStep";
            this.btnToPMStep.Size = new System.Drawing.Size(71, 23);
            this.btnToPMStep.TabIndex = 12;
            this.btnToPMStep.Text = "重新排版";
            this.btnToPMStep.UseVisualStyleBackColor = true;
            // 
            // PartModelForBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(790, 358);
            this.Controls.Add(this.pan1);
            this.Controls.Add(this.panBasic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PartModelForBox";
            this.Text = "PartModel";
            this.flpItemOption.ResumeLayout(false);
            this.flpItemOption.PerformLayout();
            this.flpSize.ResumeLayout(false);
            this.flpSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).EndInit();
            this.panShow2.ResumeLayout(false);
            this.panShow2.PerformLayout();
            this.pan1.ResumeLayout(false);
            this.pan1.PerformLayout();
            this.flpQuotRes.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHidePrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHideProcess)).EndInit();
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panCustomMakeup.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panAfterPrint.ResumeLayout(false);
            this.panAfterPrint.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panOtherFee.ResumeLayout(false);
            this.panOther1.ResumeLayout(false);
            this.panOther1.PerformLayout();
            this.panNoPrint.ResumeLayout(false);
            this.panNoPrint.PerformLayout();
            this.panHasPrint.ResumeLayout(false);
            this.panHasPrint.PerformLayout();
            this.panOtherObjectiveRef.ResumeLayout(false);
            this.panOtherObjectiveRef.PerformLayout();
            this.panPaper.ResumeLayout(false);
            this.panPaper.PerformLayout();
            this.panColor.ResumeLayout(false);
            this.panColor.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Starts hidden and carries the "Admin" tag. Its click opens the process chooser, and the
        /// chosen lists replace ListCommon and ListMore.
        /// </summary>
        private System.Windows.Forms.Button btnCommon;
        private System.Windows.Forms.Panel flpItemOption;
        private System.Windows.Forms.Panel pan1;
        private System.Windows.Forms.Panel panShow2;
        /// <summary>
        /// Holds the number of parts per product, accepting unsigned integers only. FillPartDic
        /// multiplies the product quantity by it to get "部件数量", and the M row in CalcPartLevelCost
        /// does the same, so a rate of 2 with 500 products gives 1000 parts.
        /// </summary>
        private System.Windows.Forms.TextBox txtPartRate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolTip toolTipPart;
        private System.Windows.Forms.FlowLayoutPanel flpSize;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only. DoAfterGetBoxData fills it with the spread width from the box data, and it is
        /// only written out again as part of the size text in the M row.
        /// </summary>
        private System.Windows.Forms.TextBox txtW;
        private System.Windows.Forms.Label lblH;
        /// <summary>
        /// Read-only counterpart of txtW for the spread height. Its text is joined to the width as
        /// "W*H" in the M row.
        /// </summary>
        private System.Windows.Forms.TextBox txtH;
        private System.Windows.Forms.Panel panBasic;
        private System.Windows.Forms.Panel panColor;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.FlowLayoutPanel flpSpotColor;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// ColorValidated adds the front and back base colour counts to the spot count to choose
        /// between the print and no-print panels. GetPartColor builds the PartColor from the same
        /// two boxes.
        /// </summary>
        private System.Windows.Forms.TextBox txtFrontBaseColor;
        private System.Windows.Forms.TextBox txtBackBaseColor;
        /// <summary>
        /// Sets the number of spot-colour rows generated into flpSpotColor. ReadM restores it from
        /// the fifth field of the configuration string, and GetM writes it back to that field.
        /// </summary>
        private System.Windows.Forms.TextBox txtSpotColorQty;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox picBox;
        private System.Windows.Forms.Panel panOtherObjectiveRef;
        /// <summary>
        /// Disabled in the designer. On Load it is enabled and shown only when GetPrintLossEx
        /// returns a value, and FillPartDic reads it as Enabled &amp;&amp; Checked, so a hidden box
        /// never counts as checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPrintLossAlone;
        private System.Windows.Forms.Button btnObjectiveRef;
        /// <summary>
        /// Read-only. It is set only through the chooser dialog and holds a comma-separated list.
        /// FillPartDic looks inside it for "自来纸" and "不计印版费" and for the price-adjust factors.
        /// </summary>
        private System.Windows.Forms.TextBox txtObjectiveRef;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panPaper;
        /// <summary>
        /// Holds the ton price. Leaving the box reloads the paper with the typed price, while any
        /// paper combo change overwrites the box with the catalogue price.
        /// </summary>
        private System.Windows.Forms.TextBox txtPaperUnitPrice;
        private System.Windows.Forms.ComboBox cboPaperBrand;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboPaperWeight;
        private System.Windows.Forms.ComboBox cboPaperType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnToPM;
        private System.Windows.Forms.PictureBox picNotice1;
        private System.Windows.Forms.Panel panCustomMakeup;
        private System.Windows.Forms.Panel panSubMakeUp;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panAfterPrint;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Receives the rows built from ListCommon. InitChosenProcess scans its children for
        /// checked processes.
        /// </summary>
        private System.Windows.Forms.Panel panCommonProcess;
        /// <summary>
        /// Receives the rows built from ListMore. It is hidden until SwitchMoreOption expands it,
        /// but its checked rows still count in InitChosenProcess.
        /// </summary>
        private System.Windows.Forms.Panel panMore;
        private System.Windows.Forms.PictureBox picHideProcess;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Holds the parameter controls of the checked processes. GetD1 serializes it, ReadD1
        /// refills it, and FillPartDic reads it through GetProcessParamsDic.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flpProcessParams;
        private System.Windows.Forms.Panel panOtherFee;
        /// <summary>
        /// Hosts the extra fee panels created from the template links, in the same order as
        /// _listOtherFee.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flpOtherFee;
        /// <summary>
        /// The fixed first fee row. GetD2 saves it with mode 1 and serial 0, and ReadD2 fills it
        /// back from serial 0.
        /// </summary>
        private System.Windows.Forms.Panel panOther1;
        private System.Windows.Forms.TextBox txtFee;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.LinkLabel lnkAdd3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel lnkAdd2;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.LinkLabel lnkAdd1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panNoPrint;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panHasPrint;
        /// <summary>
        /// Holds the press checkboxes generated from _dicPrint. GetChosenPrint walks it recursively
        /// to find the checked presses.
        /// </summary>
        private System.Windows.Forms.Panel panPrint;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox picHidePrint;
        /// <summary>
        /// Shown only after a scheme has been displayed. While it is hidden, SetHeight gives pan1
        /// zero height, so the form ends at panBasic.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flpQuotRes;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Item n here is scheme n of _quotRes. Every consumer bounds-checks SelectedIndex against
        /// _quotRes.Count before reading.
        /// </summary>
        private System.Windows.Forms.ComboBox comResultList;
        private System.Windows.Forms.Label lblResultDesc;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// GenerateResultDetail fills this with one panel per Tie of the selected scheme, clearing
        /// the old panels first.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flpQuotResult;
        private System.Windows.Forms.Panel panSplit;
        private System.Windows.Forms.Button btnToPMStep;
        #endregion
        #region 变量定义
        /// <summary>
        /// 获取部件名
        /// </summary>
        public string PartName { get { return "彩盒"; } }
        /// <summary>
        /// 获取或设置部件序号，用来区分同个部件，如封面1和封面2
        /// </summary>
        public string NO { get; set; }
        /// <summary>
        /// Keys of the processes that are always shown. GetM and Save join them with commas, and
        /// ReadM and ReadDefault split them back out.
        /// </summary>
        private List<string> ListCommon = new List<string>();
        /// <summary>
        /// Keys of the processes shown only when panMore is expanded. picHideProcess is visible
        /// only while this list has at least one entry.
        /// </summary>
        private List<string> ListMore = new List<string>();
        /// <summary>
        /// Supplies UserID and CountID to every catalogue lookup, the process data load and the
        /// saved part model.
        /// </summary>
        private QuotCode _count;
        private bool _chkAdmin = false;
        /// <summary>
        /// 开关门控
        /// </summary>
        public bool ChkAdmin
        {
            // The setter below calls SetAdmin only when the value actually changes, so assigning
            // the same value again does nothing.
            get { return _chkAdmin; }
            set
            {
                if (_chkAdmin != value)
                {
                    _chkAdmin = value;
                    Models.Default.SetAdmin(this, value);
                }
            }
        }
        /// <summary>
        /// 获取或设置当前窗口是否编辑状态
        /// </summary>
        public bool IsEditting { get; set; }
        /// <summary>
        /// 是否为设置模式
        /// </summary>
        public bool IsSetMode { get; set; }
        /// <summary>
        /// Save list used by GetD1 and ReadD1. The constructor fills it once with the paper panel's
        /// save list, panAfterPrint and flpSpotColor.
        /// </summary>
        private List<object> _listSaveD1 = new List<object>();

        /// <summary>
        /// Extra fee panels in the order they were added. Each panel's Tag holds its template
        /// number, which GetD2 stores as the row's Mode.
        /// </summary>
        private List<Panel> _listOtherFee = new List<Panel>();
        /// <summary>
        /// The ranked quote schemes. Its indices match comResultList's item indices, and Quot,
        /// ReadXElement and InitcomResultList keep the two in step.
        /// </summary>
        private List<QuotResultBase> _quotRes = new List<QuotResultBase>();
        /// <summary>
        /// Maps each raw sheet size listed in the chosen paper's Spec to the same adjusted paper
        /// record. Quot lays out one size per entry, and TryGetPartInfo fails while this is empty.
        /// </summary>
        private Dictionary<Size, Quot_Paper_D> _dicOrgPaper = new Dictionary<Size, Quot_Paper_D>();
        /// <summary>
        /// Keys of the checked post-press processes. InitChosenProcess rebuilds it from the panels,
        /// and checkbox clicks update it through ActionChkClick.
        /// </summary>
        private List<string> _listChosenProcess = new List<string>();
        /// <summary>
        /// Maps press IDs to display names. It labels presses in filter messages, result text and
        /// report rows, so a press ID not present here cannot be named.
        /// </summary>
        private Dictionary<string, string> _dicPrint = new Dictionary<string, string>();
        /// <summary>
        /// PaperCbo_IdxChanged compares this with the type combo's new index and returns early when
        /// they are equal.
        /// </summary>
        private int _cacheIdxType = -1;
        private int _cacheIdxWeight = -1;
        private int _cacheIdxBrand = -1;
        /// <summary>
        /// Holds the controls whose values Save stores as the part model's default Detail and
        /// ReadDefault restores.
        /// </summary>
        private List<object> _listSavePartModel = new List<object>();
        /// <summary>
        /// Serial save map of the paper panel. GetD1 appends it to the saved string, and ReadD1
        /// fills the paper controls from it.
        /// </summary>
        private Dictionary<string, List<Tuple<int, Control>>> _dicSavePaperData;

        /// <summary>
        /// Layout data from the box layout step. It stays null until DoAfterGetBoxData or
        /// ReadXElement sets it, and FillPartDic only alerts and stops while it is null.
        /// </summary>
        BoxPartElement _boxDataFromPM = null;
        /// <summary>
        /// The spot-count text last applied. txtSpotColorQty_Validated compares against it to skip
        /// regenerating the spot rows when nothing changed.
        /// </summary>
        string _cacheColor = "";
        /// <summary>
        /// Part parameters built by FillPartDic. Quot reads its flags and colours and passes it
        /// into every Tie.Init.
        /// </summary>
        Dictionary<string, dynamic> _dicPartData = null;
        /// <summary>
        /// The product loss rate last supplied. It is null before InitcomResultList runs, and
        /// GenerateResultDetail then falls back to Fraction.Zero.
        /// </summary>
        Fraction? _cachePdtLossRate = null;
        /// <summary>
        /// Index of the scheme currently rendered, with -1 meaning none. InitcomResultList resets
        /// it so the first selection always renders.
        /// </summary>
        int _cacheQuotResIdx = -1;
        #endregion

        /// <summary>
        /// When loadDefaultData is set, a second Load handler is attached further down that runs
        /// ReadDefault. Load handlers run in the order they are attached, so it runs after the main
        /// handler has built the panels.
        /// </summary>
        public PartModelForBox(QuotCode count, bool loadDefaultData = false)
        {
            InitializeComponent();
            NO = "";
            IsEditting = false;
            IsSetMode = false;
            _count = count;
            // Fetched before Load because the Load handler and RefreshData build the print panel
            // from this dictionary.
            _dicPrint = Models.Default.GetActivedPrints(_count);
            // AutoSize is switched on here for panels that must grow with generated rows.
            // SetHeight sums their heights, so the form follows their content.
            panCustomMakeup.AutoSize = true;
            panSubMakeUp.AutoSize = true;
            panOtherFee.AutoSize = true;
            flpOtherFee.AutoSize = true;
            flowLayoutPanel2.AutoSize = true;
            flpQuotResult.AutoSize = true;
            flpProcessParams.AutoSize = true;
            flpSpotColor.AutoSize = true;
            flowLayoutPanel1.AutoSize = true;
            panCommonProcess.AutoSize = true;
            panMore.AutoSize = true;
            // The fee section and the custom make-up panel start hidden. SetHeight adds
            // panCustomMakeup's height only while it is visible.
            panOtherFee.Visible = false;
            panCustomMakeup.Visible = false;
            flpQuotResult.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            // GetD1 serializes the entries of this list and ReadD1 restores them from the same
            // list, so both sides always work on the same three entries.
            _listSaveD1.Clear();
            _listSaveD1.Add(DataTableAndControl.GetSaveList(this, panPaper));
            _listSaveD1.Add(panAfterPrint);
            _listSaveD1.Add(flpSpotColor);

            _dicSavePaperData = DataTableAndControl.GetSerialSaveList(panPaper);
            _listSavePartModel = new List<object>() { txtObjectiveRef, chkPrintLossAlone };

            // Work that needs account data runs on Load: the print-loss capability check, the
            // print panel, text-box and instruction setup, the colour panel switch, the
            // setting-mode lock, the paper list, the height and the currency labels.
            Load += (a,b) =>
            {
                try
                {
                    // A null result means no print-loss table exists, so the checkbox stays
                    // disabled and hidden. An exception is only reported, and the rest of Load
                    // still runs.
                    Tuple<string, string> printLoss = Models.Default.GetPrintLossEx(_count);
                    chkPrintLossAlone.Enabled = printLoss != null;
                    chkPrintLossAlone.Visible = chkPrintLossAlone.Enabled;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                Models.GeneratePrintPan(_count, _dicPrint, this.panPrint, ChkAdmin);
                Models.Default.SetTextBox(this);
                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this,
                   new List<Control> { panPrint, panAfterPrint, flpProcessParams, flpOtherFee, flpQuotResult });
                this.ColorValidated();
                // Setting mode hides the quoting inputs. ColorValidated above returns early in
                // that mode, so it does not re-show the print panels.
                if (IsSetMode)
                {
                    this.SetEnable4SettingMode();
                }
                // Filling the type combo selects index 0, which fires the cascade handler. That
                // handler fills the weights and brands and loads _dicOrgPaper, provided at least
                // one paper type is offered.
                this.ReadPaperType();
                this.SetHeight();
                this.ReCorrectCurrency();
            };

            txtSpotColorQty.Validated += new EventHandler(this.txtSpotColorQty_Validated);
            txtBackBaseColor.Validated += (a, b) => this.ColorValidated();
            txtFrontBaseColor.Validated += (a, b) => this.ColorValidated();
            // panel4 is anchored rather than auto-sized, so its height is copied from the
            // spot-colour flow whenever that flow resizes, and the form height is then
            // recalculated.
            flpSpotColor.SizeChanged += (a, b) =>
            {
                panel4.Height = flpSpotColor.Height;
                this.SetHeight();
            };
            // true selects the print panel and false the extra-process panel. Each click toggles
            // the panel's visibility, icon and tooltip.
            picHidePrint.Click += (a, b) => this.SwitchMoreOption(true);
            picHideProcess.Click += (a, b) => this.SwitchMoreOption(false);
            // All three template links share one handler, which takes the template number from the
            // last character of the link's name, so lnkAdd2 gives 2.
            lnkAdd1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick);
            lnkAdd2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick);
            lnkAdd3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick);

            // These are the same handler methods that TurnCboEvent detaches and reattaches.
            // Because delegates compare by target and method, its -= calls match these
            // subscriptions.
            this.cboPaperType.SelectedIndexChanged += new EventHandler(this.cboPaperType_SelectedIndexChanged);
            this.cboPaperWeight.SelectedIndexChanged += new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
            this.cboPaperBrand.SelectedIndexChanged += new EventHandler(this.cboPaperBrand_SelectedIndexChanged);

            // Leaving the price box reloads the chosen paper using the typed ton price instead of
            // the catalogue price.
            txtPaperUnitPrice.Validated += (a, b) => this.FillChosenPaper(true);

            #region 客来 不计印版费
            // The dialog's choices are the price-adjust factors with "不计印版费" put in front. The
            // list is built once per form.
            var customerList = Models.GetItemsFromKey("", "印刷调价因素").ToList();
            customerList.Insert(0, "不计印版费");
            EventHandler etn = (a, b) =>
            {
                string tmpStr;
                // The current text is passed to the dialog as the preselection. Only OK writes the
                // choice back, so Cancel keeps the old value.
                var rd = ChooseFromList.ShowDialogEx("客来影响因素", customerList, txtObjectiveRef.Text, out tmpStr, 144, true);
                if (rd == DialogResult.OK) txtObjectiveRef.Text = tmpStr;
            };
            txtObjectiveRef.Click += etn;
            btnObjectiveRef.Click += etn;
            #endregion

            // The dimension, price and fee boxes accept unsigned decimals. The rate and
            // colour-count boxes accept unsigned integers.
            var listIntBox = new List<TextBox> { txtW, txtH, txtPaperUnitPrice, txtFee };
            listIntBox.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
            var listIntBox2 = new List<TextBox> { txtPartRate, txtFrontBaseColor, txtBackBaseColor, txtSpotColorQty };
            listIntBox2.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt));

            if (loadDefaultData)
            {
                this.Load += (a, b) => this.ReadDefault();
            }

            // Clears the displayed scheme and hides the result area before handing the window
            // handle to the registered re-layout callback. Nothing happens when no callback is
            // set.
            btnToPMStep.Click += (a, b) =>
            {
                if (Setting.BoxQuotationToPMStep != null)
                {
                    flpQuotResult.Controls.Clear();
                    if (flpQuotRes.Visible) flpQuotRes.Visible = false;
                    this.SetHeight();
                    Setting.BoxQuotationToPMStep(this.Handle);
                }
            };
            // Does the same as the re-layout button but calls the box selection callback, first
            // showing the progress notice when Models.ShowBoxQuotNotice is set.
            btnToPM.Click += (a, b) =>
            {
                if (Setting.BoxQuotationToPM != null)
                {
                    if (Models.ShowBoxQuotNotice) NoticeBoxQuotProgress.ShowDialogEx();
                    flpQuotResult.Controls.Clear();
                    if (flpQuotRes.Visible) flpQuotRes.Visible = false;
                    this.SetHeight();
                    Setting.BoxQuotationToPM(this.Handle);
                }
            };

            // The product screen that gave the box its quantity and quoted it is not in the tree:
            // the quantity and the quote button stand beside the box's own inputs.
            var txtPdtQty = new TextBox { Name = "txtPdtQty", Location = new Point(440, 3), Width = 60 };
            // Requires a positive quantity, then calls Quot with a product dictionary that holds
            // only "产品数量". It then lists the schemes with a zero loss rate, which also selects and
            // shows scheme 1.
            var btnQuot = new Button { Name = "btnQuot", Text = "核价", Location = new Point(505, 2), Size = new Size(50, 23) };
            InputFormatMgr.BindingKeyPress(txtPdtQty, DigitType.UInt);
            // Only ArgumentException is caught here. That covers the quantity check, the
            // missing-paper and process-parameter errors from FillPartDic and the no-press abort
            // in Quot; any other exception propagates.
            btnQuot.Click += (a, b) =>
            {
                try
                {
                    int qty = txtPdtQty.Text.ToInt();
                    if (qty <= 0) throw new ArgumentException("请输入产品数量！");
                    this.Quot(new Dictionary<string, dynamic> { { "产品数量", qty } });
                    this.InitcomResultList(Fraction.Zero);
                }
                catch (ArgumentException err) { MessageBox.Show(err.Message); }
            };
            // flpItemOption is a plain Panel rather than a flow panel, so the fixed Location
            // values set on these three controls decide where they sit.
            flpItemOption.Controls.AddRange(new Control[] { new Label { Text = "产品数量", Location = new Point(384, 7), AutoSize = true }, txtPdtQty, btnQuot });
        }

        #region 非设计器代码

        /// <summary>
        /// Filter 3 has bits 1 and 2 set. RefreshData therefore rebuilds the process panels (3
        /// &amp; 2 = 2) but skips the print panel (3 &amp; 4 = 0), which the Load handler builds
        /// later.
        /// </summary>
        private PartModelForBox(QuotCode count, List<string> listCommon, List<string> listMore)
            : this(count)
        {
            this.ListCommon = listCommon;
            this.ListMore = listMore;
            this.RefreshData(3);
        }
        /// <summary>
        /// Passes the other form's ListCommon and ListMore instances rather than copies. A later
        /// Clear in ReadDefault on either form therefore changes both, while btnCommon_Click
        /// replaces the lists and ends the sharing.
        /// </summary>
        public PartModelForBox(PartModelForBox oth)
            : this(oth._count, oth.ListCommon, oth.ListMore)
        {
        }
        /// <summary>
        /// 获取带序号的名称，"彩盒(20)"
        /// </summary>
        public string FullPartName
        {
            // A NO of "2" gives "彩盒(2)", and a blank or whitespace NO gives just "彩盒". ReadM
            // relies on the parentheses to tell additional copies from the standard part.
            get { return this.PartName + ((!string.IsNullOrWhiteSpace(NO)) ? "(" + this.NO + ")" : ""); }
        }

        /// <summary>
        /// 检查并更成多币种
        /// </summary>
        private void ReCorrectCurrency()
        {
            // Rewrites the unit labels for the account's currency. This runs last on Load, after
            // the fee panels that exist then have been created.
            lblUnit1.Text = Models.Default.GetNewCurrencyExpression(_count.UserID, lblUnit1.Text);
            lblUnit2.Text = Models.Default.GetNewCurrencyExpression(_count.UserID, lblUnit2.Text);
        }
        #region 部件配置字符串
        /// <summary>
        /// 获取部件配置
        /// </summary>
        /// <returns></returns>
        public string GetM()
        {
            // Joins five '_'-separated fields: name, a fixed "0", the common list, the extra list
            // and the spot count. With no NO, common keys a and b, no extra keys and one spot
            // colour, the result is "彩盒_0_a,b__1", and ReadM splits it back on '_'.
            return string.Format("{0}_{1}_{2}_{3}_{4}", FullPartName, "0", string.Join(",", this.ListCommon), string.Join(",", this.ListMore), txtSpotColorQty.Text.Trim());
        }
        /// <summary>
        /// 读取部件配置，并创建部件产品
        /// </summary>
        /// <param name="partConfig"></param>
        public static PartModelForBox ReadM(string partConfig, QuotCode count, CreatePartMode mode)
        {
            // Returns null for a blank string or one with fewer than four fields. Nothing is
            // created in either case.
            if (string.IsNullOrWhiteSpace(partConfig)) return null;
            string[] strArray = partConfig.Split(new char[] { '_' });
            if (strArray.Length < 4) return null;
            string partName = strArray[0];
            PartModelForBox p = null;
            try
            {
                // A name without '(' is the standard part and one with '(' is an additional copy,
                // and the mode flags decide which of them may be created. Any other combination
                // leaves p null.
                if (partName.IndexOf("(") == -1 && mode.HasFlag(CreatePartMode.Standard))
                {
                    p = new PartModelForBox(count, strArray[2].ToListEx(","), strArray[3].ToListEx(","));
                }
                else if (partName.IndexOf("(") != -1 && mode.HasFlag(CreatePartMode.Addition))
                {
                    p = new PartModelForBox(count, strArray[2].ToListEx(","), strArray[3].ToListEx(","));
                    // NO becomes the text between the first '(' and the last character, so "彩盒(2)"
                    // gives "2".
                    p.NO = partName.Split('(')[1].Substring(0, partName.Split('(')[1].Length - 1);
                }

                if (p != null)
                {
                    // A fifth field, when present, is the spot count, and a four-field string
                    // gives "0". Calling the handler directly generates the spot rows before the
                    // form is ever shown.
                    p.txtSpotColorQty.Text = strArray.Length <= 4 ? "0" : strArray[4];
                    p.txtSpotColorQty_Validated(null, EventArgs.Empty);
                }
            }
            catch
            {
                // Any exception is reported with a coded message, and whatever p holds at that
                // moment is returned, which may be null.
                MessageBox.Show(Models.MsgShow0 + "017");
            }
            return p;
        }
        #endregion

        #region 部件数据配置字符串
        public string GetD1()
        {
            // Concatenates three serialized parts in a fixed order: the save list, the process
            // parameter controls and the paper serial map.
            return DataTableAndControl.GetSaveString(_listSaveD1) + DataTableAndControl.ToStringDBs(flpProcessParams) + DataTableAndControl.ToStringDBs(_dicSavePaperData);
        }

        /// <summary>
        /// 读取部件数据配置
        /// </summary>
        public void ReadD1(Dictionary<string, string> dic)
        {
            // The steps run in this order because the parameter controls only exist after
            // GenerateProcessParamsPan. Saved checkboxes are restored first, the chosen processes
            // are derived from them, the parameter panel is generated, and only then are its
            // values filled.
            DataTableAndControl.ReadSavedDictionary(_listSaveD1, dic);
            DataTableAndControl.FillChildValueEx(_dicSavePaperData, dic);
            this.DoAfterReadD1();
            this.ColorValidated();
            this.InitChosenProcess();
            Models.GenerateProcessParamsPan(_count, _listChosenProcess, flpProcessParams, SetHeight);
            DataTableAndControl.FillChildValueEx(flpProcessParams, dic);
        }
        #endregion

        #region 部件二级流水
        /// <summary>
        /// 获取部件其他费项等二级流水
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetD2<T>(string modular) where T : ID2Base, new()
        {
            // Fee rows with blank detail are not added, but the serial counter still advances, so
            // each panel's serial number always equals its position.
            List<T> res = new List<T>();
            Action<int, int, string> addFunc = (mode, number, detail) =>
            {
                if (!string.IsNullOrWhiteSpace(detail))
                {
                    res.Add(new T() { Mode = mode, Serial_No = number, Detail = detail });
                }
            };
            #region 其他费项
            int index = 0;
            // The fixed row always uses mode 1 and serial 0, which ReadD2 recognizes and fills
            // back into panOther1.
            addFunc(1, index++, DataTableAndControl.ToStringDBs(panOther1));
            foreach (Panel p in _listOtherFee)
            {
                // The Tag was set to the template number in GenerateOtherFee, so each panel's
                // template is stored as the row's Mode.
                addFunc(p.Tag.ToString().ToInt(), index++, DataTableAndControl.ToStringDBs(p));
            }
            #endregion
            return res;
        }
        /// <summary>
        /// 读取部件其他费项等二级流水
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public void ReadD2<T>(string modular, IEnumerable<T> d2) where T : ID2Base
        {
            _listOtherFee.Clear();
            // Only rows whose Modular matches are used. Rows with serial 0 fill the fixed row, and
            // every other row creates a new panel from its Mode, so panels come back in stored
            // order.
            var coll = d2.Where(x => x.Modular == modular);

            foreach (var d2Detail in coll)
            {
                if (d2Detail.Serial_No == 0)
                {
                    DataTableAndControl.FillChildValueEx(this.panOther1, DataTableAndControl.ToDictionaryEx(d2Detail.Detail, '︙', '§'));
                }
                else
                {
                    this.GenerateOtherFee(d2Detail.Mode);
                    DataTableAndControl.FillChildValueEx(_listOtherFee.Last(), DataTableAndControl.ToDictionaryEx(d2Detail.Detail, '︙', '§'));
                }
            }
            this.SetHeight();
        }
        #endregion

        /// <summary>
        /// 读取配置后的方法可放于此
        /// </summary>
        private void DoAfterReadD1()
        {
            // A hook for work after ReadD1. Currently it only recomputes the form height.
            this.SetHeight();
        }

        /// <summary>
        /// 当颜色需要改变时执行
        /// </summary>
        private void txtSpotColorQty_Validated(object sender, EventArgs e)
        {
            // Skips the work when the trimmed text matches the cached text by
            // DataTableAndControl.Like. With "2" cached, typing "2" again regenerates nothing,
            // while "3" rebuilds the panel for three spot colours.
            if (DataTableAndControl.Like(txtSpotColorQty.Text.Trim(), _cacheColor)) { return; }
            int col = txtSpotColorQty.Text.ToInt();
            Models.GenerateSpotColorPan(col, flpSpotColor);
            Models.Default.SetTextBox(flpSpotColor);

            // The cache is updated only after the rows are generated and wired, and the
            // print/no-print switch is then rechecked with the new count.
            _cacheColor = txtSpotColorQty.Text.Trim();
            ColorValidated();
        }

        /// <summary>
        /// 选择工艺
        /// </summary>
        public void btnCommon_Click(object sender, EventArgs e)
        {
            List<string> listCommon, listMore;
            // Any result other than Cancel is accepted as a new selection.
            DialogResult result = ProcessChooser.ShowDialogEx(_count, ProcessLevel.PartLevel, ListCommon, ListMore, out listCommon, out listMore);
            if (result != DialogResult.Cancel)
            {
                ListCommon = listCommon; ListMore = listMore;
                // The chosen-process list is cleared because the rebuilt panels replace the
                // checkboxes it was derived from. RefreshData(2) then rebuilds only the process
                // panels, and the extra processes are collapsed.
                _listChosenProcess.Clear();
                this.RefreshData(2);
                SwitchMoreOption(false, true);
            }
        }
        /// <summary>
        /// 根据filter刷新userControl中的数据
        /// </summary>
        /// <param name="filter"></param>
        public void RefreshData(int filter)
        {
            // Bit 2 rebuilds the process panels and clears the parameter panel, and bit 4 rebuilds
            // the print panel. Any other bit only triggers SetHeight and the edit flag.
            if ((filter & 2) == 2)
            {
                flpProcessParams.Controls.Clear();

                // One shared click handler for every process checkbox. It updates
                // _listChosenProcess and the parameter panel through ActionChkClick, then resizes
                // the form.
                EventHandler chkClck = (a, b) =>
                {
                    Models.Default.ActionChkClick(a, _count, _listChosenProcess, flpProcessParams, SetHeight);
                };
                Models.GeneratePostPcsPan(_count, this.ListCommon, this.panCommonProcess, this.ChkAdmin, chkClck, null, !IsSetMode);
                Models.GeneratePostPcsPan(_count, this.ListMore, this.panMore, this.ChkAdmin, chkClck, null, !IsSetMode);
                // The expand arrow is shown only when there is at least one extra process to
                // reveal.
                picHideProcess.Visible = ListMore.Count >= 1;
            }
            if ((filter & 4) == 4)
            {
                Models.GeneratePrintPan(_count, _dicPrint, this.panPrint, this.ChkAdmin);
            }
            this.SetHeight();

            // Every refresh marks the form as edited. ReadDefault clears the flag again after its
            // own refresh.
            IsEditting = true;
        }
        /// <summary>
        /// 自动重设组件高度
        /// </summary>
        private void SetHeight()
        {
            // Sums the visible rows and never lets the panel be shorter than the thumbnail. With
            // the designer heights and the print panel showing, 28+26+25+25+24+82 gives 210, so
            // max(150, 210) = 210.
            panBasic.Height = Math.Max(picBox.Height,
                flpItemOption.Height + panColor.Height + panPaper.Height + panOtherObjectiveRef.Height + (panHasPrint.Visible ? panHasPrint.Height : 0) + (panNoPrint.Visible ? panNoPrint.Height : 0) + flowLayoutPanel2.Height +
                (panCustomMakeup.Visible ? panCustomMakeup.Height : 0));
            // pan1 is docked below panBasic, so the form's height is pan1's bottom. It shrinks to
            // zero while no scheme is displayed.
            pan1.Height = flpQuotRes.Visible ? flpQuotRes.Height : 0;
            this.Height = pan1.Top + pan1.Height;
        }

        private void SetEnable4SettingMode()
        {
            // Empties and disables the rate box, and hides the size, colour, paper, print, fee,
            // parameter and result areas along with both buttons.
            Action<Control> actSetEn = (con) =>
            {
                if (con is TextBox)
                    con.Text = "";
                con.Enabled = false;
            };
            Action<Control> actSetVis = (con) => con.Visible = false;
            var conEn = new List<Control> { 
                txtPartRate };
            var conVis = new List<Control> { 
                btnToPM,
                flpSize, panColor, panPaper, panHasPrint, panNoPrint, panOtherFee, flpProcessParams, flpQuotRes, btnCommon };
            conEn.ForEach(actSetEn);
            conVis.ForEach(actSetVis);
        }

        /// <summary>
        /// 读取部件的默认数据
        /// </summary>
        public void ReadDefault()
        {
            // Reads the saved default for this account and part name. Nothing is restored when
            // none exists, but the edit flag is still cleared.
            Quot_Part_Model tempPm = Models.Default.GetPartModel(_count, PartName);
            if (tempPm != null)
            {
                // Process_List holds "common_more", so "a,b_c" gives common [a, b] and extra [c].
                // A list without '_' leaves both lists as they were.
                if (!string.IsNullOrWhiteSpace(tempPm.Process_List) && tempPm.Process_List.IndexOf("_") != -1)
                {
                    string[] strArray = tempPm.Process_List.Split(new char[] { '_' });
                    ListCommon.Clear(); ListMore.Clear();
                    ListCommon.AddRange(strArray[0].ToListEx(",").ToArray());
                    ListMore.AddRange(strArray[1].ToListEx(",").ToArray());
                }
                // Rebuilds the process panels from the lists even when no stored list was found.
                this.RefreshData(3);

                // Detail restores txtObjectiveRef and chkPrintLossAlone from the same '︙'/'§'
                // delimited format that Save writes.
                if (!string.IsNullOrWhiteSpace(tempPm.Detail))
                    DataTableAndControl.ReadSavedDictionary(_listSavePartModel, DataTableAndControl.ToDictionaryEx(tempPm.Detail, '︙', '§'));
            }
            this.IsEditting = false;
        }
        /// <summary>
        /// 保存默认的部件信息
        /// </summary>
        public void Save()
        {
            // Answering No aborts before anything is built or sent.
            if (MessageBox.Show("确定保存部件修改？", "确认信息", MessageBoxButtons.YesNo) == DialogResult.No) return;
            try
            {
                // Process_List is written in the "common_more" form that ReadDefault parses, and
                // Detail comes from the same control list that ReadDefault fills.
                var pm = new Quot_Part_Model()
                {
                    User_ID = _count.UserID,
                    Count_Set_ID = _count.CountID,
                    Part_Name = this.PartName,
                    Process_List = string.Join(",", this.ListCommon) + "_" + string.Join(",", this.ListMore),
                    Control_Visible = 0,
                    Detail = DataTableAndControl.GetSaveString(_listSavePartModel),
                    Create_Date = DateTime.Now
                };
                // The completion callback is run through ExpondFunc.InvokeRun with this form. It
                // clears the edit flag and calls the message-flash hook when one is set.
                Models.Default.SavePartModel(pm, () => ExpondFunc.InvokeRun(() =>
                    {
                        this.IsEditting = false;
                        if (Models.DoMsgFlash != null) Models.DoMsgFlash(null);
                    }, this));
            }
            catch (SystemException se)
            {
                MessageBox.Show("Faild! " + se.Message);
            }
        }

        private void Event_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Four added panels plus the fixed row panOther1 make the five fee items that the
            // message mentions.
            if (_listOtherFee.Count >= 4)
            {
                MessageBox.Show("其他费项上限为5！");
                return;
            }
            LinkLabel name = sender as LinkLabel;
            // Uses the last character of the link name as the template number, so lnkAdd3 gives 3.
            int idx = name.Name.Substring(name.Name.Length - 1).ToInt();
            this.GenerateOtherFee(idx);
            SetHeight();
        }

        private void GenerateOtherFee(int idx)
        {
            Label lblUnit;
            // The delete callback asks for confirmation and then removes the panel from both
            // _listOtherFee and flpOtherFee, keeping the two in step before resizing.
            var pan = SubOtherFee.GeneratePan(idx, x =>
            {
                var dr = MessageBox.Show("确定要删除吗？", "确认信息", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No) return;

                _listOtherFee.Remove(x);
                flpOtherFee.Controls.Remove(x);
                SetHeight();
            }, out lblUnit);

            // The new panel's unit label is converted to the account's currency, just as
            // ReCorrectCurrency converts the fixed labels.
            if (lblUnit != null) lblUnit.Text = Models.Default.GetNewCurrencyExpression(_count.UserID, lblUnit.Text);
            pan.Margin = new Padding(0);
            CheckBox chk = pan.Controls[0] as CheckBox;
            // Storing the template number in Tag is what lets GetD2 save it and ReadD2 recreate
            // the same template.
            pan.Tag = idx; _listOtherFee.Add(pan);
            Models.Default.SetTextBox(pan);
            flpOtherFee.Controls.Add(pan);
        }

        private void ColorValidated()
        {
            // Setting mode has hidden both print panels, so the check is skipped there.
            if (IsSetMode) return;

            // The default 4 + 4 + 0 = 8 shows the print options. A total of 0 shows the no-print
            // row, and Quot then no longer requires a usable press.
            int colorCount = txtFrontBaseColor.Text.ToInt() + txtBackBaseColor.Text.ToInt() + txtSpotColorQty.Text.ToInt();
            panHasPrint.Visible = colorCount > 0;
            panNoPrint.Visible = colorCount <= 0;
        }
        #region 纸质控制
        /// <summary>
        /// Offers only papers with Flag true, as distinct projected values, and never clears cbo
        /// itself. It selects index 0, which fires SelectedIndexChanged unless the handlers are
        /// detached, then reselects oldV if it is still offered.
        /// </summary>
        private void AddCboData<T>(ComboBox cbo, Func<Quot_Paper_D, bool> whereS, Func<Quot_Paper_D, T> selectS, T oldV)
        {
            var coll = Models.Default.GetPaperInfosByUserID(_count.UserID)
                            .Where(x => x.Flag == true)
                            .Where(whereS).Select(selectS).Distinct().ToList();
            coll.ForEach(x => cbo.Items.Add(x));
            if (cbo.Items.Count > 0)
            {
                cbo.SelectedIndex = 0;
                if (coll.Contains(oldV)) cbo.SelectedItem = oldV;
            }
        }
        private void ReadPaperType()
        {
            cboPaperType.Items.Clear();
            // Only paper materials listed among the account's available types reach the combo.
            var available = Models.Default.GetPaperTypeAvailable(_count.UserID);
            this.AddCboData<string>(cboPaperType,
                    x => available.Exists(y => y.TypeName == x.Paper_Material), x => x.Paper_Material, "");
        }
        private void ReadWeight()
        {
            // Remembers the current weight so it can be kept if the new type still offers it. A
            // non-double selection counts as 0.
            var lastSelected = cboPaperWeight.SelectedItem is double ? (double)cboPaperWeight.SelectedItem : 0;
            cboPaperWeight.Items.Clear();
            var type = cboPaperType.SelectedItem as string;
            // A blank type leaves the weight combo empty, and ReadBrand then leaves the brand
            // combo empty too.
            if (string.IsNullOrWhiteSpace(type)) return;

            var weights = Models.Default.GetPaperInfosByUserID(_count.UserID)
                            .Where(x => x.Flag == true)
                            .Where(x => x.Paper_Material == type);
            var doubles = new List<double>();
            foreach (var p in weights)
            {
                // Weight is a comma-separated list per paper. The values are parsed, deduplicated
                // and sorted, so "157,128" and "128,200" give 128, 157, 200.
                foreach (var s in p.Weight.ToListEx(","))
                {
                    var dbl = s.ToDouble();
                    if (!doubles.Contains(dbl)) doubles.Add(dbl);
                }
            }
            doubles.Sort();
            doubles.ForEach(x => cboPaperWeight.Items.Add(x));
            if (cboPaperWeight.Items.Count > 0)
            {
                cboPaperWeight.SelectedIndex = 0;
                if (doubles.Contains(lastSelected)) cboPaperWeight.SelectedItem = lastSelected;
            }
        }
        private void ReadBrand()
        {
            string lastSelected = cboPaperBrand.SelectedItem as string;
            lastSelected = string.IsNullOrWhiteSpace(lastSelected) ? "" : lastSelected;

            cboPaperBrand.Items.Clear();

            // Both a type and a weight are needed. Without them the brand combo stays cleared.
            if (!(cboPaperType.SelectedItem is string) || !(cboPaperWeight.SelectedItem is double)) return;
            string type = cboPaperType.SelectedItem as string;
            double weight = (double)cboPaperWeight.SelectedItem;

            // A paper qualifies when its material matches and the chosen weight is one of its
            // comma-separated weights.
            Func<Quot_Paper_D, bool> whereS = x => x.Paper_Material == type && x.Weight.Split(',').
                Select(y => y.ToDouble()).Contains(weight);
            this.AddCboData<string>(cboPaperBrand, whereS, x => x.Brand, lastSelected);
        }
        /// <summary>
        /// 填充被选中的纸张(原纸)
        /// </summary>
        /// <param name="customPrice">显示自定义纸张价格</param>
        private void FillChosenPaper(bool customPrice)
        {
            try
            {
                // Cleared first, so a failed lookup leaves no raw sizes. TryGetPartInfo then
                // returns false, and Quot stops with the missing-paper message.
                _dicOrgPaper.Clear();
                var type = cboPaperType.SelectedItem as string;
                var weight = cboPaperWeight.SelectedItem is double ? (double)cboPaperWeight.SelectedItem : 0;
                var brand = cboPaperBrand.SelectedItem as string;
                // Takes the first enabled paper with this material, brand and weight. When several
                // match, only that first one is used.
                var temp = Models.Default.GetPaperInfosByUserID(_count.UserID)
                            .Where(x => x.Flag == true)
                            .FirstOrDefault(x => x.Paper_Material == type && x.Weight.Split(',').
                                Select(y => y.ToDouble()).Contains(weight) && x.Brand == brand);
                if (temp == null) throw new ArgumentException("获取纸张失败，无此种纸张");

                // The price and weight changes below are made on the object returned by Copy, not
                // on temp.
                var paper = temp.Copy();

                // true uses the typed ton price. false writes the catalogue price into the box,
                // which is how a combo change overrides a typed price.
                if (customPrice) paper.TonPrice = txtPaperUnitPrice.Text.ToDouble();
                else txtPaperUnitPrice.Text = paper.TonPrice.ToString();

                // Keeps only the chosen weight, so the later Weight.Split(',')[0] calls in
                // TryGetPartInfo and GetSplitPForHandCalc read exactly this value.
                paper.Weight = weight.ToString(); // 由cbo中获取
                var coll = paper.Spec.ToListEx("|;");
                foreach (var s in coll)
                {
                    var sub = s.Split('*');
                    // Each Spec entry of the form "W*H" becomes one raw size, and entries without
                    // exactly one '*' are skipped. A repeated size makes Add throw, which the
                    // catch reports while keeping the sizes added before it.
                    if (sub.Length == 2) _dicOrgPaper.Add(new Size(sub[0].ToInt(), sub[1].ToInt()), paper);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Always detaches first, so a call with true never leaves a handler subscribed twice.
        /// Removing a handler that is not attached has no effect.
        /// </summary>
        private void TurnCboEvent(bool OnOrOff)
        {
            this.cboPaperType.SelectedIndexChanged -= new EventHandler(this.cboPaperType_SelectedIndexChanged);
            this.cboPaperWeight.SelectedIndexChanged -= new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
            this.cboPaperBrand.SelectedIndexChanged -= new EventHandler(this.cboPaperBrand_SelectedIndexChanged);
            if (OnOrOff)
            {
                this.cboPaperType.SelectedIndexChanged += new EventHandler(this.cboPaperType_SelectedIndexChanged);
                this.cboPaperWeight.SelectedIndexChanged += new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
                this.cboPaperBrand.SelectedIndexChanged += new EventHandler(this.cboPaperBrand_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Returns when the index equals the cached one. Otherwise the handlers stay detached while
        /// act refills the dependent combos, whose own index changes would re-enter here, so the
        /// paper is reloaded once with the catalogue price.
        /// </summary>
        private void PaperCbo_IdxChanged(object sender, int cacheIdx, Action act)
        {
            ComboBox cbo = sender as ComboBox;
            if (cbo.SelectedIndex == cacheIdx) return;
            TurnCboEvent(false);
            if (act != null) act();
            FillChosenPaper(false);
            TurnCboEvent(true);
        }
        #endregion

        #region 事件绑定
        private void cboPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type change refills the weights and then the brands, because the brand filter
            // depends on the new weight.
            PaperCbo_IdxChanged(sender, _cacheIdxType, () =>
            {
                this.ReadWeight();
                this.ReadBrand();
            });
        }
        private void cboPaperWeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A weight change refills only the brands, keeping the previous brand when it is still
            // offered.
            PaperCbo_IdxChanged(sender, _cacheIdxWeight, () =>
            {
                this.ReadBrand();
            });
        }
        private void cboPaperBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A brand change needs no refill, only the paper reload done by PaperCbo_IdxChanged.
            PaperCbo_IdxChanged(sender, _cacheIdxBrand, null);
        }
        #endregion

        /// <summary>
        /// 开关更多工序选项
        /// </summary>
        /// <param name="printOrPcs">印刷或工艺</param>
        /// <param name="defineVisible">把可见性设置为该值</param>
        public void SwitchMoreOption(bool printOrPcs, bool? defineVisible = null)
        {
            var con = printOrPcs ? panPrint : panMore;
            string toolText1 = printOrPcs ? "展开印刷选项" : "展开更多工序";
            string toolText2 = printOrPcs ? "收起印刷选项" : "隐藏更多工序";
            var pic = printOrPcs ? picHidePrint : picHideProcess;
            // A null defineVisible toggles the current state, while a value forces it.
            // btnCommon_Click passes false to collapse the extra processes after a rebuild.
            bool expand = defineVisible == null ? !con.Visible : defineVisible.Value;
            if (!expand)
            {
                // A collapsed panel shows the expand icon and the "show" tooltip, and an expanded
                // panel shows the collapse icon and the "hide" tooltip.
                pic.Image = Properties.Resources.Expand;
                toolTipPart.SetToolTip(pic, toolText1);
            }
            else
            {
                pic.Image = Properties.Resources.Collapse;
                toolTipPart.SetToolTip(pic, toolText2);
            }
            con.Visible = expand;
            this.SetHeight();
        }
        /// <summary>
        /// 初始化被勾中的工序
        /// </summary>
        public void InitChosenProcess()
        {
            _listChosenProcess.Clear();
            Action<Control> act = (c) =>
            {
                foreach (Control child in c.Controls)
                {// 双工序控件 checkbox工艺名 comcbo参数
                    if (child.Controls.Count < 1) continue;
                    if (!(child.Controls[0] is CheckBox)) { continue; }
                    var chk = child.Controls[0] as CheckBox;
                    if (!chk.Checked) { continue; }
                    if ((child.Controls.Count >= 2 && (child.Controls[1] is ComboBox)))
                        this._listChosenProcess.Add((child.Controls[1] as ComboBox).SelectedValue as string);
                    else _listChosenProcess.Add(chk.Name.Substring(3));
                }
            };
            // Both panels are scanned, so a checked extra process counts even while panMore is
            // collapsed.
            act(panCommonProcess);
            act(panMore);
        }
        #region 核价
        /// <summary>
        /// 获取部件颜色
        /// </summary>
        /// <returns></returns>
        private PartColor GetPartColor()
        {
            var color = new PartColor(txtFrontBaseColor.Text.ToInt(), txtBackBaseColor.Text.ToInt());
            // The spot colours for both sides are read from the generated rows in flpSpotColor.
            Models.GetSpotColors(flpSpotColor, out color.FrontSpotColor, out color.BackSpotColor);
            return color;
        }

        private void AlertGetBoxData()
        {
            MessageBox.Show("请先选择盒型！");
            // Flashes the box-selection button to point the user at the missing step.
            ExpondFunc.DoFlash(btnToPM);
        }

        private void FillPartDic(int productQty)
        {
            // Without box data it only alerts and returns, and Quot then sees either a null or an
            // already filled dictionary.
            if (_boxDataFromPM == null) { AlertGetBoxData(); return; }
            if (_dicPartData == null) _dicPartData = new Dictionary<string, dynamic>();
            else _dicPartData.Clear();

            #region Set _dicPartData 部件级参数
            // With 1000 products and a rate of 2, this gives 2000 parts. getSheetDic divides that
            // count by the sheets per print run.
            _dicPartData.Add("部件数量", productQty * txtPartRate.Text.ToInt());
            _dicPartData.Add("部件类型", this.PartName);
            _dicPartData.Add("部件展开尺寸", _boxDataFromPM.SpreadSize);
            var color = this.GetPartColor();
            _dicPartData.Add("正面印色", Tuple.Create(color.FrontBaseColor, color.FrontSpotColor));
            _dicPartData.Add("背面印色", Tuple.Create(color.BackBaseColor, color.BackSpotColor));
            var attrList = txtObjectiveRef.Text.ToListEx(",");
            var priceDisp = Models.GetItemsFromKey("", "印刷调价因素");
            // Both flags come from the customer factor list, and the price factors are the list
            // items that also appear in the "印刷调价因素" catalogue.
            _dicPartData.Add("自来纸", attrList.Contains("自来纸"));
            _dicPartData.Add("不计印版费", attrList.Contains("不计印版费")); // 若值为true则不计印版费
            _dicPartData.Add("印刷调价因素", priceDisp.Intersect(attrList).ToList());
            _dicPartData.Add("印刷损耗独算", chkPrintLossAlone.Enabled && chkPrintLossAlone.Checked);
            // Fixed for this part: base colours are never allowed to self-turn, and automatic
            // make-up is always on.
            _dicPartData.Add("基础色允许自翻", false);
            _dicPartData.Add("自动拼版", true);
            int partP, partN; float partPaperWeight, partSpine; string partPaperType;
            // Fails only when no raw paper sizes are loaded. The weight and type then come from
            // the chosen paper.
            bool suc = this.TryGetPartInfo(out partP, out partN, out partPaperWeight, out partPaperType, out partSpine);
            if (!suc) throw new ArgumentException("部件[" + FullPartName + "]还未选纸类！");
            _dicPartData.Add("部件纸类", partPaperType);
            _dicPartData.Add("纸张克重", partPaperWeight);
            try
            {
                var dicParam = Models.GetProcessParamsDic(flpProcessParams);
                foreach (var item in dicParam)
                {
                    // Process parameters never overwrite the part-level keys added above.
                    if (_dicPartData.ContainsKey(item.Key)) continue;

                    _dicPartData.Add(item.Key, item.Value);
                }
            }
            catch
            {
                // Any failure is rethrown as ArgumentException, so btnQuot's handler shows it
                // instead of crashing.
                throw new ArgumentException("部件[" + FullPartName + "]获取工序参数失败\r\n");
            }
            #endregion
        }

        private List<string> GetChosenPrint()
        {
            var res = new List<string>();
            Action<Control> act = null;
            // Recurses through containers and takes checked checkboxes by name minus three
            // characters. The walk follows control order, skips duplicates and does not look
            // inside checkboxes.
            act = con =>
            {
                if (con is CheckBox)
                {
                    string tag = (con as CheckBox).Name.Substring(3);
                    if ((con as CheckBox).Checked && !res.Contains(tag)) res.Add(tag);
                }
                else
                {
                    if (con.Controls.Count > 0)
                    {
                        foreach (Control c in con.Controls)
                            act(c);
                    }
                }
            };
            act(panPrint);
            return res;
        }
        /// <summary>
        /// 报价产品
        /// </summary>
        public void Quot(Dictionary<string, dynamic> dicProduct)
        {
            var res = new List<QuotResultForBox>();
            this.FillPartDic((int)dicProduct["产品数量"]);
            // An empty or missing parameter set means FillPartDic stopped for lack of box data, so
            // no quote is made.
            if (_dicPartData == null || _dicPartData.Count <= 0) return;

            bool paperFromCustomer = _dicPartData["自来纸"]; // 自来纸
            bool printLossAlone = _dicPartData["印刷损耗独算"]; // 印刷损耗独算
            bool fBaseFanPai = _dicPartData["基础色允许自翻"]; // 基础色允许自翻
            bool autoMakeup = _dicPartData["自动拼版"]; // 自动拼版
            var dicData = new Dictionary<string, DataSet>();
            var listChosenPrint = this.GetChosenPrint();
            // Presses come first, then processes. FillProcessDicData loads one DataSet per key
            // into dicData, keyed by that same key.
            var listAll = listChosenPrint.Concat(_listChosenProcess).ToList();
            try
            {
                Models.Default.FillProcessDicData(_count, listAll, dicData, printLossAlone);
            }
            catch (ArgumentException err)
            {
                MessageBox.Show(err.Message + "\r\n操作取消");
                return;
            }
            // The layout library is initialized before any layout calls below.
            Belvotra.PackMage.FSharp.Setting.Init();
            var color = (Tuple<int, List<PrintColor>>)_dicPartData["正面印色"];
            var backColor = (Tuple<int, List<PrintColor>>)_dicPartData["背面印色"];
            // Uses the side needing more plates: base count plus the ToPlate sum of its spot
            // colours. A front with 4 base colours and a spot worth 1 plate against a back with 1
            // base colour gives max(5, 1) = 5.
            int color_Base = Math.Max(
                color.Item1 + color.Item2.Sum(x => x.ToPlate),
                backColor.Item1 + backColor.Item2.Sum(x => x.ToPlate));

            #region 执行印刷逻辑
            var listChosenPressIdx = new List<int>();
            string message = "";
            for (int i = 0; i < listChosenPrint.Count; i++)
            {
                Size focus, zip; string reason;
                // VerifyMachine rejects presses that cannot handle this colour count, paper type,
                // weight or spread size, and its reason is added to the message.
                bool suc = Belvotra.Quotation.Modle.ProcessModle.Print.VerifyMachine(dicData[listChosenPrint[i]],
                    color_Base, _dicPartData["部件纸类"], _dicPartData["纸张克重"], _boxDataFromPM.SpreadSize, out focus, out zip, out reason);
                if (!suc)
                {
                    message += string.Format("\r\n印机[ID:{0} -> {1}]被过滤原因：{2}", listChosenPrint[i], _dicPrint[listChosenPrint[i]], reason);
                    continue;
                }
                var maxZipSheetSize = Math.Max(_boxDataFromPM.SheetSize.Height, _boxDataFromPM.SheetSize.Width);
                var minZipSheetSize = Math.Min(_boxDataFromPM.SheetSize.Height, _boxDataFromPM.SheetSize.Width);
                var maxZip = Math.Max(focus.Height, focus.Width);
                var minZip = Math.Min(focus.Height, focus.Width);
                var maxFullSize = Math.Max(zip.Height, zip.Width);
                var minFullSize = Math.Min(zip.Height, zip.Width);
                // focus gives upper and zip lower limits on each side. A 500×700 sheet passes with
                // focus 720×1020 and zip 350×500, since 700 lies in [500, 1020] and 500 in [350,
                // 720].
                bool pass = (maxZipSheetSize <= maxZip && maxZipSheetSize >= maxFullSize
                    && minZipSheetSize <= minZip && !(minZipSheetSize < minFullSize));
                if (pass) listChosenPressIdx.Add(i);
                else message += string.Format("\r\n印机[ID:{0} -> {1}]被过滤原因：拼版尺寸不在印机上机尺寸范围内。", listChosenPrint[i], _dicPrint[listChosenPrint[i]]);
            }
            // Finding no usable printer only aborts the quote when the part actually prints. A
            // part with zero colours carries on without a press: index -1, with no press name.
            if (panHasPrint.Visible && listChosenPressIdx.Count == 0) throw new ArgumentException("报价中断。[" + FullPartName + "]找不到适用的印刷工序！明细：" + message);
            // A part without printing carries one placeholder press index of -1 through the tie
            // building.
            if (listChosenPressIdx.Count == 0) listChosenPressIdx.Add(-1);
            #endregion

            // Every surviving press index is mapped to false, so no press self-turns.
            _dicPartData.Add("印色自翻", listChosenPressIdx.ToDictionary(x => x, x => false));
            #region 判断印刷中是否单据无需印刷
            if (!panHasPrint.Visible && Models.Default.VerifyIsRefSheet(_count, _listChosenProcess))
            { /* 若单据无需印刷，则无需做特定逻辑，基础参数已填充，可执行通用逻辑 */ }
            #endregion

            #region 执行贴单元逻辑（同面必然同印张）

            #region 计算印张开度方法
            // Each sheet counts as two P. With 3 columns and 2 rows, the "印张P数" value is 12.
            int times = 2; // 印刷力度
            Func<LayDetail, int, int, bool, Size?, Dictionary<string, object>> getSheetDic =
                (lay, idx, P, bothSidePaper, sheetSize) =>
                {
                    var sheetDic = new Dictionary<string, object>();
                    
                    sheetDic.Add("印张P数", lay.PaperColumns * lay.PaperRows * times);
                    if (sheetSize.HasValue) sheetDic.Add("印张开度", sheetSize.Value);
                    else { throw new ArgumentException("获取印张尺寸失败"); }
                    int partQty = _dicPartData["部件数量"];
                    // Integer division: 6 sheet positions with P = 4 give 1. "车头数量" rounds the
                    // part count up, so 2000 parts over 6 positions needs 334 runs.
                    int graphPaperNumber = lay.PaperColumns * lay.PaperRows / P;
                    sheetDic.Add("印张排数", graphPaperNumber);
                    sheetDic.Add("车头数量", (int)Math.Ceiling((double)partQty / graphPaperNumber));
                    sheetDic.Add("拆贴P数", P * times);
                    // idx is treated as an index into listChosenPrint, which is the same list
                    // whose indices were passed in listChosenPressIdx (-1: no press).
                    sheetDic.Add("印刷工序", idx >= 0 ? listChosenPrint[idx] : "");
                    sheetDic.Add("其他自翻", false);
                    sheetDic.Add("大小版", false);

                    return sheetDic;
                };
            #endregion
            Action<int, Tuple<Size, Quot_Paper_D>, IEnumerable<DivP>,
                List<Tuple<Size?, LayDetail>>, Func<int, string>, bool> distributeAct =
                (compIdx, orgPaper, divides, papers, getMcIDFromIdx, paperBothSide) =>
                {
                    // Builds the schemes for one raw paper and composition. Each division group
                    // becomes either one self-contained scheme or the cross product of its child
                    // ties.
                    foreach (DivP divP in divides)
                    {
                        var divSelfP = divP.ZhengBoard;
                        var divSelfC = divP.DivDetails;

                        IEnumerable<int> paperIdxList;
                        // A zero multiplier tries only the first paper index and, below, only that
                        // paper's first press. Otherwise every paper and every press is tried.
                        if (divSelfP.Multiplier == 0) { var temp = Enumerable.First(divSelfP.PaperIdxList); paperIdxList = new List<int>() { temp }; }
                        else paperIdxList = divSelfP.PaperIdxList;
                        foreach (var paperIdx in paperIdxList)
                        {
                            var thePaper = papers[paperIdx].Item2; //由数量为零的分P动选择纸张
                            IEnumerable<int> coll;
                            if (divSelfP.Multiplier == 0) { var temp = Enumerable.First(thePaper.Machines); coll = new List<int>() { temp }; }
                            else coll = thePaper.Machines;

                            foreach (var idx in coll)
                            {
                                var argSheet = getSheetDic(thePaper, idx, divSelfP.Divisor, paperBothSide, papers[paperIdx].Item1);
                                Tie tie = new Tie() { P = divSelfP.Divisor, Paper = thePaper, N = divSelfP.Multiplier };
                                tie.PrintName = getMcIDFromIdx(idx);
                                tie.Init(_listChosenProcess, dicData, dicProduct, _dicPartData, argSheet);
                                // Without child divisions the main tie forms a scheme on its own.
                                if (divSelfC.Length == 0) // 自贴没有分数
                                {
                                    var one = new QuotResultForBox()
                                    {
                                        CompositionIdx = compIdx,
                                        AddP = divP.AddP,
                                        OrgPaper = orgPaper,
                                        PaperFromCustomer = paperFromCustomer,
                                        PrintLossAlone = printLossAlone,
                                        AutoMakeup = autoMakeup,
                                        Ties = new List<Tie> { tie }
                                    };
                                    res.Add(one);
                                }
                                else
                                {
                                    foreach (var divaC in divSelfC)
                                    {
                                        var resTemp = new List<QuotResultForBox>();
                                        var tie_PartOnly = new QuotResultForBox()
                                        {
                                            CompositionIdx = compIdx,
                                            AddP = divP.AddP,
                                            OrgPaper = orgPaper,
                                            PaperFromCustomer = paperFromCustomer,
                                            PrintLossAlone = printLossAlone,
                                            AutoMakeup = autoMakeup,
                                            Ties = new List<Tie>()
                                        };
                                        // A main tie with a zero multiplier is left out, so the
                                        // scheme starts empty and takes only child ties.
                                        if (tie.N != 0) tie_PartOnly.Ties.Add(tie);
                                        resTemp.Add(tie_PartOnly);
                                        // Every child detail multiplies the partial schemes by its
                                        // paper and press choices. One partial scheme and two
                                        // presses give two schemes, each with a different child
                                        // tie.
                                        foreach (var divaChild in divaC.Details) // 配贴 TieOfDiv = 子分配 
                                        {
                                            var resCopyDistinct = resTemp.ToList();
                                            resTemp.Clear();
                                            foreach (var childPaperIdx in divaChild.PaperIdxList)
                                            {
                                                var paperChild = papers[childPaperIdx].Item2;
                                                foreach (var idxChild in paperChild.Machines)
                                                {
                                                    var tieChild = new Tie() { P = divaChild.Divisor, Paper = paperChild, N = divaChild.Multiplier };
                                                    tieChild.PrintName = getMcIDFromIdx(idxChild);
                                                    var argsOffRight = getSheetDic(paperChild, idxChild, divaChild.Divisor, paperBothSide, papers[childPaperIdx].Item1);
                                                    tieChild.Init(_listChosenProcess, dicData, dicProduct, _dicPartData, argsOffRight);
                                                    for (var i = resCopyDistinct.Count - 1; i >= 0; i--)
                                                    {
                                                        // Each partial scheme is passed to the
                                                        // QuotResultForBox constructor, and the child tie is
                                                        // added to the new object.
                                                        var copyTie = new QuotResultForBox(resCopyDistinct[i]);
                                                        copyTie.Ties.Add(tieChild);
                                                        resTemp.Add(copyTie);
                                                    }
                                                }
                                            }
                                        }
                                        foreach (var t in resTemp)
                                        {
                                            res.Add(t);
                                            // Prunes while adding: once the list reaches 10 it is
                                            // sorted and cut to the best 5.
                                            this.CheckAndRemoveQuotRes(res, 10, 5);
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
            #region 一些常量
            // Every division detail below uses the single graph position 0.
            var graphPosition = ListModule.OfSeq<int>(new List<int>() { 0 });
            // Index -1, the placeholder for parts without printing, maps to an empty press name.
            Func<int, string> getMcIDFromIdx = x => x >= 0 ? listChosenPrint[x] : "";
            #endregion
            foreach (var kind in _dicOrgPaper)
            {
                LayoutRectangle lay = new LayoutRectangle();
                lay.paperW = kind.Key.Width;
                lay.paperH = kind.Key.Height;
                lay.graphW = _boxDataFromPM.SheetSize.Width;
                lay.graphH = _boxDataFromPM.SheetSize.Height;
                lay.layoutType = _boxDataFromPM.GrainType;
                lay.Calculate();
                // Fits the layout sheet onto this raw size with the layout's grain type. Raw sizes
                // that hold no sheet are skipped.
                if (lay.intCount <= 0) continue;
                var paperNum = lay.intCount;
                var orgPaper_Weight = Tuple.Create(kind.Key, kind.Value);
                for (int compIdx = 0; compIdx < _boxDataFromPM.Compositions.Count; compIdx++)
                {
                    var comp = _boxDataFromPM.Compositions[compIdx];
                    var paper = new List<Tuple<Size?, LayDetail>>();
                    // The lay detail is built from the sheets per raw paper times the
                    // composition's box count, together with that box count and every allowed
                    // press index.
                    var graph = new LayDetail(paperNum * comp.BoxCount, LayoutType.HorOrVer, comp.BoxCount, 1,
                        listChosenPressIdx);
                    paper.Add(Tuple.Create((Size?)_boxDataFromPM.SheetSize, graph));
                    // Every composition gets the same fixed division tree: one DivP whose main
                    // detail is built from (4, 0), with one child group holding a single (1, 1)
                    // detail.
                    var pd = new DivDetail(4, 0, graphPosition);
                    var childs = new List<DivDetail>() { new DivDetail(1, 1, graphPosition) };
                    var cc = new DivDetails(ListModule.OfSeq<DivDetail>(childs));
                    var PD = new DivP(pd, 0, 0, ListModule.OfSeq(new List<DivDetails> { cc }));
                    var cols = new List<DivP>() { PD };
                    distributeAct(compIdx, orgPaper_Weight, cols, paper, getMcIDFromIdx, false);

                    // With a limit of 1 the list is sorted whenever it is non-empty and cut to the
                    // best 10 after each composition.
                    this.CheckAndRemoveQuotRes(res, 1, 10);
                }
            }

            #endregion
            _quotRes.Clear();
            _quotRes.AddRange(res);
            // The final list keeps the best 5 when it holds 5 or more, otherwise all of them,
            // sorted.
            this.CheckAndRemoveQuotRes(_quotRes, 5, 5);//报价的最后检查
            /*------------------------------------------------------
             解 决 尺 寸 过 大 导 致 内 存 溢 出
            ------------------------------------------------------*/
            foreach (var item in dicData)
                item.Value.Dispose(); //核价数据结束使用，释放内存
        }

        /// <summary>
        /// 根据checkNum检查，如果达到或超过就进行排序，取left数量，剩余部分删除。
        /// 值全部设为免检的话，永远不会执行。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">要被操作的集合</param>
        /// <param name="checkNum">检查时数量到达或超过该值，执行截取排序操作</param>
        /// <param name="leftNum">排序后保留数量</param>
        private void CheckAndRemoveQuotRes<T>(List<T> source, int checkNum, int leftNum) where T : QuotResultBase
        {
            // Fewer than checkNum items leaves the list untouched. 12 items with check 10 and keep
            // 5 are sorted and cut to 5, while 3 items with check 1 and keep 10 are sorted but
            // keep all 3.
            if (source.Count < checkNum) return;
            // The ordering comes from QuotResultBase's own comparison, and the best schemes are
            // the first after sorting.
            source.Sort();
            if (!(source.Count - leftNum < 0)) source.RemoveRange(leftNum, source.Count - leftNum);
        }

        /// <summary>
        /// 核价方案选择框，刷新方案
        /// </summary>
        public void InitcomResultList(Fraction pdtLossRate)
        {
            _cachePdtLossRate = pdtLossRate;
            // Resets the shown index so that selecting index 0 below counts as a change and
            // renders scheme 1. An empty _quotRes leaves nothing selected.
            _cacheQuotResIdx = -1;
            comResultList.Items.Clear();
            for (int idx = 0; idx < _quotRes.Count; idx++)
                comResultList.Items.Add("方案" + (idx + 1));
            if (comResultList.Items.Count > 0) comResultList.SelectedIndex = 0;
        }

        /// <summary>
        /// 显示，报价结果索引切换时执行
        /// </summary>
        private void comResultList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbo = sender as ComboBox;
            if (cbo.SelectedIndex != -1 && cbo.SelectedIndex < _quotRes.Count)
            {
                // Reselecting the scheme already shown does nothing.
                if (cbo.SelectedIndex == _cacheQuotResIdx) return;

                this.ShowQuotRes(cbo.SelectedIndex);
                int oldCacheIdx = _cacheQuotResIdx;
                _cacheQuotResIdx = cbo.SelectedIndex;

                // After the first display, switching schemes compares the hand-split values of the
                // old and new scheme, but only for part names listed in PartCfg.PartsRefHand.
                if (oldCacheIdx == -1) return;
                if (!PartCfg.PartsRefHand.Contains(this.PartName)) return;
                var oldP = this.GetSplitPForHandCalc(oldCacheIdx);//之前选择的方案
                var newP = this.GetSplitPForHandCalc(cbo.SelectedIndex);
                if (oldP.Item1 == newP.Item1) return; //如果之前选择方案的分P和现在选择方案分数相同，则不执行操作            
            }
        }
        public void RefreshQuotResAfterChangedSplitP(Fraction pdtLossRate)
        {
            // An unchanged rate leaves the display as it is.
            if (_cachePdtLossRate.HasValue && _cachePdtLossRate.Value.Equals(pdtLossRate)) return;
            
            _cachePdtLossRate = pdtLossRate;
            // Before any scheme is shown (index -1) the rate is only kept for the first display.
            if (_cacheQuotResIdx != -1) this.ShowQuotRes(_cacheQuotResIdx);
        }

        private Size GetZipSize(Size oldSize, int rule)
        {
            // Scales so the longer side becomes rule, using integer math. 400×300 with rule 100
            // gives 100×75.
            var newWidth = Math.Min((oldSize.Width) * rule / (Math.Max(oldSize.Width, oldSize.Height)), rule);
            var newHeight = Math.Min((oldSize.Height) * rule / (Math.Max(oldSize.Width, oldSize.Height)), rule);
            return new Size(newWidth, newHeight);
        }

        private void ShowQuotRes(int quotResIdx)
        {
            QuotResultBase r = _quotRes[quotResIdx];
            // Only box schemes are drawn. Other QuotResultBase kinds leave the current display as
            // it is.
            if (r is QuotResultForBox) this.GenerateResultDetail(r as QuotResultForBox);
        }

        private void GenerateResultDetail(QuotResultForBox one)
        {
            // Box data is needed for the thumbnails and cutting diagram, so a missing layout only
            // shows a message.
            if (_boxDataFromPM == null) { MessageBox.Show("没有盒型排版数据，无法显示报价结果！请反馈管理员。"); return; }

            Fraction pdtLossRate = (_cachePdtLossRate == null) ? Fraction.Zero : _cachePdtLossRate.Value;
            string desc = "";
            int times = 2;
            // AddP counts in halves of a sheet, so an AddP of 1 reads "已补2P".
            if (one.AddP != 0) desc += string.Format("已补{0}P ", one.AddP * times);
            desc += string.Format("分P：{0} ", one.GetDivideExpress(false).Replace(" ", ""));
            desc += string.Format("原纸:{0} {1}*{2} 吨价:{3} ", one.OrgPaper.Item2.ToStringEx(),
                one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, one.OrgPaper.Item2.TonPrice);
            // The total is the process fee plus the paper fee including the product loss rate,
            // which falls back to zero until a rate is given.
            desc += string.Format("总费用:{0}", one.GetProcessFee() + one.GetPaperFeeWithPdtLoss(pdtLossRate));
            lblResultDesc.Text = desc;

            Action<Tie> tieAdd = tie =>
            {
                // Each tie gets a panel with the composition thumbnail, a raw-paper cutting
                // diagram below it, and red read-only detail text to the right.
                Panel pan = new Panel();
                pan.AutoSize = true;
                var img = _boxDataFromPM.Compositions[one.CompositionIdx].CompositionImageInSmall;
                var pic = new PictureBox();
                pic.Image = img;
                pic.SizeMode = PictureBoxSizeMode.AutoSize;
                pic.Cursor = Cursors.Hand;
                toolTipPart.SetToolTip(pic, "点击查看大图\r\n印张排版图");
                pic.Click += (x, y) => // 查看拼贴图
                {
                    using (var showPic = new ShowBigPic(_boxDataFromPM.Compositions[one.CompositionIdx].CompositionImageInBig))
                    {
                        showPic.ShowDialog();
                    }
                };
                pan.Controls.Add(pic);

                #region 纸张开切示意图
                // Lays the sheet onto the raw paper with zero spacing to get the cut positions for
                // the diagram.
                var zip = new LayoutRectangle();
                zip.paperW = one.OrgPaper.Item1.Width;
                zip.paperH = one.OrgPaper.Item1.Height;
                zip.graphW = _boxDataFromPM.SheetSize.Width;
                zip.graphH = _boxDataFromPM.SheetSize.Height;
                zip.SpaceX = 0;
                zip.SpaceY = 0;
                zip.layoutType = _boxDataFromPM.GrainType;
                zip.Calculate();
                var sl = zip.GetPoints();
                var points = new Tuple<int, int, bool>[sl.Count];
                int i2 = 0;
                for (int i = 0; i < sl.Count; i++)
                {
                    // Each key is "left,top", and a value of "90" marks a sheet placed rotated.
                    string key = (string)sl.GetKey(i);
                    string valAngle = (string)sl.GetByIndex(i);
                    int left = Convert.ToInt32(key.Split(',')[0]);
                    int top = Convert.ToInt32(key.Split(',')[1]);
                    var point = new Tuple<int, int, bool>(left, top, valAngle == "90");
                    points[i2] = point;
                    i2++;
                }
                #region 开印张小图
                // QuoteGraph settings are shared, so each drawing sets its own size first. The
                // thumbnail uses 100 and the click view uses 600.
                QuoteGraph.SetImgSize(100.0);
                QuoteGraph.SetRuler(true);
                QuoteGraph.SetBgColor(SystemColors.ControlLight);
                var imgZip = QuoteGraph.Draw(new Book(_boxDataFromPM.SheetSize.Width, _boxDataFromPM.SheetSize.Height),
                    0d, 0d, new LayoutResoult(1, 1),
                    0d, 0d, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, points);
                var graphImage = new PictureBox();
                graphImage.Image = imgZip;
                graphImage.SizeMode = PictureBoxSizeMode.AutoSize;
                graphImage.Cursor = Cursors.Hand;
                graphImage.Location = new Point(0, pic.Height + 10);
                toolTipPart.SetToolTip(graphImage, "点击查看大图\r\n原纸开印张示意图");
                graphImage.Click += (x, y) =>
                {
                    QuoteGraph.SetImgSize(600.0);
                    var imgZip2 = QuoteGraph.Draw(
                        new Book(_boxDataFromPM.SheetSize.Width, _boxDataFromPM.SheetSize.Height),
                        0d, 0d, new LayoutResoult(1, 1),
                        0d, 0d, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, points);

                    using (var showPic = new ShowBigPic(imgZip2))
                    {
                        showPic.ShowDialog();
                    }
                };
                pan.Controls.Add(graphImage);
                #endregion
                #endregion
                RichTextBox rtb = new RichTextBox();
                rtb.ReadOnly = true;
                rtb.BackColor = this.BackColor;
                rtb.BorderStyle = BorderStyle.None;
                rtb.ForeColor = Color.Red;
                rtb.Location = new Point(180, 0);
                // The detail text resolves press IDs through _dicPrint and process keys through
                // their descriptions. An empty press ID stays empty.
                rtb.Text = tie.GetInfo(one.OrgPaper, false, one.PaperFromCustomer, one.PrintLossAlone, x => x == "" ? x : _dicPrint[x],
                    x => Models.Default.ReplacePcsKeyWithDesc(x, _count.UserID), pdtLossRate);
                rtb.Font = new Font("宋体", 9);
                rtb.ScrollBars = RichTextBoxScrollBars.None;
                // The box grows to its content plus 10, since scroll bars are off.
                rtb.ContentsResized += (a, b) => rtb.Height = b.NewRectangle.Height + 10;
                rtb.Size = new Size(580, 10);
                // Forwards the wheel so scrolling reaches the main window instead of being
                // swallowed by the text box.
                rtb.MouseWheel += (a, b) => Models.ParentWindowGotFocus(a, "MainWindow");
                pan.Controls.Add(rtb);
                flpQuotResult.Controls.Add(pan);
            };

            // The old panels are removed before the selected scheme's ties are added, so only one
            // scheme is ever shown.
            flpQuotResult.Controls.Clear();
            foreach (var tie in one.Ties)
                tieAdd(tie);
            if (!flpQuotRes.Visible) flpQuotRes.Visible = true;
            this.SetHeight();
        }

        /// <summary>
        /// 制作彩盒详细的纸和工艺表，在核价计算
        /// </summary>
        public void CalcPartLevelCost(int pdtQty, Fraction pdtLossRate,
            ref double paperFee, ref double processFee, ref double otherFee,
            ref DataTable M, ref DataTable D1, ref DataTable D2)
        {
            #region 纸和工艺核价金额
            // Adds this part's fees to the running product totals and appends rows to M, D1 and
            // D2. Without a valid selected scheme, only the extra fees are counted.
            double partPaperFee = 0, partProcessFee = 0, partOtherFee = 0;
            QuotResultBase r = null; QuotResultForBox b = null;
            if (_quotRes.Count > 0 &&
                comResultList.SelectedIndex != -1 && comResultList.SelectedIndex < _quotRes.Count)
            {
                r = _quotRes[comResultList.SelectedIndex];

                partPaperFee = r.GetPaperFeeWithPdtLoss(pdtLossRate);

                partProcessFee = r.GetProcessFee();
                if (r is QuotResultForBox)
                {
                    b = r as QuotResultForBox;
                    int times = 2;
                    foreach (var item in b.Ties)
                    {
                        // Labels a tie by doubled P and multiplier, so P 4 with N 1 reads "8Px1".
                        string detail = (item.P * times) + "Px" + item.N;
                        var pic = _boxDataFromPM.Compositions[b.CompositionIdx].CompositionImageInSmall; // 开印张图
                        var tuple = b.OrgPaper;
                        var dbl3 = Tuple.Create(0, 0, 0);
                        var detailInfo = item.GetComposeInfo4Report(tuple, dbl3,
                            r.PrintLossAlone, x => Models.Default.ReplacePcsKeyWithDesc(x, _count.UserID));
                        // The press name is looked up from _dicPrint at report time, and the
                        // process column comes from the second '_' field of DataKey.
                        D1.Rows.Add(FullPartName, detail, item.DataKey.Split('_')[1],
                            item.PrintName == "" ? "" : _dicPrint[item.PrintName], // 名称刷新为当前报价时获得名称，因为存编码，防止印机更换名称
                            item.Paper.PaperRows + "*" + item.Paper.PaperColumns,
                            ExpondFunc.BitmapToBase64String(pic),
                            Models.Default.GetNewCurrencyExpression(_count.UserID, detailInfo)
                            );
                        // The paper row lists the raw paper's description followed by the two
                        // parts of the fee result, second item first.
                        var feeInfo = item.GetPaperFeeWithPdt(b.OrgPaper, pdtLossRate, b.PaperFromCustomer, r.PrintLossAlone); // 原料-纸费-印P开纸车和头数
                        D2.Rows.Add(FullPartName, detail, "纸",
                            b.OrgPaper.Item2.ToStringEx(),
                            feeInfo.Item2, feeInfo.Item1);


                        // Print cost rows come from this tie's data key and press, one row per
                        // colour entry.
                        if (item.Data.印刷工序核价结果.ContainsKey(item.DataKey))
                        {
                            var dic = item.Data.印刷工序核价结果[item.DataKey]; // 原料-印刷
                            var res = dic[item.PrintName];
                            foreach (var v in res)
                                D2.Rows.Add(FullPartName, detail, "印",
                                    _dicPrint[item.PrintName] + "(" + v["印色"] + ")", // 数据集中印色为编码
                                    BaseProcess.BaseGetFeeDesc(item.PrintName, v, false),
                                    v["工费"]);
                        }

                        // One row per post-press process priced for this tie's data key.
                        if (item.Data.印后工序核价结果.ContainsKey(item.DataKey))
                        {
                            var dicPcs = item.Data.印后工序核价结果[item.DataKey]; // 原料-印后工序
                            foreach (var v in dicPcs)
                                D2.Rows.Add(FullPartName, detail, "工",
                                    Models.Default.GetPcsName(v.Key, _count.UserID, true),
                                    BaseProcess.BaseGetFeeDesc(v.Key, v.Value, false), 
                                    v.Value["工费"]);
                        }
                    }
                }
            }
            #endregion
            // The fixed row's typed fee is added and reported with its name. A fee that fails to
            // parse shows a coded message and is not counted.
            if (!string.IsNullOrWhiteSpace(txtFee.Text))
            {
                try
                {
                    partOtherFee += txtFee.Text.ToDouble();
                    D2.Rows.Add(FullPartName, "", "补", txtName.Text, txtFee.Text, txtFee.Text);
                }
                catch { MessageBox.Show(Models.MsgShow0 + "010"); }
            }
            // Each added fee panel contributes its own fee and a description row.
            foreach (Panel p in _listOtherFee)
            {
                partOtherFee += SubOtherFee.GetPanelFee(p);

                var tuple = SubOtherFee.GetPanelExpr(p);
                D2.Rows.Add(FullPartName, "", "补", tuple.Item1, tuple.Item2, tuple.Item3);
            }
            paperFee += partPaperFee;
            processFee += partProcessFee;
            otherFee += partOtherFee;

            // The M row carries the spread size, a fixed "2", the added P doubled, the part
            // quantity, the colour text and the part's total fee.
            M.Rows.Add(FullPartName, txtW.Text + "*" + txtH.Text, "2", r == null ? 0 : r.AddP * 2, txtPartRate.Text.ToInt() * pdtQty,
                this.GetPartColor().ToString(), partPaperFee + partProcessFee + partOtherFee);
        }
        /// <summary>
        /// 获取被选中分P方案正在使用的纸和在此纸上使用的工序
        /// </summary>
        public Tuple<string,string> GetCurrentMaterialAndProcess()
        {
            string material = "";
            string works = "";
            
            if (_quotRes.Count > 0 &&
                 comResultList.SelectedIndex != -1 && comResultList.SelectedIndex < _quotRes.Count)
            {
                // The material text is empty until a valid scheme is selected. The process text
                // always lists the chosen processes, or "无" when none are chosen.
                var orgPaper = _quotRes[comResultList.SelectedIndex].OrgPaper.Item2;
                material = string.Format("{0}用纸:{1}", this.FullPartName, orgPaper.ToStringEx());
            }
            works = string.Format("{0}工序:{1}", this.FullPartName, _listChosenProcess.Count == 0 ? "无":
                string.Join(",",_listChosenProcess.Select(x=>Models.Default.ReplacePcsKeyWithDesc(x, _count.UserID))));
            return Tuple.Create(material, works);
        }
        #endregion

        public XElement GetXElement(int orderID)
        {
            XElement eleMat = new XElement(FullPartName);
            // With no valid selection, an empty element named after the part is returned.
            if (comResultList.SelectedIndex == -1 || comResultList.SelectedIndex >= _quotRes.Count) return eleMat;
            var one = _quotRes[comResultList.SelectedIndex] as QuotResultForBox;
            if (one == null) return eleMat;

            // The selected composition's box data is written before the scheme, and ReadXElement
            // reads both back from the same element.
            var eleBoxData = _boxDataFromPM.ToXElement(one.CompositionIdx, orderID);
            if (eleBoxData != null) eleMat.Add(eleBoxData);
            if (comResultList.SelectedIndex != -1 && comResultList.SelectedIndex < _quotRes.Count)
                eleMat.Add(_quotRes[comResultList.SelectedIndex].GetXElement());
            return eleMat;
        }

        /// <summary>
        /// 从节点中读取盒型数据和报价方案
        /// </summary>
        public void ReadXElement(XElement node, Fraction pdtLossRate)
        {
            // A missing element leaves the form unchanged.
            XElement eleMat = node.Element(FullPartName);
            if (eleMat == null) return;
            var boxData = BoxPartElement.GetFromXElement(eleMat);
            // The box data is restored first, so the restored schemes can be drawn once
            // InitcomResultList selects the first one.
            if (boxData != null) this.DoAfterGetBoxData(boxData);
            _quotRes.Clear();
            foreach (XElement child in eleMat.Elements())
            {
                // Only children named "QuotResultBase" become schemes, in document order.
                if (child.Name != "QuotResultBase") continue;
                _quotRes.Add(QuotResultBase.RenewFromXElement(child));
            }
            this.InitcomResultList(pdtLossRate);
        }

        /// <summary>
        /// 根据读取的盒型数据读入
        /// </summary>
        /// <param name="boxData"></param>
        public void DoAfterGetBoxData(BoxPartElement boxData)
        {
            // The thumbnail and the read-only size boxes follow the new layout. Quot and the
            // result display read _boxDataFromPM directly.
            _boxDataFromPM = boxData;
            picBox.Image = _boxDataFromPM.BoxThumbnail;
            picBox.SizeMode = PictureBoxSizeMode.Zoom;
            txtW.Text = _boxDataFromPM.SpreadSize.Width.ToString();
            txtH.Text = _boxDataFromPM.SpreadSize.Height.ToString();
        }

        public void btnOther_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 取每张纸能印刷的分P值之和，取第一个，第一种纸类，如果有多款第一种纸为报价时手工选择
        /// </summary>
        public bool TryGetPartInfo(out int partP, out int nTimes,
            out float partPaperWeight, out string partPaperType,out float partSpine)
        {
            // partP is always 2 and the spine always 0. Only the weight and type depend on the
            // loaded paper, and the result is true only when raw sizes exist.
            partP = 2;
            nTimes = txtPartRate.Text.ToInt();
            partPaperWeight = 0.0f;
            partPaperType = string.Empty;
            partSpine = 0.0f;
            if (_dicOrgPaper.Count > 0)
            {
                var orgPaper = _dicOrgPaper.First().Value;
                partPaperWeight = orgPaper.Weight.Split(',')[0].ToFloat();
                partPaperType = orgPaper.Paper_Material;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 要实现自动选中纸类，报价后选中tab，调用该方法
        /// </summary>
        /// <returns></returns>
        private Tuple<string, float> GetSplitPForHandCalc(int quotResIdx)
        {
            // Builds a '+'-joined list of P×2, repeated N times per tie. Box ties (P2, N1) and
            // (P4, N2) give "4+8+8", and the weight comes from the scheme's raw paper.
            string partHandP = "";
            float partPapaerSpine = 0.0f;

            QuotResultBase report = _quotRes[quotResIdx];
            partPapaerSpine = report.OrgPaper.Item2.Weight.Split(',')[0].ToFloat();

            int times = 2;
            if (report is QuotResultForBox)
            {
                var boxReport = report as QuotResultForBox;
                foreach (var tie in boxReport.Ties)
                {
                    for (int i=0;i<tie.N; i++)
                        partHandP += "+" + (tie.P * times);
                }
            }
            else if (report is QuotResultComplex)
            {
                var box = report as QuotResultComplex;
                foreach (var tie in box.Ties)
                {
                    // Complex schemes may add a second P per repetition when the tie's hand split
                    // provides one.
                    var p = tie.GetHandP(box.Layout);
                    for (int i = 0; i < tie.N; i++)
                    {
                        partHandP += "+" + (p.Item1 * times);
                        if (p.Item2.HasValue)
                            partHandP += "+" + (p.Item2.Value * times);    
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(partHandP)) partHandP = partHandP.Remove(0, 1);
            return Tuple.Create(partHandP, partPapaerSpine);
        }
        public bool TryGetPartInfoAfterQuot(out string partHandInfo)
        {
            partHandInfo = "";
            // Requires a part listed in PartCfg.PartsRefHand, at least one scheme and loaded raw
            // sizes. The selected scheme is used, or the first when none is selected.
            if (!PartCfg.PartsRefHand.Contains(this.PartName) || _quotRes.Count <= 0) return false;
            if (!(_dicOrgPaper.Count > 0)) return false;

            var selectIndex = 0;
            if (comResultList.SelectedIndex != -1 && comResultList.SelectedIndex < _quotRes.Count)
                selectIndex = comResultList.SelectedIndex;
            var tpl = this.GetSplitPForHandCalc(selectIndex);
            int nTimes = 0; //链板车效的部件，自动分P过滤
            // Produces five '_'-separated fields, for example "彩盒(2)_彩盒_4+8_157_0", with the last
            // field always 0.
            partHandInfo = string.Format("{0}_{1}_{2}_{3}_{4}",
                FullPartName, this.PartName,
                tpl.Item1, tpl.Item2,nTimes);
            return true;
        }

        public void SetSize(SizeF size)
        {
        }

        public void RefreshTheBookCal(float cal)
        {
        }
        #endregion
    }
}
