/*
 * Base form that owns up to two language configurations, one per form and one shared default,
 * chosen by the language type passed in. LoadLanguage re-creates them, connects items through
 * virtual hooks in a fixed order, generates each from its dictionary and then selects the language
 * index from Setting. A language button can be added whose click opens the subclass's
 * configuration editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Language
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Model : Form
    {
        LanguageConfig _L;
        LanguageConfig _LD;
        protected LanguageType languageType;
        public Model(LanguageType t)
        {
            languageType = t;
            Init();
        }

        /// <summary>
        /// _L is created only for Current, while _LD takes the shared default for both Default and
        /// Current. Running this again replaces _L with a new instance.
        /// </summary>
        void Init()
        {
            if (languageType == LanguageType.Current || languageType == LanguageType.Current)
                _L = new LanguageConfig(Name);
            if (languageType == LanguageType.Default || languageType == LanguageType.Current)
                _LD = LanguageConfig.DefaultConfig;
        }
        /// <summary>
        /// Extra items from Setting go to the default configuration first, then the subclass hooks
        /// connect their items, and only after that are both configurations generated.
        /// </summary>
        void ConnectLanguage()
        {
            if (_LD != null && Setting.GetLanguageKack != null)
            {
                List<object> objs = Setting.GetLanguageKack();
                _LD.Connect2Items(objs);
            }
            SetLanguageConnect();
            AutoLanguageConnect();
            if (_L != null)
                _L.GenerateLanguageByDic();
            if (_LD != null)
                _LD.GenerateLanguageByDic();
        }
        void SelectLanguage(int languageIdx)
        {
                if (_LD != null) _LD.SelectLanguage(languageIdx);
                if (_L != null) _L.SelectLanguage(languageIdx);
        }
        
        protected void LoadLanguage()
        {
            InitLanguage();
            SelectLanguage(Setting.LanguageIndex);
        }
        protected void InitLanguage()
        {
            Init();
            ConnectLanguage();
        }
        /// <summary>
        /// Name may still be empty when Init runs in the constructor, so the form name is filled in
        /// here on first use.
        /// </summary>
        protected LanguageConfig GetL()
        {
            if (_L._formName == "")
                _L._formName = Name;
            return _L;
        }
        protected LanguageConfig GetLD()
        {
            return _LD;
        }

        protected void GenerateLanguageSwitch(Point location)
        {
            GenerateLanguageSwitch(this, location);
        }

        protected void GenerateLanguageSwitch(int x, int y)
        {
            GenerateLanguageSwitch(new Point(x, y));
        }

        protected void GenerateLanguageSwitch(Control form, Point location)
        {
            Button btn = new Button();
            btn.Location = location;
            btn.Text = "语言";
            if (!Setting.IsAdmin)
                btn.Visible = false;
            form.Controls.Add(btn);
            btn.BringToFront();
            BindLanguageSwitch(btn);
        }

        protected void BindLanguageSwitch(dynamic o)
        {
            EventHandler h = (a, b) => OpenLanguageConfig();
            o.Click += h;
        }

        protected virtual void SetLanguageConnect()
        {

        }

        protected virtual void AutoLanguageConnect()
        {

        }

        protected virtual void OpenLanguageConfig()
        {

        }
    }
}
