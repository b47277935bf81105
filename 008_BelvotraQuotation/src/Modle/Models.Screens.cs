using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>The operation guides on the screens and the print machines of a count set.</summary>
    public partial class Models
    {
        /// <summary>Each control of the screen that has a guide shows it as its tip.</summary>
        public void SetInstructionControl(Control form)
        {
            var guides = GetInstructionDsByModular(form.GetType().Name);
            if (guides.Count == 0) return;
            var tip = new ToolTip { AutoPopDelay = 20000 };
            foreach (var g in guides)
            {
                var ctrl = form.Controls.Find(g.Control_Name ?? "", true).FirstOrDefault();
                if (ctrl != null) tip.SetToolTip(ctrl, g.Instruction);
            }
        }

        /// <summary>
        /// Puts a "指引" link into the first of ctrls (else into the screen) that shows the guides
        /// of the screen (instrType: the kind of guide, index: its place); only while guides are on.
        /// </summary>
        public void SetManageInstructionBtn(Control form, List<Control> ctrls = null, int instrType = 0, int index = 0)
        {
            if (!InstructionShowOn) return;
            var link = new LinkLabel { Text = "指引", AutoSize = true, Name = "lnkInstruction" };
            link.LinkClicked += (s, e) =>
            {
                var guides = GetInstructionDsByModular(form.GetType().Name);
                MessageBox.Show(guides.Count == 0 ? "暂无操作指引。" : string.Join("\r\n", guides.Select(g => g.Control_Name + "：" + g.Instruction)), "操作指引");
            };
            var host = ctrls != null && ctrls.Count > 0 ? ctrls[0] : form;
            if (host is ToolStrip) ((ToolStrip)host).Items.Add(new ToolStripControlHost(link));
            else
            {
                host.Controls.Add(link);
                link.BringToFront();
            }
        }

        /// <summary>
        /// The print machines of a count set (its "gs0101" processes) by name: the name shown,
        /// whether it is in use, its number of colour units, and whether colours may be split over
        /// several passes (detail MaxColor and Splitable of its Print_M row).
        /// </summary>
        public Dictionary<string, Tuple<string, bool, int, bool>> GetAllPrintProperties(QuotCode count)
        {
            var res = new Dictionary<string, Tuple<string, bool, int, bool>>();
            foreach (var state in GetPcsLst(count).Where(x => x.KeyA.Like("gs0101")))
            {
                List<Quot_Process_D> rows;
                GetPcsModel(count, state.KeyA, state.KeyB, out rows);
                var m = rows.FirstOrDefault(x => x.Modular == "Print_M");
                var detail = m == null ? null : m.Detail;
                res[state.KeyB] = Tuple.Create(state.KeyB, state.Flag ?? false,
                    ExpondFunc.GetValueFromDBDetail(detail, "MaxColor").ToInt(),
                    ExpondFunc.GetValueFromDBDetail(detail, "Splitable").ToBool());
            }
            return res;
        }
    }
}
