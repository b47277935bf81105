/*
 * Shows a box's parts on an OutputDesign canvas so the user can group part indices into named,
 * colored line sets before export, then hands the result to the OutputFile callback. When the form
 * loads, the encoded body is decrypted, or read plain if decryption fails, and parsed by SLReadPB,
 * which yields the box ID, the size and the parts. The saved line sets and colors for that box ID
 * are restored if present; otherwise parts are grouped by attribute and each defColor entry
 * becomes a line set. SetControl builds one row per set in panelList, and all rows share selection
 * through picOutDesign.TagColor and the NoClick and MosLeave events, which every row subscribes
 * to.
 */
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.BoxEditor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design.ToolForm
{
    public partial class OutputPreview : Form
    {
        /// <summary>
        /// 盒子ID
        /// </summary>
        string boxID = "";
        /// <summary>
        /// 输出名称
        /// </summary>
        string fileName = "";

        /// <summary>
        /// 输出参数
        /// </summary>
        public Action<List<Parts>, Dictionary<string, List<int>>, Dictionary<string, Color>, string, string> OutputFile = null;

        /// <summary>
        /// 刷新颜色
        /// </summary>
        private event Action NoClick = null;

        /// <summary>
        /// 刷新颜色
        /// </summary>
        private event Action MosLeave = null;

        /// <summary>
        /// Width and height of the parsed layout, copied from SLReadPB during Load.
        /// </summary>
        private float width = 0;
        private float height = 0;

        /// <summary>
        /// Counter for automatic line-set names in btnAdd_Click; it only grows and skips names
        /// already in DicColor.
        /// </summary>
        private int _name = 0;

        /// <summary>
        /// Name of the row the mouse last moved over; MosLeave handlers compare against it so only
        /// that row keeps its hover color.
        /// </summary>
        private string moveColor = "";

        /// <summary>
        /// Five-slot settings array stored under ValueForm/PdfOutContent. This form reads and
        /// writes only index 4, the QR checkbox ("1" means checked), and writes the other slots
        /// back as they were loaded.
        /// </summary>
        private string[] valuesCheck = new string[] { "0", "1", "0", "0", "0" };

        /// <summary>
        /// mString is the encoded body and filename is both the default QR text and the name passed
        /// to OutputFile. defColor is used only when no saved setting could be restored. Most setup
        /// runs in the Load handler rather than here.
        /// </summary>
        public OutputPreview(string mString, string filename,Dictionary<string,Color> defColor)
        {
            InitializeComponent();

            // The wheel delta, usually ±120 per notch, goes straight to the canvas zoom, wherever
            // the pointer is on the form.
            this.MouseWheel += (a, b) => picOutDesign.ZoomChange(b.Delta);
            // These key handlers fire even when a child control has focus, because KeyPreview is
            // set in the designer.
            this.KeyDown += OutputPreview_KeyDown;
            this.KeyUp +=OutputPreview_KeyUp;

            fileName = filename;

            Load += (a, b) =>
            {
                #region 界面样式/多语言
                // Controls whose texts are localized. The same list is passed to both calls so
                // generation and filling cover the same set.
                List<object> list = new List<object>() { btnDelete, btnSolid, btnDash, btnOk, btnSave, btnAdd, gbOutput, cbQr,lblBackColor, lblInvert, lblHelp};

                ExMulLanguage.ExGenerateLangConfig(this, list, 248, 14);
                ExMulLanguage.ExFillLang(this, list);
                #endregion

                // The QR content defaults to the output file name and is used only if cbQr is
                // checked at save time.
                txtQr.Text = filename;

                #region 布局
                SLReadPB slread;
                System.Drawing.PointF pff;
                // Parses the decrypted body relative to the canvas center and returns the box ID
                // through an out parameter. Both the restore lookup and saving use that ID as
                // their key.
                slread = new SLReadPB(Decryption(mString), picOutDesign.CenterP, out pff, out boxID);

                #region 设置长宽 
                width = slread.Width;
                height = slread.Height;
                #endregion


                #endregion

                #region 复原
                #region 显示区域
                //图形居中
                picOutDesign.ResetZoom();
                #endregion

                // Becomes true only when a saved setting parsed fully. It selects between
                // restoring and attribute grouping in the parts loop and in the line-set setup
                // below.
                bool isLoad = false;
                #region 复原线信息与颜色
                try
                {
                    // The stored string has the form "lineJson|colorJson", as written by
                    // btnSave_Click.
                    string strLine = FileWriteClass.LoadBoxOutSetting(boxID);
                    if (!string.IsNullOrWhiteSpace(strLine))
                    {
                        try
                        {
                            // Any failure here, such as a string without '|' making strs[1] throw,
                            // is swallowed and leaves isLoad false, so the defaults path runs.
                            string[] strs = strLine.Split('|');
                            picOutDesign.DicLine = JsonConvert.DeserializeObject<Dictionary<string, List<int>>>(strs[0]);
                            picOutDesign.DicColor = JsonConvert.DeserializeObject<Dictionary<string, Color>>(strs[1]);

                            // The keys are copied to an array first because removing entries from
                            // a Dictionary while enumerating its Keys throws
                            // InvalidOperationException.
                            String[] keys = picOutDesign.DicLine.Keys.ToArray();
                            for (int i=0;i<keys.Length;i++)
                            {
                                // A line set with no saved color is dropped, so every remaining
                                // DicLine key has a DicColor entry.
                                if (!picOutDesign.DicColor.ContainsKey(keys[i]))
                                    picOutDesign.DicLine.Remove(keys[i]);
                            }
                            isLoad = true;
                        }
                        catch { }
                    }
                }
                catch { }

                try
                {
                    // The current color is the fallback. LoadOne replaces value by ref only if a
                    // setting is stored. Colors are kept as decimal ARGB ints, so opaque white is
                    // "-1".
                    string value = picOutDesign.BackColor.ToArgb().ToString();
                    XmlCommon.LoadOne("Color", "BackColor_OutputPreview", ref value);
                    // If the stored text is not an int, int.Parse throws and the catch keeps the
                    // designer colors for this and the setting below.
                    picOutDesign.BackColor = Color.FromArgb(int.Parse(value));
                    picColor.BackColor = picOutDesign.BackColor;

                    // The inverse-selection color defaults to white, and picInvert mirrors it.
                    value = Color.White.ToArgb().ToString();
                    XmlCommon.LoadOne("Color", "ColorSelect2_OutputPreview", ref value);
                    picOutDesign.ColorSelect2 = Color.FromArgb(int.Parse(value));
                    picInvert.BackColor = picOutDesign.ColorSelect2;
                }
                catch { }
                #endregion


                #endregion

                #region 线集/线
                // Keys of this dictionary are the part indices stored in the DicLine lists.
                Dictionary<int, Parts> dicParts = slread.PartsList();
                foreach (var part in dicParts)
                {
                    // Every part is drawn. When restoring, grouping is skipped because DicLine
                    // already came from the saved setting.
                    picOutDesign.AddParts(part.Value);
                    if (isLoad) continue;
                    // Parts with 淨外徑 go to "Solid", 滾線定位線 to "Dash", either hole attribute to "A",
                    // 盤面 to "B" and 附件 to "C". Any other attribute stays ungrouped. For example,
                    // parts 3 and 7 both being 淨外徑 give DicLine["Solid"] = [3, 7].
                    switch (part.Value.Attribute)
                    {
                        #region 刀线
                        case LineAttribute.淨外徑:
                            // The first part of a group creates the list and later parts append to
                            // it.
                            if (picOutDesign.DicLine.ContainsKey("Solid"))
                                picOutDesign.DicLine["Solid"].Add(part.Key);
                            else
                                picOutDesign.DicLine["Solid"] = new List<int>() { part.Key };
                            continue;
                        #endregion

                        #region 压线
                        case LineAttribute.滾線定位線:
                            if (picOutDesign.DicLine.ContainsKey("Dash"))
                                picOutDesign.DicLine["Dash"].Add(part.Key);
                            else
                                picOutDesign.DicLine["Dash"] = new List<int>() { part.Key };
                            continue;
                        #endregion

                        #region 辅助线
                        case LineAttribute.孔_正面:
                        case LineAttribute.孔_反面:
                            if (picOutDesign.DicLine.ContainsKey("A"))
                                picOutDesign.DicLine["A"].Add(part.Key);
                            else
                                picOutDesign.DicLine["A"] = new List<int>() { part.Key };
                            continue;
                        case LineAttribute.盤面:
                            if (picOutDesign.DicLine.ContainsKey("B"))
                                picOutDesign.DicLine["B"].Add(part.Key);
                            else
                                picOutDesign.DicLine["B"] = new List<int>() { part.Key };
                            continue;
                        case LineAttribute.附件:
                            {
                                if (picOutDesign.DicLine.ContainsKey("C"))
                                    picOutDesign.DicLine["C"].Add(part.Key);
                                else
                                    picOutDesign.DicLine["C"] = new List<int>() { part.Key };
                            }
                            // break leaves only the switch, but it is also the end of the loop
                            // body, so it acts like the continue statements above.
                            break;
                            #endregion
                    }
                }
                #endregion

                #region 线集添加
                picOutDesign.CtrlButton = true;
                if (isLoad)
                {
                    // Restore path: one row per saved color. The callback writes a picked color
                    // back into DicColor, selects that set through TagColor and repaints the
                    // canvas.
                    foreach (var pair in picOutDesign.DicColor)
                    {
                        string name = pair.Key;
                        // name is copied out of the pair so each callback captures the key of its
                        // own set.
                        SetControl(new PaletteStruct()
                        {
                            Name = name,
                            TheColor = pair.Value,
                            ColorSetBack = (c) =>
                            {
                                picOutDesign.DicColor[name]  = c;
                                picOutDesign.TagColor        = name;
                                picOutDesign.Invalidate();
                            }
                        });
                    }
                }
                else
                {

                    // Defaults path: each defColor entry is added to DicColor and given a row. The
                    // groups built above under Solid, Dash, A, B or C get a color only when
                    // defColor has the same key.
                    foreach (var pair in defColor)
                    {
                        string name = pair.Key;
                        picOutDesign.DicColor.Add(pair.Key, pair.Value);
                        SetControl(new PaletteStruct()
                        {
                            Name = name,
                            TheColor = pair.Value,
                            ColorSetBack = (c) =>
                            {
                                picOutDesign.DicColor[name] = c;
                                picOutDesign.TagColor = name;
                                picOutDesign.Invalidate();
                            }
                        });
                    }
                }
                #endregion

                #region 复原请求
                // LoadMany fills the array by ref. The length check guards index 4 when a stored
                // array is shorter than five.
                XmlCommon.LoadMany("ValueForm", "PdfOutContent", ref valuesCheck);
                if (valuesCheck.Length >= 5)
                {
                    try
                    {
                        cbQr.Checked = (valuesCheck[4] == "1");
                    }
                    catch { }
                }
                #endregion

                // Moves focus to the canvas once loading is finished.
                picOutDesign.Focus();
            };
        }

        /// <summary>
        /// Delete removes the selected line set, the same as btnDelete. The key is then still
        /// passed to the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Delete:
                    DeleteDicLine();
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }


        #region +======ctrl键盘控制
        /// <summary>
        /// Key code 17 is Ctrl. The handler unsubscribes itself so repeated key-down events while
        /// Ctrl is held do not run it again. KeyUp subscribes it again, and the help label
        /// describes Ctrl as removing lines from the selection.
        /// </summary>
        private void OutputPreview_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 17:
                    picOutDesign.IsCtrl = true;
                    this.KeyDown-= OutputPreview_KeyDown;
                    break;
            }
        }

        private void OutputPreview_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 17:
                    picOutDesign.IsCtrl = false;
                    // Removing before adding keeps exactly one subscription, even when Ctrl is
                    // released without this handler having removed itself.
                    this.KeyDown -= OutputPreview_KeyDown;
                    this.KeyDown += OutputPreview_KeyDown;
                    break;
                // Key code 27 is Escape. It tells the canvas to cancel and also clears the Ctrl
                // state.
                case 27:
                    picOutDesign.OnEsc();
                    picOutDesign.IsCtrl = false;
                    break;
            }
        }

        #endregion

        #region Pb数据解密
        /// <summary>
        /// Extracts the body with PbBody.GetPbBody and DES-decrypts it through SilverLightDESC. On
        /// any exception, the plain extracted body is returned instead.
        /// </summary>
        private string Decryption( string x)
        {
            try
            {
                return SilverLightDESC.ToSLDesc(PbBody.GetPbBody(x), "DES_KEY_PLACEHOLDER", "DES_IV_PLACEHOLDER", SilverLightDESC.OperateType.Decrypt);
                
            }
            catch
            {
                // A body that is not encrypted (the design form writes its pb bodies plain) is read as it is.
                return PbBody.GetPbBody(x);
            }
        }
        #endregion

        #region --线集
        /// <summary>
        /// Removes the selected line set from the row list, DicColor and DicLine, then clears the
        /// selection and hides the four selection buttons. Nothing happens when no set is selected.
        /// </summary>
        private void DeleteDicLine()
        {
            if (!string.IsNullOrWhiteSpace(picOutDesign.TagColor))
            {
                try
                {
                    // The key matches the row name that SetControl gives each panel; RemoveByKey
                    // does nothing if no row has it.
                    panelList.Controls.RemoveByKey("panel" + picOutDesign.TagColor);
                    picOutDesign.DicColor.Remove(picOutDesign.TagColor);
                    picOutDesign.DicLine.Remove(picOutDesign.TagColor);
                    picOutDesign.TagColor = "";
                    btnOk.Visible = false;
                    btnSolid.Visible = false;
                    btnDash.Visible = false;
                    btnDelete.Visible = false;
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// 添加线集
        /// </summary>
        /// <param name="ps">线集名称与颜色</param>
        public void SetControl(PaletteStruct ps)
        {
            #region 外部界面控件
            // Builds one row for a line set: a panel holding a label with the set name and a color
            // box. It also attaches hover and selection handlers that stay in step with every
            // other row through the shared events.
            Panel panel = new Panel();
            Label lab = new Label();
            PictureBox pic = new PictureBox();
            panel.Controls.Add(pic);
            panel.Controls.Add(lab);

            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            // DeleteDicLine finds the row by this name, so it must stay "panel" plus the set name.
            panel.Name = "panel" + ps.Name;
            panel.Size = new Size(156, 28);
            panel.TabIndex = 0;   
            
            //鼠标离开恢复原样
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Margin = new Padding(3);
            panel.BackColor = Color.White;

            // Hover turns the row light blue unless it is the selected row. It records the row
            // name, then fires MosLeave so every other row returns to white. The label and color
            // box repeat this handler because they receive their own mouse events, not the
            // panel's.
            panel.MouseMove += (a, b) =>
            {
                if (picOutDesign.TagColor != ps.Name)
                    panel.BackColor = Color.FromArgb(235, 247, 255);
                moveColor = ps.Name;
                MosLeave();
            };
            // Each row subscribes, so one MosLeave call lets every row check itself against
            // moveColor and TagColor.
            MosLeave += () =>
            {
                if (picOutDesign.TagColor != ps.Name && moveColor != ps.Name)
                    panel.BackColor = Color.White;
            };
            // Selecting sets TagColor before NoClick runs, so this row's own NoClick handler sees
            // itself selected and keeps the dark blue highlight while all other rows reset.
            panel.MouseClick += (a, b) =>
            {
                picOutDesign.TagColor = ps.Name;
                panel.BackColor = Color.FromArgb(45, 140, 240);
                lab.ForeColor = Color.White;
                btnOk.Visible = true;
                btnSolid.Visible = true;
                btnDash.Visible = true;
                btnDelete.Visible = true;
                NoClick();
            };

            // Each row subscribes, so one NoClick call resets every row except the one named by
            // TagColor. When TagColor is empty, all rows reset.
            NoClick += () =>
            {
                if (picOutDesign.TagColor != ps.Name)
                {
                    panel.BackColor = Color.White;
                    lab.ForeColor = Color.Black;
                }
            };


            #region Lab
            lab.Location = new Point(3, 3);
            lab.Name = "lbl" + ps.Name;
            lab.Size = new Size(116, 20);
            lab.TabIndex = 0;
            lab.Text = ps.Name;
            lab.TextAlign = ContentAlignment.MiddleCenter;
            lab.MouseMove += (a, b) =>
            {
                if (picOutDesign.TagColor != ps.Name)
                    panel.BackColor = Color.FromArgb(235, 247, 255);
                moveColor = ps.Name;
                MosLeave();
            };
            // Same selection steps as a click on the panel, so a click anywhere on the row selects
            // it.
            lab.MouseClick += (a, b) =>
            {
                picOutDesign.TagColor = ps.Name;
                panel.BackColor = Color.FromArgb(45, 140, 240);
                lab.ForeColor = Color.White;
                btnOk.Visible = true;
                btnSolid.Visible = true;
                btnDash.Visible = true;
                btnDelete.Visible = true;
                NoClick();
            };
            #endregion

            #region pic
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Cursor = Cursors.Hand;
            pic.Location = new Point(120, 3);
            pic.Name = "pic" + ps.Name;
            pic.Size = new Size(20, 20);
            pic.TabIndex = 1;
            pic.TabStop = false;
            pic.BackColor = ps.TheColor;
            pic.MouseMove += (a, b) =>
            {
                if (picOutDesign.TagColor != ps.Name)
                    panel.BackColor = Color.FromArgb(235, 247, 255);
                moveColor = ps.Name;
                MosLeave();
            };
            // Opens a color picker for this set. CustomColors takes ints packed as R + G*256 +
            // B*65536, so Col01 is 150 + 56320 + 14417920 = 14474390, which is R150 G220 B220. The
            // third slot holds the current color.
            pic.Click += (a, b) =>
            {
                ColorDialog dlg = new ColorDialog();
                int Col01 = 150 + 220 * 256 + 220 * 65536;
                int Col02 = 200 + 200 * 256 + 255 * 65536;
                dlg.CustomColors = new int[] { Col01, Col02, ps.TheColor.R + ps.TheColor.G * 256 + ps.TheColor.B * 65536 };
                dlg.Color = ps.TheColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Color c = dlg.Color;
                    // An optional ColorChange may alter the picked color before it is stored.
                    if (ps.ColorChange != null)
                        c = ps.ColorChange(dlg.Color);
                    // The captured ps is updated, so the next dialog for this row opens on the
                    // last chosen color. ColorSetBack then writes the color into DicColor.
                    ps.TheColor = c;
                    pic.BackColor = c;
                    ps.ColorSetBack(c);
                }
            };
            #endregion
            

            #endregion

            #region 添加控件

            //添加外部
            panelList.Controls.Add(panel);

            //添加方法
            panelList.Click += (a, b) =>
            {
                // A click on empty list space clears the selection and hides the buttons, and
                // NoClick resets every row to white.
                picOutDesign.TagColor = "";
                btnOk.Visible = false;
                btnSolid.Visible = false;
                btnDash.Visible = false;
                btnDelete.Visible = false;
                NoClick();
            };
            #endregion
        }

        #endregion

        #region 操作

        /// <summary>
        /// 导出文件
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without a callback, nothing is saved or exported.
            if (OutputFile == null) return;

            // Saves the line sets and colors under the box ID in the "lineJson|colorJson" form
            // that Load splits on '|'.
            FileWriteClass.SaveBoxOutSetting(boxID, JsonConvert.SerializeObject(picOutDesign.DicLine) + '|' + JsonConvert.SerializeObject(picOutDesign.DicColor));

            // Only slot 4 changes; the other slots are written back as they were loaded.
            valuesCheck[4] = cbQr.Checked ? "1" : "0";

            XmlCommon.SaveMany("ValueForm", "PdfOutContent", valuesCheck);
            // The QR text is passed only when cbQr is checked; otherwise an empty string is
            // passed.
            OutputFile(picOutDesign.OutputParts(), picOutDesign.DicLine, picOutDesign.DicColor, fileName, cbQr.Checked ? txtQr.Text : "");
        }
        
        /// <summary>
        /// 添加线集
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Increments at least once and skips taken names. For example, with sets "1" and "2"
            // present and _name at 0, it tries 1, then 2, and settles on "3".
            do { _name++; } while (picOutDesign.DicColor.ContainsKey(_name.ToString()));
            string name = _name.ToString();
            PaletteStruct ps = new PaletteStruct()
            {
                Name = name,
                TheColor = Color.Red,
                ColorSetBack = (c) =>
                {
                    picOutDesign.DicColor[name] = c;
                    picOutDesign.TagColor = name;
                    picOutDesign.Invalidate();
                }
            };
            // A new set starts red and has no DicLine entry until lines are chosen for it and
            // saved with btnOk.
            picOutDesign.DicColor.Add(ps.Name, ps.TheColor);
            SetControl(ps);
        }

        /// <summary>
        /// 背景色
        /// </summary>
        private void picColor_Click(object sender, EventArgs e)
        {
            // Same picker pattern as the line-set rows. The chosen background is stored as a
            // decimal ARGB string under Color/BackColor_OutputPreview, which Load reads back.
            ColorDialog dlg = new ColorDialog();
            int Col01 = 150 + 220 * 256 + 220 * 65536;
            int Col02 = 200 + 200 * 256 + 255 * 65536;
            Color colorselect = picColor.BackColor;
            dlg.CustomColors = new int[] { Col01, Col02, colorselect.R + colorselect.G * 256 + colorselect.B * 65536 };
            dlg.Color = colorselect;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Color c = dlg.Color;
                picColor.BackColor = c;
                picOutDesign.BackColor = dlg.Color;

                XmlCommon.SaveOne("Color", "BackColor_OutputPreview", c.ToArgb().ToString());
            }
        }
        /// <summary>
        /// 反色
        /// </summary>
        private void picInvert_Click(object sender, EventArgs e)
        {
            // Same pattern for the inverse-selection color, stored under
            // Color/ColorSelect2_OutputPreview.
            ColorDialog dlg = new ColorDialog();
            int Col01 = 150 + 220 * 256 + 220 * 65536;
            int Col02 = 200 + 200 * 256 + 255 * 65536;
            Color colorselect = picInvert.BackColor;
            dlg.CustomColors = new int[] { Col01, Col02, colorselect.R + colorselect.G * 256 + colorselect.B * 65536 };
            dlg.Color = colorselect;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Color c = dlg.Color;
                picInvert.BackColor = c;
                picOutDesign.ColorSelect2 = dlg.Color;

                XmlCommon.SaveOne("Color", "ColorSelect2_OutputPreview", c.ToArgb().ToString());
            }
        }


        /// <summary>
        /// 选择刀线
        /// </summary>
        private void btnSolid_Click(object sender, EventArgs e)
        {
            // The button is visible only while a line set is selected; the canvas does the
            // selection.
            picOutDesign.SelectSolid();
        }
        /// <summary>
        /// 选择压线
        /// </summary>
        private void btnDash_Click(object sender, EventArgs e)
        {
            picOutDesign.SelectDash();
        }
        /// <summary>
        /// 保存选择
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Saves the canvas selection, then clears TagColor, so NoClick resets every row and
            // the selection buttons are hidden again.
            picOutDesign.SaveSelect();
            picOutDesign.TagColor = "";
            btnOk.Visible = false;
            btnSolid.Visible = false;
            btnDash.Visible = false;
            btnDelete.Visible = false;
            NoClick();
        }

        /// <summary>
        /// 删除线集
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Same action as pressing Delete.
            DeleteDicLine();
        }
        #endregion

    }
}
