/*
 * Keeps a user's quotation working data for a count set in XML files under the application's Cache
 * and Info folders. There is one file per kind of record, plus a StateList file that indexes
 * master records by count set, user, module and two keys. Every read or write starts with
 * GetXmlRoot, which creates a missing file with an empty root and then loads it fresh from disk,
 * so a change must be saved before another method reads that file. The Set methods first remove
 * older records with the same keys from both the data file and StateList, then append the new
 * elements and save. Other sections copy or delete a whole count set across the cache files, store
 * saved quotation detail trees and box images keyed by order ID, keep per-user options in the
 * config file, and keep instruction text per module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Belvotra.Quotation.ServiceReference;
using System.Diagnostics;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
    /// <summary>缓存报价人的尺寸方案（拆图对象与价格明细）</summary>
    public class XmlCenter
    {
        #region 常量/只读/静态参数/静态委托

        #region 各属性

            /// <summary>
            /// Each path property is rebuilt from the application base directory on every access,
            /// so all cache files live beside the executable rather than in a user profile.
            /// </summary>
            static string _pathList { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "StateList.xml"); } }
            static string _pathPdt { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "PdtCache.xml"); } }
            static string _pathPcs { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "PcsCache.xml"); } }
            static string _pathPart { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "PartCache.xml"); } }
            static string _pathPrintLoss { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "PrintLossCache.xml"); } }
            static string _pathQuotRes { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "QuotResCache.xml"); } }
            /// <summary>
            /// The user options file sits in the Info folder, apart from the Cache files that
            /// DelXElementBatchByCount and CopyXElementBatchByCount clear or copy.
            /// </summary>
            static string _pathQuotCfg { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Info", "QuotCfg.cfg"); } }
            static string _pathInstruction { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "InstructionCache.xml"); } }
            /// <summary>
            /// This is a folder, not a file: box images are stored here one file per picture, named
            /// with _prefixImgName and the order ID.
            /// </summary>
            static string _pathQuotBoxImg { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "boxImg"); } }

        #endregion end 各属性

        /// <summary>
        /// Root element name that GetXmlRoot gives every file it creates here; all records are
        /// direct children of it.
        /// </summary>
        private const string _rootNode = "Document";
        private const string XmlState = "XmlState";
        private const string Count_Set_ID = "Count_Set_ID";
        private const string User_ID = "User_ID";
        private const string Module = "Module";
        private const string KeyA = "KeyA";
        private const string KeyB = "KeyB";
        /// <summary>
        /// Compared with the Module value of StateList entries when matching or deleting;
        /// GetXmlCacheState treats PartModuleName specially by ignoring KeyB.
        /// </summary>
        public const string PdtModuleName = "Product";  //model type
        public const string PartModuleName = "Part";    //model type
        public const string PcsModuleName = "Process";  //model type
        public const string PrintLossModuleName = "PrintLoss";  //model type
        private const string Create_Date = "Create_Date";
        private const string Flag = "Flag";
        private const string Quot_Product_Model_M = "Quot_Product_Model_M";
        private const string Product_Modular = "Product_Modular";
        private const string Product_Name = "Product_Name";
        private const string Body_Config = "Body_Config";
        private const string Part_Config = "Part_Config";
        private const string Quot_Product_Model_D1 = "Quot_Product_Model_D1";
        private const string Modular = "Modular";
        private const string Detail = "Detail";
        private const string Quot_Product_Model_D2 = "Quot_Product_Model_D2";
        private const string Serial_No = "Serial_No";
        private const string Mode = "Mode";
        private const string Quot_Process_M = "Quot_Process_M";
        private const string Process_Modular = "Process_Modular";
        private const string Process_Name = "Process_Name";
        private const string Demo_Users = "Demo_Users";
        private const string Quot_Process_D = "Quot_Process_D";
        private const string Quot_Part_Model = "Quot_Part_Model";
        private const string Part_Name = "Part_Name";
        private const string Control_Visible = "Control_Visible";
        private const string Process_List = "Process_List";
        private const string Note = "Note";
        private const string Quot_Print_LossEx = "Quot_Print_LossEx";
        private const string Print_Loss_M = "Print_Loss_M";
        private const string Print_Loss_D = "Print_Loss_D";
        private const string OrderDetail = "OrderDetail";
        private const string Order_ID = "Order_ID";
        private const string Contents = "Contents";
        /// <summary>
        /// Instruction cache parents are named by joining a prefix with the business module name,
        /// for example Modular_ plus the class name for the date and control list.
        /// </summary>
        private const string Instr_ParentPrefix = "Modular_";
        private const string Instr_SonPrefix = "Detail_";
        private const string Instr_DateKey = "DateTime";
        private const string Instr_Detail = "Detail";   //(父节点)”Detail_"前缀+业务模块名作Element名，子节点”Detail“,用于Instruction说明的数据缓存
        private const string Instr_CtrlName = "Control_Name";
        private const string Instr_Content = "Instruction";
        private const string Instr_ControlLst = "Controls";
        /// <summary>
        /// File-name prefix for box images; SavePictureInBoxData writes it and
        /// DeleteBoxPicWhileDeleteQuotData matches on it, so the two must agree.
        /// </summary>
        private const string _prefixImgName = "BJD";
        #region 用户选项
        private const string _quotSet = "QuotSet";
        /// <summary>
        /// Separator used both to join and to split the control-name list, so a control name that
        /// contains a comma reads back as two names.
        /// </summary>
        public const string InstrSplit=",";
        
        #endregion 用户选项
        #endregion end 常量/只读/静态委托

        /// <summary>获取XML文档指定目录下的跟结点,不存在则创建后再返回</summary>
        public static XElement GetXmlRoot(string path, string rootNode = _rootNode)
        {
            // When the file is missing, a file holding only an empty root element is written
            // first, so callers can always load and append.
            if (!System.IO.File.Exists(path))
            {
                // The directory is found by cutting at the last backslash, so the path must use
                // backslash separators, as the Path.Combine results in this class do on Windows.
                string directory = path.Remove(path.LastIndexOf('\\'));
                if (!System.IO.Directory.Exists(directory))
                    System.IO.Directory.CreateDirectory(directory);
                // The XElement copy constructor yields a single empty element named rootNode,
                // which becomes the document root when saved.
                XElement el = new XElement(new XElement(rootNode));
                el.Save(path);
            }
            // The tree is always reloaded from disk, so each call returns a separate copy and
            // changes are lost unless the caller saves them.
            return XElement.Load(path);
        }

        /// <summary>判断同一计价单的缓存集源数据,存在则返回保存时间（判断项 Count_set_ID >> userid >> modular >> Keya >> Keyb,明细级别Keyb暂且忽略不要）
        /// </summary>
        public static DateTime? GetXmlCacheState(QuotCode count, string module, string keyA, string keyB)
        {
            // StateList holds one XmlState entry per cached master record, so a match here means a
            // record exists and has a stored save time.
            XElement root = GetXmlRoot(_pathList, _rootNode);  //读取
            var nodes = root.Elements(XmlState);
            // Part state entries are stored with a blank KeyB, so keyB is cleared here to let a
            // Part lookup match on keyA alone.
            if (module == PartModuleName) keyB = string.Empty;
            foreach (XElement node in nodes)
            {
                // Entries whose Count_Set_ID does not read as an int are skipped by the null check
                // instead of being compared.
                int? id = node.ConvertXElementToInt(Count_Set_ID);
                if (id != null && count.CountID == id && count.UserID == node.ConvertXElementToStr(User_ID)
                    && module == node.ConvertXElementToStr(Module)
                    && keyA == node.ConvertXElementToStr(KeyA)
                    && keyB == node.ConvertXElementToStr(KeyB))
                {
                    // The first matching entry wins, and its Create_Date is returned as read,
                    // which may itself be null.
                    DateTime? date = node.ConvertXElementToDate(Create_Date);
                    return date;
                }
            }
            // Null means no cached record exists for this count set, user, module and keys.
            return default(DateTime?);
        }
        /// <summary>
        /// Returns false as soon as any StateList entry carries this count set and user, whatever
        /// its module; it returns true only when the set has never been cached.
        /// </summary>
        public static bool IsFirstLoadSet(QuotCode count)
        {
            XElement root = GetXmlRoot(_pathList, _rootNode);  //读取
            foreach (XElement node in root.Elements())
            {
                if (count.CountID == node.ConvertXElementToInt(Count_Set_ID) && count.UserID == node.ConvertXElementToStr(User_ID))
                    return false;
            }
            return true;
        }
        /// <summary>统一取出特定类型的子XML结点，可以添加任何对象到指定根节点，暂不添加判断机制</summary>
        private static bool AddXElement<T>(T data, XElement root, string nodeName = null)
        {
            try
            {
                // The instance is serialized by GetXElementFromInstance; any exception from that
                // or from Add is swallowed, and the result is false with nothing appended.
                XElement el = data.GetXElementFromInstance<T>(nodeName);
                root.Add(el);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>添加Quot，需添加缓存集XML；若是Part控件，添加缓存列表XML</summary>
        private static bool AddXElements<T>(List<T> data, XElement root, bool isWithList = false)
        {
            // A null list fails before StateList is loaded, so no file is touched.
            if (data == null) return false;
            bool success = true;
            // StateList is loaded once for the whole list and saved at the end, while the data
            // root is saved by the caller.
            var listRoot = GetXmlRoot(_pathList, _rootNode);   //读取
            data.ForEach(x =>
            {
                bool isSucc = AddXElement<T>(x, root);
                if (!isSucc) success = false;
                // Only items that implement IXmlStateCache get a StateList entry, and only when
                // isWithList is set, which the Set methods do for master records alone.
                if (isWithList && x is IXmlStateCache)
                    AddXElement<XmlState>((x as IXmlStateCache).GetXmlState(), listRoot);
            });
            // StateList is saved even when no entry was added; a failed item does not stop the
            // rest, it only makes the return value false.
            listRoot.Save(_pathList);
            return success;
        }

        /// <summary>(末推荐使用)添加提供的目标类型集合，同时判断集合实际类型,若是Quot和StateList,自动补充相关泛型类型集合</summary>
        public static bool AddXElements<T>(List<T> data)
        {
            // An empty list returns false, because the first element is needed to choose the
            // target file.
            if (data == null || data.Count < 1) return false;
            string path = "";
            bool isWithList = false;    //传递是否连结StateList的状态
            // The file is chosen from the runtime type of the first element only, so a mixed list
            // is written entirely into that element's file.
            Type type = data[0].GetType();
            //判断添加目标对象类型
            if (type == typeof(Quot_Product_Model_M))
            {
                path = _pathPdt;
                isWithList = true;
            }
            else if (type == typeof(Quot_Product_Model_D1) || type == typeof(Quot_Product_Model_D2))
                path = _pathPdt;
            else if (type == typeof(Quot_Process_M))
            {
                path = _pathPcs;
                isWithList = true;
            }
            else if (type == typeof(Quot_Process_D))
            {
                path = _pathPcs;
            }
            else if (type == typeof(Quot_Part_Model))
            {
                path = _pathPart;
                isWithList = true;
            }
            else if (type == typeof(Quot_Print_LossEx))
            {
                path = _pathPrintLoss;
                isWithList = true;
            }
            else throw new ArgumentException("未知的函数调用！");
            XElement root = GetXmlRoot(path, _rootNode);
            bool success = AddXElements<T>(data, root, isWithList);
            root.Save(path);
            return success;
        }

        /// <summary>获得3种Quot类，StateList由调用方提供</summary>
        public static Quot_Product_Model_M GetPdtModelFromXml(QuotCode count, string modular, string name, out List<Quot_Product_Model_D1> d1, out List<Quot_Product_Model_D2> d2)
        {
            // Both out lists are created before the scan, so they are never null even when nothing
            // matches.
            d1 = new List<Quot_Product_Model_D1>();
            d2 = new List<Quot_Product_Model_D2>();
            Quot_Product_Model_M m = null;
            XElement root = GetXmlRoot(_pathPdt, _rootNode);
            // Every element of the product file is filtered on count set, user, modular and name;
            // the element name then decides which of the three types it becomes.
            foreach (XElement node in root.Elements())
            {
                if (count.CountID != node.ConvertXElementToInt(Count_Set_ID) || count.UserID != node.ConvertXElementToStr(User_ID)
                    || modular != node.ConvertXElementToStr(Product_Modular) || name != node.ConvertXElementToStr(Product_Name))
                    continue;
                // If several master elements match, the last one in file order is returned;
                // details keep file order.
                if (node.Name == Quot_Product_Model_M)
                    m = new Quot_Product_Model_M()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Product_Modular = modular,
                        Product_Name = name,
                        Body_Config = node.ConvertXElementToStr(Body_Config),
                        Part_Config = node.ConvertXElementToStr(Part_Config),
                        Create_Date = node.ConvertXElementToDate(Create_Date)
                    };
                else if (node.Name == Quot_Product_Model_D1)
                    d1.Add(new Quot_Product_Model_D1()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Product_Modular = modular,
                        Product_Name = name,
                        Modular = node.ConvertXElementToStr(Modular),
                        Detail = node.ConvertXElementToStr(Detail)
                    });
                else if (node.Name == Quot_Product_Model_D2)
                    d2.Add(new Quot_Product_Model_D2()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Product_Modular = modular,
                        Product_Name = name,
                        Modular = node.ConvertXElementToStr(Modular),
                        Serial_No = node.ConvertXElementToInt(Serial_No) ?? 0,
                        Mode = node.ConvertXElementToInt(Mode) ?? 0,
                        Detail = node.ConvertXElementToStr(Detail)
                    });
            }
            // The result may be null while d1 or d2 still hold rows, when details were saved
            // without a master.
            return m;
        }
        public static Quot_Process_M GetPcsModelFromXml(QuotCode count, string modular, string name, out List<Quot_Process_D> d)
        {
            d = new List<Quot_Process_D>();
            Quot_Process_M m = null;
            XElement root = GetXmlRoot(_pathPcs, _rootNode);
            foreach (XElement node in root.Elements())
            {
                // Same filter as the product lookup, using the process modular and name fields.
                if (count.CountID != node.ConvertXElementToInt(Count_Set_ID) || count.UserID != node.ConvertXElementToStr(User_ID)
                    || modular != node.ConvertXElementToStr(Process_Modular) || name != node.ConvertXElementToStr(Process_Name))
                    continue;
                if (node.Name == Quot_Process_M)
                    m = new Quot_Process_M()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Process_Modular = modular,
                        Process_Name = name,
                        Demo_Users = node.ConvertXElementToStr(Demo_Users),
                        Flag = node.ConvertXElement(Flag, bool.Parse),
                        Create_Date = node.ConvertXElementToDate(Create_Date)
                    };
                else if (node.Name == Quot_Process_D)
                    d.Add(new Quot_Process_D()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Process_Modular = node.ConvertXElementToStr(Process_Modular),
                        Process_Name = node.ConvertXElementToStr(Process_Name),
                        Modular = node.ConvertXElementToStr(Modular),
                        Detail = node.ConvertXElementToStr(Detail)
                    });
            }
            // As with products, the last matching master wins, and null is returned if only
            // details were found.
            return m;
        }
        public static Quot_Part_Model GetPartModelFromXml(QuotCode count, string name)
        {
            Quot_Part_Model m = null;
            XElement root = GetXmlRoot(_pathPart, _rootNode);
            foreach (XElement node in root.Elements())
            {
                // Part records match on count set, user and part name only; there are no detail
                // rows.
                if (count.CountID != node.ConvertXElementToInt(Count_Set_ID) || count.UserID != node.ConvertXElementToStr(User_ID)
                    || name != node.ConvertXElementToStr(Part_Name))
                    continue;
                if (node.Name == Quot_Part_Model)
                    m = new Quot_Part_Model()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Part_Name = name,
                        Control_Visible = node.ConvertXElementToInt(Control_Visible),
                        Process_List = node.ConvertXElementToStr(Process_List),
                        Detail = node.ConvertXElementToStr(Detail),
                        Note = node.ConvertXElementToStr(Note)
                    };
                else throw new ArgumentException("无数据");
            }
            return m;
        }
        /// <summary>
        /// Print loss is kept once per count set and user, so no other key is used.
        /// </summary>
        public static Quot_Print_LossEx GetPrintLossModelFromXml(QuotCode count)
        {
            Quot_Print_LossEx m = null;
            XElement root = GetXmlRoot(_pathPrintLoss, _rootNode);
            foreach (XElement node in root.Elements())
            {
                if (count.CountID != node.ConvertXElementToInt(Count_Set_ID) || count.UserID != node.ConvertXElementToStr(User_ID))
                    continue;
                // As in the part lookup, a matching element of another name throws; with several
                // matches, the last one wins.
                if (node.Name == Quot_Print_LossEx)
                    m = new Quot_Print_LossEx()
                    {
                        User_ID = count.UserID,
                        Count_Set_ID = count.CountID,
                        Print_Loss_M = node.ConvertXElementToStr(Print_Loss_M),
                        Print_Loss_D = node.ConvertXElementToStr(Print_Loss_D),
                        Create_Date = node.ConvertXElementToDate(Create_Date)
                    };
                else throw new ArgumentException("无数据");
            }
            return m;
        }
        /// <summary>
        /// Collects doomed nodes from the data root and from StateList into one list, so nothing is
        /// removed while either sequence is still being enumerated.
        /// </summary>
        private static void DelPdtModelFromXml(Quot_Product_Model_M pdtM, XElement root)
        {
            var needDel = new List<XElement>();
            XElement node;
            //确定所有需要删除的节点
            foreach (var node_ in root.Elements())
            {
                node = node_;
                if (pdtM.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && pdtM.User_ID == node.ConvertXElementToStr(User_ID)
                    && pdtM.Product_Modular == node.ConvertXElementToStr(Product_Modular) && pdtM.Product_Name == node.ConvertXElementToStr(Product_Name))
                    needDel.Add(node);
            }
            //删除一级目录中的节点
            XElement listRoot = GetXmlRoot(_pathList, _rootNode);
            foreach (var node_ in listRoot.Elements())
            {
                node = node_;
                // The StateList entry for a product master keys Product_Modular as KeyA and
                // Product_Name as KeyB, under Module PdtModuleName.
                if (pdtM.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && PdtModuleName == node.ConvertXElementToStr(Module)
                    && pdtM.User_ID == node.ConvertXElementToStr(User_ID) && pdtM.Product_Modular == node.ConvertXElementToStr(KeyA)
                    && pdtM.Product_Name == node.ConvertXElementToStr(KeyB))
                    needDel.Add(node);
            }
            // XElement.Remove detaches each node from its own parent, so one pass clears both
            // trees; StateList is saved here, but the data root is left for the caller to save.
            needDel.ForEach(x => x.Remove());
            listRoot.Save(_pathList);
        }
        public static bool SetPdtModelToXml(Quot_Product_Model_M pdtM, List<Quot_Product_Model_D1> pdtD1, List<Quot_Product_Model_D2> pdtD2, bool delB4Save = true)
        {
            // 统一删除重复项
            if (pdtM == null) return false;
            try
            {
                XElement root = GetXmlRoot(_pathPdt, _rootNode);
                // Deleting first is needed so that this master and its StateList entry appear
                // once; with delB4Save false, a duplicate master is appended and later lookups
                // take the last one.
                if (delB4Save) DelPdtModelFromXml(pdtM, root);
                // Del has already saved StateList, and AddXElements reloads it from disk, so the
                // new state entry is added to the already trimmed list.
                AddXElements<Quot_Product_Model_M>(new List<Quot_Product_Model_M> { pdtM }, root, true);
                // Detail lists may be null; AddXElements then returns false, which is ignored, so
                // saving a master with no details still succeeds.
                AddXElements<Quot_Product_Model_D1>(pdtD1, root);
                AddXElements<Quot_Product_Model_D2>(pdtD2, root);
                // The data file is saved only after all three additions; an exception before this
                // leaves the file unchanged, although StateList may already have been saved by
                // Del.
                root.Save(_pathPdt);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static void DelPartModelFromXml(Quot_Part_Model part, XElement root)
        {
            var needDel = new List<XElement>();
            XElement node;
            //确定所有需要删除的节点
            foreach (var node_ in root.Elements())
            {
                node = node_;
                // Deletes every part element with this count set, user and part name.
                if (part.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && part.User_ID == node.ConvertXElementToStr(User_ID)
                    && part.Part_Name == node.ConvertXElementToStr(Part_Name))
                    needDel.Add(node);
            }
            //删除一级目录中的节点
            XElement listRoot = GetXmlRoot(_pathList, _rootNode);
            foreach (var node_ in listRoot.Elements())
            {
                node = node_;
                // Part state entries use KeyA for the part name and expect a blank KeyB, matching
                // the keyB reset in GetXmlCacheState.
                if (part.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && PartModuleName == node.ConvertXElementToStr(Module)
                    && part.User_ID == node.ConvertXElementToStr(User_ID) && part.Part_Name == node.ConvertXElementToStr(KeyA)
                    && string.IsNullOrWhiteSpace(node.ConvertXElementToStr(KeyB)))
                    needDel.Add(node);
            }
            needDel.ForEach(x => x.Remove());
            listRoot.Save(_pathList);
        }
        /// <summary>
        /// Works like SetPdtModelToXml for a single part record with no details: delete, add with
        /// its StateList entry, then save.
        /// </summary>
        public static bool SetPartModelToXml(Quot_Part_Model part, bool delB4Save = true)
        {
            // 统一删除重复项
            if (part == null) return false;
            try
            {
                XElement root = GetXmlRoot(_pathPart, _rootNode);
                if (delB4Save) DelPartModelFromXml(part, root);
                AddXElements<Quot_Part_Model>(new List<Quot_Part_Model> { part }, root, true);
                root.Save(_pathPart);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static void DelPcsModelFromXml(Quot_Process_M pcsM, XElement root)
        {
            var needDel = new List<XElement>();
            XElement node;
            //确定所有需要删除的节点
            foreach (var node_ in root.Elements())
            {
                node = node_;
                // Matches the process master and its detail rows together, since both carry
                // Process_Modular and Process_Name.
                if (pcsM.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && pcsM.User_ID == node.ConvertXElementToStr(User_ID)
                    && pcsM.Process_Modular == node.ConvertXElementToStr(Process_Modular) && pcsM.Process_Name == node.ConvertXElementToStr(Process_Name))
                    needDel.Add(node);
            }
            //删除一级目录中的节点
            XElement listRoot = GetXmlRoot(_pathList, _rootNode);
            foreach (var node_ in listRoot.Elements())
            {
                node = node_;
                // The process StateList entry keys Process_Modular as KeyA and Process_Name as
                // KeyB.
                if (pcsM.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && PcsModuleName == node.ConvertXElementToStr(Module)
                    && pcsM.User_ID == node.ConvertXElementToStr(User_ID) && pcsM.Process_Modular == node.ConvertXElementToStr(KeyA)
                    && pcsM.Process_Name == node.ConvertXElementToStr(KeyB))
                    needDel.Add(node);
            }
            needDel.ForEach(x => x.Remove());
            listRoot.Save(_pathList);
        }
        /// <summary>
        /// Same delete-then-add order as the product save: Del saves StateList first, so the reload
        /// inside AddXElements sees the removal.
        /// </summary>
        public static bool SetPcsModelToXml(Quot_Process_M pcsM, List<Quot_Process_D> pcsD, bool delB4Save = true)
        {
            // 统一删除重复项
            if (pcsM == null) return false;
            try
            {
                XElement root = GetXmlRoot(_pathPcs, _rootNode);
                if (delB4Save) DelPcsModelFromXml(pcsM, root);
                AddXElements<Quot_Process_M>(new List<Quot_Process_M> { pcsM }, root, true);
                AddXElements<Quot_Process_D>(pcsD, root);
                root.Save(_pathPcs);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static void DelPrintLossExModelFromXml(Quot_Print_LossEx printLoss, XElement root)
        {
            var needDel = new List<XElement>();
            XElement node;
            //确定所有需要删除的节点
            foreach (var node_ in root.Elements())
            {
                node = node_;
                // Removes every print loss element of this count set and user, whatever its
                // contents.
                if (printLoss.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && printLoss.User_ID == node.ConvertXElementToStr(User_ID))
                    needDel.Add(node);
            }
            //删除一级目录中的节点
            XElement listRoot = GetXmlRoot(_pathList, _rootNode);
            foreach (var node_ in listRoot.Elements())
            {
                node = node_;
                // The print loss state entry has no keys, so both KeyA and KeyB must be blank to
                // match.
                if (printLoss.Count_Set_ID == node.ConvertXElementToInt(Count_Set_ID) && PrintLossModuleName == node.ConvertXElementToStr(Module)
                    && printLoss.User_ID == node.ConvertXElementToStr(User_ID) && string.IsNullOrWhiteSpace(node.ConvertXElementToStr(KeyA))
                    && string.IsNullOrWhiteSpace(node.ConvertXElementToStr(KeyB)))
                    needDel.Add(node);
            }
            needDel.ForEach(x => x.Remove());
            listRoot.Save(_pathList);
        }
        /// <summary>
        /// Replaces the one print loss record of the count set and user, along with its StateList
        /// entry.
        /// </summary>
        public static bool SetPrintLossExModelToXml(Quot_Print_LossEx printLoss, bool delB4Save = true)
        {
            // 统一删除重复项
            if (printLoss == null) return false;
            try
            {
                XElement root = GetXmlRoot(_pathPrintLoss, _rootNode);
                if (delB4Save) DelPrintLossExModelFromXml(printLoss, root);
                AddXElements<Quot_Print_LossEx>(new List<Quot_Print_LossEx> { printLoss }, root, true);
                root.Save(_pathPrintLoss);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a master record, its details and its StateList entry by choosing the file from
        /// the runtime type of m.
        /// </summary>
        public static void DelXElementsFromXml(IXmlStateCache m)
        {
            // 批量处理所有关联数据
            XElement root = null;
            // The is checks also accept subclasses, unlike the exact type test in the public
            // AddXElements; a null m fails every check and reaches the ArgumentException.
            if (m is Quot_Product_Model_M)
            {
                root = GetXmlRoot(_pathPdt, _rootNode);
                DelPdtModelFromXml(m as Quot_Product_Model_M, root);
                root.Save(_pathPdt);
            }
            else if (m is Quot_Process_M)
            {
                root = GetXmlRoot(_pathPcs, _rootNode);
                DelPcsModelFromXml(m as Quot_Process_M, root);
                root.Save(_pathPcs);
            }
            else if (m is Quot_Part_Model)
            {
                root = GetXmlRoot(_pathPart, _rootNode);
                DelPartModelFromXml(m as Quot_Part_Model, root);
                root.Save(_pathPart);
            }
            else if (m is Quot_Print_LossEx)
            {
                root = GetXmlRoot(_pathPrintLoss, _rootNode);
                DelPrintLossExModelFromXml(m as Quot_Print_LossEx, root);
                root.Save(_pathPrintLoss);
            }
            else throw new ArgumentException("未知删除对象！");
        }

        /// <summary> 仅搜索印刷类型
        /// <para>若无，则返回空的集合</para>
        /// </summary>
        public static List<Quot_Process_D> GetCurrPrintList(QuotCode count)
        {
            var data = new List<Quot_Process_D>();
            XElement root = GetXmlRoot(_pathPcs, _rootNode);
            foreach (var node in root.Elements())
            {
                // Only process detail rows are considered, and of those only the ones with the two
                // fixed Process_Modular and Modular values below.
                if (node.Name != Quot_Process_D) continue;
                if (count.CountID != node.ConvertXElementToInt(Count_Set_ID) || count.UserID != node.ConvertXElementToStr(User_ID)
                    || "gs0101" != node.ConvertXElementToStr(Process_Modular) || "Print_M" != node.ConvertXElementToStr(Modular)) continue;
                // The fixed values are written back as constants because the filter has already
                // proved that the stored ones equal them.
                data.Add(new Quot_Process_D()
                {
                    User_ID = count.UserID,
                    Count_Set_ID = count.CountID,
                    Process_Modular = "gs0101",
                    Process_Name = node.ConvertXElementToStr(Process_Name),
                    Modular = "Print_M",
                    Detail = node.ConvertXElementToStr(Detail)
                });
            }
            // When nothing matches, an empty list is returned, never null.
            return data;
        }

        /// <summary>
        /// Deletes every record of a user in the five cache files; with countID null, all of that
        /// user's count sets go, and otherwise only that one.
        /// </summary>
        public static void DelXElementBatchByCount(string userID, int? countID = default(int?))
        {
            try
            {
                Action<string> del = path =>
                {
                    var dels = new List<XElement>();
                    XElement root = GetXmlRoot(path, _rootNode);
                    foreach (var node in root.Elements())
                    {
                        // The short-circuit on HasValue makes the Count_Set_ID comparison apply
                        // only when a count ID was given.
                        if (userID == node.ConvertXElementToStr(User_ID) && (!countID.HasValue || countID.Value == node.ConvertXElementToInt(Count_Set_ID)))
                            dels.Add(node);
                    }
                    // A file with nothing to delete is not rewritten, but GetXmlRoot will still
                    // have created it if it was missing.
                    if (dels.Count <= 0) return;
                    dels.ForEach(x => x.Remove());
                    root.Save(path);
                };
                // StateList is cleared first, then each data file; quotation results, instructions
                // and user options are not touched.
                del.Invoke(_pathList);
                del.Invoke(_pathPdt);
                del.Invoke(_pathPart);
                del.Invoke(_pathPcs);
                del.Invoke(_pathPrintLoss);
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Copies every cached record of one count set and user onto another, replacing what the
        /// target had, and stamps the copies with dt as their Create_Date.
        /// </summary>
        public static void CopyXElementBatchByCount(QuotCode source, QuotCode target, DateTime dt)
        {
            // Returns early when source and target compare equal with ==, which avoids deleting a
            // set and then copying it onto itself.
            if (source == target) return;
            try
            {
                Action<string> copy = path =>
                {
                    var cacheDels = new List<XElement>();
                    var cacheAdds = new List<XElement>();
                    XElement root = GetXmlRoot(path, _rootNode);
                    // Deletions and copies are only collected during the scan, so the new nodes
                    // are not seen by this same loop.
                    foreach (var node in root.Elements())
                    {
                        //确定所有需要替换的节点
                        if (target.CountID == node.ConvertXElementToInt(Count_Set_ID) && target.UserID == node.ConvertXElementToStr(User_ID))
                            cacheDels.Add(node);
                        // A node that matches both source and target is removed and still cloned,
                        // so it comes back once with the new date.
                        if (source.CountID == node.ConvertXElementToInt(Count_Set_ID) && source.UserID == node.ConvertXElementToStr(User_ID))
                        {
                            // The XElement copy constructor gives a deep copy, so changing the
                            // clone's values leaves the source node unchanged.
                            var newNode = new XElement(node);
                            newNode.TrySetValue(User_ID, target.UserID, false);
                            newNode.TrySetValue(Count_Set_ID, target.CountID, false);
                            newNode.TrySetValue(Create_Date, dt, false);
                            cacheAdds.Add(newNode);
                        }
                    }
                    if (cacheDels.Count > 0) cacheDels.ForEach(x => x.Remove());
                    if (cacheAdds.Count > 0) root.Add(cacheAdds);
                    // Each file is saved even when nothing changed; files are handled one after
                    // another, so if a later file fails, the earlier ones stay saved.
                    root.Save(path);
                };
                copy.Invoke(_pathList);
                copy.Invoke(_pathPdt);
                copy.Invoke(_pathPart);
                copy.Invoke(_pathPcs);
                copy.Invoke(_pathPrintLoss);
            }
            catch
            {
                // Any failure from the copy is reported as an ArgumentException with a fixed
                // message instead of the original exception.
                throw new ArgumentException("出错了！");
            }
        }

        /// <summary>
        /// Turns characters that are not allowed in XML names into letters, so a key can serve as
        /// an element name: "10*20+(A)" with prefix "p_" becomes "p_10x20zLTART".
        /// </summary>
        public static string KeyModify(string key, string prefix = "")
        {
            return prefix + key.Replace('*', 'x').Replace('+', 'z').Replace("(", "LT").Replace(")", "RT");
        }

        /// <summary>
        /// Reverses KeyModify: "p_10x20zLTART" with prefix "p_" gives "10x20z(ART", then
        /// "10x20z(A)", then "10*20+(A)". The round trip restores a key only if it had no x, z, LT
        /// or RT of its own.
        /// </summary>
        public static string KeyRenew(string key, string prefix)
        {
            return key.Remove(0, prefix.Length).Replace("LT", "(").Replace("RT", ")").Replace('x', '*').Replace('z', '+');
        }

        public static void SaveQuotDetailToXML(string userID, int orderID, Func<List<XElement>> getDetails)
        {
            var root = XmlCenter.GetXmlRoot(_pathQuotRes, _rootNode);
            // Existing OrderDetail entries are matched on Order_ID alone, so an entry for this
            // order is replaced whichever user saved it.
            var nodes = root.Elements(OrderDetail);
            var dels = new List<XElement>();
            foreach (var node in nodes)
            {
                int? val = node.ConvertXElementToInt(Order_ID);
                if (val == orderID)
                    dels.Add(node);
            }
            if (dels.Count > 0)
            {
                dels.ForEach(x => x.Remove());
                // Box images belonging to the order are deleted only when an earlier entry for it
                // existed.
                DeleteBoxPicWhileDeleteQuotData(orderID);
            }
            var outer = new XElement(OrderDetail);
            outer.Add(new XElement(User_ID, userID));
            outer.Add(new XElement(Order_ID, orderID));
            var inner = new XElement(Contents);
            // getDetails is called only after the old entry is removed, and its elements are
            // wrapped in a Contents node that ReadQuotDetailFromXML returns.
            inner.Add(getDetails.Invoke());
            outer.Add(inner);
            root.Add(outer);
            root.Save(_pathQuotRes);
        }
        public static void DeleteQuotDetailFromXML(string userID, int? orderID = default(int?))
        {
            var root = XmlCenter.GetXmlRoot(_pathQuotRes, _rootNode);
            XElement toDes = null;
            // Only the first matching entry is removed, and the loop stops there.
            foreach (var node in root.Elements())
            {
                //存在计价单ID先判断有计价单ID的，不存在应该不需要ID类型声明
                if (userID == node.ConvertXElementToStr(User_ID) && orderID != null
                    && orderID == node.ConvertXElementToInt(Order_ID))
                {
                    toDes = node;
                    break;
                }
                //有计价单ID的优先！如果没有，才采取这个方式
                else if (userID == node.ConvertXElementToStr(User_ID) && orderID == null)
                {
                    toDes = node;
                    break;
                }
            }
            if (toDes == null) return;
            toDes.Remove();
            root.Save(_pathQuotRes);
            // Box images are deleted only when an order ID was given, since without one the order
            // of the removed entry is not known here.
            if (orderID != null) DeleteBoxPicWhileDeleteQuotData(orderID.Value);
        }
        /// <summary>根据实际计价单数据删除报价时拆盒图形文件</summary>
        public static void DeleteBoxPicWhileDeleteQuotData(int orderID)
        {
            try
            {
                // A missing image folder means there is nothing to delete.
                if (!System.IO.Directory.Exists(_pathQuotBoxImg)) return;
                string[] files = System.IO.Directory.GetFiles(_pathQuotBoxImg);
                string path, name;
                foreach (var item in files)
                {
                    path = item;
                    name = path.Substring(path.LastIndexOf('\\') + 1);
                    // The trailing underscore keeps order 1 from matching order 12: files for 1
                    // start with the prefix plus "1_", while order 12 files start with the prefix
                    // plus "12_".
                    if (name.StartsWith(_prefixImgName + orderID.ToString() + "_"))
                        System.IO.File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown; files already deleted before the
                // error stay deleted.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>存图并返回全路径</summary>
        public static string SavePictureInBoxData(System.Drawing.Image pic, int orderID)
        {
            if (!System.IO.Directory.Exists(_pathQuotBoxImg)) System.IO.Directory.CreateDirectory(_pathQuotBoxImg);
            // A three-digit random number from 100 to 999 follows the second-resolution timestamp,
            // so two saves in the same second for one order rarely share a name.
            int random = new Random().Next(100, 1000);
            // For order 7 the name is the prefix, "7_", the 14-digit yyyyMMddHHmmss stamp and the
            // random digits; no file extension is added.
            string tarName = System.IO.Path.Combine(_pathQuotBoxImg, string.Format("{0}{1}_{2}{3}", _prefixImgName, orderID, DateTime.Now.ToString("yyyyMMddHHmmss"), random));
            try
            {
                // A null picture writes nothing, yet its path is still returned.
                if (pic != null) pic.Save(tarName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // The path is returned even if saving failed; GetPictureForBoxData then finds no file
            // and gives a blank bitmap.
            return tarName;
        }
        /// <summary>根据全路径，得到图片内存对象（使用后需要Dispose释放）</summary>
        public static System.Drawing.Bitmap GetPictureForBoxData(string filePath)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(filePath) && System.IO.File.Exists(filePath))
                {
                    // The bitmap is read from a stream and copied into a new Bitmap, because a
                    // GDI+ bitmap built from a stream needs that stream to stay open; the copy
                    // lets both be disposed and frees the file.
                    using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
                    {
                        using (var tmp = new System.Drawing.Bitmap(fs))
                            return new System.Drawing.Bitmap(tmp);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // A missing file, empty path or load error all yield a blank 150 by 150 bitmap instead
            // of null, and the caller still has to dispose it.
            return new System.Drawing.Bitmap(150, 150);
        }

        public static XElement ReadQuotDetailFromXML(string userID, int orderID)
        {
            XElement root = GetXmlRoot(_pathQuotRes, _rootNode);
            foreach (var node in root.Elements())
            {
                // Both the user and the order ID must match; the first matching entry is used.
                if (userID != node.ConvertXElementToStr(User_ID) || orderID != node.ConvertXElementToInt(Order_ID))
                    continue;
                // Returns the Contents wrapper written by SaveQuotDetailToXML, or null if that
                // entry has none.
                return node.Element(Contents);
            }
            return null;
        }

        /// <summary>将沙司值写入指定用户的Cfg设置节点中</summary>
        public static void WriteToMainUsers(string userID, params KeyValuePair<string, string>[] data)
        {
            // With no pairs, nothing is written, and the user's earlier settings stay.
            if (data == null || data.Length <= 0) return;
            var root = GetXmlRoot(_pathQuotCfg, _rootNode);
            var parent = root.Element(_quotSet);
            if (parent == null)
            {
                parent = new XElement(_quotSet);
                root.Add(parent);
            }
            // The user ID becomes part of an element name, so it and every key must be valid XML
            // names, or XElement throws.
            string nodeName = "user_" + userID;
            // The user's node is replaced as a whole, so any setting not passed in this call is
            // dropped and later reads fall back to the default for it.
            parent.Elements(nodeName).Remove();
            parent.Add(new XElement(nodeName, from item in data select new XElement(item.Key, item.Value)));
            root.Save(_pathQuotCfg);
        }

        /// <summary>得到true值表示需要显示绘图，值为false表示取自配置文件，返回Null，表示没有找到相关的userID而已</summary>
        /// <param name="userID">用户ID</param>
        /// <param name="showInstruction">是否显示说明窗口</param>
        public static bool? ReadMainUsers(string userID, out bool showInstruction, out bool showBoxQuotNotice)
        {
            // Defaults apply whenever a setting is absent: no diagram choice (null), instruction
            // window off, box quotation notice on.
            bool? show = null;
            showInstruction = false;
            showBoxQuotNotice = true;
            XElement root = GetXmlRoot(_pathQuotCfg, _rootNode);
            var parent = root.Element(_quotSet);
            // A config file without a QuotSet section is treated as having no user entries.
            if (parent == null) return show;
            string nodeName = "user_" + userID;
            XElement element = parent.Element(nodeName);
            if (element != null)
            {
                XElement showElement = element.Element("showDiagramFirst");
                // bool.Parse accepts only true or false in any letter case; other stored text
                // throws FormatException to the caller.
                if (showElement != null) show = bool.Parse(showElement.Value);
                XElement instrElement = element.Element("showInstruction");
                if (instrElement != null) showInstruction = bool.Parse(instrElement.Value);
                XElement bqElement = element.Element("showBoxQuotNotice");
                if (bqElement != null) showBoxQuotNotice = bool.Parse(bqElement.Value);
            }
            return show;
        }

        #region 一般说明

        /// <summary>返回的记录的日期，控件名列表</summary>
        public static DateTime? ReadInstrCacheDate(string className, out List<string> ctrlLst)
        {
            ctrlLst = new List<string>();
            XElement root = GetXmlRoot(_pathInstruction, _rootNode);
            // Looks up the Modular_ parent for this module, which holds the saved date and the
            // comma-joined control names.
            string superName = Instr_ParentPrefix + className;
            XElement super = root.Element(superName);
            // When the module has never been cached, the result is null and ctrlLst is an empty
            // list.
            if (super == null) return default(DateTime?);
            // The stored string is split on InstrSplit, so the list matches what
            // WriteInstrCacheDate joined.
            ctrlLst = super.ConvertXElementToStr(Instr_ControlLst).ToListEx(InstrSplit);
            return super.ConvertXElementToDate(Instr_DateKey);
        }

        /// <param name="className">业务模块名</param>
        /// <param name="dateKey">读取源文件时的时间节点</param>
        public static void WriteInstrCacheDate(string className, DateTime dateKey, List<string> ctrlLst)
        {
            XElement root = GetXmlRoot(_pathInstruction, _rootNode);
            string superName = Instr_ParentPrefix + className;
            // The parent element is created on first write and reused afterwards, so there is one
            // per module.
            XElement super = root.Element(superName);
            if (super == null)
            {
                super = new XElement(superName);
                root.Add(super);
            }
            super.TrySetValue(Instr_DateKey, dateKey, true);
            // A null control list is stored as an empty string rather than left unset.
            super.TrySetValue(Instr_ControlLst, ctrlLst == null ? "" : string.Join(InstrSplit, ctrlLst), true);
            root.Save(_pathInstruction);
        }

        /// <summary>写入几个控件的一种说明串</summary>
        public static bool WriteInstrDetails(string className, List<Quot_Instruction_D> data, bool delB4Write = true)
        {
            /* <Modular_InstructionForm>
             *      <DateTime>2012/6/15</DateTime>
             *      <Controls />
             * </Modular_InstructionForm>
             * 
             * <Detail_InstructionForm>
             *      <Detail>
             *          <Control_Name />
             *          <Instruction />
             *      </Detail>
             * </Detail_InstructionForm>
             * */
            if (data == null) return false;
            XElement root = GetXmlRoot(_pathInstruction, _rootNode);
            string superName = Instr_SonPrefix + className;
            // Instruction rows live under a separate Detail_ parent for the module, created on
            // first write.
            XElement details = root.Element(superName);
            if (details == null)
            {
                details = new XElement(superName);
                root.Add(details);
            }
            var items = details.Elements(Instr_Detail);
            // With delB4Write, the old rows are removed first, so an empty list clears the
            // module's instructions; otherwise new rows are appended after the old ones.
            if (delB4Write) items.Remove();
            data.ForEach(x =>
            {
                var el = new XElement(Instr_Detail);
                el.Add(new XElement(Instr_CtrlName, x.Control_Name));
                el.Add(new XElement(Instr_Content, x.Instruction));
                details.Add(el);
            });
            root.Save(_pathInstruction);
            // The only failing case is null data, which returns false before any file is touched.
            return true;
        }

        /// <summary>(CtrlName ,Detail)</summary>
        public static List<Quot_Instruction_D> ReadInstrDetail(string className)
        {
            var lst = new List<Quot_Instruction_D>();
            XElement root = GetXmlRoot(_pathInstruction, _rootNode);
            string superName = Instr_SonPrefix + className;
            XElement details = root.Element(superName);
            // Null means the module has no Detail_ section at all, which differs from the empty
            // list returned when the section exists but holds no rows.
            if (details == null) return null;
            var items = details.Elements(Instr_Detail);
            if (items == null || items.Count() <= 0) return lst;
            foreach (var item in items)
            {
                lst.Add(new Quot_Instruction_D()
                {
                    Modular = className,
                    Control_Name = item.ConvertXElementToStr(Instr_CtrlName),
                    Instruction = item.ConvertXElementToStr(Instr_Content)
                });
            }
            return lst;
        }

        #endregion 一般说明
    }
}
