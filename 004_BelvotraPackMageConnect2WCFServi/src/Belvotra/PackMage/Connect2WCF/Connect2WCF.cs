/*
 * Keeps a user's session alive against a WCF service and pulls chat, presence, friend and rights
 * updates into static callbacks. Go starts five polling loops that take turns through shared
 * flags. SendPack, the heartbeat, marks pending work in _ModularStatus, and NextTask gives the
 * turn to the highest-priority pending loop, or back to SendPack when none is pending. A failure
 * counter shared by all loops ends them at TryTimes, and TasksEnded then reports a flagged logout
 * through TaskLogout. The file also caches box material data via host-supplied load and save
 * delegates, checks rights by comparing encoded replies, and wraps calls in the RunSync and
 * RunAsync retry helpers.
 */
using Belvotra.IxveLin.Common;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace Belvotra.PackMage.Connect2WCF
{
    public partial class Connect2WCF
    {
        #region 回調
        /// <summary>
        /// Receives the shared consecutive-failure count after polling replies, 0 after a success;
        /// this and the other callbacks are null-checked and skipped when unassigned.
        /// </summary>
        public static Action<int> ShowConnectStatus = null;
        /// <summary>
        /// Called only when a successful message fetch returned at least one chat entry or box
        /// template; either array may be null.
        /// </summary>
        public static Action<ChatData[], Chat_Box_Templates[]> SetMessage = null;
        /// <summary>
        /// Given the list after each successful GetChatOnline reply with a non-null result.
        /// </summary>
        public static Action<ChatOnline[]> SetOnlineList = null;
        /// <summary>
        /// Given the list after each successful GetFriendRelation reply with a non-null result.
        /// </summary>
        public static Action<FriendRelation[]> SetFriendList = null;
        /// <summary>
        /// Given the records after each successful GetRightChangeByID reply with a non-null result.
        /// </summary>
        public static Action<Right_Change_Track[]> SetRightChange = null;
        /// <summary>
        /// Invoked right after SetMessage, with no arguments.
        /// </summary>
        public static Action SetPic = null;
        /// <summary>
        /// Called by TasksEnded once all loops have exited with the logout flag set, with the
        /// captured _errorMsg.
        /// </summary>
        public static Action<string> TaskLogout = null;
        #endregion

        #region 基本信息
        /// <summary>
        /// Sent with every service call and used to build the right-check strings; its members are
        /// read without a null check.
        /// </summary>
        public static UserCode User;
        #region delayedTime
        /// <summary>
        /// Poll interval in milliseconds when idle; TurnDelayTime switches Delay between this and
        /// busyDelay.
        /// </summary>
        private const int leisureDelay = 10000;
        private const int busyDelay = 2000;
        /// <summary>
        /// Each loop sleeps this long after every pass and reads it again each time, so a change
        /// applies at the next sleep.
        /// </summary>
        private static int Delay = leisureDelay;
        #endregion
        #region syncReceive
        /// <summary>
        /// Consecutive failures shared by all loops; any successful reply resets it to 0, and a
        /// loop that gets its turn with this at TryTimes or more cancels every loop and flags
        /// logout.
        /// </summary>
        private static int _tryIdx = 0;
        private static int TryTimes = 300;
        /// <summary>
        /// SendPack sets _errorMsg to _msg15 at the start of each round and to _msg14 when a reply
        /// marks another user.
        /// </summary>
        public static string _msg14 { get { return Setting._msg14(); } }
        public static string _msg15 { get { return Setting._msg15(); } }
        /// <summary>
        /// Message passed to TaskLogout; reset by Go and by TasksEnded.
        /// </summary>
        private static string _errorMsg = "";
        #endregion
        #region SingleChatTime
        /// <summary>
        /// Sent with each SendPack call and replaced whenever a reply carries a different chat
        /// time, which also flags SingleMsg as pending.
        /// </summary>
        public static DateTime _singleChatTime = DateTime.Now;
        /// <summary>
        /// Start time for incremental GetMessage fetches; it trails _singleChatTime until a fetch
        /// succeeds.
        /// </summary>
        private static DateTime _cacheSingleChatTime = DateTime.Now;
        /// <summary>
        /// While true, GetSingleMsg fetches offline messages instead of incremental ones; Go sets
        /// it and the first successful fetch clears it.
        /// </summary>
        private static bool fistRun = true;
        #endregion
        #region ModularStatus & TaskStatus
        /// <summary>
        /// Pending-work flags: a true entry means that loop has data to fetch. SendPack replies set
        /// them, each loop clears its own after a successful fetch, and IsLogout marks a forced
        /// logout for TasksEnded.
        /// </summary>
        private static ConcurrentDictionary<string, bool> _ModularStatus = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// Turn flags: a loop sends a request only while its entry is true, and clears the entry
        /// first.
        /// </summary>
        private static ConcurrentDictionary<string, bool> _TaskStatus = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// AddOrUpdate inserts missing keys and overwrites existing ones, so this resets all five
        /// flags, IsLogout included, on first use and on a restart alike.
        /// </summary>
        private static void InitModularStatus()
        {
            _ModularStatus.AddOrUpdate("IsLogout", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("Online", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("SingleMsg", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("FriendRelation", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("RightChange", false, (a, b) => false);
        }
        private static void InitTaskStatus()
        {
            _TaskStatus.AddOrUpdate("SendPack", false, (a, b) => false);
            _TaskStatus.AddOrUpdate("Online", false, (a, b) => false);
            _TaskStatus.AddOrUpdate("SingleMsg", false, (a, b) => false);
            _TaskStatus.AddOrUpdate("FriendRelation", false, (a, b) => false);
            _TaskStatus.AddOrUpdate("RightChange", false, (a, b) => false);
        }
        /// <summary>
        /// Clears all five turn flags before setting the named one, so giving a loop its turn takes
        /// it away from the others; TaskOn("Online") leaves only Online true.
        /// </summary>
        private static void TaskOn(string taskName)
        {
            InitTaskStatus();
            _TaskStatus.AddOrUpdate(taskName, true, (a, b) => true);
        }
        /// <summary>
        /// Runs after a successful reply and picks by fixed priority RightChange, Online,
        /// FriendRelation, SingleMsg, with SendPack when nothing is pending. Example: with Online
        /// and SingleMsg pending, Online runs first; its success clears its flag, so the next
        /// NextTask picks SingleMsg.
        /// </summary>
        private static void NextTask()
        {
            // GetOrAdd inserts false for a missing key, so an absent flag counts as no work.
            if (_ModularStatus.GetOrAdd("RightChange", false)) TaskOn("RightChange");
            else if (_ModularStatus.GetOrAdd("Online", false)) TaskOn("Online");
            else if (_ModularStatus.GetOrAdd("FriendRelation", false)) TaskOn("FriendRelation");
            else if (_ModularStatus.GetOrAdd("SingleMsg", false)) TaskOn("SingleMsg");
            else TaskOn("SendPack");
        }
        #endregion
        #endregion

        #region 方法
        //判斷開工與收工
        public static void Go()
        {
            // Resets the failure counter, the first-run state and the message, then cancels loops
            // from an earlier Go before creating a new token source. The turn starts at SendPack
            // so the first request checks whether the session is still online. SingleMsg and
            // RightChange start pending, so after the first successful heartbeat the rights fetch
            // runs, then the offline-message fetch.
            fistRun = true;
            _tryIdx = 0;
            _errorMsg = "";//初始化失敗訊息
            // Earlier loops hold the old token and exit at their next check, while the new loops
            // below get the new one.
            if (cts != null) cts.Cancel();//結束循環
            cts = new CancellationTokenSource();
            InitModularStatus();
            InitTaskStatus();
            _TaskStatus.AddOrUpdate("SendPack", true, (a, b) => true); //先執行SendPack確認是否要Logout
            _ModularStatus.AddOrUpdate("Online", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("FriendRelation", false, (a, b) => false);
            _ModularStatus.AddOrUpdate("SingleMsg", true, (a, b) => true);
            _ModularStatus.AddOrUpdate("RightChange", true, (a, b) => true);
            // All five loops read the token of this one source, so cts.Cancel from any loop stops
            // them all.
            taskFactory = new TaskFactory();
            var tasks = new Task[]
            {
                taskFactory.StartNew(new Action(() => SendPack(cts.Token)).AddInCurrentCulture()),
                taskFactory.StartNew(new Action(() => GetSingleMsg(cts.Token)).AddInCurrentCulture()),
                taskFactory.StartNew(new Action(() => GetOnline(cts.Token)).AddInCurrentCulture()),
                taskFactory.StartNew(new Action(() => GetFriendRelation(cts.Token)).AddInCurrentCulture()),
                taskFactory.StartNew(new Action(() => GetRightChange(cts.Token)).AddInCurrentCulture())
            };
            // TasksEnded runs only after all five loops have returned, whether through
            // cancellation or a logout break.
            taskFactory.ContinueWhenAll(tasks, TasksEnded);
        }
        /// <summary>
        /// Replaced by every Go; cancelled by Stop, by any loop at the TryTimes limit, and by
        /// SendPack when the server reports the session offline.
        /// </summary>
        private static CancellationTokenSource cts;
        /// <summary>
        /// The logout flag is cleared before cancelling, so loops that end this way do not trigger
        /// TaskLogout.
        /// </summary>
        public static void Stop()
        {
            _ModularStatus.AddOrUpdate("IsLogout", false, (action, b) => false);
            if (cts != null) cts.Cancel();//結束循環
        }
        /// <summary>
        /// A new instance is made by each Go to start the loops and attach TasksEnded.
        /// </summary>
        private static TaskFactory taskFactory;//Task集中管理
        /// <summary>
        /// Reads and clears the logout flag, and empties _errorMsg before TaskLogout is invoked, so
        /// the next run does not start with the old message.
        /// </summary>
        private static void TasksEnded(Task[] tasks)
        {
            if (_ModularStatus.GetOrAdd("IsLogout", false))
            {
                var m = _errorMsg;
                _errorMsg = "";
                _ModularStatus.AddOrUpdate("IsLogout", false, (a, b) => false);
                if (TaskLogout != null) TaskLogout(m);
            }
        }
        /// <summary>
        /// Loops keep running; only a logout already flagged and not yet handled is dropped.
        /// </summary>
        public static void Pause()//使用重新登錄
        {
            _ModularStatus.AddOrUpdate("IsLogout", false, (action, b) => false);
        }
        /// <summary>
        /// Gives the turn back to SendPack and takes it from the others; only loops that are still
        /// running read it.
        /// </summary>
        public static void GoOn()//重新登錄
        {
            TaskOn("SendPack");
        }
        /// <summary>
        /// true selects the 2000 ms busy interval, false the 10000 ms idle one; the inequality
        /// checks skip rewriting a value that is already set.
        /// </summary>
        public static void TurnDelayTime(bool addOrReduce)
        {
            if (addOrReduce && Delay != busyDelay) Delay = busyDelay;
            else if (!addOrReduce && Delay != leisureDelay) Delay = leisureDelay;
        }
        /// <summary>
        /// Marks friend data pending; it is fetched the next time NextTask runs while neither
        /// RightChange nor Online work is pending.
        /// </summary>
        public static void RefreshFriends()
        {
            _ModularStatus.AddOrUpdate("FriendRelation", true, (k, v) => true);
        }

        #region 緩存

        //盒子面材資訊
        public static Box_Material[] BoxMaterials = null;
        /// <summary>
        /// Replaced by the out argument of every GetBoxMaterial call; 10 until the first call.
        /// </summary>
        public static int MaxMaterialNum = 10;
        /// <summary>
        /// Loader for the disk copy; consulted only when GetBoxMaterialWCF is called with isLogin
        /// true.
        /// </summary>
        public static Func<Box_Material[]> LoadXmlBoxMaterial = null;
        /// <summary>
        /// Called after every service fetch, whether at login, in the delayed refresh or directly.
        /// </summary>
        public static Action<Box_Material[]> SaveXmlBoxMaterial = null;
        /// <summary>
        /// At login with a loader set, a non-empty disk copy is used at once and the service is
        /// asked again in the background after 74 s; an empty one is fetched from the service
        /// synchronously. Without login or loader, the service is always asked synchronously. Each
        /// service fetch replaces BoxMaterials and MaxMaterialNum and passes the result to the
        /// saver, with 5 given as the attempt count.
        /// </summary>
        public static void GetBoxMaterialWCF(bool isLogin = false)
        {
            Box_Material[] xmlBoxMaterials = null;
            //讀取硬碟緩存資料
            if (isLogin && LoadXmlBoxMaterial != null)
            {
                xmlBoxMaterials = LoadXmlBoxMaterial();
                if (xmlBoxMaterials.Length == 0)
                {
                    Connect2WcfEx.RunSync(sc =>
                    {
                        BoxMaterials = sc.GetBoxMaterial(out MaxMaterialNum, User);
                        if (SaveXmlBoxMaterial != null) SaveXmlBoxMaterial(BoxMaterials);
                    }, 5);
                }
                else
                {
                    BoxMaterials = xmlBoxMaterials;
                    StaticMethods.RunTask(() =>
                    {
                        // Until this refresh finishes, callers see the disk copy.
                        System.Threading.Thread.Sleep(74 * 1000);//74秒
                        Connect2WcfEx.RunSync(sc =>
                        {
                            BoxMaterials = sc.GetBoxMaterial(out MaxMaterialNum, User);
                            if (SaveXmlBoxMaterial != null) SaveXmlBoxMaterial(BoxMaterials);
                        }, 5);
                    });
                }
            }
            else
                Connect2WcfEx.RunSync(sc =>
                {
                    BoxMaterials = sc.GetBoxMaterial(out MaxMaterialNum, User);
                    if (SaveXmlBoxMaterial != null) SaveXmlBoxMaterial(BoxMaterials);
                }, 5);
        }

        //盒子紋理資訊
        public static Box_Material_Level[] BoxMaterialsLv = null;
        /// <summary>
        /// Paired with BoxMaterialsLv; every service fetch replaces both.
        /// </summary>
        public static Box_Material_Level_D[] BoxMaterialsLvD = null;
        public static Func<Tuple<Box_Material_Level[], Box_Material_Level_D[]>> LoadXmlBoxMaterialLv = null;
        public static Action<Box_Material_Level[], Box_Material_Level_D[]> SaveXmlBoxMaterialLv = null;
        /// <summary>
        /// Same flow as GetBoxMaterialWCF with an 80 s delay; the disk copy is used only when both
        /// arrays are non-empty, otherwise both arrays are fetched from the service.
        /// </summary>
        public static void GetBoxMaterialLv(bool isLogin = false)
        {
            Tuple<Box_Material_Level[], Box_Material_Level_D[]> xmlBoxMaterialsLv = null;
            if (isLogin && LoadXmlBoxMaterialLv != null)
            {
                xmlBoxMaterialsLv = LoadXmlBoxMaterialLv();
                if (xmlBoxMaterialsLv.Item1.Length == 0 || xmlBoxMaterialsLv.Item2.Length == 0)
                {
                    Connect2WcfEx.RunSync(sc =>
                    {
                        BoxMaterialsLv = sc.GetBoxMaterialLevel(User);
                        BoxMaterialsLvD = sc.GetBoxMaterialLevelD(User);
                        if (SaveXmlBoxMaterialLv != null) SaveXmlBoxMaterialLv(BoxMaterialsLv, BoxMaterialsLvD);
                    }, 5);
                }
                else
                {
                    BoxMaterialsLv = xmlBoxMaterialsLv.Item1;
                    BoxMaterialsLvD = xmlBoxMaterialsLv.Item2;
                    StaticMethods.RunTask(() =>
                    {
                        System.Threading.Thread.Sleep(80 * 1000);//80秒
                        Connect2WcfEx.RunSync(sc =>
                        {
                            BoxMaterialsLv = sc.GetBoxMaterialLevel(User);
                            BoxMaterialsLvD = sc.GetBoxMaterialLevelD(User);
                            if (SaveXmlBoxMaterialLv != null) SaveXmlBoxMaterialLv(BoxMaterialsLv, BoxMaterialsLvD);
                        }, 5);
                    });
                }
            }
            else
                Connect2WcfEx.RunSync(sc =>
                {
                    BoxMaterialsLv = sc.GetBoxMaterialLevel(User);
                    BoxMaterialsLvD = sc.GetBoxMaterialLevelD(User);
                    if (SaveXmlBoxMaterialLv != null) SaveXmlBoxMaterialLv(BoxMaterialsLv, BoxMaterialsLvD);
                }, 5);
        }
        #endregion

        #region 權限檢查
        /// <summary>
        /// Sends ToBsae64 of Code1, an underscore and boxId to LoadDesign, and returns true only
        /// when the reply equals ToBsae64 of Code2 followed by that same sent string. Any exception
        /// is written to the console and the result is false.
        /// </summary>
        public static bool HasRight2LoadPb(string boxId)
        {
            try
            {
                var sendStr = (User.Code1 + "_" + boxId).ToBsae64();
                var receiveStr = "";
                Connect2WcfEx.RunSync(sc => {
                    receiveStr = sc.LoadDesign(User, sendStr);
                }, 5);
                // Example: Code1 "A", boxId "7" gives sendStr = ToBsae64("A_7"); with Code2 "B"
                // the expected reply is ToBsae64("B" + sendStr).
                return (User.Code2 + sendStr).ToBsae64().Equals(receiveStr);
            }
            catch (Exception ex)
            {
                Console.WriteLine("-->HasRight2LoadPb-->" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Each supported mode calls its own right method and compares the reply with ToMD5 of
        /// Code1, the literal "trUe", the box id and the mode name; mode 3 leaves out the box id. A
        /// mismatch is sent through OperateLogDataIn along with both strings. Any other modeFrom
        /// value, such as 2, falls through to false.
        /// </summary>
        public static bool HasRight2Use(string boxId, int modeFrom)//modeFrom:(0:Editbox 1:ManualLayout 3:Design 4:Texture)
        {
            try
            {
                var receiveStr = "";
                switch (modeFrom)
                {
                    case 0:
                        Connect2WcfEx.RunSync(sc => receiveStr = sc.GetRightEditboxNew(User, boxId), 5);
                        // Example: Code1 "A", boxId "7" gives ToMD5("AtrUe7Editbox") as the
                        // expected reply.
                        var o0 = receiveStr.Equals((User.Code1 + "trUe" + boxId + "Editbox").ToMD5());
                        if (!o0) OperateLogDataIn("Editbox", "HasRight2Use",string.Format("receiveStr:{0},,this:{1}", receiveStr, (User.Code1 + "trUe" + boxId + "Editbox").ToMD5()));
                        return o0;
                    case 1:
                        Connect2WcfEx.RunSync(sc => receiveStr = sc.GetRightManualLayoutNew(User, boxId), 5);
                        var o1 = receiveStr.Equals((User.Code1 + "trUe" + boxId + "ManualLayout").ToMD5());
                        if (!o1) OperateLogDataIn("ManualLayout", "HasRight2Use", string.Format("receiveStr:{0},,this:{1}", receiveStr, (User.Code1 + "trUe" + boxId + "ManualLayout").ToMD5()));
                        return o1;
                    case 3:
                        Connect2WcfEx.RunSync(sc => receiveStr = sc.GetRightDesignNew(User), 5);
                        // Example: Code1 "A" gives ToMD5("AtrUeDesign") whatever boxId is.
                        var o3 = receiveStr.Equals((User.Code1 + "trUeDesign").ToMD5());
                        if (!o3) OperateLogDataIn("Design", "HasRight2Use", string.Format("receiveStr:{0},,this:{1}", receiveStr, (User.Code1 + "trUe" + boxId +"Design" ).ToMD5()));
                        return o3;
                    case 4:
                        Connect2WcfEx.RunSync(sc => receiveStr = sc.GetRightTextureNew(User, boxId), 5);
                        var o4 = receiveStr.Equals((User.Code1 + "trUe" + boxId + "Texture").ToMD5());
                        if (! o4) OperateLogDataIn("Texture", "HasRight2Use", string.Format("receiveStr:{0},,this:{1}", receiveStr, (User.Code1 + "trUe" + boxId + "Texture").ToMD5()));
                        return o4;
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the error file under HasRight2Use, and the check
                // fails.
                FileWriteClass.AddError(ex, "HasRight2Use");
            }
            return false;
        }
        #endregion

        #region Asynce
        /// <summary>
        /// Sends one log entry without waiting; an error reply retries on a new client up to 5
        /// attempts in all, and the outcome reaches no caller.
        /// </summary>
        public static void OperateLogDataIn(string eventCode, string actName, string remark)
        {
            RunAsync(
            (sc, ifError) =>
              {
                  // RunAsync makes a new client for each attempt, so this handler is attached once
                  // per client.
                  sc.OperateLogDataInCompleted += (obj, ne) =>
                  {
                      bool err = ne.Error != null;
                      if (err) ifError(true);
                      else ifError(false);
                  };
              }
              , x => x.OperateLogDataInAsync(User, eventCode, actName, remark), 5);
        }
        /// <summary>
        /// act receives the result only from a successful reply; if all 5 attempts fail, act is
        /// never called.
        /// </summary>
        public static void GetSearchWork(string lang, string log, Action<SearchTargets[]> act)
        {
            RunAsync(
               (sc, ifError) =>
               {
                   sc.GetSearchWorkCompleted += (a, b) =>
                   {
                       var err = b.Error != null;
                       if (err) ifError(true);
                       else
                       {
                           // act runs before ifError(false) closes the client.
                           if (act != null) act(b.Result);
                           ifError(false);
                       }
                   };
               }
               , x => x.GetSearchWorkAsync(User.Code1, lang, log), 5);
        }
        /// <summary>
        /// Submits a search log with the same 5-attempt retry as OperateLogDataIn and returns no
        /// result.
        /// </summary>
        public static void SubSearchLog(string log)
        {
            RunAsync(
                (sc, ifError) =>
                {
                    sc.SubSearchLogCompleted += (a, b) =>
                    {
                        var err = b.Error != null;
                        if (err) ifError(true);
                        else ifError(false);
                    };
                }
                , x => x.SubSearchLogAsync(User.Code1, log), 5);
        }
        #endregion


        //同步只有1次重試
        public static void RunSync(Action<WcfServiceClient> act)
        {
            // One attempt; a failure is swallowed.
            RunSync(act, 1);
        }
        //同步可設置重試數
        public static void RunSync(Action<WcfServiceClient> act, int times)
        {
            // Runs act on a new client, opened unless its state is Opening, then closes it. An
            // exception from Open or act aborts the client and retries on another client after 1
            // ms until times attempts have failed. The last failure is swallowed, so callers learn
            // the outcome only from what act assigned. Example: times 5 runs attempts with
            // trytimes 0 through 4.
            int trytimes = 0;
            Action toDo = null;
            toDo = () =>
            {
                var sc = WcfClient.GetServiceOrg();
                try
                {
                    if (sc.State != CommunicationState.Opening) sc.Open();
                    act(sc);
                    // A Close failure is handled here, so it never counts as a failed attempt or
                    // runs act again.
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    // GC.GetTotalMemory(true) forces a garbage collection after every attempt,
                    // success or failure.
                    GC.GetTotalMemory(true);
                }
                catch
                {
                    sc.Abort(); 
                    GC.GetTotalMemory(true);
                    trytimes++;
                    if (trytimes < times)
                    {
                        Thread.Sleep(1);
                        toDo();
                    }
                }
            };
            toDo();
        }
        //同步可設置重試數可傳遞錯誤資訊
        public static void RunSync(Action<WcfServiceClient> act, int times,string ex)
        {
            // Same as the two-argument overload, but each failure is written to the error file and
            // console, tagged with ex and the attempt index from 0; after the final failure ex
            // itself is printed.
            int trytimes = 0;
            Action toDo = null;
            toDo = () =>
            {
                var sc = WcfClient.GetServiceOrg();
                try
                {
                    if (sc.State != CommunicationState.Opening) sc.Open();
                    act(sc);
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    GC.GetTotalMemory(true);
                }
                catch (Exception e)
                {
                    FileWriteClass.AddError(e, string.Format("{0}:RunSync:{1}", ex, trytimes.ToString()));
                    Console.WriteLine("-->RunSync:" + trytimes.ToString() + "\r\n  -->"+e.Message);
                    sc.Abort();
                    GC.GetTotalMemory(true);
                    trytimes++;
                    if (trytimes < times)
                    {
                        Thread.Sleep(1);
                        toDo();
                    }
                    else Console.WriteLine(ex);
                }
            };
            toDo();
        }
        //非同步只有1次重試
        public static void RunAsync(Action<WcfServiceClient, Action<bool>> completedAct, Action<WcfServiceClient> doDetail)
        {
            // One attempt, no fail action, default service address.
            RunAsync(completedAct, doDetail, 1);
        }
        //非同步可設置重試數
        public static void RunAsync(Action<WcfServiceClient, Action<bool>> completedAct, Action<WcfServiceClient> doDetail, int times)
        {
            // Uses WcfClient.UriString as the address and no fail action.
            RunAsync(completedAct, doDetail, times, null, WcfClient.UriString);
        }

        /// <summary>
        /// Same, with an explicit service address.
        /// </summary>
        public static void RunAsync(Action<WcfServiceClient, Action<bool>> completedAct, Action<WcfServiceClient> doDetail, int times, string uri)
        {
            RunAsync(completedAct, doDetail, times, null, uri);
        }
        //非同步可設置重試數，失敗可執行動作
        public static void RunAsync(Action<WcfServiceClient, Action<bool>> completedAct, Action<WcfServiceClient> doDetail, int times, Action failAct)
        {
            // failAct runs only when the attempt that reaches the limit failed by throwing, not by
            // an error reply.
            RunAsync(completedAct, doDetail, times, failAct, WcfClient.UriString);
        }

        /// <summary>
        /// Each attempt makes a client for uri, lets completedAct attach its Completed handler,
        /// then opens the client and starts the call through doDetail. The handler reports through
        /// the callback: false closes the client, true closes it and counts a failure, retrying
        /// after 100 ms while fewer than times have failed. A synchronous throw counts the same
        /// way. Both paths share trytimes.
        /// </summary>
        public static void RunAsync(Action<WcfServiceClient, Action<bool>> completedAct, Action<WcfServiceClient> doDetail, int times, Action failAct, string uri)
        {
            int trytimes = 0;
            Action toDo = null;
            toDo = () =>
            {
                var sc = WcfClient.GetServiceOrg(uri);
                // Runs on whatever thread invokes the Completed handler, so a retry from here
                // sleeps and starts its call on that thread.
                Action<bool> act = b =>
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    GC.GetTotalMemory(true);
                    if (b) { trytimes++; if (trytimes < times) { Thread.Sleep(100); toDo(); } }
                };
                // This comes before doDetail so the handler is attached before the reply can
                // arrive.
                completedAct(sc, act);//請客戶端僅註冊一次就好，這邊傳遞的是False代表執行一次
                try
                {
                    if (sc.State != CommunicationState.Opening) sc.Open();
                    doDetail(sc);
                    // doDetail only starts the call; the reply, good or bad, is handled through
                    // act.
                    GC.GetTotalMemory(true);
                }
                catch
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    GC.GetTotalMemory(true);
                    trytimes++;
                    if (trytimes < times) { Thread.Sleep(100); toDo(); }
                    else if (failAct != null) failAct();
                }
            };
            toDo();
        }
        #endregion

        #region 持續連線
        //1.SendPack,2.GetSinglMsg,有新訊息設置為True,3.另開
        private static Action<CancellationToken> SendPack = ct =>
        {
            // Heartbeat loop. An error reply adds to both the round's idx and the shared _tryIdx,
            // and RunAsync retries on a new client; after the fifth error the turn returns to
            // SendPack for a new round. A successful reply resets _tryIdx. It then either flags
            // logout when the server reports the session offline, or marks pending work from the
            // reply and calls NextTask.
            while (!ct.IsCancellationRequested)
            {
                if (_TaskStatus.GetOrAdd("SendPack", false))
                {
                    _TaskStatus.AddOrUpdate("SendPack", false, (k, v) => false);
                    // Checked on each turn before any request, so the limit takes effect in
                    // whichever loop gets the turn next.
                    if (_tryIdx >= TryTimes)
                    {
                        cts.Cancel();
                        _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                        break;
                    }
                    // Default logout message for this round; replaced by _msg14 below when the
                    // reply says another user holds the session.
                    _errorMsg = _msg15;
                    // Counts error replies in this round; each retry attaches a new handler on a
                    // new client, and all of them share this variable.
                    int idx = 0;
                    Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                       {
                           sc.SendPackCompleted += (a, b) =>
                           {
                               bool err = b.Error != null;
                               if (err)
                               {
                                   idx++;
                                   _tryIdx++;
                                   if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                   ifError(true);
                                   if (idx == 5)
                                   {
                                       _TaskStatus.AddOrUpdate("SendPack", true, (k, v) => true);
                                   }
                               }
                               else
                               {
                                   _tryIdx = 0;
                                   ifError(false);
                                   // With the cancellation check, a reply that arrives after Stop
                                   // or another loop's cancel does not flag logout again.
                                   if (!b.Result.IsOnline && !ct.IsCancellationRequested)
                                   {
                                       if (b.Result.IsOtherUser) _errorMsg = _msg14;
                                       cts.Cancel();
                                       _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                                   }
                                   else
                                   {
                                       if (b.Result.HasNewOnline)
                                           _ModularStatus.AddOrUpdate("Online", true, (k, v) => true);
                                       // Example: stored time T1, reply carries T2, so SingleMsg
                                       // is flagged and T2 stored, while GetMessage still starts
                                       // from _cacheSingleChatTime, T1, until it succeeds.
                                       if (b.Result.SingleChatTime != null && b.Result.SingleChatTime.Value != _singleChatTime)
                                       {
                                           _ModularStatus.AddOrUpdate("SingleMsg", true, (k, v) => true);
                                           _singleChatTime = b.Result.SingleChatTime.Value;
                                       }
                                       if (b.Result.HasRightChange)
                                           _ModularStatus.AddOrUpdate("RightChange", true, (k, v) => true);
                                       if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                       NextTask();
                                   }
                               }
                           };
                       };
                    // The loop does not wait for the reply; it goes straight on to sleep.
                    RunAsync(completedAct, x => x.SendPackAsync(User, _singleChatTime), 5);
                }
                Thread.Sleep(Delay);
            }
        };
        /// <summary>
        /// Message loop: the first successful turn after Go fetches offline messages with up to 5
        /// attempts, and later turns fetch messages since _cacheSingleChatTime in one attempt.
        /// getChat serves both paths. A failure adds 1 to _tryIdx and keeps the turn here, so the
        /// next pass retries. A success clears the pending flag, the first-run state and _tryIdx,
        /// passes non-empty results to the callbacks, and calls NextTask.
        /// </summary>
        private static Action<CancellationToken> GetSingleMsg = ct =>
        {
            while (!ct.IsCancellationRequested)
            {
                if (_TaskStatus.GetOrAdd("SingleMsg", false))
                {
                    _TaskStatus.AddOrUpdate("SingleMsg", false, (k, v) => false);
                    if (_tryIdx >= TryTimes)
                    {
                        cts.Cancel();
                        _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                        break;
                    }
                    Action<Exception, ChatData[], Chat_Box_Templates[]> getChat = (error, res, box) =>
                    {
                        if (error != null)
                        {
                            _tryIdx++;
                            _TaskStatus.AddOrUpdate("SingleMsg", true, (k, v) => true);
                        }
                        else
                        {
                            // Moved on only after a fetch that worked; a failed one is retried from the same time.
                            _cacheSingleChatTime = _singleChatTime;
                            fistRun = false;
                            _tryIdx = 0;
                            _ModularStatus.AddOrUpdate("SingleMsg", false, (a, b) => false);
                            if ((res != null && res.Count() > 0) || (box != null && box.Count() > 0))
                            {
                                if (SetMessage != null) SetMessage(res, box);
                                if (SetPic != null) SetPic();
                            }
                            NextTask();
                        }
                        if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                    };
                    if (fistRun)
                    {
                        int idx = 0;
                        Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                        {
                            sc.GetOfflineMessageCompleted += (x, y) =>
                            {
                                bool err = y.Error != null;
                                ChatData[] res = null;
                                if (err)
                                {
                                    idx++;
                                    ifError(true);
                                    // On the offline path getChat sees only the fifth error, so a
                                    // failed round adds 1 to _tryIdx rather than the 5 the other
                                    // loops add.
                                    if (idx == 5) getChat(y.Error, res, null);
                                }
                                else
                                {
                                    // Offline records are copied into ChatData; no box templates
                                    // come with them.
                                    if (y.Result != null)
                                        res = Array.ConvertAll(y.Result, a => new ChatData()
                                        {
                                            Create_Time = a.Msg_Time.Value,
                                            Message = a.Message,
                                            Msg_From = a.Msg_From,
                                            Msg_Type = a.Msg_Type
                                        });
                                    ifError(false);
                                    getChat(y.Error, res, null);
                                }
                            };
                        };
                        RunAsync(completedAct, x => x.GetOfflineMessageAsync(User), 5);
                    }
                    else
                    {
                        Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                        {
                            sc.GetMessageCompleted += (x, y) =>
                            {
                                // The incremental path makes one attempt and always reports
                                // success to RunAsync; a failure is retried through getChat
                                // keeping the turn, not inside RunAsync.
                                ifError(false);
                                getChat(y.Error, y.Error == null ? y.Result : null, y.Error == null ? y.chatBoxData : null);
                            };
                        };
                        RunAsync(completedAct, x => x.GetMessageAsync(User, _cacheSingleChatTime));
                    }
                }
                Thread.Sleep(Delay);
            }
        };
        /// <summary>
        /// Presence loop, pending when a heartbeat reports HasNewOnline. Each error reply adds to
        /// _tryIdx and retries, up to 5 attempts, and the fifth error hands the turn back to this
        /// loop. A success clears the Online flag, passes a non-null list to SetOnlineList and
        /// calls NextTask.
        /// </summary>
        private static Action<CancellationToken> GetOnline = ct =>
        {
            while (!ct.IsCancellationRequested)
            {
                if (_TaskStatus.GetOrAdd("Online", false))
                {
                    _TaskStatus.AddOrUpdate("Online", false, (k, v) => false);
                    if (_tryIdx >= TryTimes)
                    {
                        cts.Cancel();
                        _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                        break;
                    }
                    int idx = 0;
                    Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                    {
                        sc.GetChatOnlineCompleted += (x, y) =>
                        {
                            bool err = y.Error != null;
                            if (err)
                            {
                                idx++;
                                _tryIdx++;
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(true);
                                if (idx == 5)
                                {
                                    _TaskStatus.AddOrUpdate("Online", true, (k, v) => true);
                                }
                            }
                            else
                            {
                                // Reset before ShowConnectStatus, so it reports 0 after any
                                // success.
                                _tryIdx = 0;
                                _ModularStatus.AddOrUpdate("Online", false, (a, b) => false);
                                if (y.Result != null && SetOnlineList != null) SetOnlineList(y.Result);
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(false);
                                NextTask();
                            }
                        };
                    };
                    RunAsync(completedAct, x => x.GetChatOnlineAsync(User), 5);
                }
                Thread.Sleep(Delay);
            }
        };
        /// <summary>
        /// Friend loop, with the same pattern as GetOnline; its pending flag is set only by
        /// RefreshFriends, since Go clears it and SendPack never sets it.
        /// </summary>
        private static Action<CancellationToken> GetFriendRelation = ct =>
        {
            while (!ct.IsCancellationRequested)
            {
                if (_TaskStatus.GetOrAdd("FriendRelation", false))
                {
                    _TaskStatus.AddOrUpdate("FriendRelation", false, (k, v) => false);
                    if (_tryIdx >= TryTimes)
                    {
                        cts.Cancel();
                        _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                        break;
                    }
                    int idx = 0;
                    Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                    {
                        sc.GetFriendRelationCompleted += (x, y) =>
                        {
                            bool err = y.Error != null;
                            if (err)
                            {
                                idx++;
                                _tryIdx++;
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(true);
                                if (idx == 5)
                                {
                                    _TaskStatus.AddOrUpdate("FriendRelation", true, (k, v) => true);
                                }
                            }
                            else
                            {
                                _tryIdx = 0;
                                _ModularStatus.AddOrUpdate("FriendRelation", false, (a, b) => false);
                                if (y.Result != null && SetFriendList != null) SetFriendList(y.Result);
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(false);
                                NextTask();
                            }
                        };
                    };
                    RunAsync(completedAct, x => x.GetFriendRelationAsync(User), 5);
                }
                Thread.Sleep(Delay);
            }
        };
        /// <summary>
        /// Rights loop, with the same pattern, fed by HasRightChange in heartbeat replies and
        /// marked pending by Go; with the highest priority in NextTask, it runs right after the
        /// first successful heartbeat.
        /// </summary>
        private static Action<CancellationToken> GetRightChange = ct =>
        {
            while (!ct.IsCancellationRequested)
            {
                if (_TaskStatus.GetOrAdd("RightChange", false))
                {
                    _TaskStatus.AddOrUpdate("RightChange", false, (k, v) => false);
                    if (_tryIdx >= TryTimes)
                    {
                        cts.Cancel();
                        _ModularStatus.AddOrUpdate("IsLogout", true, (k, v) => true);
                        break;
                    }
                    int idx = 0;
                    Action<WcfServiceClient, Action<bool>> completedAct = (sc, ifError) =>
                    {
                        sc.GetRightChangeByIDCompleted += (x, y) =>
                        {
                            bool err = y.Error != null;
                            if (err)
                            {
                                idx++;
                                _tryIdx++;
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(true);
                                if (idx == 5)
                                {
                                    _TaskStatus.AddOrUpdate("RightChange", true, (k, v) => true);
                                }
                            }
                            else
                            {
                                _tryIdx = 0;
                                _ModularStatus.AddOrUpdate("RightChange", false, (a, b) => false);
                                if (y.Result != null && SetRightChange != null) SetRightChange(y.Result);
                                if (ShowConnectStatus != null) ShowConnectStatus(_tryIdx);
                                ifError(false);
                                NextTask();
                            }
                        };
                    };
                    RunAsync(completedAct, x => x.GetRightChangeByIDAsync(User), 5);
                }
                // Every pass sleeps, even without a turn, so a turn that was just handed over can
                // wait up to one Delay before its request starts.
                Thread.Sleep(Delay);
            }
        };
        #endregion
    }
}
