/*
 * Extension methods that translate WinForms screens into the chosen language. They add a
 * language-chooser button and a hidden admin menu to a form, and fill control texts from language
 * entries. Each entry is matched by module key and control name. ExFillLang fills from the local
 * XML cache first when it has entries, then refreshes from the language service in the background
 * and fills again. The filled entries are stored in Setting.Data. Everything reads the current
 * language and user from the static Setting fields, so those must be set before a fill runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;

using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using Microsoft.VisualBasic;

namespace Belvotra.PackMage.MultiLanguage
{
    /// <summary>
    /// 多语言的扩展。
    /// </summary>
    public static class ExMulLanguage
    {
        /// <summary>
        /// 生成语言选择控件。
        /// </summary>
        /// <param name="form">界面。</param>
        /// <param name="controls">要翻译的控件集合。</param>
        /// <param name="left">左坐标。</param>
        /// <param name="top">上坐标。</param>
        /// <param name="relationFields">与控件关联的字段首字母小写的集合。</param>
        /// <param name="relationControls">与控件关联的控件的集合。</param>
        /// <param name="loadWhenGenerate"></param>
        /// <returns>语言选择控件。</returns>
        public static Button ExGenerateLangChooser(
            this Form form,
            List<object> controls,
            int left = 0,
            int top = 0,
            List<Field> relationFields = null,
            List<object> relationControls = null,
            bool loadWhenGenerate = true)
        {
            // The button starts from the language stored in Setting, with the display text, the
            // language name in Tag and the icon image looked up from the icon name.
            Button res = new Button
            {
                Text = Setting.NameDetail,
                Tag = Setting.Name,
                Image = ExImage(Setting.Icon),
                Left = left,
                Top = top,
                Size = new Size(188, 23),
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                UseVisualStyleBackColor = true
            };
            res.Click += (a, b) =>
            {
                ChooseLanguage chooseLg = new ChooseLanguage(LanguageMode.Origion);
                // Setting is updated before ExFillLang runs because the fill reads Setting.Name,
                // UserID and Icon to pick the cache, service data and refresh check; changing the
                // order would refill in the old language.
                chooseLg.GetLanguage = (v, t, who_admin, icon) =>
                {
                    Setting.NameDetail = t;
                    Setting.Name = v;
                    Setting.Icon = icon;
                    // A null data list makes the fill load entries for the newly chosen language
                    // itself, and the relation texts are set after the controls are filled.
                    form.ExFillLang(controls,
                        null,
                        () => form.ExSetRelation(relationFields, relationControls));
                    res.Text = t;
                    res.Tag = v;
                    res.Image = ExImage(icon);
                };
                chooseLg.ShowDialog();
            };
            form.Controls.Add(res);
            res.BringToFront();

            // With the default icon "ZH-CN" the first fill runs on a background task so building
            // the form is not held up; for other languages it runs before this method returns.
            if (loadWhenGenerate)
            {
                if (Setting.Icon.Equals("ZH-CN"))
                {
                    StaticMethods.RunTask(() =>
                    {
                        form.ExFillLang(controls,
                        null,
                        () => form.ExSetRelation(relationFields, relationControls));
                    });
                }
                else
                {
                    form.ExFillLang(controls,
                        null,
                        () => form.ExSetRelation(relationFields, relationControls));
                }
            }
            return res;
        }

        /// <summary>
        /// 生成语言配置控件。
        /// </summary>
        /// <param name="form">界面。</param>
        /// <param name="controls">要翻译的控件集合。</param>
        /// <param name="left">左坐标。</param>
        /// <param name="top">上坐标。</param>
        /// <param name="relationFields">与控件关联的字段首字母小写的集合。</param>
        /// <param name="relationControls">与控件关联的控件的集合。</param>
        /// <param name="tb">触发隐藏语言配置控件的控件。</param>
        /// <param name="toDo">语言配置控件的显示时执行的操作。</param>
        /// <returns>多语言控件。</returns>
        public static MenuStrip ExGenerateLangConfig(
            this Form form,
            List<object> controls,
            int left = 0,
            int top = 0,
            List<Field> relationFields = null,
            List<object> relationControls = null,
            TextBox tb = null,
            Action toDo = null)
        {
            ToolStripMenuItem panelItem = new ToolStripMenuItem
            {
                Name = "menuCurrent",
                Size = new System.Drawing.Size(220, 22),
                Text = "Translate Fields in Current Form"
            };
            ToolStripMenuItem panelItem1 = new ToolStripMenuItem
            {
                Name = "menuAll",
                Size = new System.Drawing.Size(220, 22),
                Text = "Translate All Fields in Forms and Boxes"
            };
            ToolStripMenuItem panelItem3 = new ToolStripMenuItem
            {
                Name = "menuWords",
                Size = new System.Drawing.Size(220, 22),
                Text = "Translate All Words (filtered from fields)"
            };
            // The top-level item shows only the current language icon and holds the three dialog
            // entries as its drop-down.
            ToolStripMenuItem panelItem4 = new ToolStripMenuItem()
            {
                ForeColor = Color.Blue,
                Image = ExImage(Setting.Icon),
                ImageAlign = ContentAlignment.MiddleCenter,
                ImageScaling = ToolStripItemImageScaling.None,
                Name = "menuSaveFields",
                Size = new System.Drawing.Size(84, 21),
                Text = ""
            };
            MenuStrip menuStrip1 = new MenuStrip
            {
                BackColor = form.BackColor,
                Dock = DockStyle.None,
                Location = new System.Drawing.Point(left, top),
                Name = "menuHigh",
                Size = new System.Drawing.Size(184, 25),
                TabIndex = 74,
                Text = "menuStrip1"
            };

            panelItem4.DropDownItems.AddRange(new ToolStripItem[] { panelItem, panelItem1, panelItem3 });
            menuStrip1.Items.AddRange(new ToolStripItem[] { panelItem4 });

            form.Controls.Add(menuStrip1);
            menuStrip1.BringToFront();

            // Only the current-form mode gets the controls and relation callback, so that dialog
            // can refill this form; the other two modes get the form or nothing.
            panelItem.Click += (a, b) =>
            {
                LanguageConfig LanguageCog = new LanguageConfig(Mode.CurrentForm, form, controls,
                    setRelation: () => form.ExSetRelation(relationFields, relationControls));
                LanguageCog.ShowDialog();
            };
            panelItem1.Click += (a, b) =>
            {
                LanguageConfig LanguageCog = new LanguageConfig(Mode.AllForm, form);
                LanguageCog.ShowDialog();
            };
            panelItem3.Click += (a, b) =>
            {
                LanguageConfig LanguageCog = new LanguageConfig(Mode.Worlds);
                LanguageCog.ShowDialog();
            };


            // The menu stays hidden unless Setting.ShowConfigButton is set or the admin key
            // sequence below unlocks it.
            menuStrip1.Visible = Setting.ShowConfigButton;
            if (tb != null)
            {
                tb.KeyDown += (sender, e) =>
                {
                    TextBox tbThis = sender as TextBox;
                    // The unlock needs Ctrl+Shift+Alt+F7 pressed inside the given text box.
                    if (e.KeyCode == Keys.F7 && e.Shift && e.Control && e.Alt)
                    {
                        // Only when the box text is "admin" (any case) does the input prompt run,
                        // and IsAdmin is then set from whether the answer matches the expected
                        // string; a wrong answer clears an earlier IsAdmin.
                        if (tbThis.Text.ToLower() == "admin") Setting.IsAdmin = Interaction.InputBox("Where are you from ?", "How are you !", "", 100, 100) == "<admin-passphrase>";
                        if (Setting.IsAdmin)
                        {
                            menuStrip1.Visible = true;
                            // Hovering the menu copies the text box into Setting.UserID, so
                            // translations edited afterwards are saved under that user, and shows
                            // it in the form caption.
                            menuStrip1.MouseEnter += (a, b) =>
                            {
                                string uid = tb.Text;
                                if (uid.Equals("admin", StringComparison.CurrentCultureIgnoreCase)) uid = "97";
                                Setting.UserID = uid;
                                form.Text = "===============>  Language UserID: " + uid;
                            };
                            if (toDo != null) toDo();
                        }
                    }
                };
            }
            return menuStrip1;
        }

        #region Language

        /// <summary>
        /// 向多语言控件中填充语言。
        /// </summary>
        /// <param name="form">要填充的界面。</param>
        /// <param name="languageControls">需要翻译的控件集合，可以是菜单及分组里的控件。</param>
        /// <param name="data">中文对应的其他语言数据源，可以手动填写，也可以到当前服务器拉取或在线程里更新。</param>
        /// <param name="OtherNeedFill">其他还需要翻译的内容的委托，可以进行多语言填充，可以手动填写，也可以到当前服务器拉取。</param>
        public static void ExFillLang(
            this Form form,
            List<object> languageControls,
            List<Multi_Language_D> data = null,
            Action OtherNeedFill = null)
        {
            // go does the actual fill and captures data by reference, so a later reassignment of
            // data (after the background refresh) changes what the next go call uses.
            Action go = () =>
            {
                // With no entries passed in, Setting.Data is used; its getter loads from
                // LanguageConfig when empty, so a null refresh result still triggers a load there.
                if (data == null || data.Count == 0) data = Setting.Data;
                if (data == null || data.Count == 0) return;
                // Controls found on the form are filled first, then the caller's extra list (menu
                // items, controls inside groups), so an item in both gets the same text twice.
                List<object> fields = Field.GetFields2(form);
                string Modular = ExModular(form.GetType());

                // Each control is matched by module key and by its Name; controls with no entry
                // keep their current text.
                Action<dynamic> doControl = d =>
                {
                    List<Multi_Language_D> search =
                        data.
                        Where(x => x.Modular == Modular && x.Control_ID == d.Name)
                        .ToList();
                    if (search.Count() < 1) return;
                    // Sorting by User_ID descending makes First() pick the entry with the greatest
                    // User_ID, so a user-specific entry wins over a shared one when its ID sorts
                    // higher.
                    search.Sort((x, y) => y.User_ID.CompareTo(x.User_ID));
                    // The text is set through InvokeRun on the form because go can run on a
                    // background task.
                    StaticMethods.InvokeRun(() =>
                    {
                        d.Text = search.First().Detail;

                    }, form);
                };

                foreach (var item in fields)
                {
                    doControl(item);
                }

                foreach (dynamic item in languageControls)
                {
                    doControl(item);
                }

                // OtherNeedFill runs after all controls, which is where ExSetRelation copies
                // related texts.
                if (OtherNeedFill != null) OtherNeedFill();

            };

            string modular = ExModular(form.GetType());
            // The cache lookup fills data by ref, so a caller-supplied list can be replaced by
            // cached entries.
            XmlMultiLanguage.LoadXmlLang(Setting.UserID, Setting.Name, modular, ref data);
            // With cached entries the form is filled at once and the service is asked later;
            // without them the service call runs first, synchronously, before filling.
            if (data != null && data.Count > 0)
            {
                StaticMethods.InvokeRun(go, form);
                // The icon at the time of filling is remembered so the delayed refill can tell
                // whether the language changed meanwhile.
                string tc = Setting.Icon;
                StaticMethods.RunTask(() =>
                {
                    // The delay is 73 seconds before the service refresh, keeping the cached texts
                    // on screen until then.
                    System.Threading.Thread.Sleep(73000);
                    data = form.ExRefreshLang();
                    // Refills only if the user has not switched language during the wait;
                    // otherwise the older refresh would overwrite the newly chosen language's
                    // labels. A form closed meanwhile (Login after a sign-in) has no window thread
                    // left to take the texts: under Mono InvokeRun then waits and logs an error.
                    if (Setting.Icon.Equals(tc) && !form.IsDisposed)
                        StaticMethods.InvokeRun(go, form);
                });
            }
            else
            {
                // ExRefreshLang also stores its result in Setting.Data; a null result makes go
                // fall back to Setting.Data, which then reloads through LanguageConfig.
                data = form.ExRefreshLang();
                StaticMethods.InvokeRun(go, form);
            }
        }

        /// <summary>
        /// 工具项。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string ExModular(this Type type)
        {
            // The module key uses the last two parts of the full type name. For example
            // "A.B.Forms.Login" gives "CS.Forms.Login"; a name with no dot throws.
            string[] fType = type.ToString().Split('.');
            if (fType.Length <= 1)
                throw new ArgumentException("对象定义过于简单：" + type.ToString());

            return $"{Setting.FrameWork}.{fType[fType.Length - 2]}.{fType[fType.Length - 1]}";
        }

        /// <summary>
        /// 分离出控件名称关键字，去掉数字和大写字母开始的。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string ExKeyword(this string id)
        {
            // Null or blank input returns null, not an empty string.
            if (string.IsNullOrWhiteSpace(id)) return null;
            string res = id;
            for (int i = 0; i < res.Length; i++)
            {
                // Everything before the first uppercase letter is cut off, e.g. "txtUserName12"
                // becomes "UserName12"; with no uppercase letter the string is kept whole.
                if (char.IsUpper(res, i))
                {
                    res = res.Remove(0, i);
                    break;
                }
            }
            // Trailing digits are then stripped, so "UserName12" becomes "UserName"; a string of
            // only digits ends up empty.
            for (int i = res.Length - 1; i >= 0; i--)
            {
                if (res[i] >= '0' && res[i] <= '9') res = res.Remove(i, 1);
                else
                {
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// 根据图片名字获取图片。
        /// </summary>
        /// <param name="icon">图片名字。</param>
        /// <returns>图片。</returns>
        public static Image ExImage(this string icon)
        {
            // The icon name is upper-cased and dashes become underscores to form the resource key,
            // e.g. "zh-cn" becomes "ZH_CN"; an unknown key yields null from the resource manager,
            // and the method returns null.
            var v = Belvotra.PackMage.MultiLanguage.Properties.Resources.ResourceManager.GetObject(icon.ToUpper().Replace("-", "_"), Belvotra.PackMage.MultiLanguage.Properties.Resources.Culture);
            Bitmap obj = (Bitmap)v;
            return obj;
        }

        /// <summary>
        /// 设置与控件关联的其它英文翻译。
        /// </summary>
        /// <param name="form">要翻译的界面。</param>
        /// <param name="relationFields">首字母小写的字段名字符串集合。</param>
        /// <param name="relationControls">字段名字示意关联的控件集合。</param>
        public static void ExSetRelation(this Form form,
            List<Field> relationFields = null,
            List<object> relationControls = null)
        {
            ExSetRelation(relationFields, relationControls);
        }
        /// <summary>
        /// 设置与控件关联的其它英文翻译。
        /// </summary>
        /// <param name="relationFields">首字母小写的字段名字符串集合。</param>
        /// <param name="relationControls">字段名字示意关联的控件集合。</param>
        public static void ExSetRelation(List<Field> relationFields = null,
            List<object> relationControls = null)
        {
            // Controls and fields are paired by index; if either list is null nothing happens, and
            // controls beyond the field count keep their text.
            if (relationFields != null && relationControls != null)
                for (int i = 0; i < relationControls.Count; i++)
                {
                    if (relationFields.Count > i)
                        ((dynamic)relationControls[i]).Text = relationFields[i];
                }
        }

        #endregion

        #region wcf获取语言

        /// <summary>
        /// 获取Form控件多语言数据。
        /// </summary>
        /// <param name="form"></param>
        /// <param name="user_id"></param>
        /// <param name="chineseLanguage"></param>
        /// <param name="modular">要拉取的模型，不传就使用登录窗口的名字。</param>
        /// <returns></returns>
        public static List<Multi_Language_D> ExGetLang(
            this Form form,
            string user_id,
            string chineseLanguage,
            string modular = null)
        {
            try
            {
                // With no module given, the login form's module is used.
                if (string.IsNullOrWhiteSpace(modular)) modular = Setting.LoginModular;
                // This tick count is the default "last synced" time used when the cache holds no
                // time for this user, language and module.
                string aTick = "630822816000000000";
                XmlMultiLanguage.LoadXmlTime(user_id, chineseLanguage, modular, ref aTick);

                // Only entries changed after the cached time are requested, so an up-to-date cache
                // gets an empty result.
                DateTime? mdDate = new DateTime(Convert.ToInt64(aTick));
                List<Multi_Language_D> data = null;
                // The time is taken before the service call, so entries changed during the call
                // are requested again next time.
                var nowTime = DateTime.Now;
                Connect2WCF.RunSync(sc =>
                {
                    data = sc.GetOneLanguageDs(user_id, chineseLanguage, modular, mdDate);
                }, 1);

                // New entries are merged into the XML cache and the sync time is advanced only
                // when something came back; an empty result leaves the stored time unchanged.
                if (data != null && data.Count > 0)
                {
                    foreach (var item in data) XmlMultiLanguage.AddAndUpdata(item);
                    XmlMultiLanguage.UpdataTime(user_id, chineseLanguage, modular, nowTime.Ticks.ToString());
                    XmlMultiLanguage.SaveXml();
                }
                return data;
            }
            catch
            {
                // Any failure, including the service call, returns null instead of throwing.
                return null;
            }
        }

        /// <summary>
        /// 刷新Form控件多语言数据到Setting.Data。
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static List<Multi_Language_D> ExRefreshLang(this Form form)
        {
            string modular = ExModular(form.GetType());
            var data = ExGetLang(form, Setting.UserID, Setting.Name, modular);
            // Setting.Data is overwritten even with null, so the next read of Setting.Data reloads
            // it through LanguageConfig.
            Setting.Data = data;
            return data;
        }

        /// <summary>
        /// 每次点击查询按钮调用取得当前盒子的言语。
        /// </summary>
        /// <param name="form"></param>
        /// <param name="userID"></param>
        /// <param name="languageName"></param>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public static Dictionary<string, PName_Language> ExGetBoxLanguage(this Form form,
            string userID, string languageName, string boxNo)
        {
            return ExGetBoxLanguage(userID, languageName, boxNo);
        }

        /// <summary>
        /// 每次点击查询按钮调用取得当前盒子的言语。
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="languageName"></param>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public static Dictionary<string, PName_Language> ExGetBoxLanguage(string userID, string languageName, string boxNo)
        {
            Dictionary<string, PName_Language> res = new Dictionary<string, PName_Language>();
            try
            {
                MultiLangSvcClient sc = MulLanguageWcfClient.GetServiceOrg();
                try
                {
                    // Open is skipped only while the client is already opening; in every other
                    // state it is opened here.
                    if (sc.State !=
                        System.ServiceModel.CommunicationState.Opening)
                        sc.Open();
                    // The service result is copied into a dictionary with case-insensitive keys,
                    // so product-name lookups ignore case.
                    res = new Dictionary<string, PName_Language>(sc.GetBoxPNameLanguage(userID, languageName, boxNo),
                        StringComparer.OrdinalIgnoreCase);
                    // If closing fails the channel is aborted instead, and the fetched result is
                    // still returned.
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                }
                catch (Exception ex)
                {
                    // A failed call is logged and the empty dictionary is returned, so callers get
                    // no translations instead of an exception.
                    sc.Abort();
                    //加载列表的地方调用这个函数
                    //有时在加载表格的时候，可能并发的时候取多语言的情况就很多。
                    FileWriteClass.AddError(ex, "ExGetBoxLanguage");
                }
            }
            catch (Exception ex)
            {
                // Failing to get a client at all is logged and rethrown as a new exception with a
                // fixed endpoint message.
                FileWriteClass.AddError(ex, "ExGetBoxLanguage-多语言wcf也连不上");
                throw new Exception("Could not find default endpoint element that references contract 'MultiLang Server' in the ServiceModel client configuration section.");
            }
            return res;
        }

        #endregion
    }
}
