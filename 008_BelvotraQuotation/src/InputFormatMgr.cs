using System.Windows.Forms;

namespace Belvotra.Quotation
{
    /// <summary>The kinds of number a text box takes.</summary>
    public enum DigitType { Int, UInt, Float, UFloat }

    /// <summary>Keeps the typing in a text box to what its number kind allows.</summary>
    public static class InputFormatMgr
    {
        /// <summary>
        /// From now on the control takes only digits, a minus sign for Int and Float, a point for
        /// Float and UFloat, the characters of allowChars anywhere and those of firstChars as the
        /// first character; control keys (Backspace, copy, paste) always pass.
        /// </summary>
        public static void BindingKeyPress(Control ctrl, DigitType type, string allowChars = null, string firstChars = null)
        {
            if (ctrl == null) return;
            ctrl.KeyPress += (s, e) =>
            {
                char c = e.KeyChar;
                if (char.IsControl(c) || char.IsDigit(c)) return;
                var box = s as TextBoxBase;
                bool atStart = box == null || box.SelectionStart == 0;
                if (c == '-' && (type == DigitType.Int || type == DigitType.Float) && atStart) return;
                if (c == '.' && (type == DigitType.Float || type == DigitType.UFloat)) return;
                if (allowChars != null && allowChars.IndexOf(c) >= 0) return;
                if (firstChars != null && firstChars.IndexOf(c) >= 0 && atStart) return;
                e.Handled = true;
            };
        }
    }
}
