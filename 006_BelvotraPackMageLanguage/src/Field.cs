/*
 * Holds a piece of text together with a name, and converts implicitly to and from string so it can
 * stand in for plain text values. GetExpObj builds a dynamic object with Name and Text that
 * reports each later Text change through a callback.
 */
using System;
using System.ComponentModel;
using System.Dynamic;

namespace Belvotra.PackMage.Language
{
    public class Field
    {
        const string _prefix = "_Field";
        private string _txt;
        public string Text
        {
            get { return _txt; }
            set { _txt = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The index constructors build the name from the prefix, so index 3 gives "_Field3".
        /// </summary>
        public Field(int nameIdx) { Name = _prefix + nameIdx; }
        public Field(int nameIdx, string text) { Name = _prefix + nameIdx; Text = text; }
        public Field(string name, string text) { Name = name; Text = text; }
        public Field(string text) { Text = text; }
        public Field() { Text = ""; Name = ""; }
        public override string ToString()
        {
            return Text;
        }
        public static implicit operator string(Field f)
        {
            return f.ToString();
        }
        /// <summary>
        /// Only Text is set here, so a Field made from a string has a null Name.
        /// </summary>
        public static implicit operator Field(string f)
        {
            return new Field(f);
        }

        public static object GetExpObj(string name,Action<string> action)
        {
            dynamic o = new ExpandoObject();
            o.Name = name;
            o.Text = "";
            ((INotifyPropertyChanged)o).PropertyChanged += (a, b) =>
                {
                    if (b.PropertyName == "Text")
                        action(o.Text);
                };
            return o;
        }
    }
}
