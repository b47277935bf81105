/*
 * Sets the Text of a list of controls to translated strings fetched synchronously from a WCF
 * service. Default-user entries are applied first; unless isSystem is set, the current user's
 * entries are then applied on top. In CurrentForm or Box mode, controls are matched by name
 * against all entries for the module. In AllForm mode, controls are matched by tag name and tag
 * module against one page of query results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        /// <summary>
        /// Each control is dynamic and must expose Text, plus Name or Tag.Name; AllForm mode also
        /// reads Tag.Modular. When isSystem is true, only default-user entries are used, and
        /// controls with no match are blanked.
        /// </summary>
        private void LoadLanguage(List<dynamic> controls, string chineseLanguage,
                                  bool isSystem = false)
        {
            if (Mode == Mode.CurrentForm || Mode == Mode.Box)
            {
                List<ServiceReference.Multi_Language_D> searchSystem = null;
                List<ServiceReference.Multi_Language_D> searchMine = null;
                // RunSync assigns the results to these locals through the lambda, and the loop
                // below reads them only after both calls have returned.
                Connect2WCF.RunSync(
                                    sc =>
                                            {
                                                searchSystem = sc.GetLanguageDsForControls(DefaultUserID,
                                                    chineseLanguage, Modular);
                                            });
                if (!isSystem)
                    Connect2WCF.RunSync(
                                        sc =>
                                                {
                                                    searchMine = sc.GetLanguageDsForControls(UserID, chineseLanguage,
                                                        Modular);
                                                });

                // Uses the tag's name when the control has none. For example, a Name of "" with
                // Tag.Name "btnOk" gives the lookup id "btnOk".
                Func<dynamic, string> getCreateName = c =>
                        {
                            if (string.IsNullOrWhiteSpace(c.Name))
                                return c.Tag.Name;
                            return c.Name;
                        };
                string id = null;
                foreach (var c in controls)
                {
                    id = getCreateName(c);
                    var search = searchSystem.Where(t => t.Control_ID.Equals(id, StringComparison.CurrentCultureIgnoreCase)).ToList();
                    if (search.Count >= 1)
                    {
                        // Only when several entries share the id, it drops those from the
                        // "CS.Box.DEFAULT" module and those with a blank Detail. If two matches
                        // are "CS.Box.DEFAULT"/"Save" and another module/"Store", the text becomes
                        // "Store". If nothing survives, the text becomes empty.
                        if (search.Count > 1)
                            search = search.Where(x => !x.Modular.Equals("CS.Box.DEFAULT", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(x.Detail)).ToList();
                        c.Text = search.Count > 0 ? search.First().Detail : "";
                    }
                    else if (isSystem)
                        c.Text = "";
                    // The user's entry is applied after the system one, so the user's first match
                    // wins.
                    if (!isSystem)
                    {
                        search = searchMine.Where(t => t.Control_ID.Equals(id, StringComparison.CurrentCultureIgnoreCase)).ToList();
                        if (search.Count() >= 1)
                            c.Text = search.First().Detail;
                    }
                }
            }
            else if (Mode == Mode.AllForm)
            {
                IEnumerable<ServiceReference.Multi_Language_D> searchSystem = null;
                IEnumerable<ServiceReference.Multi_Language_D> searchMine = null;
                Connect2WCF.RunSync(sc =>
                        {
                            searchSystem = sc.GetLanguageByPage(DefaultUserID, QueryLanguage, chineseLanguage, _pageNum,
                                PageSize, query, containBoxParams);
                        });
                if (!isSystem)
                    Connect2WCF.RunSync(
                                        sc =>
                                                {
                                                    searchMine = sc.GetLanguageByPage(UserID, QueryLanguage,
                                                        chineseLanguage, _pageNum, PageSize,
                                                        query, containBoxParams);
                                                });
                // A missing result leaves every control unchanged.
                if (searchSystem == null) return;
                if (!isSystem && searchMine == null) return;
                foreach (var read in controls)
                {
                    // The id is compared ignoring case, but the module must match exactly with
                    // case-sensitive ==.
                    var reads = searchSystem.Where(t => t.Control_ID.Equals(read.Tag.Name, StringComparison.CurrentCultureIgnoreCase) && t.Modular == read.Tag.Modular);
                    if (reads != null && reads.Count() >= 1)
                    {
                        read.Text = reads.First().Detail;
                    }
                    else
                    {
                        // With no system match and isSystem false, the current text stays unless a
                        // user entry replaces it.
                        if (isSystem)
                        {
                            read.Text = "";
                        }
                    }

                    if (!isSystem)
                    {
                        reads = searchMine.Where(t => t.Control_ID.Equals(read.Tag.Name, StringComparison.CurrentCultureIgnoreCase) && t.Modular == read.Tag.Modular);

                        if (reads.Count() >= 1)
                        {
                            read.Text = reads.First().Detail;
                        }
                    }
                }
            }
        }
    }
}
