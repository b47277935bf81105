/*
 * Builds the WinForms controls used to pick quotation factors and process parameters, saves paper
 * types through an asynchronous service call, and adds bound columns to a grid and its DataTable.
 * The factor helpers pair each checkbox with a hidden sub-panel whose textbox is filled through a
 * dialog chosen by the factor's mode. AddFactorChkInFlwPan hands each such checkbox-to-panel pair
 * back through the caller's dictionary. GeneraParamBlock chooses one of three editors for a
 * parameter row from its caption and unit. The two AddColumnsToGridview overloads keep grid
 * columns and DataTable columns in step by giving both the same generated name.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle {
    public partial class Models : IDisposable {
        /// <summary>
        /// Sends the deleted names as one comma-joined string and each PaperType as its ToString
        /// text. The completion callback decides whether the cache is updated and whether
        /// actAfterComplete runs.
        /// </summary>
        public void SavePaperTypeToSys(List<PaperType> datas, List<string> delPaperType, Action actAfterComplete) {
            AsyncCall(sc => sc.SaveSystemPaperTypeAsync(UserCode,
                 string.Join(",", delPaperType),
            datas.Select(x => x.ToString()).ToList()),
                                      b => {
                                          // On any result other than Success the message is shown,
                                          // and both the cached list and actAfterComplete are left
                                          // untouched.
                                          if (b.Result != NMessagge.Success) {
                                              MessageBox.Show(WcfFaildMsg(b.Result));
                                          }
                                          else {
                                              // The cache is replaced only after the service
                                              // reports success, so the local list stays equal to
                                              // what was saved. actAfterComplete therefore runs
                                              // only on success, and only if it is non-null.
                                              _systemPaperInfo = datas;
                                              if (actAfterComplete != null)
                                                  actAfterComplete();
                                          }
                                      });
        }

        /// <summary>
        /// Lays out one child per factor in a single row. Grade, Size and Case_Group factors get a
        /// checkbox plus an input panel, and that pair is added to res so the caller can show or
        /// read the panel for each checkbox. Factors of any other mode get a plain checkbox and no
        /// entry in res.
        /// </summary>
        public static FlowLayoutPanel AddFactorChkInFlwPan(List<RefFactor> items, EventHandler chk_Clicked, QuotCode count, Dictionary<CheckBox, Panel> res) {
            // WrapContents is false, so every factor stays on one line and the panel grows through
            // AutoSize.
            var pan = new FlowLayoutPanel() {
                Name = "flwPanIn",
                Tag = "FlwPanIn",
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                Dock = DockStyle.Fill
            };
            items.ForEach(item => {
                KeyValuePair<CheckBox, Panel> pair;
                switch (item.Mode) {
                    case RefFactor.FactorMode.Grade:
                        // The unit is shown in brackets only when it is not blank. For example,
                        // Name "Width" with Unit "mm" gives "Width[mm]", while a blank Unit gives
                        // just "Width".
                        string nm = item.Name + (string.IsNullOrWhiteSpace(item.Unit) ? "" : "[" + item.Unit + "]");
                        // Grade inputs start with the text "100,10000".
                        pan.Controls.Add(Models.GenerateChkAndInput(count.UserID, item.Mode, nm, item.Letter, "100,10000", chk_Clicked, out pair));
                        res.Add(pair.Key, pair.Value);
                        break;
                    case RefFactor.FactorMode.Size:
                        pan.Controls.Add(Models.GenerateChkAndInput(count.UserID, item.Mode, item.Name, item.Letter, "", chk_Clicked, out pair));
                        res.Add(pair.Key, pair.Value);
                        break;
                    case RefFactor.FactorMode.Case_Group:
                        // Case_Group inputs start with "默认;" followed by a value. The link handler
                        // strips that prefix before opening its dialog, so the starting text must
                        // keep it.
                        pan.Controls.Add(Models.GenerateChkAndInput(count.UserID, item.Mode, item.Name, item.Letter, "默认;单张", chk_Clicked, out pair));
                        res.Add(pair.Key, pair.Value);
                        break;
                    default:
                        // No input panel is built here, so these checkboxes never get an entry in
                        // res.
                        pan.Controls.Add(Models.GenarateChk(item.Name, item.Letter, chk_Clicked));
                        break;
                }
            });
            return pan;
        }

        /// <summary>
        /// Builds a vertical panel with a checkbox above a hidden sub-panel that holds a textbox
        /// and a "选择" link. The link opens a dialog chosen by mode. The checkbox and sub-panel are
        /// returned through kvp so the caller can map one to the other.
        /// </summary>
        public static FlowLayoutPanel GenerateChkAndInput(string userID, RefFactor.FactorMode mode, string name, string factor, string txt, EventHandler chk_Clicked, out KeyValuePair<CheckBox,Panel> kvp) {
            var flwPanIn = new FlowLayoutPanel() {
                Name = "flwPanIn" + name,
                AutoSize = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Margin = new Padding(5, 0, 0, 0)
            };
            // TextIDArr carries the factor letter to the TextBoxEx. A MaxLength of 0 lifts the
            // standard TextBox length limit.
            TextBox tb = new TextBoxEx() {
                Tag = "Save",
                Name = "txt" + name,
                Margin = new Padding(0, 4, 0, 0),
                Size = new System.Drawing.Size(160, 26),
                Text = txt,
                TextIDArr = factor,
                MaxLength = 0,
            };
            // The sub-panel starts hidden and from then on follows the checkbox's checked state.
            Panel subPan = new Panel() {
                AutoSize = true,
                Name = "pan" + name,
                Margin = new Padding(5, 0, 0, 0),
                Visible = false,
            };
            CheckBox chk = new CheckBox() {
                AutoSize = true,
                Tag = "Save",
                Name = "chk" + name,
                Text = name,
                Margin = new Padding(0, 3, 0, 0),
                UseVisualStyleBackColor = true
            };
            // Visibility is updated before the caller's handler runs, so that handler already sees
            // the panel shown or hidden.
            chk.Click += (a, b) => {
                subPan.Visible = ((CheckBox)a).Checked;
                chk_Clicked(a, b);
            };
            subPan.Controls.Add(tb);
            flwPanIn.Controls.Add(chk);
            flwPanIn.Controls.Add(subPan);

            Func<string, string> getFormat = x => {
                return GetFormatListFromKey(userID, factor).
                       FirstOrDefault(y => y.FormatID == x).FormatText;
            };
            LinkLabel linkLbl = new LinkLabel() {
                Name = "lln" + name,
                Text = "选择",
                TextAlign = System.Drawing.ContentAlignment.BottomLeft,
                AutoSize = true,
                Margin = new Padding(5, 0, 0, 0),
            };
            // Each mode fills the textbox in its own way. A Cancel or an exception returns early,
            // so chk_Clicked is forwarded only after a completed selection, or always for Grade.
            // When it is forwarded, the sender is this LinkLabel and not the checkbox.
            linkLbl.LinkClicked += (a, b) => {
                if (mode == RefFactor.FactorMode.Size) {
                    try {
                        if (tb is TextBoxEx) {
                            // Loads the format list for this user and factor, lets the user pick
                            // from it into the bound TextBoxEx, and then GetSizeGrade reworks the
                            // textbox text against the same list.
                            var lst = GetFormatListFromKey(userID, factor);
                            var title = "选择" + factor;
                            var res = ChooseFromList.ShowDialogEx(title, lst, tb as TextBoxEx, 70, true);
                            if (res == DialogResult.Cancel)
                                return;
                            Default.GetSizeGrade(tb as TextBoxEx, lst, true);
                        }
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (mode == RefFactor.FactorMode.Grade) {
                    Default.GetGradeFromTextBox(tb,"A", new[] { 100 });
                }
                else if (mode == RefFactor.FactorMode.Case_Group) {
                    try {
                        var lst = GetItemsFromKey(userID, factor);
                        var title = factor + "分组";
                        // Strips the three-character "默认;" prefix before the dialog and puts it
                        // back on OK, so the default group always comes first. For example,
                        // "默认;单张" passes "单张" to the dialog, and a result of "X;Y" is stored as
                        // "默认;X;Y".
                        string txt2 = tb.Text.Remove(0,"默认;".Length);
                        string result;
                        var res = SplitByGroup.ShowDialogEx(title, lst, txt2, out result);
                        if (res == DialogResult.Cancel)
                            return;
                        tb.Text = "默认;" + result;
                    }
                    catch (Exception ex) {
                        // Errors from the list lookup or the dialog are shown in a message box,
                        // and the caller's handler is skipped.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                chk_Clicked(a, b);
            };
            subPan.Controls.Add(linkLbl);
            // The pair is built only after every handler is attached, so the caller receives
            // controls that are already wired.
            kvp = new KeyValuePair<CheckBox,Panel>(chk,subPan);
            return flwPanIn;
        }

        /// <summary>
        /// Builds a checkbox alone in a vertical panel and attaches the caller's handler directly,
        /// with no sub-panel or link.
        /// </summary>
        public static FlowLayoutPanel GenarateChk(string name, string factor, EventHandler chk_Clicked) {
            var flwPan = new FlowLayoutPanel() {
                Name = "flwPanIn" + name,
                AutoSize = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Margin = new Padding(5, 0, 0, 0)
            };
            CheckBox chk = new CheckBox() {
                AutoSize = true,
                Tag = "Save",
                Name = "chk" + name,
                Text = name,
                Margin = new Padding(0, 3, 0, 0),
                UseVisualStyleBackColor = true
            };
            chk.Click += chk_Clicked;
            flwPan.Controls.Add(chk);
            return flwPan;
        }

        /// <summary>
        /// 生成工艺参数复选框+下拉列表控件
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="list">参数值集合</param>
        /// <param name="chkClick">单选框响应事件</param>
        /// <param name="comBindingSelectedChanged">下拉列表响应事件</param>
        public static FlowLayoutPanel GenarateFullCom(
            string name,
            List<string> list,
            EventHandler chkClick,
            EventHandler comBindingSelectedChanged,
            QuotCode count,
            bool checkedState = false,
            bool ctrlEnable = true,
            bool showLbl = true) {
            // Every checkbox made here is named "chk" plus its name. The settings label relies on
            // that prefix when it uses a checkbox as its key source.
            Func<string, string, CheckBox> generateChk = (chkName, chkText) => {
                CheckBox newChk = new CheckBox() {
                    AutoSize = true,
                    Tag = "Save",
                    Name = "chk" + chkName,
                    Margin = new Padding(0, 3, 0, 0),
                    Text = chkText,
                    UseVisualStyleBackColor = true,
                    Enabled = ctrlEnable
                };
                // Setting Checked in code does not raise Click, so the initial state never calls
                // chkClick.
                if (checkedState)
                    newChk.Checked = true;
                if (chkClick != null)
                    newChk.Click += chkClick;
                return newChk;
            };

            // The "设置" label is shown only when both showLbl and ctrlEnable are true. Clicking it
            // opens the settings form for the key read from the control it was built for.
            Func<Control, Label> generateLbl = con => {
                Label newLbl = new Label() {
                    AutoSize = true,
                    Visible = showLbl && ctrlEnable,
                    Tag = "Admin",
                    Cursor = System.Windows.Forms.Cursors.Hand,
                    ForeColor = System.Drawing.Color.FromArgb(255, 128, 0),
                    Margin = new Padding(3, 4, 3, 0),
                    Text = "设置"
                };
                // For a ComboBox the key is SelectedValue, which is the list key because
                // ValueMember is "Key". For a CheckBox the key is the name after its
                // three-character "chk" prefix, so "chkFoo" gives "Foo".
                newLbl.Click += (a, b) => {
                    string key = "";
                    if (con is ComboBox)
                        key = (con as ComboBox).SelectedValue.ToString();
                    else if (con is CheckBox)
                        key = (con as CheckBox).Name.Substring(3);
                    try {
                        // Finds the module and parent for the key and opens the form in edit mode
                        // with its buttons shown. The using block disposes the form once the modal
                        // dialog closes. Only ArgumentException is caught here; other exceptions
                        // propagate.
                        var parent = Default.GetPcsModularAndParent(key);
                        using (var frm = BaseProcess.GetForm(parent.Item1, parent.Item2, key, count)) {
                            frm.IsNew = false;
                            frm.IfShowBtn = true;
                            frm.ShowDialog();
                        }
                    }
                    catch (ArgumentException ex) {
                        MessageBox.Show(ex.Message);
                    }
                };
                return newLbl;
            };

            //生成下拉列表
            Func<string, List<string>, ComboBox> generateCom = (comName, comList) => {
                // DropDownList stops free typing, so every selectable value comes from the bound
                // list. The width stays at 40 when the list is null or empty.
                ComboBox newCom = new ComboBox() {
                    Tag = "Save",
                    Name = "com" + comName + "Lst",
                    FormattingEnabled = true,
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Margin = new Padding(0),
                    Size = new System.Drawing.Size(40, 20),
                    Enabled = ctrlEnable
                };

                if (comList != null && comList.Count > 0) {
                    // Each raw key is mapped to its display name. ToDictionary throws on repeated
                    // entries, so the list must not contain duplicates.
                    Func<string, string> getName = x => Default.GetPcsName(x, count.UserID, true);
                    Func<string, int> getMax = x => TextRenderer.MeasureText(x, newCom.Font).Width;
                    var ddDs = comList.ToDictionary(x => x, getName);
                    newCom.DisplayMember = "Value";
                    newCom.ValueMember = "Key";
                    // The combo binds to key/value pairs, showing Value while SelectedValue
                    // returns Key.
                    newCom.DataSource = ddDs.ToList();
                    //根据转换后的汉字动态调整下拉列表长度
                    var max = ddDs.Values.Select(getMax).Max() + 18;
                    newCom.Width = Math.Min(max, 88);
                }
                return newCom;
            };

            CheckBox chk = generateChk(name, name);
            ComboBox com = generateCom(name, list);
            Label lbl = generateLbl(com);
            FlowLayoutPanel flwPan = new FlowLayoutPanel() {
                Name = "flwPanIn" + name,
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Dock = DockStyle.Fill
            };
            //多一个chkbox控制事件触发
            chk.Click += (a, b) => {
                // chkClick is also subscribed in generateChk, so one click calls it twice: first
                // with the original arguments, then here with chk and EventArgs.Empty.
                if (chkClick != null)
                    chkClick(chk, EventArgs.Empty);
            };
            com.SelectedIndexChanged += (a, b) => {
                // Selection changes are forwarded only while the checkbox is checked. Changes made
                // while it is unchecked, including those raised during data binding, are ignored.
                if (chk.Checked)
                    comBindingSelectedChanged(a, b);
            };
            // This handler is added after the form-opening handler from generateLbl, so the
            // settings dialog closes before comBindingSelectedChanged runs, with the combo as
            // sender. This call does not depend on the checkbox state.
            lbl.Click += (a, b) => comBindingSelectedChanged(com, EventArgs.Empty);

            flwPan.Controls.Add(chk);
            flwPan.Controls.Add(com);
            flwPan.Controls.Add(lbl);
            return flwPan;
        }

        /// <summary>
        /// Builds one parameter row: an orange caption, "=", and then an editor. The three
        /// accessory captions get a textbox with a chooser, items with a non-blank Unit get a
        /// textbox with a dialog link and a measured-number label, and every other item gets a
        /// combo box.
        /// </summary>
        static FlowLayoutPanel GeneraParamBlock(ProcessParams item, List<string> allOpts) {
            // The panel Tag joins TextBoxTag and Unit with ";", for example "X;mm".
            var panel = new FlowLayoutPanel() {
                Tag = item.TextBoxTag + ";" + item.Unit,
                Name = "pan" + item.Name,
                AutoSize = true,
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
            };
            // h starts at 25 and is lowered to the measured caption height when that is smaller.
            float h = 25f;
            Func<string, Label> generateParam =
                txt => new Label() {
                    AutoSize = true,
                    Tag = "Admin",
                    Font = new System.Drawing.Font("微软雅黑", 8.5F,
                        System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                    Text = txt,
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                    Dock = DockStyle.Fill
                };
            panel.Controls.Add(new Label() {
                AutoSize = true,
                Tag = "Allow",
                Cursor = System.Windows.Forms.Cursors.Hand,
                Font = new System.Drawing.Font("微软雅黑", 8.5F,
                    System.Drawing.FontStyle.Regular),
                ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))),
                Margin = new Padding(0, 3, 0, 0),
                Text = item.Text,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Dock = DockStyle.Fill
            });
            panel.Controls.Add(generateParam("="));
            // These three captions are matched exactly, so any other text falls through to the
            // unit or combo branches.
            if (item.Text == "计价辅料"
                || item.Text == "计价辅料/阴阳版"
                || item.Text == "切定距辅料") {
                var refreshAcc = item.RefreshAcc;
                TextBox txt = new TextBoxEx() {
                    Name = "TextBox",
                    Tag = "Save;Accessory_D",
                    Width = panel.Height - 4,
                    MaxLength = 0,
                    Height = panel.Height - 4,
                    TextIDArr = "Key"
                };
                // refreshAcc runs on every text change, but only when the item's Name is "计价辅料"
                // and RefreshAcc was supplied. The branch itself is chosen by Text, not Name.
                txt.TextChanged += (a, b) => {
                    string v = txt.Text;
                    if (item.Name == "计价辅料" && refreshAcc != null)
                        refreshAcc(v);
                };
                panel.Controls.Add(txt);
                var link = new LinkLabel() {
                    Name = "link",
                    Tag = "Allow",
                    Font = new System.Drawing.Font("微软雅黑", 9F),
                    Margin = new Padding(0, 8, 0, 0),
                    Text = "选择",
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                };
                link.Click += (a, b) => {
                    string v = txt.Text;
                    string res;
                    // Offers allOpts with the current text as the starting value.
                    var dr = ChooseFromList.ShowDialogEx(item.Text, allOpts, v, out res, 144, true);
                    // Writing the text only when OK is pressed and the value changed avoids an
                    // extra TextChanged, and with it an extra refreshAcc call.
                    if (dr == DialogResult.OK && v != res) {
                        txt.Text = res;
                    }
                };
                // The height is fixed at 31 after turning AutoSize off, so the row no longer grows
                // with its children.
                panel.AutoSize = false;
                panel.Height = 31;
                panel.Controls.Add(link);
            }
            else if (!string.IsNullOrWhiteSpace(item.Unit)) {
                // The comparison is exact and case-sensitive. Only "mm^2" or "mm" counts as a
                // size, which adds the "长 * 宽" hint and the "拼版" link text; other units get "固定".
                bool isSize = item.Unit.Equals("mm^2") || item.Unit.Equals("mm");
                TextBox txt = new TextBoxEx() {
                    Name = "TextBox",
                    Tag = item.TextBoxTag + ";" + item.Unit,
                    Width = panel.Height - 4,
                    MaxLength = 0,
                    Height = panel.Height - 4,
                    Dock = DockStyle.Fill
                };
                panel.Controls.Add(txt);
                if (isSize) {
                    panel.Controls.Add(generateParam("长 * 宽"));
                }
                panel.Controls.Add(generateParam("."));
                var link = new LinkLabel() {
                    Name = "link",
                    Tag = "Allow",
                    Font = new System.Drawing.Font("微软雅黑", 9F),
                    Margin = new Padding(0, 8, 0, 0),
                    Text = isSize ? "拼版" : "固定",
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                    Dock = DockStyle.Fill
                };
                link.Click += (a, b) => {
                    string v = txt.Text;
                    string res;
                    // The dialog gets the current text, the unit and the size flag. On OK the text
                    // is replaced even when it is unchanged.
                    var dr = PcsBlockInput.ShowDialogEx(v, out res, item.Unit, isSize);
                    if (dr == DialogResult.OK)
                        txt.Text = res;
                };
                panel.AutoSize = false;
                panel.Height = 27;

                panel.Controls.Add(link);
                try {
                    // The caption is measured with the textbox font. The height is clamped to at
                    // most 25 through h, and the width is used only for "超接版张数".
                    float fH = txt.CreateGraphics().MeasureString(item.Text, txt.Font).Height;
                    float fW = txt.CreateGraphics().MeasureString(item.Text, txt.Font).Width;
                    if (fH < h) h = fH;
                    // The chosen measurement is raised to at least 8, and a negative value gives
                    // 8, then the result is truncated to int. For example, a height of 17.3 gives
                    // 17, and for "超接版张数" a width of 62.7 gives 62.
                    int ppi = (int)(
                        (item.Text.Equals("超接版张数"))
                        ?
                        (fW < 0 ? 8f : Math.Max(8f, fW))
                        :
                        (h < 0 ? 8f : Math.Max(8f, h))
                    );
                    panel.Controls.Add(generateParam(ppi.ToString()));
                }
                catch (Exception) {
                    // If measuring fails, the label falls back to 15.
                    panel.Controls.Add(generateParam(15.ToString()));
                }
            }
            else {
                // The name and the suffix label are chosen by separate tests. A TextBoxTag of
                // "ComboBox" gives "ComboBox" with "D", "M_ComboBox" gives "M_ComboBox" with "M",
                // and any other tag gives "M_ComboBox" with "D".
                var com = new ComboBox() {
                    Name = item.TextBoxTag == "ComboBox" ? "ComboBox" : "M_ComboBox",
                    Tag = "Save;" + item.TextBoxTag,
                    Margin = new Padding(0, 7, 0, 0),
                    MaxDropDownItems = 6,
                    MaxLength = 0,
                    Height = panel.Height - 2,
                    Dock = DockStyle.Fill
                };
                panel.Controls.Add(com);
                panel.Controls.Add(generateParam(item.TextBoxTag == "M_ComboBox" ? "M" : "D"));
                // Only the "表" text and the Admin tag are set here; no click handler is attached.
                var lnk = new LinkLabel() {
                    Tag = "Admin",
                    Text = "表"
                };
                panel.Controls.Add(lnk);
                panel.Height = 21;
            }
            return panel;
        }

        /// <summary>
        /// 添加附加列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dt"></param>
        /// <param name="fixCols"></param>
        /// <param name="dynCols"></param>
        /// <param name="defaultV"></param>
        public void AddColumnsToGridview(DataGridViewEx grid, DataTable dt, List<string> fixCols, List<string> dynCols, string defaultV) {
            // idx is shared by fixed and dynamic columns, so the numbering runs on across both
            // lists. For example, fixCols [a, b] and dynCols [c] give F0, F1, D2.
            int idx = 0;
            Action<string, int, bool> addColumn = (colName, pix, isDny) => {
                var dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                // The same generated name is used for the grid column, its DataPropertyName and
                // the DataTable column, which is what binds them. dt must not already contain a
                // column of that name, or DataTable.Columns.Add throws.
                dataGridViewTextBoxColumn.Name = (isDny ? "D" : "F") + (idx++).ToString();
                dataGridViewTextBoxColumn.HeaderText = colName;
                // Every column is at least _fixMinWidth wide. Dynamic columns are also read-only
                // and at least _dynMinWidth wide.
                dataGridViewTextBoxColumn.Width = Math.Max(pix, _fixMinWidth);
                dataGridViewTextBoxColumn.DataPropertyName = dataGridViewTextBoxColumn.Name;
                dataGridViewTextBoxColumn.DefaultCellStyle = CellStyle;
                dataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (isDny) {
                    dataGridViewTextBoxColumn.ReadOnly = true;
                    if (dataGridViewTextBoxColumn.Width < _dynMinWidth)
                        dataGridViewTextBoxColumn.Width = _dynMinWidth;
                }
                grid.Columns.Add(dataGridViewTextBoxColumn);
                dt.Columns.Add(dataGridViewTextBoxColumn.Name);
                // A single row is created on demand, and each new column receives defaultV in row
                // 0 only. Any other existing rows keep an empty value in that column.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add();
                dt.Rows[0][dataGridViewTextBoxColumn.Name] = defaultV;
            };
            Func<string, int> getWidth = x => TextRenderer.MeasureText(x, grid.Font).Width;
            if (fixCols != null)
                foreach (var x in fixCols)
                    addColumn(x, getWidth(x), false);
            if (dynCols != null)
                foreach (var x in dynCols)
                    addColumn(x, getWidth(x), true);
        }

        /// <summary>
        /// Same scheme as the list overload, but each pair's Value selects the column type. A Value
        /// equal to preLink gives a link column with CellLinkStyle, and any other value gives a
        /// text column. Dynamic columns here are only made read-only and get no _dynMinWidth floor.
        /// </summary>
        public void AddColumnsToGridview(DataGridViewEx grid, DataTable dt, List<KeyValuePair<string, string>> fixCols, List<KeyValuePair<string, string>> dynCols, string defaultV) {
            int idx = 0;
            Action<string, string, int, bool> addColumn = (colName, columnType, pix, isDny) => {
                System.Windows.Forms.DataGridViewColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                // Equals is called on columnType, so every pair's Value must be non-null.
                if (columnType.Equals(preLink)) {
                    dataGridViewColumn = new DataGridViewLinkColumn();
                    dataGridViewColumn.DefaultCellStyle = CellLinkStyle;
                }
                else
                    dataGridViewColumn.DefaultCellStyle = CellStyle;

                // The names come from the same shared counter as in the other overload, for
                // example F0, F1, then D2.
                dataGridViewColumn.Name = (isDny ? "D" : "F") + (idx++).ToString();
                dataGridViewColumn.HeaderText = colName;
                dataGridViewColumn.Width = Math.Max(pix, _fixMinWidth);
                dataGridViewColumn.DataPropertyName = dataGridViewColumn.Name;
                dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (isDny)
                    dataGridViewColumn.ReadOnly = true;

                grid.Columns.Add(dataGridViewColumn);
                dt.Columns.Add(dataGridViewColumn.Name);
                // As in the other overload, row 0 is created if missing, and only that row
                // receives defaultV.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add();
                dt.Rows[0][dataGridViewColumn.Name] = defaultV;
            };
            Func<string, int> getWidth = x => TextRenderer.MeasureText(x, grid.Font).Width;
            if (fixCols != null)
                foreach (var x in fixCols)
                    addColumn(x.Key, x.Value, getWidth(x.Key), false);
            if (dynCols != null)
                foreach (var x in dynCols)
                    addColumn(x.Key, x.Value, getWidth(x.Key), true);
        }
    }
}
