/*
 * Stores and reads string settings in XML files under EprConfig.CfgDir, by default Info.xml with
 * root Info. Keyed variants nest values as Info/N{userCode}/section/item and WithoutUsercode
 * variants as Info/section/item, while the Many variants keep an ordered list as children T0, T1,
 * … of an item element. Each save loads the whole file, detaches the matching branch, rebuilds it
 * so new values replace same-named items, appends it back as the last child and rewrites the file.
 * The Save and Load methods swallow their exceptions, and loads leave ref values as passed in when
 * the file or a level is missing.
 */
namespace Belvotra.PackMage.Common
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Function: Save config parm in xml file
    /// </summary>
    public class XmlCommon
    {
        /// <summary>
        /// Used by the overloads without a userCode and by SaveMany and LoadMany, so it must be
        /// assigned before those run. Left null, "N" + null gives the element name N, and these
        /// settings then share that one branch.
        /// </summary>
        public static string UserCode1;

        /// <summary>
        /// Save config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="userCode1">User code</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void SaveOne(string name, string userCode1, string item1, string value1)
        {
            try
            {
                // The N prefix keeps the element name valid when a user code starts with a digit,
                // as XML names cannot: user code 1001 becomes element N1001. A code with
                // characters not allowed in XML names makes XElement throw, and the outer catch
                // drops the save.
                string strUCode1 = "N" + userCode1;
                XElement xelemFather = new XElement("Info");
                XElement xelemTx = new XElement(strUCode1);
                XElement xelemUser = new XElement(name);

                string path = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(path))
                {
                    try
                    {
                        // A file that fails to parse leaves xelemFather as the fresh empty Info
                        // element, so the save below replaces the file's earlier content with just
                        // this branch.
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {
                    }

                    if (xelemFather.Elements(strUCode1).Count() > 0)
                    {
                        // Add copies children that still have a parent, so removing the originals
                        // on the next line leaves the copies intact. If the file held several
                        // elements with this name, their children are merged into the one rebuilt
                        // element.
                        xelemTx.Add(xelemFather.Elements(strUCode1).Elements());
                        xelemFather.Elements(strUCode1).Remove();
                        if (xelemTx.Elements(name).Count() > 0)
                        {
                            xelemUser.Add(xelemTx.Elements(name).Elements());
                            xelemTx.Elements(name).Remove();
                            // Dropping the existing item1 makes the new value replace it instead
                            // of sitting beside it, so repeated saves keep one element per item.
                            if (xelemUser.Elements(item1).Count() > 0)
                                xelemUser.Elements(item1).Remove();
                        }
                    }
                }
                // On an empty file, SaveOne("Login", "1001", "Port", "8080") yields
                // <Info><N1001><Login><Port>8080</Port></Login></N1001></Info>. On a full file the
                // rebuilt branch moves to the end of its parent, with its content kept.
                xelemUser.Add(new XElement(item1, value1));
                xelemTx.Add(xelemUser);
                xelemFather.Add(xelemTx);
                // The whole tree is written back over the same path; a missing CfgDir makes Save
                // throw, and the catch drops the change.
                xelemFather.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void SaveOne(string name, string item1, string value1)
        {
            SaveOne(name, UserCode1, item1, value1);
        }

        /// <summary>
        /// Read config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="userCode1">User code</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void LoadOne(string name, string userCode1, string item1, ref string value1)
        {
            try
            {
                string strUCode1 = "N" + userCode1;
                string path = EprConfig.CfgDir + "\\Info.xml";
                // A missing file, user element or section returns early and leaves value1 as the
                // caller's default.
                if (!File.Exists(path))
                    return;

                // A malformed file throws here and the outer catch returns with value1 unchanged;
                // nothing is rewritten on the load side.
                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(strUCode1).Count() < 1)
                    return;

                // Element returns the first match, so when duplicate names exist only the first is
                // read.
                XElement xelemTx = xelemFather.Element(strUCode1);
                if (xelemTx.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemTx.Element(name);
                try
                {
                    XElement value = xelemUser.Element(item1);
                    // An absent item leaves value1 unchanged, while an existing but empty element
                    // sets it to "".
                    if (value != null)
                        value1 = value.Value;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void LoadOne(string name, string item1, ref string value1)
        {
            LoadOne(name, UserCode1, item1, ref value1);
        }

        /// <summary>
        /// Save config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void SaveOneWithoutUsercode(string name, string item1, string value1)
        {
            try
            {
                XElement xelemFather = new XElement("Info");
                XElement xelemUser = new XElement(name);

                string path = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(path))
                {
                    try
                    {
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {
                    }

                    // There is no user layer, so the section sits directly under Info beside the
                    // N-prefixed user elements, and its name must differ from theirs.
                    if (xelemFather.Elements(name).Count() > 0)
                    {
                        xelemUser.Add(xelemFather.Elements(name).Elements());
                        xelemFather.Elements(name).Remove();
                        if (xelemUser.Elements(item1).Count() > 0)
                            xelemUser.Elements(item1).Remove();
                    }
                }
                xelemUser.Add(new XElement(item1, value1));
                xelemFather.Add(xelemUser);
                xelemFather.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void LoadOneWithoutUsercode(string name, string item1, ref string value1)
        {
            try
            {
                string path = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(path))
                    return;

                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemFather.Element(name);
                try
                {
                    // When item1 is absent, Element returns null and reading Value throws; the
                    // inner catch leaves value1 unchanged.
                    value1 = xelemUser.Element(item1).Value;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="userCode1">User code</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        /// <param name="item2">Child XElement name</param>
        /// <param name="value2">Value</param>
        public static void SaveTwo(string name, string userCode1, string item1, string value1, string item2, string value2)
        {
            try
            {
                string strUCode1 = "N" + userCode1;
                XElement xelemFather = new XElement("Info");
                XElement xelemTx = new XElement(strUCode1);
                XElement xelemUser = new XElement(name);

                string path = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(path))
                {
                    try
                    {
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {
                    }

                    if (xelemFather.Elements(strUCode1).Count() > 0)
                    {
                        xelemTx.Add(xelemFather.Elements(strUCode1).Elements());
                        xelemFather.Elements(strUCode1).Remove();
                        if (xelemTx.Elements(name).Count() > 0)
                        {
                            xelemUser.Add(xelemTx.Elements(name).Elements());
                            xelemTx.Elements(name).Remove();
                            // Both items are removed before both are added back. If item1 and
                            // item2 are the same name, two elements with that name are written,
                            // and a later load reads the first one for both.
                            if (xelemUser.Elements(item1).Count() > 0)
                                xelemUser.Elements(item1).Remove();
                            if (xelemUser.Elements(item2).Count() > 0)
                                xelemUser.Elements(item2).Remove();
                        }
                    }
                }
                xelemUser.Add(new XElement(item1, value1));
                xelemUser.Add(new XElement(item2, value2));
                xelemTx.Add(xelemUser);
                xelemFather.Add(xelemTx);
                xelemFather.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        /// <param name="item2">Child XElement name</param>
        /// <param name="value2">Value</param>
        public static void SaveTwo(string name, string item1, string value1, string item2, string value2)
        {
            SaveTwo(name, UserCode1, item1, value1, item2, value2);
        }

        /// <summary>
        /// Read config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="userCode1">User code</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        /// <param name="item2">Child XElement name</param>
        /// <param name="value2">Value</param>
        public static void LoadTwo(string name, string userCode1, string item1, ref string value1, string item2, ref string value2)
        {
            try
            {
                string strUCode1 = "N" + userCode1;
                string path = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(path))
                    return;

                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(strUCode1).Count() < 1)
                    return;

                XElement xelemTx = xelemFather.Element(strUCode1);
                if (xelemTx.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemTx.Element(name);
                try
                {
                    // The conditional keeps the caller's value1 when item1 is absent. The two
                    // reads sit in separate try blocks, so one missing item does not block the
                    // other.
                    value1 = xelemUser.Element(item1) != null ? xelemUser.Element(item1).Value : value1;
                }
                catch
                {
                }
                try
                {
                    value2 = xelemUser.Element(item2) != null ? xelemUser.Element(item2).Value : value2;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Read config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void LoadTwo(string name, string item1, ref string value1, string item2, ref string value2)
        {
            LoadTwo(name, UserCode1, item1, ref value1, item2, ref value2);
        }

        /// <summary>
        /// Save config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        /// <param name="item2">Child XElement name</param>
        /// <param name="value2">Value</param>
        public static void SaveTwoWithoutUsercode(string name, string item1, string value1, string item2, string value2)
        {
            try
            {
                XElement xelemFather = new XElement("Info");
                XElement xelemUser = new XElement(name);

                string path = EprConfig.CfgDir + "\\Info.xml";
                if (File.Exists(path))
                {
                    try
                    {
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {
                    }

                    if (xelemFather.Elements(name).Count() > 0)
                    {
                        xelemUser.Add(xelemFather.Elements(name).Elements());
                        xelemFather.Elements(name).Remove();
                        if (xelemUser.Elements(item1).Count() > 0)
                            xelemUser.Elements(item1).Remove();
                        if (xelemUser.Elements(item2).Count() > 0)
                            xelemUser.Elements(item2).Remove();
                    }
                }
                xelemUser.Add(new XElement(item1, value1));
                xelemUser.Add(new XElement(item2, value2));
                xelemFather.Add(xelemUser);
                xelemFather.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item1">Child XElement name</param>
        /// <param name="value1">Value</param>
        public static void LoadTwoWithoutUsercode(string name, string item1, ref string value1, string item2, ref string value2)
        {
            try
            {
                string path = EprConfig.CfgDir + "\\Info.xml";
                if (!File.Exists(path))
                    return;

                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemFather.Element(name);
                try
                {
                    // A missing item throws inside its own try, so value2 is still read when item1
                    // is missing.
                    value1 = xelemUser.Element(item1).Value;
                }
                catch
                {
                }
                try
                {
                    value2 = xelemUser.Element(item2).Value;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        #region Save Many Type
        /// <summary>
        /// Save config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="values">Value</param>
        public static void SaveMany(string name, string item, params string[] values)
        {
            try
            {
                // There is no userCode parameter here; the branch is picked by the static
                // UserCode1.
                string strUCode1 = "N" + UserCode1;
                XElement xelemFather = new XElement("Info");
                XElement xelemTx = new XElement(strUCode1);
                XElement xelemUser = new XElement(name);
                XElement xelemItem = new XElement(item);

                string path = EprConfig.CfgDir + "\\Info.xml";
                string strT = "T";

                if (File.Exists(path))
                {
                    try
                    {
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {
                    }

                    if (xelemFather.Elements(strUCode1).Count() > 0)
                    {
                        xelemTx.Add(xelemFather.Elements(strUCode1).Elements());
                        xelemFather.Elements(strUCode1).Remove();
                        if (xelemTx.Elements(name).Count() > 0)
                        {
                            xelemUser.Add(xelemTx.Elements(name).Elements());
                            xelemTx.Elements(name).Remove();
                            if (xelemUser.Elements(item).Count() > 0)
                            {
                                // Old T elements are copied into xelemItem and then cleared by
                                // RemoveNodes below, so the saved list holds exactly the new
                                // values: saving three values over five stored ones leaves T0 to
                                // T2.
                                xelemItem.Add(xelemUser.Elements(item).Elements());
                                xelemUser.Elements(item).Remove();

                                for (int i = 0; i < values.Length; i++)
                                {
                                    strT = string.Format("T{0}", i);
                                    if (xelemItem.Elements(strT).Count() > 0)
                                        xelemItem.Elements(strT).Remove();
                                }
                                xelemItem.RemoveNodes();
                            }
                        }
                    }
                }

                // Values are written in array order as T0, T1, …; an empty values array leaves an
                // empty item element.
                for (int i = 0; i < values.Length; i++)
                {
                    strT = string.Format("T{0}", i);
                    xelemItem.Add(new XElement(strT, values[i]));
                }
                xelemUser.Add(xelemItem);

                xelemTx.Add(xelemUser);
                xelemFather.Add(xelemTx);
                xelemFather.Save(EprConfig.CfgDir + "\\Info.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read config xml
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="values">Value</param>
        public static void LoadMany(string name, string item, ref string[] values)
        {
            try
            {
                string strUCode1 = "N" + UserCode1;
                string path = EprConfig.CfgDir + "\\Info.xml";
                string strT = "T";

                if (!File.Exists(path))
                    return;

                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(strUCode1).Count() < 1)
                    return;

                XElement xelemTx = xelemFather.Element(strUCode1);
                if (xelemTx.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemTx.Element(name);
                // LoadMany needs all four levels (Info, N{UserCode1}, section and item) before it
                // touches values.
                if (xelemUser.Elements(item).Count() < 1)
                    return;
                XElement xelemItem = xelemUser.Element(item);

                // The result length follows the number of child elements under item, whatever
                // their names, not the length of the caller's array.
                int srcLenth = xelemItem.Elements().Count();
                string[] outValue = new string[srcLenth];
                for (int i = 0; i < srcLenth; i++)
                {
                    try
                    {
                        strT = string.Format("T{0}", i);
                        // A missing T{i} falls back to the caller's values[i], or to null when the
                        // caller's array is shorter. For example, with children T0 and T2 the
                        // count is 2 and T1 is missing, so the result is [stored T0, values[1]]
                        // and T2 is never read.
                        outValue[i] = xelemItem.Element(strT).Value;
                    }
                    catch
                    {
                        try
                        {
                            outValue[i] = values[i];
                        }
                        catch
                        {
                        }
                    }
                }
                // values is replaced only after the loop finishes; an early return above leaves
                // the caller's array as it was.
                values = outValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="values">Value</param>
        public static void SaveManyWithoutUsercode(string name, string item, params string[] values)
        {
            SaveManyWithoutUsercodeByFileName(name, item, "Info.xml", values);
        }

        /// <summary>
        /// Save config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="fileName">xml file name</param>
        /// <param name="values">Value</param>
        public static void SaveManyWithoutUsercodeByFileName(string name, string item, string fileName, params string[] values)
        {
            try
            {
                XElement xelemFather = new XElement("Info");
                XElement xelemUser = new XElement(name);
                XElement xelemItem = new XElement(item);

                // fileName is joined to CfgDir with a backslash, so each file keeps its own Info
                // tree.
                string path = EprConfig.CfgDir + "\\" + fileName;
                string strT = "T";

                if (File.Exists(path))
                {
                    try
                    {
                        xelemFather = XElement.Load(path);
                    }
                    catch
                    {

                    }

                    // This is the same merge as SaveMany without the user layer; the item is
                    // emptied before the new T elements go in.
                    if (xelemFather.Elements(name).Count() > 0)
                    {
                        xelemUser.Add(xelemFather.Elements(name).Elements());
                        xelemFather.Elements(name).Remove();

                        if (xelemUser.Elements(item).Count() > 0)
                        {
                            xelemItem.Add(xelemUser.Elements(item).Elements());
                            xelemUser.Elements(item).Remove();

                            for (int i = 0; i < values.Length; i++)
                            {
                                strT = string.Format("T{0}", i);
                                if (xelemItem.Elements(strT).Count() > 0)
                                    xelemItem.Elements(strT).Remove();
                            }
                            xelemItem.RemoveNodes();
                        }
                    }
                }

                for (int i = 0; i < values.Length; i++)
                {
                    strT = string.Format("T{0}", i);
                    // A null entry is written as an empty T element and loads back as "".
                    xelemItem.Add(new XElement(strT, values[i] == null ? "" : values[i]));
                }
                xelemUser.Add(xelemItem);

                xelemFather.Add(xelemUser);
                xelemFather.Save(EprConfig.CfgDir + "\\" + fileName);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Read config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="values">Value</param>
        public static void LoadManyWithoutUsercode(string name, string item, ref string[] values)
        {
            LoadManyWithoutUsercodeByFileName(name, item, "Info.xml", ref values);
        }

        /// <summary>
        /// Read config xml without userCode
        /// </summary>
        /// <param name="name">XElement name</param>
        /// <param name="item">Child XElement name</param>
        /// <param name="fileName">xml file name</param>
        /// <param name="values">Value</param>
        public static void LoadManyWithoutUsercodeByFileName(string name, string item, string fileName, ref string[] values)
        {
            try
            {
                string path = EprConfig.CfgDir + "\\" + fileName;
                string strT = "T";

                if (!File.Exists(path))
                    return;

                XElement xelemFather = XElement.Load(path);
                if (xelemFather.Elements(name).Count() < 1)
                    return;

                XElement xelemUser = xelemFather.Element(name);
                if (xelemUser.Elements(item).Count() < 1)
                    return;
                XElement xelemItem = xelemUser.Element(item);

                int srcLenth = xelemItem.Elements().Count();
                // As in LoadMany, missing T{i} slots take the caller's entry, or null past its
                // end, and the array length comes from the file.
                string[] outValue = new string[srcLenth];
                for (int i = 0; i < srcLenth; i++)
                {
                    try
                    {
                        strT = string.Format("T{0}", i);
                        outValue[i] = xelemItem.Element(strT).Value;
                    }
                    catch
                    {
                        try
                        {
                            outValue[i] = values[i];
                        }
                        catch
                        {

                        }
                    }
                }
                values = outValue;
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// 从配置文件中查看是否存在xml文件，检查文件是否被改动
        /// </summary>
        /// <param name="xmlName"></param>
        /// <returns></returns>
        public static bool XmlHadChange(string xmlName)
        {
            // Returns true when xmlName.xml is missing under CfgDir. It also returns true when the
            // file exists but its stored value does not match, after deleting the file; false
            // means the file exists and matches.
            string path = EprConfig.CfgDir + "\\" + xmlName + ".xml";
            if (!File.Exists(path))
                return true;

            // "-1" remains when Info.xml has no XML_{xmlName}/Name entry, so a file without a
            // stored record fails the comparison below and is deleted.
            string history = "-1";
            LoadOneWithoutUsercode("XML_" + xmlName, "Name", ref history);
            // The expected value is whatever StaticMethods.ToMD5 returns for "F" followed by
            // Suppose.MD5FileEncrypt(path), compared ordinally and case-sensitively.
            if (!history.Equals(StaticMethods.ToMD5("F" + Suppose.MD5FileEncrypt(path))))
            {
                // File.Delete is outside any try, so a locked or read-only file throws to the
                // caller instead of returning true.
                File.Delete(path);
                return true;
            }

            return false;
        }
    }
}
