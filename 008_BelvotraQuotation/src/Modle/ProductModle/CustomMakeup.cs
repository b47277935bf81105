/*
 * Shows a borderless form for an imposition layout, made of one base row of paper, sheet, tie and
 * machine inputs plus any number of extra tie panels added through the link, kept in
 * _listCustomTies and shown in flpCustomMakeup. Changes to tie values rebuild the red summary
 * label. GetD2 and ReadD2 save and restore the inputs as records: Mode 0 for the base row and Mode
 * 1 for each extra panel. GetDivideResFromCustom turns the same rows into division results for the
 * F# layout library.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FSharp;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProductModle
{
    public partial class CustomMakeup : Form
    {
        /// <summary>
        /// Machine entries whose keys are the combo values and whose values are the display text;
        /// also handed to every tie panel created here.
        /// </summary>
        private Dictionary<string, string> _dicPrint = null;

        private List<Panel> _listCustomTies = new List<Panel>();

        /// <summary>
        /// Filled once in the constructor and serialized as the Mode 0 record.
        /// </summary>
        private List<Control> _listSaveD2 = new List<Control>();

        /// <summary>
        /// Called after a tie panel is added or removed so the host can react to this auto-sized
        /// form's new height; may be null.
        /// </summary>
        public Action SetHeight;

        public CustomMakeup(Dictionary<string, string> dicPrint, Action setHeight)
        {
            InitializeComponent();
            SetHeight = setHeight;
            _dicPrint = dicPrint;
            cboMachine.DisplayMember = "Value";
            cboMachine.ValueMember = "Key";
            cboMachine.DataSource = _dicPrint.ToList();
            flpCustomMakeup.AutoSize = true;
            this.AutoSize = true;
            // Runs before any tie panel exists, so the list holds only the base row's controls and
            // never those of later panels.
            _listSaveD2 = DataTableAndControl.GetSaveList(this);
            txtTieP.Validated += Event_TieChanged;
            txtTieN.Validated += Event_TieChanged;
            Load += (a, b) =>
            {
                Models.Default.SetInstructionControl(this as Form);
                Models.Default.SetManageInstructionBtn(this, new List<Control>() { flpCustomMakeup }, (int)INSTRUCTION_TYPE.Denban, 0);
            };
        }

        private void linkAddTie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Delete callback for the new panel: on confirmation it removes the panel from both
            // the list and the flow panel, then refreshes the summary and the height.
            Action<Panel> deleFun = (x) => 
            {
                DialogResult result = MessageBox.Show("确定要删除吗？", "确认信息", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                    return;
                _listCustomTies.Remove(x);
                flpCustomMakeup.Controls.Remove(x);
                Event_TieChanged(x, EventArgs.Empty);
                if (SetHeight != null)
                {
                    SetHeight();
                }
            };
            Panel panelTie = Models.GenerateCustomMakeupTie(_dicPrint, deleFun, Event_TieChanged);
            _listCustomTies.Add(panelTie);
            Models.Default.SetTextBox(panelTie);
            flpCustomMakeup.Controls.Add(panelTie);
            // Sender is null when this is reached from ReadD2.
            Event_TieChanged(sender, EventArgs.Empty);
            if (SetHeight != null)
                SetHeight();
        }

        private void Event_TieChanged(object sender, EventArgs e)
        {
            // Blank descriptions are skipped, so the label is the base row's description alone
            // when no panel has one, otherwise the base description joined to each non-empty panel
            // description with "+".
            string strTies = string.Join("+", _listCustomTies.Select(p => Models.GetDescFromCustomTie(p)).Where(x => !string.IsNullOrWhiteSpace(x)));
            lblCustomTies.Text = Models.GetDescFromCustomTie(this) + (string.IsNullOrWhiteSpace(strTies) ? "" : "+") + strTies;
        }

        public List<T> GetD2<T>(string modularPrefix) where T : ID2Base, new()
        {
            var res = new List<T>();
            // Records with a blank detail string are never added.
            Action<int, int, string> fill = (mode, number, detail) =>
            {
                if (!string.IsNullOrWhiteSpace(detail))
                    res.Add(new T()
                    {
                        Modular = modularPrefix + "_Makeup",
                        Mode = mode,
                        Serial_No = number,
                        Detail = detail
                    });
            };
            // Base row gets mode 0 and serial 0; panels follow with mode 1 and serials 1, 2, 3 in
            // list order.
            fill(0, 0, DataTableAndControl.ToStringDBs(_listSaveD2));
            int iSerialNo = 1;
            foreach (Panel panel in _listCustomTies)
            {
                fill(1, iSerialNo++, DataTableAndControl.ToStringDBs(panel));
            }
            return res;
        }

        public void ReadD2<T>(string modular, IEnumerable<T> d2) where T : ID2Base
        {
            // Existing panels are removed first so reading twice does not leave duplicates.
            foreach (Panel panel in _listCustomTies)
                flpCustomMakeup.Controls.Remove(panel);
            _listCustomTies.Clear();
            var listD2Filter = d2.Where(x => x.Modular == modular + "_Makeup");
            foreach (var x in listD2Filter)
            {
                if (x.Mode == 0)
                    _listSaveD2.FillChildValueEx(x.Detail.ToDictionaryEx());
                else
                {
                    // Reuses the link handler to create, register and show an empty panel, which
                    // is then the last in the list and receives the record's values.
                    linkAddTie_LinkClicked(null, null);
                    _listCustomTies.Last().FillChildValueEx(x.Detail.ToDictionaryEx());
                }
            }
        }

        /// <summary>
        /// get div res from custommakeup
        /// </summary>
        public List<Belvotra.PackMage.FSharp.DivP> GetDivideResFromCustom(bool isPair
            , Func<string, int?> funcGetMcIdx
            , out Size orgPaperSize
            , out List<Tuple<Size?, Belvotra.PackMage.FSharp.LayDetail>> papers
            , out int totalP)
        {
            orgPaperSize = new Size(txtOriginW.Text.ToInt(), txtOriginH.Text.ToInt());
            var paperLst = new List<Tuple<Size?, Belvotra.PackMage.FSharp.LayDetail>>();
            var divids = new List<Belvotra.PackMage.FSharp.DivDetail>();
            int idx = 0;
            int p = 0;
            // Each call handles one row: idx is its position (0 for the base row, then each panel
            // in order) and p is passed by ref, so its value after the last row becomes totalP.
            Action<Control> f = con =>
             {
                 Tuple<Size?, LayDetail> pap;
                 var divid = Models.GetCustomTieDivRes(con, idx, isPair, funcGetMcIdx, ref p, out pap);
                 paperLst.Add(pap);
                 divids.Add(divid);
                 idx++;
             };
            var lstRes = new List<DivP>();
            // The result always holds exactly one DivP, wrapping one DivDetails that holds one
            // DivDetail per row.
            var div = new Belvotra.PackMage.FSharp.DivDetail(4, 0, ListModule.OfSeq(new List<int>() { 0 }));
            f(this);
            foreach (Panel panel in _listCustomTies)
            {
                f(panel);
            }

            var divs = new Belvotra.PackMage.FSharp.DivDetails(ListModule.OfSeq(divids));
            totalP = p;
            var divp = new Belvotra.PackMage.FSharp.DivP(div, 0, 0, ListModule.OfSeq(new List<DivDetails>() { divs }));
            lstRes.Add(divp);
            papers = paperLst;
            return lstRes;
        }
    }
}
