using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The DXF output options asked before a box is written to DXF: merge the cut lines, the
    /// smallest radius kept, the number of segments a curve is split into, and all lines on one
    /// layer. OK hands them to ConfirmOutput and closes with DialogResult.OK.
    /// </summary>
    public class DxfSettingForm : Form
    {
        /// <summary>(merge cut lines, smallest radius, curve segments, one layer)</summary>
        public Action<bool, float, int, bool> ConfirmOutput;

        private readonly CheckBox chkCutToCutter = new CheckBox { Text = "Merge cut lines", Checked = true, AutoSize = true, Location = new Point(12, 12) };
        private readonly Label lblCutWidth = new Label { Text = "Smallest radius", AutoSize = true, Location = new Point(12, 44) };
        private readonly NumericUpDown numCutWidth = new NumericUpDown { DecimalPlaces = 2, Increment = 0.1M, Minimum = 0, Maximum = 100, Value = 0.1M, Location = new Point(150, 42) };
        private readonly Label lblCurve = new Label { Text = "Curve segments", AutoSize = true, Location = new Point(12, 76) };
        private readonly NumericUpDown numDxfVersion = new NumericUpDown { Minimum = 4, Maximum = 360, Value = 60, Location = new Point(150, 74) };
        private readonly CheckBox chkBox3D = new CheckBox { Text = "All lines on one layer", AutoSize = true, Location = new Point(12, 106) };
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 140) };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 140) };

        public DxfSettingForm()
        {
            Text = "DXF";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(290, 180);
            Controls.AddRange(new Control[] { chkCutToCutter, lblCutWidth, numCutWidth, lblCurve, numDxfVersion, chkBox3D, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                if (ConfirmOutput != null)
                    ConfirmOutput(chkCutToCutter.Checked, (float)numCutWidth.Value, (int)numDxfVersion.Value, chkBox3D.Checked);
            };
        }
    }
}
