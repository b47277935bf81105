/*
 * Form base that keeps both a per-form and the default language configuration. Its language fields
 * are gathered once on load, named after their keys and connected to the per-form configuration.
 * The language switch lets the user pick which configuration to edit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvotra.PackMage.Language
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Language_L_LD: Model
    {
        private Dictionary<string, dynamic> fields;
        public Language_L_LD():base(LanguageType.Current)
        {
            fields = null;
            this.Load += (object a, EventArgs b) =>
            {
                if (fields == null)
                    fields = this.GetLanguageField();
                foreach (var o in fields)
                {
                    // Each field's Name is overwritten with its dictionary key before it is
                    // connected.
                    o.Value.Name = o.Key;
                }
                LoadLanguage();
            };
        }

        protected override void AutoLanguageConnect()
        {
            {
                foreach (var item in fields)
                {
                    _L.Connect2Items(item.Value);
                }
            }
        }

        protected LanguageConfig _L
        {
            get { return GetL(); }
        }

        protected LanguageConfig _LD
        {
            get { return GetLD(); }
        }

        protected override void OpenLanguageConfig()
        {
            // Yes opens the current window's configuration and No opens the default one; Cancel
            // returns before InitLanguage, so nothing is re-initialised.
            var result = MessageBox.Show("你要打开当前窗口语言配置吗?选择［否］则打开默认语言配置。", "确定", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel) return;
            InitLanguage();
            if (result == DialogResult.Yes)
                _L.Show();
            else if (result == DialogResult.No)
                _LD.Show();
        }
    }
}
