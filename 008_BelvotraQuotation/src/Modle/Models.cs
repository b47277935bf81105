/*
 * Builds static lookup tables on first read: process class names to module IDs, module IDs to
 * their parameter lists, product sizes, and process-to-material binding settings. Per instance, it
 * caches each user's accessory main record and detail list, fetched synchronously over WCF, and
 * sends add, modify, delete and save requests asynchronously with optional completion callbacks.
 * Operation instructions are gated by InstructionShowOn, which reads one dictionary entry to
 * decide both visibility and display type. Instruction details come from memory first, then from a
 * local XML cache checked against the main record's update time, then from the service. Most
 * service failures show a message box and fall back to empty data.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// 模型綁定
    /// </summary>
    public partial class Models : IDisposable
    {
        #region 工序类型对应的ID
        /// <summary>
        /// 工序类型对应的ID
        /// </summary>
        public static Dictionary<string, string> ProcessClassMapID
        {
            get
            {
                // The table is built on the first read and reused for the rest of the process;
                // later reads return the same dictionary instance.
                if (_processClassMapID == null)
                {
                    // Keys match ignoring case under the current culture, so "diecut" finds the
                    // "DieCut" entry.
                    _processClassMapID = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                    _processClassMapID.Add("Default", "未知");
                    _processClassMapID.Add("BookBinding", "gp08");
                    _processClassMapID.Add("DieCut", "gp06");
                    _processClassMapID.Add("DieCutForBox", "gs1501");
                    _processClassMapID.Add("FoldPage", "gs9902");
                    _processClassMapID.Add("HandBag", "gp12");
                    _processClassMapID.Add("ManualFold", "gs9903");
                    _processClassMapID.Add("NotePad", "gp11");
                    _processClassMapID.Add("OtherBinding", "gp10");
                    _processClassMapID.Add("Past2SidedTape", "gs1503");
                    _processClassMapID.Add("Pasted", "gp05");
                    _processClassMapID.Add("PastedForBox", "gs1504");
                    _processClassMapID.Add("PastWindow", "gs1502");
                    _processClassMapID.Add("PlayingCorn", "gs9901");
                    _processClassMapID.Add("Print", "gp01");
                    _processClassMapID.Add("ProductProcess", "gp13");
                    _processClassMapID.Add("RichBinding", "gp09");
                    _processClassMapID.Add("StampDie", "gp07");
                    _processClassMapID.Add("Surface", "gp02");
                    _processClassMapID.Add("SurfaceExFst", "gp14");
                    _processClassMapID.Add("SurfacePartial", "gp03");
                    _processClassMapID.Add("SurfacePartialEx", "gp04");
                }
                // The values here are the module IDs used as keys of ProcessParamsManager, but not
                // every ID has an entry there.
                return _processClassMapID;
            }
        } 
        #endregion

        #region 参数管理

        /// <summary>
        /// 参数管理构造（需求变更，加工面积主模块改为[SurfacePartialEx]，对应模块ID为'gp04'，
        ///               已有画册（有对应的[SurfacePartial]模块）和封套（有对应的[SurfaceExFst]模块）的部分暂不做变化）
        /// </summary>
        public static Dictionary<string, List<ProcessParams>> ProcessParamsManager
        {
            get
            {
                if (_processParamsManager == null)
                {
                    // Each list is written with string literals, so ProcessParams must convert
                    // implicitly from string.
                    _processParamsManager = new Dictionary<string, List<ProcessParams>>(StringComparer.CurrentCultureIgnoreCase);
                    _processParamsManager.Add("Default", new List<ProcessParams>());
                    // gp01, gp05, gp08, gp11 and gp13 have no entry, so using the indexer with
                    // those IDs throws KeyNotFoundException; only "Default" gives an empty list.
                    _processParamsManager.Add("gp02", new List<ProcessParams> { "整版双面" });
                    _processParamsManager.Add("gp03", new List<ProcessParams> { "加工面积" });
                    // gp03 and gp04 carry the same single parameter, so SurfacePartial and
                    // SurfacePartialEx ask for the same input.
                    _processParamsManager.Add("gp04", new List<ProcessParams> { "加工面积" });
                    _processParamsManager.Add("gp06", new List<ProcessParams> { "模压版数" });
                    _processParamsManager.Add("gp07", new List<ProcessParams> { "冲孔孔数", "冲孔孔径" });
                    _processParamsManager.Add("gp09", new List<ProcessParams> { "精装书刊成型" });
                    _processParamsManager.Add("gp10", new List<ProcessParams> { "成型孔径" });
                    _processParamsManager.Add("gp12", new List<ProcessParams> { "纸袋尺寸", "纸袋类型", "手袋成型" });
                    _processParamsManager.Add("gs9901", new List<ProcessParams> { "鸡眼数量", "鸡眼类型" });
                    _processParamsManager.Add("gs9902", new List<ProcessParams> { "折页方式" });
                    _processParamsManager.Add("gs9903", new List<ProcessParams> { "单张折数" });
                    _processParamsManager.Add("gs1501", new List<ProcessParams> { "模压版数", "彩盒材质", "彩盒特殊工艺" });
                    _processParamsManager.Add("gs1504", new List<ProcessParams> { "彩盒材质", "彩盒类型", "贴边长度", "彩盒粘盒方式" });
                    _processParamsManager.Add("gs1502", new List<ProcessParams> { "工序难度系数", "加工面积" });
                    _processParamsManager.Add("gs1503", new List<ProcessParams> { "贴双面胶方式", "双面胶长度" });
                }
                return _processParamsManager;
            }
        }
        #endregion

        #region 纸张尺寸管理
        /// <summary>
        /// Holds only a "Default" list; any other key read through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, List<ProductSize>> ProductSizeManager
        {
            get
            {
                if (_productSizeManager == null)
                {
                    _productSizeManager = new Dictionary<string, List<ProductSize>>(StringComparer.CurrentCultureIgnoreCase);
                    // Each entry is slash-separated, with the width*height pair last, and some
                    // entries carry an extra paper-size label in the middle; the ProductSize
                    // conversion from string receives the whole text.
                    _productSizeManager.Add("Default", new List<ProductSize> { "大度16开/A4/210.0*285.0", "正度16开/190.0*265.0", "大度8开/A3/285.0*420.0", "正度8开/265.0*380.0", "大度32开/A5/140.0*210.0", "正度32开/130.0*185.0" });
                }
                return _productSizeManager;
            }
        } 
        #endregion

        #region 工序-材料配置管理
        /// <summary>
        /// 工序-加工材料，绑定字段配置管理
        /// </summary>
        public static Dictionary<string, ProcessMaterialCfg> ProcessMaterialCfg
        {
            get
            {
                if (_processMaterialCfg == null)
                {
                    // Unlike ProcessParamsManager, this table is keyed by process class name, not
                    // by module ID.
                    _processMaterialCfg = new Dictionary<string, ProcessMaterialCfg>(StringComparer.CurrentCultureIgnoreCase);
                    // The "default" key maps to null, so a lookup that lands on it gets no
                    // configuration object.
                    _processMaterialCfg.Add("default", null);
                    // Each tuple pairs a label with a field name; the first argument is a
                    // parameter name or empty, and for Surface it matches the gp02 parameter.
                    _processMaterialCfg.Add("DieCut", new ProcessMaterialCfg(string.Empty, Tuple.Create("面积", "板面积"), Tuple.Create("数量", "板套数")));
                    _processMaterialCfg.Add("DieCutForBox", new ProcessMaterialCfg(string.Empty, Tuple.Create("面积", "板面积"), Tuple.Create("数量", "板套数")));
                    _processMaterialCfg.Add("HandBag", new ProcessMaterialCfg("多倍辅料", Tuple.Create("数量", "产品数量")));
                    _processMaterialCfg.Add("Pasted", new ProcessMaterialCfg(string.Empty, Tuple.Create("面积", "印张面积"), Tuple.Create("数量", "印张数量")));
                    _processMaterialCfg.Add("PastedForBox", new ProcessMaterialCfg(string.Empty, Tuple.Create("指定长度", "贴边长度"), Tuple.Create("数量", "部件数量")));
                    _processMaterialCfg.Add("Past2SidedTape", new ProcessMaterialCfg(string.Empty, Tuple.Create("指定长度", "双面胶长度"), Tuple.Create("数量", "部件数量")));
                    _processMaterialCfg.Add("Surface", new ProcessMaterialCfg("整版双面", Tuple.Create("面积", "印张面积"), Tuple.Create("数量", "印张数量")));
                    _processMaterialCfg.Add("SurfacePartialEx", new ProcessMaterialCfg(string.Empty, Tuple.Create("面积", "总加工面积"), Tuple.Create("数量", "产品数量")));
                    _processMaterialCfg.Add("ProductProcess", new ProcessMaterialCfg(string.Empty, Tuple.Create("数量", "产品数量")));
                }
                return _processMaterialCfg;
            }
        }
        #endregion


        /// <summary>
        /// Replaces both accessory caches with empty dictionaries, so the next getter call for any
        /// user fetches from the service again.
        /// </summary>
        private void InitData_Accessory()
        {
            _allAccessoryInfosDic = new Dictionary<string, List<Quot_Accessory_D>>();
            _allAccessoryMDic = new Dictionary<string, Quot_Accessory_M>();
        }

        /// <summary>
        /// Returns the cached main record for a user and fetches it only when the key is missing or
        /// holds null.
        /// </summary>
        public Quot_Accessory_M GetAccessoryMByUserID(string userID)
        {
            if (_allAccessoryMDic == null) _allAccessoryMDic = new Dictionary<string, Quot_Accessory_M>();
            if (!_allAccessoryMDic.ContainsKey(userID) || _allAccessoryMDic[userID] == null)
            {
                Quot_Accessory_M data = null;
                NMessagge msg = NMessagge.Success;
                // msg starts as Success and is overwritten through LongWaitHandle's out parameter
                // when the call fails.
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetAccessoryM(userID), out msg));
                // A missing record becomes an empty one for this user, and Accessory_Types is set
                // to an empty string so that callers splitting it with ToListEx get an empty list.
                if (data == null) data = new Quot_Accessory_M { User_ID = userID };
                if (data.Accessory_Types == null) data.Accessory_Types = string.Empty;
                // The fallback record is still cached after a failure, so the fetch is not retried
                // until InitData_Accessory clears the cache.
                if (msg != NMessagge.Success) MessageBox.Show(WcfFaildMsg(msg, ""));
                if (!_allAccessoryMDic.ContainsKey(userID)) _allAccessoryMDic.Add(userID, data);
                else _allAccessoryMDic[userID] = data;
            }
            return _allAccessoryMDic[userID];
        }
        
        /// <summary>
        /// Same cache-or-fetch pattern as the main record, with an empty list as the fallback; the
        /// caller gets the cached list object itself.
        /// </summary>
        public List<Quot_Accessory_D> GetAccessoryInfosByUserID(string userID)
        {
            if (_allAccessoryInfosDic == null) _allAccessoryInfosDic = new Dictionary<string, List<Quot_Accessory_D>>();
            if (!_allAccessoryInfosDic.ContainsKey(userID) || _allAccessoryInfosDic[userID] == null)
            {
                List<Quot_Accessory_D> data = null;
                NMessagge msg = NMessagge.Success;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetAccessoryD(userID), out msg));
                if (data == null) data = new List<Quot_Accessory_D>();
                if (msg != NMessagge.Success) MessageBox.Show(WcfFaildMsg(msg, ""));
                if (!_allAccessoryInfosDic.ContainsKey(userID)) _allAccessoryInfosDic.Add(userID, data);
                else _allAccessoryInfosDic[userID] = data;
            }
            return _allAccessoryInfosDic[userID];
        }
        

        public void AddOrModifyAccessoryDetail(bool isNew, Quot_Accessory_D one, Action<int> actAfterComplete = null)
        {
            // Duplicates are found by Name within the operator's cached detail list.
            var matchOne = GetAccessoryInfosByUserID(OperateUserID).FirstOrDefault(m => m.Name == one.Name);
            if (isNew && matchOne != null) { MessageBox.Show("新增失败！已存在同名称的辅料。"); return; }
            // A modification is refused only when no name matches and the serial number is not
            // positive, so a renamed record with a valid serial passes.
            if (!isNew && matchOne == null && one.Serial_No <= 0) { MessageBox.Show("修改失败！不存在该纸类。"); return; }
            // RunAsync takes the completion-event subscription, the call that starts the request,
            // and the handler; the callback receives the serial number from the reply, and this
            // method leaves the local cache unchanged.
            Connect2WCF.RunAsync<AddOrModifyAccessoryDCompletedEventArgs>((sc, complt) => sc.AddOrModifyAccessoryDCompleted += complt,
                                              sc => sc.AddOrModifyAccessoryDAsync(UserCode, isNew, one),
                                              e => { int result = e.serialNo; if (actAfterComplete != null) actAfterComplete(result); });
        }

        public void DeleteAccessoryDetails(List<Quot_Accessory_D> dels, Action actAfterComplete = null)
        {
            // The callback runs on completion with no result; the cached detail list is not
            // updated here.
            Connect2WCF.RunAsync<DeleteAccessoryDsCompletedEventArgs>((sc, complt) => sc.DeleteAccessoryDsCompleted += complt,
                                                                       sc => sc.DeleteAccessoryDsAsync(UserCode, dels),
                                                                       e => { if (actAfterComplete != null) actAfterComplete(); });
        }

        public void SaveUserAccessoryMain(Quot_Accessory_M one, Action actAfterComplete = null)
        {
            // Types present in the saved main record but absent from the new one; for example,
            // saved "A,B,C" and new "A,C" give {B}, sent to the service as "B". Except is
            // deferred, but both input lists are built here.
            var delType = GetAccessoryMByUserID(OperateUserID).Accessory_Types.ToListEx(",").Except(one.Accessory_Types.ToListEx(","));
            Action<List<Quot_Accessory_D>> act = null;
            // The detail reset below happens only when a callback is given; without one, only the
            // service call is made.
            if (actAfterComplete != null)
            {
                act = data =>
                {
                    // Select sets Price_Express to "0" on the cached detail objects themselves,
                    // for every detail whose expression names a removed type, before they go to
                    // SetAccessoryDInfos.
                    if (delType.Count() > 0) SetAccessoryDInfos(data.Where(x => delType.Contains(x.Price_Express)).Select(x => { x.Price_Express = "0"; return x; }).ToArray());
                    actAfterComplete();
                };
            }
            // The detail list is read for one.User_ID after completion, while the removed types
            // came from OperateUserID's main record.
            Connect2WCF.RunAsync<SaveAccessoryMainCompletedEventArgs>((sc, complt) => sc.SaveAccessoryMainCompleted += complt,
                                                                       sc => sc.SaveAccessoryMainAsync(UserCode, one, string.Join(",", delType)),
                                                                       e => { if (act != null) act(GetAccessoryInfosByUserID(one.User_ID)); });
        }

        /// <summary>
        /// 通过[序号]获取关联配置，返回为[公式枚举]；该类方法主要用于工序中连带辅料的计算
        /// </summary>
        /// <param name="userID">客户账号名</param>
        /// <param name="serialNo">辅料序号</param>
        /// <remarks>若存在配置的公式解析值，则返回。否则，无则使用[FormulaModel.Unknown]</remarks>
        /// <returns></returns>
        public FormulaModel GetFormulaInfoFromAccID(string userID, int serialNo)
        {
            // Finds the detail by serial number in the user's cached list and uses its
            // Price_Express as the key into FormulaModel.AccessoryExpressDic.
            var accs = GetAccessoryInfosByUserID(userID);
            var raw = accs.FirstOrDefault(x => x.Serial_No == serialNo);
            if (raw == null) return FormulaModel.Unknown;
            var replace = raw.Price_Express;
            if (FormulaModel.AccessoryExpressDic.ContainsKey(replace)) return FormulaModel.AccessoryExpressDic[replace];
            return FormulaModel.Unknown;
        }

        /// <summary>
        /// 获取根据[Quot_SetPcs]配置，自动添加的辅料项
        /// </summary>
        /// <param name="count"></param>
        /// <param name="name"></param>
        /// <remarks>内容暂时，在[gs1502]使用。主要待进一步的[Helper]处理</remarks>
        /// <returns></returns>
        public List<Quot_Accessory_D> GetAccsFromPcsSetting(QuotCode count, string name)
        {            
            // Item2 of the modular lookup is passed to GetPcsModel along with the name to load
            // that setting's process detail rows.
            var modular = Default.GetPcsModularAndParent(name);
            List<Quot_Process_D> prsD;
            GetPcsModel(count, modular.Item2, name, out prsD);
            // null, not an empty list, means there are no process rows or no row for Accessory_M;
            // an empty list means references were found but none matched the user's accessories.
            if (prsD == null || prsD.Count <= 0) return null;
            var matchProc = prsD.FirstOrDefault(x => x.Modular == "Accessory_M");
            if (matchProc == null) return null;            
            // Dicitionary<int, bool>: 绑定的辅料序号 对应 [自动添加] 值
            bool anyAutoAdd = false;
            // Both delegates read values from the stored Detail text using the same two
            // separators; the first one also converts the value to bool.
            var dicAccs = ProcessModle.SubAccessories.GetPcsRefAccessories(matchProc.Detail, 
                                                (v1, v2) => ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(v1, v2, '︙', '§')),
                                                (v1, v2) => ExpondFunc.GetValueFromDBDetail(v1, v2, '︙', '§'), out anyAutoAdd);
            var lstD = new List<Quot_Accessory_D>();
            foreach (var item in dicAccs)
            {
                // Keys are accessory serial numbers; serials that are not in the user's detail
                // list are skipped silently.
                var sel = GetAccessoryInfosByUserID(count.UserID).FirstOrDefault(x => x.Serial_No == item.Key);
                if (sel == null) continue;
                lstD.Add(sel);
            }
            return lstD;            
        }

        #region [Outer use]辅料合并专用
        /// <summary>
        /// Builds a merged main record only in the local cache; nothing is sent to the service and
        /// the detail lists are not merged.
        /// </summary>
        private void MergeAccessory(string sourceID, string targetID, string saveID)
        {
            var sourceMMain = GetAccessoryMByUserID(sourceID);
            var targetMMain = GetAccessoryMByUserID(targetID);
            // Note comes from the target. The type lists are unioned in order, with source first,
            // then target items not already present: source "A,B" and target "B,C" give "A,B,C".
            var saveMain = new Quot_Accessory_M { User_ID = saveID,
                Note = targetMMain.Note,
                Accessory_Types = string.Join(",", sourceMMain.Accessory_Types.ToListEx(",").Union(
                                                   targetMMain.Accessory_Types.ToListEx(",")))
            };
            // The dictionary is non-null here because the two GetAccessoryMByUserID calls above
            // create it if needed.
            if (!_allAccessoryMDic.ContainsKey(saveID)) _allAccessoryMDic.Add(saveID, saveMain);
            else _allAccessoryMDic[saveID] = saveMain;
        }
        #endregion

        #region 操作指引

        /// <summary>
        /// 初始化操作指引
        /// </summary>
        private void InitData_Other()
        {
            // Resetting to null and Unknown makes the next reads of InstructionShowOn,
            // InstructionType and InstructionMsLst query the service again.
            _instructionDsDict = null;
            _instructionMsLst = null;
            _instructionType = InstructionType.Unknown;
            _instructionShowOn = null;
        }

        /// <summary>
        /// [报价流程程序]下载
        /// </summary>
        public string QuotFlowProgramLink
        {
            get
            {
                // An empty result is stored as string.Empty, which this check treats as unset, so
                // each read repeats the request until a link is found.
                if (string.IsNullOrWhiteSpace(_quotFlowProgramLink))
                {
                    List<Quot_Dictionary> data = null;
                    Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD("DownloadQuotFlow")));
                    // The link is the Name of the first dictionary row under "DownloadQuotFlow";
                    // failures produce no message here.
                    if (data != null && data.Count > 0) _quotFlowProgramLink = data.First().Name;
                    else _quotFlowProgramLink = string.Empty;
                }
                return _quotFlowProgramLink;
            }
        }



        public List<Quot_Instruction_D> GetInstructionDsByModular(string className)
        {
            // When instructions are hidden, or the modular has no main record, a new empty list is
            // returned and nothing is cached.
            if (!InstructionShowOn) return new List<Quot_Instruction_D>();
            var mainData = InstructionMsLst.FirstOrDefault(x => x.Modular == className);
            if (mainData == null) return new List<Quot_Instruction_D>();

            if (_instructionDsDict == null) _instructionDsDict = new ConcurrentDictionary<string, List<Quot_Instruction_D>>();
            if (!_instructionDsDict.ContainsKey(className))
            {
                var cacheData = XmlCenter.ReadInstrDetail(className);
                List<string> associatedVers;
                var cacheDate = XmlCenter.ReadInstrCacheDate(className, out associatedVers);
                // The XML cache is used only if it has data and its stored date equals the main
                // record's Update_Time; otherwise the service is asked.
                if (cacheDate == null || cacheDate.Value != mainData.Update_Time || cacheData == null)
                {
                    NMessagge msg = NMessagge.Success;
                    Connect2WCF.RunSync(sc => cacheData = LongWaitHandle(() => sc.GetInstructionDs(className), out msg));
                    if (msg != NMessagge.Success)
                    {
                        MessageBox.Show(WcfFaildMsg(msg, "获取操作指引数据失败！"));
                        cacheData = new List<Quot_Instruction_D>();
                    }
                    else
                    {
                        if (cacheData == null) cacheData = new List<Quot_Instruction_D>();
                    }
                    // Whatever was obtained, including an empty list after a failure, is written
                    // back to the XML cache.
                    XmlCenter.WriteInstrDetails(className, cacheData, true);
                }
                // Once stored in memory, the modular is not checked again until InitData_Other
                // clears the dictionary.
                _instructionDsDict.AddOrUpdateEx(className, cacheData);
            }
            return _instructionDsDict.TryGetValueEx(className);
        }

        public List<Quot_Instruction_M> InstructionMsLst
        {
            get
            {
                // Hidden instructions yield a new empty list on each read without touching the
                // cache or the service.
                if (!InstructionShowOn) return new List<Quot_Instruction_M>();
                if (_instructionMsLst == null)
                {
                    List<Quot_Instruction_M> data = null;
                    NMessagge msg = NMessagge.Success;
                    Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetInstructionM(), out msg));
                    if (msg != NMessagge.Success)
                    {
                        MessageBox.Show(WcfFaildMsg(msg, "获取操作指引主表数据失败！"));
                        // A failure caches an empty list, so the main table is not fetched again
                        // until InitData_Other resets it.
                        _instructionMsLst = new List<Quot_Instruction_M>();
                    }
                    else
                    {
                        if (data != null && data.Count > 0) _instructionMsLst = data;
                        else _instructionMsLst = new List<Quot_Instruction_M>();
                    }
                }
                return _instructionMsLst;
            }
        }

        public InstructionType InstructionType
        {
            get
            {
                // If the read fails, the type becomes Text and is not fetched again; if the parsed
                // type equals Unknown, every read fetches again.
                if (_instructionType == InstructionType.Unknown) GetInstructionTypeAndModifyDate();
                return _instructionType;
            }
        }

        public bool InstructionShowOn
        {
            get
            {
                if (_instructionShowOn == null)
                {
                    // Admins always see instructions without a service call, which also leaves
                    // _instructionType to be fetched separately.
                    if (IsAdmin) _instructionShowOn = true;
                    else GetInstructionTypeAndModifyDate();
                }
                // When the dictionary read fails for a non-admin, the field stays null, so this
                // returns false and the next read fetches again and shows the error again.
                return _instructionShowOn ?? false;
            }
        }

        /// <summary>
        /// Reads the "InstructionType" dictionary entry in the form "on_type"; for example, "1_2"
        /// shows instructions and sets type 2, and segments after the second are ignored.
        /// </summary>
        private void GetInstructionTypeAndModifyDate()
        {
            #region 更新时间
            List<Quot_Dictionary> data = null;
            Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD("InstructionType")));
            if (data != null && data.Count > 0)
            {
                var param = data.First().Name;
                var args = param.Split('_');
                if (args.Length >= 2)
                {
                    int type, on;
                    if (int.TryParse(args[0], out on) && int.TryParse(args[1], out type))
                    {
                        // The flag is shown only when the first segment is exactly 1, but admins
                        // see instructions regardless.
                        _instructionShowOn = IsAdmin || on == 1;
                        _instructionType = (InstructionType)type;
                        return;
                    }
                }
            }
            // Reached when the entry is missing, has fewer than two segments, or a segment is not
            // an integer; _instructionShowOn is left unchanged on this path.
            MessageBox.Show("获取操作指引类型失败！");
            _instructionType = InstructionType.Text;
            #endregion
        }
        #endregion
    }
}
