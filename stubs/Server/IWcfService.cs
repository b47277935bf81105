// Server.exe: the stand-in for the suite's WCF service IWcfService (see README.md).
// The operations of IWcfService that the programs call, in their sync form only: the same contract
// name and namespace as the client's IWcfService, so the messages match.
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Belvotra.PackMage.Server
{
    [ServiceContract(Name = "IWcfService", Namespace = "http://tempuri.org/")]
    public interface IWcfService
    {
        [OperationContract] F_Get_Offline_MessageResult[] GetHistory(out DateTime searchTime, out int count, out int pageLength, UserCode userCode, string id, ChatType chatType, bool isFirstLink);
        [OperationContract] F_Get_Offline_MessageResult[] GetHistoryByID(UserCode userCode, string id, ChatType chatType, DateTime searchTime, int pageID_Desc, bool isMulResult);
        [OperationContract] F_Get_Offline_MessageResult[] GetOfflineMessage(UserCode userCode);
        [OperationContract] P_Chat_Info[] GetChatBasicData(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, out Tuple<int, int, int> useLog, UserCode userCode);
        [OperationContract] UserDetailInfo GetOnlineUserDetail(UserCode userCode, string friendID);
        [OperationContract] SearchResultData[] GetUserSearchRes(out int totalCount, UserCode userCode, bool isExactSear, UserSearchCondition[] con, int skipNum, int takeNum);
        [OperationContract] RegAnalyseData[] GetRegAnalyseData(UserCode userCode, string sql);
        [OperationContract] RegAnalyseData[] GetPayAnalyseData(UserCode userCode);
        [OperationContract] RegAnalyseData[] GetRreqAnalyseDataByRegion(UserCode userCode, string sql, DateTime? dt);
        [OperationContract] FreqAnaData[] GetFreqAnalyseDataByTime(out int totalCount, UserCode userCode, DateTime? dateFrom, DateTime? dateTo, int skipNum, int takeNum);
        [OperationContract] F_Get_LoadBoxData_ByUserResult[] GetBoxUseDataByUser(UserCode userCode, DateTime lmtTime, string id);
        [OperationContract] bool CheckPublishVersion(UserCode userCode, string version);
        [OperationContract] string GetUpdataToolVersion(UserCode userCode);
        [OperationContract] NMessagge PublishProduct(UserCode userCode, string version);
        [OperationContract] NMessagge PublishUpdataProduct(UserCode userCode, string version);
        [OperationContract] NMessagge DeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName);
        [OperationContract] NMessagge UpdateMailState(UserCode userCode, string[] data, MailState state);
        [OperationContract] NMessagge GetOrderUsersList(out int totalCount, out P_Get_Client_List[] data, UserCode userCode, bool? payOrNot, bool timeByOrderOrRegist, DateTime? dateFrom, DateTime? dateTo, int takeNum, int currPage, string langWhere);
        [OperationContract] NMessagge GetUseTrackByUserID(out F_Get_UseTrackResult[] data, UserCode userCode, string targetUserID);
        [OperationContract] NMessagge GetSalesPromotions(out Sales_Promotion[] data, UserCode userCode);
        [OperationContract] NMessagge GetOrdersListByUserID(out F_Get_OrdersByUserIDResult[] data, UserCode userCode, string targetUserID);
        [OperationContract] NMessagge GetPayedBoxesByUserID(out F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, UserCode userCode, string targetUserID, int skipNum, int takeNum);
        [OperationContract] NMessagge GetChargeBoxUseByUserID(out F_Get_ChargeBoxes_UseAnaResult[] data, UserCode userCode, string targetUserID);
        [OperationContract] NMessagge GetMultiLangListAndM(out Multi_Language_List[] lanList, out Multi_Language_M[] lanM, UserCode userCode);
        [OperationContract] NMessagge SaveMultiLangM(UserCode userCode, bool isNew, Multi_Language_M one);
        [OperationContract] NMessagge SaveMultiLangMsSort(UserCode userCode, Dictionary<string, int> sortDic);
        [OperationContract] NMessagge CopyLangFromAnother(UserCode userCode, string originLang, string targetLang, string c3, int copyOption);
        [OperationContract] NMessagge GetLangBackupList(out Dictionary<DateTime, int> bakList, UserCode userCode, string langChineseName);
        [OperationContract] NMessagge CreateLanguageBak(out DateTime bakDate, out int bakLength, UserCode userCode, string langChineseName);
        [OperationContract] NMessagge RecoveryLanguageBak(UserCode userCode, string langChineseName, DateTime bakVersion);
        [OperationContract] NMessagge DeleteLanguageBak(UserCode userCode, string langChineseName, DateTime bakVersion);
        [OperationContract] NMessagge SendSystemMessage(UserCode userCode, string msg, string c3);
        [OperationContract] NMessagge SetDemoID(UserCode userCode, string demoID);
        [OperationContract] string GetSortSolution(UserCode userCode, string boxNo, string input);
        [OperationContract] BoxRight[] GetBoxesHistory(UserCode userCode);
        [OperationContract] LevelData[] GetLevelList(UserCode userCode);
        [OperationContract] Box_Level[] GetBoxLevel(UserCode userCode);
        [OperationContract] Box_Info[] GetBoxInfo(out DateTime serverTime, UserCode userCode);
        [OperationContract] Right_Change_Track[] GetRightChangeByID(UserCode userCode);
        [OperationContract] Box_Material[] GetBoxMaterial(out int maxMaterialNum, UserCode userCode);
        [OperationContract] Box_Material_Level[] GetBoxMaterialLevel(UserCode userCode);
        [OperationContract] Box_Material_Level_D[] GetBoxMaterialLevelD(UserCode userCode);
        [OperationContract] void StepAndRepeat(UserCode userCode, string boxNo, string actName);
        [OperationContract] bool SetBoxSingleRight(UserCode userCode, string order);
        [OperationContract] bool DeleteBox(UserCode userCode, string boxDescription);
        [OperationContract] void ReceiveDs(UserCode userCode, string boxName, string pb);
        [OperationContract] string LoadDesign(UserCode userCode, string pb);
        [OperationContract] string GetRightEditboxNew(UserCode userCode, string boxNo);
        [OperationContract] string GetRightManualLayoutNew(UserCode userCode, string boxNo);
        [OperationContract] string GetRightDesignNew(UserCode userCode);
        [OperationContract] string GetRightTextureNew(UserCode userCode, string boxNo);
        [OperationContract] void OperateLogDataIn(UserCode userCode, string eventCode, string actName, string remark);
        [OperationContract] bool Connect();
        [OperationContract] Send2Client SendPack(out NMessagge msg, UserCode userCode, DateTime singleChatTime);
        [OperationContract] UserCode UserLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [OperationContract] UserCode UserRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [OperationContract] UserCode RegNowLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [OperationContract] void Logout(UserCode userCode);
        [OperationContract] DateTime GetServerTime();
        [OperationContract] SearchTargets[] GetSearchWork(string uid, string lang, string log);
        [OperationContract] void SubSearchLog(string uid, string log);
        [OperationContract] ChatOnline[] GetChatOnline(UserCode userCode);
        [OperationContract] FriendRelation[] GetFriendRelation(UserCode userCode);
        [OperationContract] int SendMessage(out DateTime SendTime, UserCode userCode, string userList, string[] msg, string msgType);
        [OperationContract] ChatData[] GetMessage(out Chat_Box_Templates[] chatBoxData, UserCode userCode, DateTime groupTime);
        [OperationContract] int FriendRequired(out DateTime SendTime, UserCode userCode, string friendID, string relation, string note, string identifyMsg);
        [OperationContract] int DeleteFriend(UserCode userCode, string friendID);
        [OperationContract] void SetChatOptions(UserCode userCode, bool on, int num);
        [OperationContract] Chat_Box_Templates[] GetChatBoxData(out DateTime? loginTime, UserCode userCode, string friendID);
        [OperationContract] Operate_Log[] GetUseLogBySearch(out int totalCount, UserCode userCode, OperateLogCondition con, int skipNum, int takeNum);
        [OperationContract] Chat_Message[] GetChatAnaData(out int totalCount, UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum);
        [OperationContract] Online[] GetOnlineTab(UserCode userCode);
        [OperationContract] Online[] ForceLogout(out NMessagge msg, UserCode userCode, string targetID);
        [OperationContract] P_Get_LoadBox_AnaData[] GetBoxAnaDataByAll(out int totalCount, out DateTime lmtTimeOut, UserCode userCode, DateTime lmtTime, int orderKey, int skipNum, int takeNum);
        [OperationContract] void ToGetError(UserCode userCode, string targetID);
        [OperationContract] void UpLoadError(UserCode userCode, byte[] error);
        [OperationContract] byte[] DownError(UserCode userCode, string ph);
        [OperationContract] Quot_Dictionary[] GetDictionaryValues(out NMessagge msg, UserCode userCode, string key);
        [OperationContract] NMessagge ChangeDictionaryValue(UserCode userCode, Quot_Dictionary[] data, bool isSync, string c3);
        [OperationContract] ChatBox[] GetMyBoxTemplates(UserCode userCode);
        [OperationContract] P_Get_Purchase_OrderResult[] GetPurchaseOrder(UserCode userCode);
        [OperationContract] void SetBoxAllRight(UserCode userCode, int serialNo);
        [OperationContract] System.Xml.Linq.XElement GetUpdateBoxes(UserCode userCode, int updateBoxCode);
        [OperationContract] bool SetSysBoxLevelLists(UserCode userCode, BoxLevelDic[] bld);
        [OperationContract] string BuildHeaderDetail(UserCode userCode, string boxNo, long[] input);
        [OperationContract] int[] GetHeaderKeys(UserCode userCode, string boxNo, string occupyDesc);
        [OperationContract] NMessagge GetFreeBoxsConfig(out FreeBoxsConfig config, out string otherData, UserCode userCode, string filePath);
        [OperationContract] NMessagge GetFreeBoxsHistory(out Dictionary<string, string> history, UserCode userCode, string filePath);
        [OperationContract] NMessagge SetFreeBoxsConfig(UserCode userCode, string filePath, FreeBoxsConfig config);
        [OperationContract] NMessagge GetFreeErrorLogs(out Dictionary<string, string> errLogs, UserCode userCode, string filePath);
    }
}
