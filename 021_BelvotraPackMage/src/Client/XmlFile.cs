/*
 * Persists client settings as small XML files, most of them under EprConfig.CfgDir, with a Save
 * and a Load method per setting group. Most groups share Info.xml: their Save methods load the
 * whole file, remove only their own section, append a rebuilt one and write the file back, so
 * sections written by the other methods survive. Sections Lib, PbLib, Set and SystemMsgDate hold
 * one child per user, named "N" plus Program.Data.User.Code1 as read at call time, so one file
 * keeps values for several users. Server.xml, Guide.xml, Log.xml and the box update file are each
 * handled on their own. Errors go to FileWriteClass.AddError, and the Load methods return their
 * defaults or whatever they read before the error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Configuration;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Chat;

namespace Belvotra.PackMage.Client
{
    public partial class XmlFile
    {
        /// <summary>
        /// Chooses which language set the LoadLogin defaults use: "TW" and "EN" each pick their own
        /// set and any other value picks the first one. It affects only the defaults, never values
        /// found in Info.xml.
        /// </summary>
        public static string Lang = "EN";

        /// <summary>
        /// Replaces the User section of Info.xml with the given login values and keeps every other
        /// section of the file. LangNameDetail and Password pass through UrlDescClass.ToBsae64
        /// here, and LoadLogin reverses them with FromBsae64, so the two methods must change
        /// together. sys is written as its decimal text and parsed back with Convert.ToInt32.
        /// </summary>
        public static void SaveLogin(string account, string server, string userId, string langName, string langNameDetail, string icon, string password, string autoLogin, int sys)
        {
            try
            {
                XElement info = new XElement("Info");
                XElement user = new XElement("User");

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        // If the existing file can't be parsed, the error is logged and info stays
                        // the empty Info root, so the file is rewritten holding only the new User
                        // section.
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveLogin");
                    }
                    // Removes every User element, not just the first, so after the Add below the
                    // file holds exactly one; LoadLogin reads only the first.
                    if (info.Elements("User").Count() > 0) info.Elements("User").Remove();
                }

                user.Add(new XElement("Account", account));
                user.Add(new XElement("Server", server));
                user.Add(new XElement("UserId", userId));
                user.Add(new XElement("LangName", langName));
                user.Add(new XElement("LangNameDetail", UrlDescClass.ToBsae64(langNameDetail)));
                user.Add(new XElement("Icon", icon));
                user.Add(new XElement("Password", UrlDescClass.ToBsae64(password)));
                user.Add(new XElement("AutoLogin", autoLogin));
                user.Add(new XElement("SystemSelection", sys));
                info.Add(user);

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }
        /// <summary>
        /// Fills every out value with a default first, then overrides each one from the first User
        /// element of Info.xml. Each field is read in its own try block, so a missing element
        /// (Element returns null and .Value then throws) leaves only that field at its default
        /// while the rest still load. With no file or no User element, all defaults are returned.
        /// </summary>
        public static void LoadLogin(out string account, out string server, out string userId, out string langName, out string langNameDetail, out string icon, out string password, out string autoLogin, out int sys)
        {
            account = "";
            server = "";
            userId = null;
            langName = "简体中文";
            langNameDetail = "简体中文";
            icon = "ZH-CN";
            // Equals is case-sensitive, so "tw" or "en" fall through to the first default set.
            if (XmlFile.Lang.Equals("TW"))
            {
                langName = "繁體中文（香港）";
                langNameDetail = "繁體中文（香港）";
                icon = "ZH-HK";
            }
            else if (XmlFile.Lang.Equals("EN"))
            {
                langName = "英国";
                langNameDetail = "United Kingdom";
                icon = "GB";
            }
            password = "";
            autoLogin = "0";
            sys = 0;
            try
            {
                if (File.Exists(EprConfig.CfgDir + "\\Info.xml"))
                {
                    XElement info = XElement.Load(EprConfig.CfgDir + "\\Info.xml");

                    if (info.Elements("User").Count() >= 1)
                    {
                        XElement user = info.Element("User");
                        try
                        {
                            account = user.Element("Account").Value;
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                        try
                        {
                            server = user.Element("Server").Value;
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                        try
                        {
                            userId = user.Element("UserId").Value;
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                        try
                        {
                            // The numeric Language element is applied first, and LangName,
                            // LangNameDetail and Icon below override it when they are present.
                            // SaveLogin writes those three but never Language, so the switch only
                            // matters for files that have Language and lack the later elements.
                            // Values other than 0, 1 or 2, or text that won't parse, leave the
                            // earlier values unchanged.
                            if (user.Element("Language") != null)
                            {
                                int iLangName = Convert.ToInt32(user.Element("Language").Value);
                                switch (iLangName)
                                {
                                    case 0:
                                        langName = "简体中文";
                                        langNameDetail = "简体中文";
                                        icon = "ZH-CN";
                                        break;
                                    case 1:
                                        langName = "繁體中文（香港）";
                                        langNameDetail = "繁體中文（香港）";
                                        icon = "ZH-HK";
                                        break;
                                    case 2:
                                        langName = "英国";
                                        langNameDetail = "United Kingdom";
                                        icon = "GB";
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        // Failures in these three reads are swallowed without logging, unlike the
                        // account, server and password reads.
                        try
                        {
                            langName = user.Element("LangName").Value;
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            // Must mirror the ToBsae64 call in SaveLogin; if the element is
                            // missing or the call throws, the default stays.
                            langNameDetail = UrlDescClass.FromBsae64(user.Element("LangNameDetail").Value);
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            icon = user.Element("Icon").Value;
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            // Password defaults to an empty string, so a caller can't tell a
                            // missing element from an empty saved password.
                            password = UrlDescClass.FromBsae64(user.Element("Password").Value);
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                        try
                        {
                            autoLogin = user.Element("AutoLogin").Value;
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                        try
                        {
                            // Non-numeric text makes Convert.ToInt32 throw; the error is logged
                            // and sys stays 0.
                            sys = Convert.ToInt32(user.Element("SystemSelection").Value);
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }
        /// <summary>
        /// Sets AutoLogin to "0" in the first stored User section and leaves every other value as
        /// it is. It returns without writing when the file, the User element or its AutoLogin
        /// element is missing, so it never creates the file.
        /// </summary>
        public static void CancelAutoLogin()
        {
            try
            {
                XElement info = new XElement("Info");
                XElement user = new XElement("User");

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return;
                info = XElement.Load(fileName);

                if (info.Elements("User").Count() < 1) return;
                user = info.Element("User");

                if (user.Elements("AutoLogin").Count() < 1) return;
                user.Element("AutoLogin").SetValue("0");

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "CancelAutoLogin");
            }
        }

        /// <summary>
        /// Rewrites Server.xml from scratch, with one Server element per list entry in list order;
        /// nothing from the old file is kept. Each Uri goes through UrlDescClass.UrlDesc with true,
        /// and LoadUri reads it back with false, so both sides must use the same pair. An empty
        /// list writes a Servers root with no children. A null list throws before Save, so the old
        /// file stays untouched.
        /// </summary>
        public static void SaveUri(List<Servers> servers)
        {
            try
            {
                XElement xmlServer = new XElement("Servers");
                for (int i = 0; i < servers.Count; i++)
                {
                    XElement server = new XElement("Server");
                    server.Add(new XElement("Name", servers[i].Name));
                    server.Add(new XElement("Uri", UrlDescClass.UrlDesc(servers[i].UriString, true)));
                    xmlServer.Add(server);
                }

                xmlServer.Save(EprConfig.CfgDir + "\\Server.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }
        /// <summary>
        /// Reads Server.xml back into Servers objects and skips entries whose name, or whose
        /// UrlDesc(…, false) result, is null, empty or whitespace. A Server element without Name or
        /// Uri throws, which ends the loop; the entries already added are still returned. Returns
        /// an empty list when the file doesn't exist.
        /// </summary>
        public static List<Servers> LoadUri()
        {
            List<Servers> servers = new List<Servers>();

            try
            {
                if (!File.Exists(EprConfig.CfgDir + "\\Server.xml")) return servers;
                XElement xmlServer = XElement.Load(EprConfig.CfgDir + "\\Server.xml");

                string name, uri;
                IEnumerable<XElement> elements = xmlServer.Elements("Server");
                foreach (var element in elements)
                {
                    name = element.Element("Name").Value;
                    uri = UrlDescClass.UrlDesc(element.Element("Uri").Value, false);

                    if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(uri)) servers.Add(new Servers(name, uri));
                }

            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }


            return servers;
        }
        /// <summary>
        /// Reads the same way as LoadUri() but from an element the caller supplies. That element
        /// must be the Servers root itself, because Elements looks only at direct children. Unlike
        /// the file version, it adds entries with blank names or uris without filtering them.
        /// </summary>
        public static List<Servers> LoadUri(XElement xmlUri)
        {
            List<Servers> servers = new List<Servers>();

            try
            {
                XElement xmlServer = xmlUri;

                string name, uri;
                IEnumerable<XElement> elements = xmlServer.Elements("Server");
                foreach (var element in elements)
                {
                    name = element.Element("Name").Value;
                    uri = UrlDescClass.UrlDesc(element.Element("Uri").Value, false);

                    servers.Add(new Servers(name, uri));
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }

            return servers;
        }

        /// <summary>
        /// Stores clib as this user's child of the Lib section. It replaces that user's previous
        /// dictionary and keeps the Lib entries of other users. Each pair becomes a clib element
        /// with Name holding the key and Boxes holding the value, both as plain text, which is the
        /// layout LoadLib expects.
        /// </summary>
        public static void SaveLib(Dictionary<string, string> clib)
        {
            try
            {
                XElement info = new XElement("Info");
                XElement lib = new XElement("Lib");

                // Builds this user's element and appends it to lib, and lib to info. It runs after
                // the old data is removed, so the file ends with exactly one Lib section and one
                // element for this user.
                Action actionLib = () =>
                {
                    // The prefix makes the element name start with a letter, so a Code1 such as
                    // 1024 gives N1024, a valid XML name, where a bare leading digit would make
                    // XElement throw.
                    XElement user = new XElement("N" + Program.Data.User.Code1);

                    foreach (var item in clib)
                    {
                        XElement element = new XElement("clib");
                        element.Add(new XElement("Name", item.Key));
                        element.Add(new XElement("Boxes", item.Value));
                        user.Add(element);
                    }

                    lib.Add(user);
                    info.Add(lib);
                };

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveLib");
                    }                  
                    if (info.Elements("Lib").Count() > 0)
                    {
                        // lib is taken from the file before it is detached, so other users'
                        // children move into the re-added section and only this user's child is
                        // dropped. Example: Lib holds N5 and N7 and Code1 is 7; N7 is removed, the
                        // new N7 is appended after N5, and Lib moves to the end of Info.
                        lib = info.Element("Lib");
                        info.Elements("Lib").Remove();
                        if (lib.Elements("N" + Program.Data.User.Code1).Count() > 0)
                            lib.Elements("N" + Program.Data.User.Code1).Remove();
                    }

                    actionLib();
                }
                else
                {
                    actionLib();
                }

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveLib2");
            }
        }
        /// <summary>
        /// Returns this user's Name-to-Boxes pairs, or an empty dictionary when the file, the Lib
        /// section or the user's element is missing. A repeated Name makes Dictionary.Add throw;
        /// the error is logged and the pairs read before it are returned.
        /// </summary>
        public static Dictionary<string, string> LoadLib()
        {
            Dictionary<string, string> clib = new Dictionary<string, string>();

            try
            {
                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return clib;
                XElement info = XElement.Load(fileName);

                if (info.Elements("Lib").Count() < 1) return clib;
                info = info.Element("Lib");

                if (info.Elements("N" + Program.Data.User.Code1).Count() < 1) return clib;


                IEnumerable<XElement> elements = info.Element("N" + Program.Data.User.Code1).Elements("clib");
                string key;
                string value;
                foreach (var element in elements)
                {
                    key = element.Element("Name").Value;
                    value = element.Element("Boxes").Value;
                    clib.Add(key, value);
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
 
             
            return clib;
        }

        /// <summary>
        /// Follows the same save pattern as SaveLib but under the PbLib section. Both key and value
        /// pass through UrlDescClass.UrlDesc with true before they are written as Name and Path.
        /// LoadPbLib applies UrlDesc with false to both, so the two methods must change together.
        /// </summary>
        public static void SavePbLib(Dictionary<string, string> clib)
        {
            try
            {
                XElement info = new XElement("Info");
                XElement lib = new XElement("PbLib");

                Action actionLib = () =>
                {
                    XElement user = new XElement("N" + Program.Data.User.Code1);

                    foreach (var item in clib)
                    {
                        XElement element = new XElement("clib");
                        element.Add(new XElement("Name", UrlDescClass.UrlDesc(item.Key, true)));
                        element.Add(new XElement("Path", UrlDescClass.UrlDesc(item.Value, true)));
                        user.Add(element);
                    }

                    lib.Add(user);
                    info.Add(lib);
                };

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SavePbLib");
                    }
                    
                    if (info.Elements("PbLib").Count() > 0)
                    {
                        lib = info.Element("PbLib");
                        info.Elements("PbLib").Remove();
                        if (lib.Elements("N" + Program.Data.User.Code1).Count() > 0)
                            lib.Elements("N" + Program.Data.User.Code1).Remove();
                    }

                    actionLib();
                }
                else
                {
                    actionLib();
                }

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SavePbLib2");
            }
        }
        /// <summary>
        /// Reads this user's PbLib pairs back and applies UrlDesc with false to both Name and Path.
        /// Missing sections give an empty dictionary. A duplicate key or a missing child element
        /// stops the loop and keeps the pairs read so far.
        /// </summary>
        public static Dictionary<string, string> LoadPbLib()
        {
            Dictionary<string, string> clib = new Dictionary<string, string>();

            try
            {
                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return clib;
                XElement info = XElement.Load(fileName);

                if (info.Elements("PbLib").Count() < 1) return clib;
                info = info.Element("PbLib");

                if (info.Elements("N" + Program.Data.User.Code1).Count() < 1) return clib;


                IEnumerable<XElement> elements = info.Element("N" + Program.Data.User.Code1).Elements("clib");
                string key;
                string value;
                foreach (var element in elements)
                {
                    key = UrlDescClass.UrlDesc(element.Element("Name").Value, false);
                    value = UrlDescClass.UrlDesc(element.Element("Path").Value, false);

                    clib.Add(key, value);
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }


            return clib;
        }

        /// <summary>
        /// Saves this user's display settings; a null or empty argument means "keep what is
        /// stored". Example: with stored ShowType "btnA", Image "mImage2" and Zoom "5", the call
        /// SaveSet(null, "mImage1", "") writes "btnA", "mImage1", "5". When the user has no stored
        /// entry, an empty argument falls back to the defaults set here, which match LoadSet's
        /// defaults.
        /// </summary>
        public static void SaveSet(string showType, string image, string zoom)
        {
            string tmpShowType = string.IsNullOrEmpty(showType) ? "btnMllist" : showType;
            string tmpImage = string.IsNullOrEmpty(image) ? "mImage1" : image;
            string tmpZoom = string.IsNullOrEmpty(zoom) ? "3" : zoom;

            try
            {
                XElement info = new XElement("Info");
                XElement set = new XElement("Set");

                // The lambda reads tmpShowType, tmpImage and tmpZoom when it is invoked, not when
                // it is created, so it sees the values merged from the file below.
                Action actionSet = () =>
                {
                    XElement user = new XElement("N" + Program.Data.User.Code1);
                    user.Add(new XElement("ShowType", tmpShowType));
                    user.Add(new XElement("Image", tmpImage));
                    user.Add(new XElement("Zoom", tmpZoom));

                    set.Add(user);
                    info.Add(set);
                };

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveSet");
                    }
                    if (info.Elements("Set").Count() > 0)
                    {
                        set = info.Element("Set");
                        info.Elements("Set").Remove();
                        if (set.Elements("N" + Program.Data.User.Code1).Count() > 0)
                        {
                            // Stored values are used only for empty arguments. If the stored entry
                            // lacks one of the three elements, .Value throws, the outer catch ends
                            // the save, and the file on disk is left unchanged.
                            tmpShowType = string.IsNullOrEmpty(showType) ?
                                set.Element("N" + Program.Data.User.Code1).Element("ShowType").Value : showType;
                            tmpImage = string.IsNullOrEmpty(image) ?
                                set.Element("N" + Program.Data.User.Code1).Element("Image").Value : image;
                            tmpZoom = string.IsNullOrEmpty(zoom) ?
                                set.Element("N" + Program.Data.User.Code1).Element("Zoom").Value : zoom;

                            set.Elements("N" + Program.Data.User.Code1).Remove();
                        }
                    }
                    actionSet();
                }
                else
                {
                    actionSet();
                }
                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveSet2");
            }
        }
        /// <summary>
        /// Returns btnMllist, mImage1 and 3 unless this user's Set entry exists. If only some of
        /// the three elements are present, the values read before the first missing one are kept
        /// and the rest stay at their defaults.
        /// </summary>
        public static void LoadSet(out string showType, out string image, out string zoom)
        {
            showType = "btnMllist";
            image = "mImage1";
            zoom = "3";
            try
            {
                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return;
                XElement info = XElement.Load(fileName);

                if (info.Elements("Set").Count() < 1) return;
                info = info.Element("Set");
                if (info.Elements("N" + Program.Data.User.Code1).Count() < 1) return;
                info = info.Element("N" + Program.Data.User.Code1);

                showType = info.Element("ShowType").Value;
                image = info.Element("Image").Value;
                zoom = info.Element("Zoom").Value;
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }

        /// <summary>
        /// Records dt for the current user under SystemMsgDate, replacing that user's previous date
        /// and keeping other users' dates. DateTime.ToString() writes the date in the current
        /// culture without fractions of a second. LoadSystemMsgDate parses it with
        /// Convert.ToDateTime, also in the current culture, so the value comes back accurate to the
        /// second.
        /// </summary>
        public static void SaveSystemMsgDate(DateTime dt)
        {
            try
            {
                XElement info = new XElement("Info");
                XElement systemMsgDate = new XElement("SystemMsgDate");

                Action actionSet = () =>
                    {
                        XElement user = new XElement("N" + Program.Data.User.Code1);
                        user.Add(new XElement("Date", dt.ToString()));

                        systemMsgDate.Add(user);
                        info.Add(systemMsgDate);
                    };

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveSystemMsgDate");
                    }
                    if (info.Elements("SystemMsgDate").Count() > 0)
                    {
                        systemMsgDate = info.Element("SystemMsgDate");
                        info.Elements("SystemMsgDate").Remove();
                        if (systemMsgDate.Elements("N" + Program.Data.User.Code1).Count() > 0)
                            systemMsgDate.Elements("N" + Program.Data.User.Code1).Remove();
                    }

                    actionSet();
                }
                else
                {
                    actionSet();
                }

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveSystemMsgDate2");
            }
        }
        /// <summary>
        /// Returns null when the file, the section or the user's element is missing, or when the
        /// Date text is missing or won't parse (that case is logged); otherwise it returns the
        /// stored time.
        /// </summary>
        public static DateTime? LoadSystemMsgDate()
        {
            try
            {
                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return null;
                XElement info = XElement.Load(fileName);

                if (info.Elements("SystemMsgDate").Count() < 1) return null;
                info = info.Element("SystemMsgDate");

                if (info.Elements("N" + Program.Data.User.Code1).Count() < 1) return null;
                info = info.Element("N" + Program.Data.User.Code1);

                return Convert.ToDateTime(info.Element("Date").Value);
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }

            return null;
        }

        /// <summary>
        /// Adds or replaces one box record in the XML file at path and returns whether the write
        /// succeeded. boxData.Key is the box id, Value.Key is date text stored as given, and
        /// Value.Value is a path stored through UrlDesc with true. Each record is an element named
        /// "UPDATE" plus the id, so id 42 gives UPDATE42. An id that doesn't form a valid XML name
        /// makes XElement throw, and the method returns false without writing.
        /// </summary>
        public static bool SaveBoxUpdate(KeyValuePair<string, KeyValuePair<string, string>> boxData, string path)
        {
            try
            {
                string TitleName = "UPDATE";

                XElement boxUpdateOld = new XElement("Update");
                XElement boxUpdateNew = new XElement("BoxUpdate");

                if (File.Exists(path))
                {
                    try
                    {
                        // If the file can't be parsed, boxUpdateOld stays the new Update root, so
                        // the file is rewritten holding only this record.
                        boxUpdateOld = XElement.Load(path);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveBoxUpdate");
                    }
                    // Only the first BoxUpdate section is carried over. It is detached and
                    // re-added after the change, so it ends up as the last child of the root, with
                    // records for other ids kept.
                    if (boxUpdateOld.Elements("BoxUpdate").Count() > 0)
                    {
                        boxUpdateNew = boxUpdateOld.Element("BoxUpdate");
                        boxUpdateOld.Elements("BoxUpdate").Remove();
                    }
                }

                string boxID = TitleName + boxData.Key;

                // Removing every element with the same name first keeps one record per id; the new
                // record is placed at the end of the section.
                if (boxUpdateNew.Elements(boxID).Count() > 0) boxUpdateNew.Elements(boxID).Remove();

                XElement element = new XElement(boxID);
                element.Add(new XElement("BoxID", boxData.Key));
                element.Add(new XElement("DateTime", boxData.Value.Key));
                element.Add(new XElement("Path", UrlDescClass.UrlDesc(boxData.Value.Value, true)));

                boxUpdateNew.Add(element);
                boxUpdateOld.Add(boxUpdateNew);

                boxUpdateOld.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveBoxUpdate2");
                return false;
            }
        }
        /// <summary>
        /// Batch form of the overload above: each key is a box id and each value a path, and every
        /// record is stamped with DateTime.Now.ToString() instead of a supplied date. All records
        /// are added in memory and the file is written once. If any id forms an invalid element
        /// name, the whole batch is dropped, the file is untouched and false is returned.
        /// </summary>
        public static bool SaveBoxUpdate(Dictionary<string, string> boxList, string path)
        {
            try
            {
                string TitleName = "UPDATE";

                XElement boxUpdateOld = new XElement("Update");
                XElement boxUpdateNew = new XElement("BoxUpdate");

                if (File.Exists(path))
                {
                    try
                    {
                        boxUpdateOld = XElement.Load(path);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveBoxUpdate3");
                    }
                    if (boxUpdateOld.Elements("BoxUpdate").Count() > 0)
                    {
                        boxUpdateNew = boxUpdateOld.Element("BoxUpdate");
                        boxUpdateOld.Elements("BoxUpdate").Remove();
                    }
                }

                string boxID;
                foreach (var item in boxList)
                {
                    boxID = TitleName + item.Key;
                    if (boxUpdateNew.Elements(boxID).Count() > 0) boxUpdateNew.Elements(boxID).Remove();

                    XElement element = new XElement(boxID);
                    element.Add(new XElement("BoxID", item.Key));
                    element.Add(new XElement("DateTime", DateTime.Now.ToString()));
                    element.Add(new XElement("Path", UrlDescClass.UrlDesc(item.Value, true)));

                    boxUpdateNew.Add(element);
                }

                boxUpdateOld.Add(boxUpdateNew);

                boxUpdateOld.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveBoxUpdate4");
                return false;
            }
        }
        /// <summary>
        /// Dictionary(BoxID, KeyValuePair(Date, Path))
        /// </summary>
        public static Dictionary<string, KeyValuePair<string, string>> LoadBoxUpdate(XElement updateXml)
        {
            Dictionary<string, KeyValuePair<string, string>> boxList = new Dictionary<string, KeyValuePair<string, string>>();

            try
            {
                // Takes every child of the first BoxUpdate element, whatever its name, keyed by
                // its BoxID text, with the pair (DateTime text, Path after UrlDesc with false). A
                // missing BoxUpdate section, a child without BoxID, DateTime or Path, or a
                // repeated BoxID stops reading, and the entries gathered so far are returned.
                List<XElement> boxIDs = updateXml.Element("BoxUpdate").Elements().ToList();
                foreach (var item in boxIDs)
                {
                    boxList.Add(item.Element("BoxID").Value,
                        new KeyValuePair<string, string>(
                            item.Element("DateTime").Value,
                            UrlDescClass.UrlDesc(item.Element("Path").Value, false)));
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }

            return boxList;
        }
        /// <summary>
        /// Loads the file at path and parses it with the XElement overload. Returns an empty
        /// dictionary when the file doesn't exist or can't be loaded.
        /// </summary>
        public static Dictionary<string, KeyValuePair<string, string>> LoadBoxUpdate(string path)
        {
            Dictionary<string, KeyValuePair<string, string>> boxList = new Dictionary<string, KeyValuePair<string, string>>();

            try
            {
                if (!File.Exists(path)) return boxList;
                XElement boxUpdate = XElement.Load(path);

                return LoadBoxUpdate(boxUpdate);
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }

            return boxList;
        }
        /// <summary>
        /// Uses the default location, BoxUpdateFile.xml in EprConfig.CfgDir.
        /// </summary>
        public static Dictionary<string, KeyValuePair<string, string>> LoadBoxUpdate()
        {
            string path = EprConfig.CfgDir + "\\BoxUpdateFile.xml";
            return LoadBoxUpdate(path);
        }

        /// <summary>
        /// Writes a named value with the current local time to Log.xml in EprConfig.PackMageDir,
        /// replacing any earlier entry of the same name. It returns at once unless
        /// MultiLanguage.Setting.UserID equals "214". The name is lower-cased first, so "Open" and
        /// "open" share one entry. It also becomes an element name, so an invalid XML name, or a
        /// null name, throws and is only logged.
        /// </summary>
        public static void SaveLog(string name, string value)
        {
            if (Belvotra.PackMage.MultiLanguage.Setting.UserID != "214") return;

            try
            {
                name = name.ToLower();
                XElement info = new XElement("Log");

                string fileName = EprConfig.PackMageDir + "\\Log.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "");
                    }                    
                    if (info.Elements(name).Count() > 0) info.Elements(name).Remove();
                }

                XElement element = new XElement(name);
                element.Add(new XElement("Value", "   " + value + "   "));
                element.Add(new XElement("DateTime", DateTime.Now.ToString()));
                info.Add(element);

                info.Save(fileName);
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }

        /// <summary>
        /// Replaces the Unit section of Info.xml with the two numbers. Unlike the per-user
        /// sections, it holds one pair shared by all users. LoadUnit reads the pair back and
        /// defaults to 2 and 0.
        /// </summary>
        public static void SaveUnit(int cUnit, int cFormat)
        {
            try
            {
                XElement info = new XElement("Info");
                XElement unit = new XElement("Unit");

                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveUnit");
                    }
                    if (info.Elements("Unit").Count() > 0)
                    {
                        info.Elements("Unit").Remove();
                    }
                }

                unit.Add(new XElement("cUnit", cUnit));
                unit.Add(new XElement("cFormat", cFormat));

                info.Add(unit);

                info.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveUnit2");
            }
        }
        /// <summary>
        /// Starts from cUnit 2 and cFormat 0 and parses each stored value separately, so a missing
        /// or non-numeric cFormat still lets cUnit load. Neither value is range-checked.
        /// </summary>
        public static void LoadUnit(out int cUnit, out int cFormat)
        {
            cUnit = 2;
            cFormat = 0;
            try
            {
                string fileName = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(fileName)) return;
                XElement info = XElement.Load(fileName);

                if (info.Elements("Unit").Count() < 1) return;
                XElement unit = info.Element("Unit");

                try
                {
                    cUnit = Convert.ToInt32(unit.Element("cUnit").Value);
                }
                catch (Exception ex)
                {
                    FileWriteClass.AddError(ex, "");
                }
                try
                {
                    cFormat = Convert.ToInt32(unit.Element("cFormat").Value);
                }
                catch (Exception ex)
                {
                    FileWriteClass.AddError(ex, "");
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "");
            }
        }

        /// <summary>
        /// Stamps the current local time, as DateTime.Ticks text, into Guide.xml under "ed" when
        /// st2ed is 2 and under "st" for any other value, replacing the earlier stamp of that name.
        /// Only the "ed" stamp is read back, by LoadSearch.
        /// </summary>
        public static void SaveSearch(int st2ed)
        {
            try
            {
                string searchName = st2ed == 2 ? "ed" : "st";

                XElement info = new XElement("Guide");

                string fileName = EprConfig.CfgDir + "\\Guide.xml";
                if (File.Exists(fileName))
                {
                    try
                    {
                        info = XElement.Load(fileName);
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "SaveSearch");
                    }
                    if (info.Elements(searchName).Count() > 0) info.Elements(searchName).Remove();
                }

                XElement element = new XElement(searchName, DateTime.Now.Ticks.ToString());
                info.Add(element);

                info.Save(fileName);
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveSearch2");
            }
        }
        /// <summary>
        /// Returns true when the "ed" stamp falls on today's date or later, comparing calendar days
        /// only. Example: a stamp from yesterday at 23:59 gives yesterday plus one day, which
        /// equals today and is not greater, so the result is false. A stamp from earlier today
        /// gives tomorrow, so the result is true. A missing file, a missing "ed" element or
        /// unparsable ticks give false.
        /// </summary>
        public static bool LoadSearch()
        {
            try
            {
                string fileName = EprConfig.CfgDir + "\\Guide.xml";
                if (!File.Exists(fileName)) return false;

                XElement info = XElement.Load(fileName);                

                if (info.Elements("ed").Count() < 1) return false;
               
                try
                {
                    // new DateTime(ticks) has Kind Unspecified, but SaveSearch took the ticks from
                    // DateTime.Now, so both sides of the comparison are local times. Ticks outside
                    // DateTime's range throw here and the method ends with false.
                    DateTime dtEnd = new DateTime(long.Parse(info.Element("ed").Value));
                    return dtEnd.Date.AddDays(1) > DateTime.Now.Date;
                }
                catch (Exception ex)
                {
                    FileWriteClass.AddError(ex, "LoadSearch");
                }
            }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "LoadSearch2");
            }


            return false;
        }

    }
}
