/*
 * Language picker form that, on load, turns the language list chosen by the mode into a grid of
 * flat buttons, each showing the language's image and description. Clicking a button reports that
 * language's Chinese name, description, Who_Admin and short name through GetLanguage, then closes
 * the form. Hovering over a button shows its English and Chinese names in a tooltip. The caller
 * must set GetLanguage before showing the form, or a click only closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class ChooseLanguage : Form
    {
        #region LocalVariable
        /// <summary>
        /// Set once in the constructor; it decides which DataCenter list GenerateItems reads.
        /// </summary>
        LanguageMode _mode;
        #endregion LocalVariable

        #region ConstuctorFunctions
        public ChooseLanguage(LanguageMode mode)
        {
            _mode = mode;
            InitializeComponent();
            // Buttons are built when the form loads, not in the constructor.
            this.Load += (a, b) => GenerateItems();
        }
        #endregion ConstuctorFunctions

        #region PublicVariable
        public Action<string, string, string, string> GetLanguage = null;
        #endregion PublicVariable

        #region PrivateFunction
        private void GenerateItems()
        {
            Action<List<Multi_Language_M>> generateItems = Data =>
            {
                int num = 0;
                StaticMethods.InvokeRun(() => { num = this.Controls.Count; }, this);
                // The form is rebuilt only when the list has more entries than the form has
                // controls; the designer adds no controls, so the first load always builds when
                // the list is non-empty.
                if (Data.Count > num)
                {
                    StaticMethods.InvokeRun(() => this.Controls.Clear(), this);
                    int row = 0;
                    int col = 0;
                    // Rows are 50 px apart and columns 230 px apart, three per row; the fifth
                    // entry (col 1, row 1) lands at (242, 62).
                    int top = 50;

                    int left = 230;
                    foreach (var row1 in Data)
                    {
                        var btn = new Button
                                      {
                                          FlatStyle = FlatStyle.Flat,
                                          Image = row1.Short_Name.ExImage(),
                                          ImageAlign = ContentAlignment.MiddleLeft,
                                          Location = new Point(12 + (col * left), 12 + (row * top)),
                                          Size = new Size(188, 30),
                                          Text = row1.Description,
                                          TextAlign = ContentAlignment.MiddleLeft,
                                          TextImageRelation = TextImageRelation.ImageBeforeText,
                                          UseVisualStyleBackColor = true
                                      };
                        
                        // Copies are taken per entry, so each button's handlers report that
                        // entry's own values.
                        var en = row1.English_Name;
                        var cn = row1.Chinese_Name;
                        var desc = row1.Description;
                        var who = row1.Who_Admin;
                        var shortName = row1.Short_Name;
                        btn.Click += (a, b) =>
                                         {
                                             if (GetLanguage != null)
                                                 GetLanguage(cn, desc, who,shortName);
                                             // The form closes after the callback, so the choice
                                             // is reported before the form goes away.
                                             this.Close();
                                         };
                        btn.MouseEnter += (a, b) => toolTip1.SetToolTip(a as Button, string.Format("en:{0}   cn:{1}", en, cn));
                        StaticMethods.InvokeRun(() =>
                            this.Controls.Add(btn), this
                            );
                        col++;
                        if (col >= 3)
                        {
                            col = 0;
                            row++;
                        }
                    }
                }
            };
            // Any mode other than Origion uses the target list.
            if (_mode == LanguageMode.Origion)
            {
                generateItems(DataCenter.OriginMsLst);
            }
            else generateItems(DataCenter.TargetMsLst);
        }

        private void DeleteLanguage(string name)
        {
        }
        #endregion PrivateFunction
    }
}
