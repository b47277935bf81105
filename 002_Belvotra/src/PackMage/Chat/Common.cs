/*
 * Holds paired text and value strings in two forms: a class exposing them through properties set
 * by its constructor, and a struct with public fields.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Language;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// IList的自定义扩充类
    /// </summary>
    public class IListToComboBox
    {
        private string _iText;

        public string IText
        {
            get { return _iText; }
            set { _iText = value; }
        }
        private string _iValue;

        public string IValue
        {
            get { return _iValue; }
            set { _iValue = value; }
        }
        /// <summary>
        /// Both arguments are strings, so swapping text and value still compiles.
        /// </summary>
        public IListToComboBox(string t, string v)
        {
            _iText = t;
            _iValue = v;
        }
    }
    /// <summary>
    /// Without an access modifier this struct is internal, and assigning it copies both fields.
    /// </summary>
    struct MsgStyle
    {
        public string Text;
        public string Value;

        public MsgStyle(string txt, string value)
        {
            this.Text = txt; this.Value = value;
        }
    }
}
