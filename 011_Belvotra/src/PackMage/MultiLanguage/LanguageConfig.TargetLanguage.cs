/*
 * Fills the target-language and system-language control lists on the language configuration form.
 * In worlds mode, one service call returns per-row candidate lists for both. Otherwise each list
 * is loaded by language, and keyword key-values for the current module or the current page are
 * fetched into a cache. Either way, every control's value is then cached and its text and key
 * handlers are re-attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ExtendMethod;
using System.Runtime.CompilerServices;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        private void LoadTargetAndSystemLanguage()
        {
            if (Mode == Mode.Worlds)
            {
                Tuple<List<List<string>>, List<List<string>>> data = null;
                // The call blocks until the service answers; Item1 holds translation candidates
                // and Item2 system-language candidates, one inner list per control index.
                Connect2WCF.RunSync(sc => { data = sc.GetTargetWorlds(Setting.UserID, QueryLanguage, TargetLanguage, _pageNum, PageSize, query, containBoxParams); });
                Action<int, List<List<string>>, List<dynamic>> setControlText = (idx, _data, _ctrls) =>
                {
                    // Example: one candidate becomes the text, three candidates become the
                    // drop-down source with the text cleared, and zero candidates only clear the
                    // text.
                    if (_data[idx].Count == 1)
                        _ctrls[idx].Text = _data[idx][0];
                    else
                    {
                        if (_data[idx].Count > 1)
                            _ctrls[idx].DataSource = _data[idx].ToList();
                        _ctrls[idx].Text = "";
                    }
                    SetCache(_ctrls[idx]);
                };
                for (int i = 0; i < _lstTarget.Count; i++)
                {
                    // Controls beyond the returned row count keep their earlier text but are still
                    // cached below.
                    if (data.Item1.Count > i) setControlText(i, data.Item1, _lstTarget);//加载翻译文字
                    if (data.Item2.Count > i) setControlText(i, data.Item2, _lstTargetSys);//加载系统语言
                }
            }
            else
            {
                LoadLanguage(_lstTarget, TargetLanguage);//加载翻译文字
                LoadLanguage(_lstTargetSys, TargetLanguage, true);//加载系统语言
                SetSystemEnabled(whoAdmin);
                if (Mode == Mode.CurrentForm)
                    Connect2WCF.RunSync(sc =>
                        _cacheKeywordsData = sc.GetLanguageKeyValuesByModular(Setting.UserID, TargetLanguage, Modular, KeyValueNum));
                else
                    Connect2WCF.RunSync(sc =>
                        _cacheKeywordsData = sc.GetLanguageKeyValuesByAll(Setting.UserID, TargetLanguage, _pageNum, PageSize, KeyValueNum));
                // An empty list replaces a null result so later reads of the cache need no null
                // check.
                if (_cacheKeywordsData == null)
                    _cacheKeywordsData = new List<F_Language_KeyValue>();
            }
            foreach (var lst in new List<dynamic>[] { _lstTarget, _lstTargetSys })
                foreach (var ctrl in lst)
                {
                    SetCache(ctrl);
                    // Removing before adding keeps a single subscription when this method runs
                    // again.
                    ctrl.TextChanged -= (EventHandler)Event_TextChange;
                    ctrl.TextChanged += (EventHandler)Event_TextChange;
                    ctrl.KeyDown -= (KeyEventHandler)Event_KeyDown;
                    ctrl.KeyDown += (KeyEventHandler)Event_KeyDown;
                }
        }
    }
}
