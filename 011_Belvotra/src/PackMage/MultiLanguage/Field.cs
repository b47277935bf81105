/*
 * Holds a piece of display text that converts implicitly to and from string. Reflection helpers
 * collect each Field-valued instance field of an object and stamp it with its field name. Format
 * fills placeholders in the text and turns a formatting failure into a marked string.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;


namespace Belvotra.PackMage.MultiLanguage
{
    public class Field
    {
        public string Name { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// 用于保存特殊的值，比如枚举
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 返回所有 Field 类型的域
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<Field> GetFields(object instance)
        {
            List<Field> lst = new List<Field>();
            // This call leaves out private fields declared in base classes, and fields holding
            // null fail the type test below.
            FieldInfo[] fields = instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var info in fields)
            {
                object v = info.GetValue(instance);
                if (v is Field)
                {
                    Field f = v as Field;
                    // This renames the object held in the field itself, so every other reference
                    // to that object sees the new name.
                    f.Name = info.Name;
                    lst.Add(f);
                }
            }
            return lst;
        }

        public static List<object> GetFields2(object instance)
        {
            List<object> lst = new List<object>();
            FieldInfo[] fields = instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var info in fields)
            {
                object v = info.GetValue(instance);
                if (v is Field)
                {
                    Field f = v as Field;
                    f.Name = info.Name;
                    lst.Add(f);
                }
            }
            return lst;
        }

        public string Format(params object[] args)
        {
            try
            {
                // The cast goes through the implicit operator to Text: "Total {0}" with 5 gives
                // "Total 5", while "{1}" with one argument throws and yields "Error ! [{1}]".
                return string.Format((string)this, args);
            }
            catch
            {
                return "Error ! [" + (string)this + "]";
            }
        }

        public Field(string name, string text)
        {
            this.Name = name;
            this.Text = text;
        }

        /// <summary>
        /// Name stays null here, unlike the parameterless constructor, and the implicit conversion
        /// from string uses this constructor.
        /// </summary>
        public Field(string text)
        {
            this.Text = text;
        }

        public Field()
        {
            this.Text = "";
            this.Name = "";
        }

        public override string ToString()
        {
            return Text;
        }

        public static implicit operator string(Field f)
        {
            return f.ToString();
        }

        public static implicit operator Field(string f)
        {
            return new Field(f);
        }
    }
}
