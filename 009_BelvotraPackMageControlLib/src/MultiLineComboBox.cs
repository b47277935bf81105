using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// The edit box of one translation row in LanguageConfig: a text box with a drop-down list
    /// of suggested texts (the MultiLineComboBox* enums of ControlLib describe its look).
    /// </summary>
    public class MultiLineComboBox : ComboBox
    {
    }
}
