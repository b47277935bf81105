/*
 * Form base that uses only the per-form language configuration. On load it gathers its language
 * fields once, names each after its dictionary key, then loads the language, during which every
 * field is connected to that configuration.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Language
{
    public class Language_L : Model
    {
        private Dictionary<string, dynamic> fields;
        public Language_L() : base(LanguageType.Current)
        {       
            fields = null;
            this.Load += (object a, EventArgs b) =>
            {
                if (fields == null)
                    fields = this.GetLanguageField();
                foreach (var o in fields)
                {
                    o.Value.Name = o.Key;
                }

                LoadLanguage();
            };
        }

        protected LanguageConfig _L
        {
            get { return GetL(); }
        }

        /// <summary>
        /// Re-initialises before showing, so the editor reflects freshly connected fields.
        /// </summary>
        protected override void OpenLanguageConfig()
        {
            InitLanguage();
            _L.Show();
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
    }
}
