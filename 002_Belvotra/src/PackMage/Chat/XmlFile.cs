/*
 * Persists client state as XML. Login details, the print-box library, print display settings and
 * the last system-message date share one Info.xml under EprConfig.CfgDir, while chat messages go
 * to a separate file per user under EprConfig.MsgDir. Each save reloads any existing file,
 * detaches only its own section, rebuilds it and writes the whole document back, so other sections
 * survive. The library, settings and date sections keep one child per user, named "N" plus
 * Connect2WCF.User.Code1, so that user must be set before these calls. Failures are swallowed or
 * logged, and loaders fall back to defaults or empty results.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Belvotra.PackMage.Chat
{
    public class XmlFile
    {
        /// <summary>
        /// 保存登录信息
        /// </summary>
        public static void SaveLogin(string account,string server,string language,string password=null,string autoLogin=null)
        {
            // Every existing User element is removed and a single fresh one is appended, so only
            // the latest login is kept, while other sections of an existing Info.xml stay as they
            // were.
            try
            {
                XElement root = new XElement("Info");
                XElement info = new XElement("User");
                string filename = EprConfig.CfgDir+"\\Info.xml";
                if(File.Exists(filename))
                {
                    root = XElement.Load(filename);
                    if(root.Elements("User").Count() > 0)
                        root.Elements("User").Remove();
                }

                info.Add(new XElement("Account", account));
                info.Add(new XElement("Server", server));
                info.Add(new XElement("Language", language));
                // The password is stored as UTF-8 Base64, which LoadLogin reverses with
                // FromBsae64. A blank password or auto-login flag is left out entirely, so
                // LoadLogin's defaults apply to it.
                if (!string.IsNullOrWhiteSpace(password))
                    info.Add(new XElement("Password", password.ToBsae64()));
                if (!string.IsNullOrWhiteSpace(autoLogin))
                    info.Add(new XElement("AutoLogin", autoLogin));
                root.Add(info);
                root.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch { }

        }

        /// <summary>
        /// 读取保存的登录信息
        /// </summary>
        /// <param name="account"></param>
        /// <param name="server"></param>
        public static void LoadLogin(out string account, out string server, out string language, out string password,out string autoLogin)
        {
            // These defaults are returned when the file, the User element or a single field is
            // missing; the autoLogin default of "0" is the same value CancelAutoLogin writes.
            account = "";
            server = "";
            language = "简体中文";
            password = "";
            autoLogin = "0";
            try
            {
                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(filename))
                    return;
                XElement root = XElement.Load(filename);
                if (root.Elements("User").Count() < 1)
                    return;
                // Only the first User element is read. Each field has its own try, so a missing
                // child makes Element return null and Value throw, which leaves just that field at
                // its default.
                var user = root.Element("User");
                try { account = user.Element("Account").Value; }
                catch { }
                try { server = user.Element("Server").Value; }
                catch { }
                try { language = user.Element("Language").Value; }
                catch { }
                // A stored Password that isn't valid Base64 makes FromBsae64 throw, which leaves
                // password empty.
                if(user.Element("Password")!=null)
                    try { password = user.Element("Password").Value.FromBsae64(); }
                    catch { }
                if (user.Element("AutoLogin") != null)
                    try { autoLogin = user.Element("AutoLogin").Value; }
                    catch { }
            }
            catch { }
        }

        /// <summary>
        /// 取消自动登录
        /// </summary>
        public static void CancelAutoLogin()
        {

            try
            {
                XElement root = new XElement("Info");
                XElement info = new XElement("User");
                string filename = EprConfig.CfgDir + "\\Info.xml";
                // Nothing happens unless the file, a User element and an AutoLogin child all
                // exist, so this method never creates AutoLogin and only clears a flag that was
                // saved earlier.
                if (!File.Exists(filename))
                    return;
                root = XElement.Load(filename);
                if (root.Elements("User").Count() < 1)
                    return;
                info = root.Element("User");

                if (info.Elements("AutoLogin").Count()<1)
                    return;

                // Only the first AutoLogin of the first User element is changed.
                info.Element("AutoLogin").SetValue("0");
                root.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch { }
        }   

        
        /// <summary>
        /// 打印盒子库保存
        /// </summary>
        /// <param name="clib"></param>
        public static void SaveLib(Dictionary<string,string> clib)
        {
            try
            {
                XElement root = new XElement("Info");
                XElement info = new XElement("Lib");
                // Builds the current user's node from clib, with one clib child holding Name and
                // Boxes per entry, then attaches it to info and info to root. It runs after any
                // old section has been detached, so info is either a new element or the old Lib
                // section that still carries other users' nodes.
                Action actionAdd = new Action(() =>
                {
                    XElement add = new XElement("N" + Connect2WCF.Connect2WCF.User.Code1);
                    foreach (KeyValuePair<string,string> k in clib)
                    {
                        XElement info1 = new XElement("clib");
                        info1.Add(new XElement("Name", k.Key));
                        info1.Add(new XElement("Boxes", k.Value));
                        add.Add(info1);
                    } 

                    info.Add(add);
                    root.Add(info);
                });

                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(filename))
                {
                    // All Lib elements are detached from root, but only the first is kept in info.
                    // Removing the current user's node from it lets actionAdd replace just that
                    // user's library, while other users' entries go back into the file with it.
                    root = XElement.Load(filename);
                    if (root.Elements("Lib").Count() > 0)
                    {
                        info = root.Element("Lib");
                        root.Elements("Lib").Remove();
                        if (info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() > 0)
                            info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Remove();
                    }
                    actionAdd();
                }
                else
                {
                    actionAdd();
                }
                root.Save(EprConfig.CfgDir + "\\Info.xml");
                    
            }
            catch { }
        }

        /// <summary>
        /// 加载打印盒子库
        /// </summary>
        public static Dictionary<string, string> LoadLib()
        {
            // An empty dictionary is returned when the file, the Lib section or the user's node is
            // missing.
            Dictionary<string, string> list = new Dictionary<string, string>();
            try
            {
                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(filename))
                    return list;
                XElement root = XElement.Load(filename);
                if (root.Elements("Lib").Count() < 1)
                    return list;
                root = root.Element("Lib");
                if (root.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() < 1)
                    return list;
                var box = root.Element("N" + Connect2WCF.Connect2WCF.User.Code1).Elements("clib");

                // Dictionary.Add throws on a repeated Name, and a clib lacking Name or Boxes
                // throws on Value. Either case ends the loop, and the catch returns the entries
                // read so far.
                foreach (var k in box)
                {
                    string str1 = k.Element("Name").Value;
                    string str2 = k.Element("Boxes").Value;               
                    list.Add(str1, str2);
                }
            }
            catch
            {
                Console.WriteLine("Lib Error!");
            }
            return list;

        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        public static void SaveSet(string showType, string image, string zoom)
        {
            // An empty argument first falls back to the same defaults LoadSet uses. If the user
            // already has saved settings, the stored value replaces that default instead, so
            // passing null or "" keeps the current setting.
            string sh = string.IsNullOrEmpty(showType)?"btnMllist":showType;
            string im = string.IsNullOrEmpty(image) ? "mImage1" : image;
            string zo = string.IsNullOrEmpty(zoom) ? "3" : zoom;
            try
            {
                XElement root = new XElement("Info");
                XElement info = new XElement("Set");
                Action actionAdd = new Action(() =>
                {
                    XElement add = new XElement("N" + Connect2WCF.Connect2WCF.User.Code1);
                    add.Add(new XElement("ShowType", sh));
                    add.Add(new XElement("Image", im));
                    add.Add(new XElement("Zoom", zo));
                    info.Add(add);
                    root.Add(info);
                });

                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(filename))
                {
                    root = XElement.Load(filename);
                    if (root.Elements("Set").Count() > 0)
                    {
                        info = root.Element("Set");
                        root.Elements("Set").Remove();
                        if (info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() > 0)
                        {
                            // For example, with stored ShowType "A" and Zoom "5", SaveSet(null,
                            // "mImage2", "") writes A, mImage2 and 5. If the stored node lacks one
                            // of the three children, Value throws, the catch swallows it and the
                            // file is left unsaved.
                            sh = string.IsNullOrEmpty(showType) ? info.Element("N" + Connect2WCF.Connect2WCF.User.Code1).Element("ShowType").Value : showType;
                            im = string.IsNullOrEmpty(image) ? info.Element("N" + Connect2WCF.Connect2WCF.User.Code1).Element("Image").Value : image;
                            zo = string.IsNullOrEmpty(zoom) ? info.Element("N" + Connect2WCF.Connect2WCF.User.Code1).Element("Zoom").Value : zoom;
                            info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Remove();
                        }
                    }
                    actionAdd();
                }
                else
                {
                    actionAdd();
                }
                root.Save(EprConfig.CfgDir + "\\Info.xml");

            }
            catch { }
        }

        /// <summary>
        /// 读取打印设置
        /// </summary>
        /// <param name="showType"></param>
        /// <param name="image"></param>
        /// <param name="zoom"></param>
        public static void LoadSet(out string showType, out string image, out string zoom)
        {
            // These defaults match SaveSet's fallbacks and are returned when the file, section or
            // user node is missing.
            showType = "btnMllist"; image = "mImage1"; zoom = "3";
            try
            {
                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(filename))
                    return;
                XElement root = XElement.Load(filename);
                if (root.Elements("Set").Count() < 1)
                    return;

                root = root.Element("Set");
                if (root.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() < 1)
                    return;
                root = root.Element("N" + Connect2WCF.Connect2WCF.User.Code1);

                // Fields are assigned in order. If Image is missing, showType keeps its stored
                // value while image and zoom keep their defaults, because the throw happens before
                // their assignments.
                showType = root.Element("ShowType").Value;
                image = root.Element("Image").Value;
                zoom = root.Element("Zoom").Value;

            }
            catch
            {
                Console.WriteLine("Set Error!");
            }

        }

        /// <summary>
        /// 保存系统消息最后时间点
        /// </summary>
        /// <param name="dt"></param>
        public static void SaveSystemMsgDate(DateTime dt)
        {
            try
            {
                XElement root = new XElement("Info");
                XElement info = new XElement("SystemMsgDate");
                // Uses the same pattern as SaveLib: the current user's node is replaced, and other
                // users' dates stay inside the detached section and are written back with it.
                Action actionAdd = new Action(() =>
                {
                    XElement add = new XElement("N" + Connect2WCF.Connect2WCF.User.Code1);
                    // DateTime.ToString uses the current culture's general format, which drops
                    // fractions of a second; LoadSystemMsgDate reads it back with
                    // Convert.ToDateTime, also under the current culture.
                    add.Add(new XElement("Date", dt.ToString()));
                    info.Add(add);
                    root.Add(info);
                });

                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(filename))
                {
                    root = XElement.Load(filename);
                    if (root.Elements("SystemMsgDate").Count() > 0)
                    {
                        info = root.Element("SystemMsgDate");
                        root.Elements("SystemMsgDate").Remove();
                        if (info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() > 0)
                            info.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Remove();
                    }
                    actionAdd();
                }
                else
                {
                    actionAdd();
                }
                root.Save(EprConfig.CfgDir + "\\Info.xml");
              
            }
            catch 
            {
                Console.WriteLine("SaveSystemMsgDate Error!");
            }
        }

        /// <summary>
        /// 读取系统消息最后时间点
        /// </summary>
        /// <returns></returns>
        public static DateTime? LoadSystemMsgDate()
        {
            // Returns null when the file, section or user node is missing, or when the stored Date
            // text doesn't parse as a date.
            try
            {
                string filename = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(filename))
                    return null;
                XElement root = XElement.Load(filename);
                if (root.Elements("SystemMsgDate").Count() < 1)
                    return null;

                root = root.Element("SystemMsgDate");
                if (root.Elements("N" + Connect2WCF.Connect2WCF.User.Code1).Count() < 1)
                    return null;
                root = root.Element("N" + Connect2WCF.Connect2WCF.User.Code1);

                return Convert.ToDateTime(root.Element("Date").Value);
            }
            catch
            {
                Console.WriteLine("Set Error!");
                return null;
            }

        }

        /// <summary>
        /// 保存消息
        /// </summary>
        /// <param name="fanID"></param>
        /// <param name="dt"></param>
        /// <param name="msg"></param>
        public static void SaveMsg(string fanID, DateTime dt, string msg)
        {
            try
            {
                // Messages live in MsgDir\<Code1>.xml, with one element per conversation named "F"
                // plus fanID. A fanID that doesn't form a valid XML name makes XElement throw, and
                // the error is logged instead of saved.
                string user = Connect2WCF.Connect2WCF.User.Code1;
                string fan = "F" + fanID;
                XElement root = new XElement("Msgs");
                XElement user1 = new XElement(fan);
                string filename = EprConfig.MsgDir + "\\" + user + ".xml";
                if (File.Exists(filename))
                {
                    try
                    {
                        // If the existing file can't be parsed, the error is logged and root stays
                        // a new empty Msgs element. The save below then overwrites the file with
                        // only this conversation's new message.
                        root = XElement.Load(filename);
                    }
                    catch(Exception ee)
                    {
                        FileWriteClass.AddError(ee, "SaveMsg");
                    }
                    if (root.Elements(fan).Count() > 0)
                        user1 = root.Element(fan);
                    else
                        root.Add(user1);
                }
                else
                    root.Add(user1);

                // Each message becomes a child whose name is "T" plus the ExUrlDesc-encoded
                // timestamp and whose value is the encoded text. Appending keeps children in call
                // order, which LoadLastNMsg relies on to find the latest ones. If the resulting
                // name isn't valid XML, the constructor throws and the error is logged.
                user1.Add(new XElement("T" + UrlDescClass.ExUrlDesc(dt.ToString(), 2, true), UrlDescClass.ExUrlDesc(msg, 3, true)));

                root.Save(filename);
            }
            catch (Exception ee)
            {
                FileWriteClass.AddError(ee, "SaveMsg");
            }
        }

        /// <summary>
        /// 读取最后N个消息
        /// </summary>
        /// <returns></returns>
        public static List<string> LoadLastNMsg(string fanID, int N = 5)
        {
            // Returns an empty list when the file or conversation is missing. On a logged error it
            // returns whatever was decoded before the failure.
            List<string> list = new List<string>();
            try
            {

                string user = Connect2WCF.Connect2WCF.User.Code1;
                string fan = "F" + fanID;
                string filename = EprConfig.MsgDir + "\\" + user + ".xml";
                if (!File.Exists(filename))
                    return list;
                XElement root = XElement.Load(filename);
                if (root.Elements(fan).Count() < 1)
                    return list;

                // Collects the children of every element named after the conversation, in document
                // order.
                var msgs = root.Elements(fan).Elements().ToList(); //旧的在前 最后N个消息
                // The start index keeps only the last N. With 8 messages and N = 5, s is 3 and
                // items 3 to 7 are returned. With 3 messages, s clamps from -2 to 0 and all three
                // come back. If N is 0 or negative, s reaches or passes Count and nothing is
                // returned.
                int s = msgs.Count - N;
                if (s < 0)
                    s = 0;
                for (int i = s; i < msgs.Count; i++)
                {
                    // Decodes with the same mode 3 that SaveMsg used, with the flag false instead
                    // of true.
                    list.Add(UrlDescClass.ExUrlDesc(msgs[i].Value, 3, false));
                }
            }
            catch(Exception ee)
            {
                FileWriteClass.AddError(ee, "LoadLastNMsg");
            }
            return list;
        }
    }
}
