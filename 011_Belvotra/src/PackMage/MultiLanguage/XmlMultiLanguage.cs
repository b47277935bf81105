/*
 * Keeps a local XML cache of multi-language data in one static element tree shared by the whole
 * process, saved to and read back from MultiLanguage.xml in the config directory. Translations sit
 * under user, hashed language name and module; per-module times sit under LangTime and the
 * language list under MsLst, with text fields passed through ToBsae64. The Add and Updata methods
 * change only the in-memory tree, and SaveXml writes it and records a fingerprint of the written
 * file. The Load methods read the file on disk, so they see changes only after SaveXml. CheckXml
 * compares the file with that fingerprint and deletes the file on a mismatch.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public class XmlMultiLanguage
    {
        #region Local Variables
        /// <summary>
        /// Root element shared by all static methods; StartXmlMultiLanguage and the instance
        /// constructor replace it wholesale.
        /// </summary>
        private static XElement _multiLanguage = null;
        /// <summary>
        /// Target of SaveXml and source for every Load method; the instance constructor overwrites
        /// it for the whole process.
        /// </summary>
        private static string _path = Path.Combine(EprConfig.CfgDir, "MultiLanguage.xml");

        #endregion Local Variables

        #region ConstructorFunctions
        /// <summary>
        /// The shared document is loaded from the shared path before the first use.
        /// </summary>
        static XmlMultiLanguage()
        {
            StartXmlMultiLanguage();
        }

        /// <summary>
        /// Rebinds the shared static path and tree rather than per-instance state, so later SaveXml
        /// and Load calls use this path.
        /// </summary>
        public XmlMultiLanguage(string path)
        {
            _path = path;
            _multiLanguage = new XElement("MultiLanguage");
            if (File.Exists(path))
            {
                try
                {
                    // A file that fails the fingerprint check has already been deleted by
                    // CheckXml, which leaves the empty root.
                    if (!CheckXml(path)) return;
                    _multiLanguage = XElement.Load(path);
                }
                catch { }
            }
        }
        #endregion ConstructorFunctions

        #region PublicFunctions
        /// <summary>
        /// The tree is reset to an empty root first, so a missing file, a failed check or a parse
        /// error all leave it empty rather than stale.
        /// </summary>
        public static void StartXmlMultiLanguage()
        {
            _multiLanguage = new XElement("MultiLanguage");
            if (File.Exists(_path))
            {
                try
                {
                    if (!CheckXml(_path)) return;
                    _multiLanguage = XElement.Load(_path);
                }
                catch { }
            }
        }

        #region AddAndUpdata
        /// <summary>
        /// Stores one translation at root/N+User_ID/N+hash of Language_Name/Modular/Control_ID,
        /// replacing any earlier entry for that control; failures are swallowed.
        /// </summary>
        public static void AddAndUpdata(Multi_Language_D lang)
        {
            try
            {
                // The N prefix keeps the element names valid XML when the ID or the hex digest
                // starts with a digit, which XElement rejects.
                var userID = "N" + lang.User_ID;
                var langName = "N" + lang.Language_Name.ToMD5Hex();
                // All four elements are built before the tree is touched, so a Modular or
                // Control_ID that is not a valid XML name throws here and changes nothing.
                var node1 = new XElement(userID);
                var node2 = new XElement(langName);
                var node3 = new XElement(lang.Modular);
                var node4 = new XElement(lang.Control_ID);
                if (_multiLanguage.Elements(userID).Count() > 0) node1 = _multiLanguage.Element(userID);
                else _multiLanguage.Add(node1);

                if (node1.Elements(langName).Count() > 0) node2 = node1.Element(langName);
                else node1.Add(node2);

                if (node2.Elements(lang.Modular).Count() > 0) node3 = node2.Element(lang.Modular);
                else node2.Add(node3);

                // Old entries for the control are removed first, so each control keeps a single
                // child.
                if (node3.Elements(lang.Control_ID).Count() > 0) node3.Elements(lang.Control_ID).Remove();

                node4.Add(new XElement("Control_ID", lang.Control_ID));
                node4.Add(new XElement("Detail", lang.Detail.ToBsae64()));
                node4.Add(new XElement("Keywords", lang.Keywords));
                node4.Add(new XElement("Language_Name", lang.Language_Name.ToBsae64()));
                // Dates are kept as tick counts, left empty when unset; LoadXmlLang turns them
                // back with new DateTime(ticks).
                node4.Add(new XElement("Modify_Date", lang.Modify_Date.HasValue ? lang.Modify_Date.Value.Ticks.ToString() : ""));
                node4.Add(new XElement("Modular", lang.Modular));
                node4.Add(new XElement("Score", lang.Score.ToString()));
                node4.Add(new XElement("Serial_No", lang.Serial_No.ToString()));
                node4.Add(new XElement("User_ID", lang.User_ID));
                node3.Add(node4);

            }
            catch { }
        }

        #endregion AddAndUpdata

        #region UpdataTime
        /// <summary>
        /// Records tTime for a module at root/N_user/N+hash/LangTime/module, replacing any earlier
        /// value; a blank userID maps to N_default.
        /// </summary>
        public static void UpdataTime(string userID, string chineseLanguage, string strModular, string tTime)
        {
            try
            {
                var userName = "N_default";
                // Keys here are N_ plus the ID, matching LoadXmlTime, while AddAndUpdata uses N
                // plus the ID, so user 7 gets N_7 here and N7 there.
                if (!string.IsNullOrWhiteSpace(userID)) userName = "N_" + userID;
                var langName = "N" + chineseLanguage.ToMD5Hex();
                var langTime = "LangTime";
                var node1 = new XElement(userName);
                var node2 = new XElement(langName);
                var node3 = new XElement(langTime);
                if (_multiLanguage.Elements(userName).Count() > 0) node1 = _multiLanguage.Element(userName);
                else _multiLanguage.Add(node1);

                if (node1.Elements(langName).Count() > 0) node2 = node1.Element(langName);
                else node1.Add(node2);

                if (node2.Elements(langTime).Count() > 0) node3 = node2.Element(langTime);
                else node2.Add(node3);

                if (node3.Elements(strModular).Count() > 0) node3.Elements(strModular).Remove();

                node3.Add(new XElement(strModular, tTime));
            }
            catch { }
        }
        #endregion UpdataTime

        #region UpdataMsLst

        /// <summary>
        /// Merges entries into the MsLst node: each language replaces only its own child, keyed by
        /// N plus the hash of English_Name, and languages not in msLst stay.
        /// </summary>
        public static void UpdataMsLst0(System.Collections.Generic.List<Multi_Language_M> msLst)
        {
            msLst.ForEach(ms =>
            {
                try
                {
                    var msLstName = "MsLst";
                    var msLangName = "N" + ms.English_Name.ToMD5Hex();
                    var node1 = new XElement(msLstName);
                    var node2 = new XElement(msLangName);
                    if (_multiLanguage.Elements(msLstName).Count() > 0) node1 = _multiLanguage.Element(msLstName);
                    else _multiLanguage.Add(node1);

                    if (node1.Elements(msLangName).Count() > 0) node1.Elements(msLangName).Remove();

                    node2.Add(new XElement("English_Name", ms.English_Name.ToBsae64()));
                    node2.Add(new XElement("Chinese_Name", ms.Chinese_Name.ToBsae64()));
                    node2.Add(new XElement("Short_Name", ms.Short_Name.ToBsae64()));
                    node2.Add(new XElement("Description", ms.Description.ToBsae64()));
                    node2.Add(new XElement("Who_Admin", ms.Who_Admin.ToBsae64()));
                    node2.Add(new XElement("Serial_No", ms.Serial_No.ToString()));
                    node2.Add(new XElement("Sort", ms.Sort.ToString()));
                    // Booleans are inverted on storage: true becomes "0", and false or null
                    // becomes "1"; LoadXmlMsLst reads "0" as true, so null comes back as false.
                    node2.Add(new XElement("Flag", ms.Flag.HasValue ? ms.Flag.Value ? "0" : "1" : "1"));
                    node2.Add(new XElement("Allow_Translate", ms.Allow_Translate.HasValue ? ms.Allow_Translate.Value ? "0" : "1" : "1"));
                    node2.Add(new XElement("Create_Date", ms.Create_Date.HasValue ? ms.Create_Date.Value.Ticks.ToString() : ""));
                    node1.Add(node2);
                }
                catch { }
            });
        }

        /// <summary>
        /// Unlike UpdataMsLst0, this drops the whole MsLst node and rebuilds it from msLst, so
        /// languages missing from the list are removed; an entry that throws is skipped.
        /// </summary>
        public static void UpdataMsLst(System.Collections.Generic.List<Multi_Language_M> msLst)
        {
            var msLstName = "MsLst";
            var msLstNode = new XElement(msLstName);
            if (_multiLanguage.Elements(msLstName).Count() > 0) _multiLanguage.Elements(msLstName).Remove();
            msLst.ForEach(ms =>
            {
                try
                {
                    var msLangName = "N" + ms.English_Name.ToMD5Hex();
                    var node2 = new XElement(msLangName);

                    node2.Add(new XElement("English_Name", ms.English_Name.ToBsae64()));
                    node2.Add(new XElement("Chinese_Name", ms.Chinese_Name.ToBsae64()));
                    node2.Add(new XElement("Short_Name", ms.Short_Name.ToBsae64()));
                    node2.Add(new XElement("Description", ms.Description.ToBsae64()));
                    node2.Add(new XElement("Who_Admin", ms.Who_Admin.ToBsae64()));
                    node2.Add(new XElement("Serial_No", ms.Serial_No.ToString()));
                    node2.Add(new XElement("Sort", ms.Sort.ToString()));
                    node2.Add(new XElement("Flag", ms.Flag.HasValue ? ms.Flag.Value ? "0" : "1" : "1"));
                    node2.Add(new XElement("Allow_Translate", ms.Allow_Translate.HasValue ? ms.Allow_Translate.Value ? "0" : "1" : "1"));
                    node2.Add(new XElement("Create_Date", ms.Create_Date.HasValue ? ms.Create_Date.Value.Ticks.ToString() : ""));
                    msLstNode.Add(node2);
                }
                catch { }
            });
            // The rebuilt node is attached after the loop, so even an empty list leaves an empty
            // MsLst element.
            _multiLanguage.Add(msLstNode);
        }
        #endregion UpdataMsLst
        #endregion PublicFunctions

        #region LoadFunctions
        #region LoadXmlLang
        /// <summary>
        /// Reads translations for one language and module from the file: default entries first
        /// (N_default, stored with User_ID _default), then the user's (N plus userID). If lang is
        /// null, it is assigned only when something was found; otherwise the found items are
        /// appended.
        /// </summary>
        public static void LoadXmlLang(string userID, string chineseLanguage, string modularName, ref System.Collections.Generic.List<Multi_Language_D> lang)
        {
            try
            {
                // Reads the saved file, not the in-memory tree; a file that fails CheckXml is
                // deleted and yields nothing.
                if (!File.Exists(_path)) return;
                if (!CheckXml(_path)) return;
                var inLang = new System.Collections.Generic.List<Multi_Language_D>();
                var strLangName = "N" + chineseLanguage.ToMD5Hex();
                var info = XElement.Load(_path);
                Action<string> GetLang = (id) =>
                {
                    var key = "N" + id;
                    if (info.Elements(key).Count() < 1) return;
                    var root1 = info.Element(key);
                    if (root1.Elements(strLangName).Count() < 1) return;
                    var root2 = root1.Element(strLangName);
                    if (root2.Elements(modularName).Count() < 1) return;
                    var root3 = root2.Element(modularName);
                    if (root3.Elements().Count() < 1) return;
                    var nodes = root3.Elements();
                    foreach (var node in nodes)
                    {
                        try
                        {
                            // Score and Modify_Date may be empty; any other missing or malformed
                            // field throws, and only that node is skipped.
                            var item = new Multi_Language_D
                            {
                                Control_ID = node.Element("Control_ID").Value,
                                Detail = node.Element("Detail").Value.FromBsae64(),
                                Keywords = node.Element("Keywords").Value,
                                Language_Name = node.Element("Language_Name").Value.FromBsae64(),
                                Modular = node.Element("Modular").Value,
                                Score = string.IsNullOrWhiteSpace(node.Element("Score").Value) ? (double?)null : double.Parse(node.Element("Score").Value),
                                Serial_No = Convert.ToInt32(node.Element("Serial_No").Value),
                                User_ID = node.Element("User_ID").Value
                            };
                            if (!string.IsNullOrWhiteSpace(node.Element("Modify_Date").Value)) item.Modify_Date = new DateTime(Convert.ToInt64(node.Element("Modify_Date").Value));
                            inLang.Add(item);
                        }
                        catch { }
                    }
                };
                // Defaults are gathered first, so in the result they come before the user's own
                // entries.
                GetLang.Invoke("_default");
                GetLang.Invoke(userID);
                if (lang == null)
                {
                    if (inLang != null && inLang.Count > 0) lang = inLang;
                }
                else lang.AddRange(inLang);
            }
            catch { }
        }
        #endregion LoadXmlLang

        #region LoadXmlTime
        /// <summary>
        /// Sets tTime to the stored module time when every level of the path exists, and otherwise
        /// leaves it unchanged; unlike the other loaders, it skips CheckXml.
        /// </summary>
        public static void LoadXmlTime(string userID, string chineseLanguage, string modularName, ref string tTime)
        {
            try
            {
                if (!File.Exists(_path)) return;
                var info = XElement.Load(_path);
                var userName = "N_default";
                if (!string.IsNullOrWhiteSpace(userID)) userName = "N_" + userID;
                var langName = "N" + chineseLanguage.ToMD5Hex();
                var langTime = "LangTime";
                if (info.Elements(userName).Count() < 1) return;
                var root1 = info.Element(userName);
                if (root1.Elements(langName).Count() < 1) return;
                var root2 = root1.Element(langName);
                if (root2.Elements(langTime).Count() < 1) return;
                var root3 = root2.Element(langTime);
                try
                {
                    tTime = root3.Element(modularName).Value;
                }
                catch { }
            }
            catch { }
        }
        #endregion LoadXmlTime

        #region LoadXmlMsLst
        /// <summary>
        /// Reads the MsLst language list from the file, using the same null-or-append rule as
        /// LoadXmlLang; malformed entries are skipped one by one.
        /// </summary>
        public static void LoadXmlMsLst(ref System.Collections.Generic.List<Multi_Language_M> msLst)
        {
            try
            {
                if (!File.Exists(_path)) return;
                if (!CheckXml(_path)) return;
                var inLst = new System.Collections.Generic.List<Multi_Language_M>();
                var msLstName = "MsLst";
                var info = XElement.Load(_path);
                if (info.Elements(msLstName).Count() < 1) return;
                var root1 = info.Element(msLstName);
                if (root1.Elements().Count() < 1) return;
                var langVals = root1.Elements();
                foreach (var node in langVals)
                {
                    try
                    {
                        var item = new Multi_Language_M
                        {
                            English_Name = node.Element("English_Name").Value.FromBsae64(),
                            Chinese_Name = node.Element("Chinese_Name").Value.FromBsae64(),
                            Short_Name = node.Element("Short_Name").Value.FromBsae64(),
                            Description = node.Element("Description").Value.FromBsae64(),
                            Who_Admin = node.Element("Who_Admin").Value.FromBsae64(),
                            Serial_No = Convert.ToInt32(node.Element("Serial_No").Value),
                            Sort = Convert.ToDouble(node.Element("Sort").Value),
                            Flag = node.Element("Flag").Value.Equals("0"),
                            Allow_Translate = node.Element("Allow_Translate").Value.Equals("0")
                        };
                        if (!string.IsNullOrWhiteSpace(node.Element("Create_Date").Value)) item.Create_Date = new DateTime(Convert.ToInt64(node.Element("Create_Date").Value));
                        inLst.Add(item);
                    }
                    catch { }
                }
                if (msLst == null)
                {
                    if (inLst != null && inLst.Count > 0) msLst = inLst;
                }
                else msLst.AddRange(inLst);
            }
            catch { }
        }
        #endregion LoadXmlMsLst
        #endregion LoadFunctions

        #region SaveXml
        /// <summary>
        /// Writes the tree, then stores a fingerprint of the written file through XmlCommon for
        /// CheckXml to compare later. In the reverse order, the old file would be fingerprinted and
        /// the next check would delete the new one.
        /// </summary>
        public static void SaveXml()
        {
            // Only a blank path is guarded; save errors are swallowed, and if the save throws, no
            // fingerprint is stored.
            if (string.IsNullOrWhiteSpace(_path)) return;
            try
            {
                _multiLanguage.Save(_path);
                XmlCommon.SaveOneWithoutUsercode("XML", "Name",
                    ("F" + Suppose.MD5FileEncrypt(_path)).ToMD5());
            }
            catch { }
        }
        #endregion SaveXml

        #region PrivateFunctions
        /// <summary>
        /// Returns true when the file is absent. Otherwise it compares the value stored under
        /// XML/Name with the digest computed from the file and deletes the file on a mismatch, so a
        /// file whose digest no longer matches is discarded.
        /// </summary>
        private static bool CheckXml(string path)
        {
            if (!File.Exists(path)) return true;
            var number = "-1";
            XmlCommon.LoadOneWithoutUsercode("XML",
                    "Name", ref number);
            if (!number.Equals(("F" + Suppose.MD5FileEncrypt(path)).ToMD5()))
            {
                File.Delete(path);
                return false;
            }
            else return true;
        }

        #endregion PrivateFunctions
    }
}
