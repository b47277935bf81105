using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.FSharp;
using Microsoft.FSharp.Collections;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The custom imposition (指定拼版): the user gives the ties (分帖) of a part, each P pages N
    /// times on a machine, with the printed sheet's size, the units a sheet holds (印张排单元) and
    /// the sheets a big paper gives (大纸开印张).
    /// </summary>
    public partial class Models
    {
        /// <summary>The control of that name in con, not looking into added tie panels (panTie).</summary>
        private static Control FindOwn(Control con, string name)
        {
            foreach (Control c in con.Controls)
            {
                if (c.Name == name) return c;
                if (c.Name == "panTie") continue;
                var found = FindOwn(c, name);
                if (found != null) return found;
            }
            return null;
        }

        private static int IntOf(Control con, string name)
        {
            var c = FindOwn(con, name);
            return c == null ? 0 : c.Text.ToInt();
        }

        /// <summary>A panel for one more tie, with the machines to choose from; delete runs from its "删除" link.</summary>
        public static Panel GenerateCustomMakeupTie(Dictionary<string, string> dicPrint, Action<Panel> delete, EventHandler changed)
        {
            var pan = new FlowLayoutPanel { Name = "panTie", AutoSize = true, WrapContents = false };
            Func<string, string, int, TextBox> box = (name, text, width) => new TextBox { Name = name, Tag = "save", Text = text, Width = width };
            var cbo = new ComboBox { Name = "cboMachine", Tag = "save", DropDownStyle = ComboBoxStyle.DropDownList, Width = 90, DisplayMember = "Value", ValueMember = "Key" };
            cbo.DataSource = dicPrint.ToList();
            var p = box("txtTieP", "2", 30);
            var n = box("txtTieN", "1", 30);
            p.Validated += changed;
            n.Validated += changed;
            Action<string> label = t => pan.Controls.Add(new Label { Text = t, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            label("分帖：");
            pan.Controls.Add(p); label("P *"); pan.Controls.Add(n);
            label("印机："); pan.Controls.Add(cbo);
            label("印张尺寸："); pan.Controls.Add(box("txtSheetW", "600", 40)); label("*"); pan.Controls.Add(box("txtSheetH", "500", 40));
            label("印张排单元："); pan.Controls.Add(box("txtSheetPai", "2", 30));
            label("大纸开印张："); pan.Controls.Add(box("txtOriginPai", "2", 30));
            var del = new LinkLabel { Text = "删除", AutoSize = true, Margin = new Padding(3, 6, 0, 0) };
            del.LinkClicked += (s, e) => { if (delete != null) delete(pan); };
            pan.Controls.Add(del);
            return pan;
        }

        /// <summary>A tie as the screen shows it: "{P}p*{N}" (empty when it has no pages).</summary>
        public static string GetDescFromCustomTie(Control con)
        {
            int p = IntOf(con, "txtTieP"), n = IntOf(con, "txtTieN");
            return p <= 0 || n <= 0 ? string.Empty : string.Format("{0}p*{1}", p, n);
        }

        /// <summary>
        /// The division of a tie (P pages N times on paper idx) and its paper: the sheet's size with
        /// its layout (units per sheet, sheets per big paper, the machine's index); p adds the pages.
        /// </summary>
        public static DivDetail GetCustomTieDivRes(Control con, int idx, bool isPair, Func<string, int?> funcGetMcIdx, ref int p, out Tuple<Size?, LayDetail> pap)
        {
            int tieP = IntOf(con, "txtTieP"), tieN = IntOf(con, "txtTieN");
            int sheetPai = Math.Max(1, IntOf(con, "txtSheetPai")), originPai = Math.Max(1, IntOf(con, "txtOriginPai"));
            var cbo = FindOwn(con, "cboMachine") as ComboBox;
            string machine = cbo == null || cbo.SelectedValue == null ? null : cbo.SelectedValue.ToString();
            int? mcIdx = machine == null ? null : funcGetMcIdx(machine);
            if (mcIdx == null) throw new ArgumentException("指定拼版的印机不可用：" + (cbo == null ? "" : cbo.Text));
            var lay = new LayDetail(originPai * sheetPai, LayoutType.HorOrVer, sheetPai, 1, ListModule.OfSeq(new List<int> { mcIdx.Value }));
            pap = Tuple.Create((Size?)new Size(IntOf(con, "txtSheetW"), IntOf(con, "txtSheetH")), lay);
            p += tieP * tieN;
            return new DivDetail(tieP, tieN, ListModule.OfSeq(new List<int> { idx }));
        }

        /// <summary>A picture of a custom tie: the big paper cut into its sheets (sheetKey "W*H" of a sheet), and the pages.</summary>
        public static Bitmap DrawCustomMakeup(Size orgPaper, string sheetKey, int pages, int n, int width)
        {
            var sheet = (sheetKey ?? "").Split('*', 'x', 'X');
            float sw = sheet.Length == 2 ? sheet[0].ToFloat() : 0, sh = sheet.Length == 2 ? sheet[1].ToFloat() : 0;
            float scale = orgPaper.Width > 0 ? (float)width / orgPaper.Width : 1;
            int height = Math.Max(20, (int)(orgPaper.Height * scale));
            var bmp = new Bitmap(width + 1, height + 16);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 0, 0, width, height);
                if (sw > 0 && sh > 0)
                    for (float x = 0; x + sw <= orgPaper.Width + 0.5f; x += sw)
                        for (float y = 0; y + sh <= orgPaper.Height + 0.5f; y += sh)
                            g.DrawRectangle(Pens.SteelBlue, x * scale, y * scale, sw * scale, sh * scale);
                g.DrawString(string.Format("{0}P × {1}", pages, n), SystemFonts.DefaultFont, Brushes.Black, 0, height + 1);
            }
            return bmp;
        }
    }
}
