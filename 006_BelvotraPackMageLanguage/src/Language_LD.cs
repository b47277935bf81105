/*
 * Form base tied only to the shared default language configuration; loading applies the language
 * and the language switch opens the default editor.
 */
using System;

namespace Belvotra.PackMage.Language
{
    public class Language_LD : Model
    {
        public Language_LD():base(LanguageType.Default)
        {
            this.Load += (object a, EventArgs b) => LoadLanguage();
        }

        protected LanguageConfig _LD
        {
            get { return GetLD(); }
        }

        protected override void OpenLanguageConfig()
        {
            InitLanguage();
            _LD.Show();
        }


    }
}
