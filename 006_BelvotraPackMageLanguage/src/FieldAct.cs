/*
 * Stores a string and passes each assignment of Text to a callback given at construction, while
 * reading Text or converting to string just returns the stored value.
 */
using System;
namespace Belvotra.PackMage.Language
{
    #region Types
    /// <summary>
    /// 动作字段
    /// 实现对动作类型字符串进行动作调用
    /// </summary>
    public class FieldAct
    {
        private string _Text = "";
        private Action<string> _action = null;
        public string Text
        {
            set
            {
                // The value is stored before the callback runs, so a callback that reads Text sees
                // the new string.
                this._Text = value;
                _action(value);
            }
            get { return this._Text; }
        }
        public string Name { get; set; }
        public FieldAct(string name, Action<string> action)
        {
            this.Name = name;
            this._action = action;
        }
        public FieldAct(Action<string> action)
        {
            this._action = action;
        }
        public override string ToString()
        {
            return this._Text;
        }
        public static implicit operator string(FieldAct f)
        {
            return f.ToString();
        }
        /// <summary>
        /// Lets an Action be assigned directly, producing a field with no Name.
        /// </summary>
        public static implicit operator FieldAct(Action<string> action)
        {
            return new FieldAct(action);
        }
    }
    #endregion

}
