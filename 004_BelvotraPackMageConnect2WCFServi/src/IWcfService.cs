namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    // The service contract the generated client WcfServiceClient is built on: each operation in its
    // sync form and its Begin/End pair, with the default (tempuri.org) names.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IWcfService")]
    public interface IWcfService {
        [System.ServiceModel.OperationContractAttribute()]
        F_Get_Offline_MessageResult[] GetHistory(out System.DateTime searchTime, out int count, out int pageLength, UserCode userCode, string id, ChatType chatType, bool isFirstLink);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetHistory(UserCode userCode, string id, ChatType chatType, bool isFirstLink, System.AsyncCallback callback, object asyncState);
        F_Get_Offline_MessageResult[] EndGetHistory(out System.DateTime searchTime, out int count, out int pageLength, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        F_Get_Offline_MessageResult[] GetHistoryByID(UserCode userCode, string id, ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetHistoryByID(UserCode userCode, string id, ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult, System.AsyncCallback callback, object asyncState);
        F_Get_Offline_MessageResult[] EndGetHistoryByID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Chat_Message[] GetSysHistory(out int totalCount, UserCode userCode, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetSysHistory(UserCode userCode, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        Chat_Message[] EndGetSysHistory(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        F_Get_Offline_MessageResult[] GetOfflineMessage(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetOfflineMessage(UserCode userCode, System.AsyncCallback callback, object asyncState);
        F_Get_Offline_MessageResult[] EndGetOfflineMessage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Chat_Info[] GetChatFormInfo(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChatFormInfo(UserCode userCode, System.AsyncCallback callback, object asyncState);
        P_Chat_Info[] EndGetChatFormInfo(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Chat_Info[] GetChatBasicData(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, out System.Tuple<int, int, int> useLog, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChatBasicData(UserCode userCode, System.AsyncCallback callback, object asyncState);
        P_Chat_Info[] EndGetChatBasicData(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, out System.Tuple<int, int, int> useLog, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge AddUserActiveDay(out int checkCurrDay, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginAddUserActiveDay(UserCode userCode, System.AsyncCallback callback, object asyncState);
        NMessagge EndAddUserActiveDay(out int checkCurrDay, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserDetailInfo GetOnlineUserDetail(UserCode userCode, string friendID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetOnlineUserDetail(UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState);
        UserDetailInfo EndGetOnlineUserDetail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        SearchResultData[] GetUserSearchRes(out int totalCount, UserCode userCode, bool isExactSear, UserSearchCondition[] con, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetUserSearchRes(UserCode userCode, bool isExactSear, UserSearchCondition[] con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        SearchResultData[] EndGetUserSearchRes(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        RegAnalyseData[] GetRegAnalyseData(UserCode userCode, string sql);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRegAnalyseData(UserCode userCode, string sql, System.AsyncCallback callback, object asyncState);
        RegAnalyseData[] EndGetRegAnalyseData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        RegAnalyseData[] GetPayAnalyseData(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetPayAnalyseData(UserCode userCode, System.AsyncCallback callback, object asyncState);
        RegAnalyseData[] EndGetPayAnalyseData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        RegAnalyseData[] GetRreqAnalyseDataByRegion(UserCode userCode, string sql, System.Nullable<System.DateTime> dt);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRreqAnalyseDataByRegion(UserCode userCode, string sql, System.Nullable<System.DateTime> dt, System.AsyncCallback callback, object asyncState);
        RegAnalyseData[] EndGetRreqAnalyseDataByRegion(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        RegAnalyseData[] GetCustomAnalyseData(UserCode userCode, string dtFrom, string dtTo, bool regOrUse);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetCustomAnalyseData(UserCode userCode, string dtFrom, string dtTo, bool regOrUse, System.AsyncCallback callback, object asyncState);
        RegAnalyseData[] EndGetCustomAnalyseData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        RegAnalyseData[] GetCustomPayData(UserCode userCode, string dtFrom, string dtTo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetCustomPayData(UserCode userCode, string dtFrom, string dtTo, System.AsyncCallback callback, object asyncState);
        RegAnalyseData[] EndGetCustomPayData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        FreqAnaData[] GetFreqAnalyseData(out int totalCount, UserCode userCode, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFreqAnalyseData(UserCode userCode, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        FreqAnaData[] EndGetFreqAnalyseData(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        FreqAnaData[] GetFreqAnalyseDataByTime(out int totalCount, UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFreqAnalyseDataByTime(UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        FreqAnaData[] EndGetFreqAnalyseDataByTime(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        F_Get_LoadBoxData_ByUserResult[] GetBoxUseDataByUser(UserCode userCode, System.DateTime lmtTime, string id);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxUseDataByUser(UserCode userCode, System.DateTime lmtTime, string id, System.AsyncCallback callback, object asyncState);
        F_Get_LoadBoxData_ByUserResult[] EndGetBoxUseDataByUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        F_Get_LoadBox_AnaDataResult[] GetBoxUseDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxUseDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list, System.AsyncCallback callback, object asyncState);
        F_Get_LoadBox_AnaDataResult[] EndGetBoxUseDataByBoxID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        F_Get_LoadBox_AnaDataResult[] GetAllBoxAnaData(out int totalCount, out System.DateTime lmtTimeOut, UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetAllBoxAnaData(UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        F_Get_LoadBox_AnaDataResult[] EndGetAllBoxAnaData(out int totalCount, out System.DateTime lmtTimeOut, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Get_LoadBox_AnaData[] GetBoxAnaDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxAnaDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list, System.AsyncCallback callback, object asyncState);
        P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByBoxID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Get_LoadBox_AnaData[] GetBoxAnaDataByAll(out int totalCount, out System.DateTime lmtTimeOut, UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxAnaDataByAll(UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByAll(out int totalCount, out System.DateTime lmtTimeOut, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Get_LoadBox_AnaData[] GetBoxAnaDataByFilter(out int totalCount, UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxAnaDataByFilter(UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength, System.AsyncCallback callback, object asyncState);
        P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByFilter(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool CheckPublishVersion(UserCode userCode, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginCheckPublishVersion(UserCode userCode, string version, System.AsyncCallback callback, object asyncState);
        bool EndCheckPublishVersion(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetUpdataToolVersion(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetUpdataToolVersion(UserCode userCode, System.AsyncCallback callback, object asyncState);
        string EndGetUpdataToolVersion(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge PublishProduct(UserCode userCode, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginPublishProduct(UserCode userCode, string version, System.AsyncCallback callback, object asyncState);
        NMessagge EndPublishProduct(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge PublishUpdataProduct(UserCode userCode, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginPublishUpdataProduct(UserCode userCode, string version, System.AsyncCallback callback, object asyncState);
        NMessagge EndPublishUpdataProduct(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Operate_Log[] GetUseLogBySearch(out int totalCount, UserCode userCode, OperateLogCondition con, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetUseLogBySearch(UserCode userCode, OperateLogCondition con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        Operate_Log[] EndGetUseLogBySearch(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Online[] GetOnlineTab(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetOnlineTab(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Online[] EndGetOnlineTab(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Chat_Message[] GetChatAnaData(out int totalCount, UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChatAnaData(UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        Chat_Message[] EndGetChatAnaData(out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Chat_Box_Templates[] GetChatBoxData(out System.Nullable<System.DateTime> loginTime, UserCode userCode, string friendID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChatBoxData(UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState);
        Chat_Box_Templates[] EndGetChatBoxData(out System.Nullable<System.DateTime> loginTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge DeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName, System.AsyncCallback callback, object asyncState);
        NMessagge EndDeleteChatBoxData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int SendCurBox(out ChatBoxSub chatBoxSub, UserCode userCode, string friendID, string boxID, string curParams);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSendCurBox(UserCode userCode, string friendID, string boxID, string curParams, System.AsyncCallback callback, object asyncState);
        int EndSendCurBox(out ChatBoxSub chatBoxSub, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Online[] ForceLogout(out NMessagge msg, UserCode userCode, string targetID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginForceLogout(UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState);
        Online[] EndForceLogout(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge ChangeDictionaryValue(UserCode userCode, Quot_Dictionary[] data, bool isSync, string c3);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginChangeDictionaryValue(UserCode userCode, Quot_Dictionary[] data, bool isSync, string c3, System.AsyncCallback callback, object asyncState);
        NMessagge EndChangeDictionaryValue(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetDictionaryValueByCsRight(out NMessagge msg, UserCode userCode, string key);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetDictionaryValueByCsRight(UserCode userCode, string key, System.AsyncCallback callback, object asyncState);
        string EndGetDictionaryValueByCsRight(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Quot_Dictionary[] GetDictionaryValues(out NMessagge msg, UserCode userCode, string key);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetDictionaryValues(UserCode userCode, string key, System.AsyncCallback callback, object asyncState);
        Quot_Dictionary[] EndGetDictionaryValues(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge UpdateMailState(UserCode userCode, string[] data, MailState state);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginUpdateMailState(UserCode userCode, string[] data, MailState state, System.AsyncCallback callback, object asyncState);
        NMessagge EndUpdateMailState(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetOrderUsersList(out int totalCount, out P_Get_Client_List[] data, UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetOrderUsersList(UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetOrderUsersList(out int totalCount, out P_Get_Client_List[] data, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetUseTrackByUserID(out F_Get_UseTrackResult[] data, UserCode userCode, string targetUserID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetUseTrackByUserID(UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetUseTrackByUserID(out F_Get_UseTrackResult[] data, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetSalesPromotions(out Sales_Promotion[] data, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetSalesPromotions(UserCode userCode, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetSalesPromotions(out Sales_Promotion[] data, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetOrdersListByUserID(out F_Get_OrdersByUserIDResult[] data, UserCode userCode, string targetUserID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetOrdersListByUserID(UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetOrdersListByUserID(out F_Get_OrdersByUserIDResult[] data, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetPayedBoxesByUserID(out F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, UserCode userCode, string targetUserID, int skipNum, int takeNum);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetPayedBoxesByUserID(UserCode userCode, string targetUserID, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetPayedBoxesByUserID(out F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetChargeBoxUseByUserID(out F_Get_ChargeBoxes_UseAnaResult[] data, UserCode userCode, string targetUserID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChargeBoxUseByUserID(UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetChargeBoxUseByUserID(out F_Get_ChargeBoxes_UseAnaResult[] data, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetMultiLangListAndM(out Multi_Language_List[] lanList, out Multi_Language_M[] lanM, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetMultiLangListAndM(UserCode userCode, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetMultiLangListAndM(out Multi_Language_List[] lanList, out Multi_Language_M[] lanM, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SaveMultiLangM(UserCode userCode, bool isNew, Multi_Language_M one);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveMultiLangM(UserCode userCode, bool isNew, Multi_Language_M one, System.AsyncCallback callback, object asyncState);
        NMessagge EndSaveMultiLangM(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SaveMultiLangMsSort(UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveMultiLangMsSort(UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic, System.AsyncCallback callback, object asyncState);
        NMessagge EndSaveMultiLangMsSort(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge CopyLangFromAnother(UserCode userCode, string originLang, string targetLang, string c3, int copyOption);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginCopyLangFromAnother(UserCode userCode, string originLang, string targetLang, string c3, int copyOption, System.AsyncCallback callback, object asyncState);
        NMessagge EndCopyLangFromAnother(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetLangBackupList(out System.Collections.Generic.Dictionary<System.DateTime, int> bakList, UserCode userCode, string langChineseName);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetLangBackupList(UserCode userCode, string langChineseName, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetLangBackupList(out System.Collections.Generic.Dictionary<System.DateTime, int> bakList, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge CreateLanguageBak(out System.DateTime bakDate, out int bakLength, UserCode userCode, string langChineseName);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginCreateLanguageBak(UserCode userCode, string langChineseName, System.AsyncCallback callback, object asyncState);
        NMessagge EndCreateLanguageBak(out System.DateTime bakDate, out int bakLength, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge RecoveryLanguageBak(UserCode userCode, string langChineseName, System.DateTime bakVersion);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginRecoveryLanguageBak(UserCode userCode, string langChineseName, System.DateTime bakVersion, System.AsyncCallback callback, object asyncState);
        NMessagge EndRecoveryLanguageBak(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge DeleteLanguageBak(UserCode userCode, string langChineseName, System.DateTime bakVersion);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteLanguageBak(UserCode userCode, string langChineseName, System.DateTime bakVersion, System.AsyncCallback callback, object asyncState);
        NMessagge EndDeleteLanguageBak(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetFreeBoxsConfig(out FreeBoxsConfig config, out string otherData, UserCode userCode, string filePath);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFreeBoxsConfig(UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetFreeBoxsConfig(out FreeBoxsConfig config, out string otherData, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetFreeBoxsHistory(out System.Collections.Generic.Dictionary<string, string> history, UserCode userCode, string filePath);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFreeBoxsHistory(UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetFreeBoxsHistory(out System.Collections.Generic.Dictionary<string, string> history, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SetFreeBoxsConfig(UserCode userCode, string filePath, FreeBoxsConfig config);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetFreeBoxsConfig(UserCode userCode, string filePath, FreeBoxsConfig config, System.AsyncCallback callback, object asyncState);
        NMessagge EndSetFreeBoxsConfig(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge GetFreeErrorLogs(out System.Collections.Generic.Dictionary<string, string> errLogs, UserCode userCode, string filePath);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFreeErrorLogs(UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState);
        NMessagge EndGetFreeErrorLogs(out System.Collections.Generic.Dictionary<string, string> errLogs, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SendSystemMessage(UserCode userCode, string msg, string c3);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSendSystemMessage(UserCode userCode, string msg, string c3, System.AsyncCallback callback, object asyncState);
        NMessagge EndSendSystemMessage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SetDemoID(UserCode userCode, string demoID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetDemoID(UserCode userCode, string demoID, System.AsyncCallback callback, object asyncState);
        NMessagge EndSetDemoID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SetMessageRead(UserCode userCode, string msgFrom, System.DateTime msgDate);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetMessageRead(UserCode userCode, string msgFrom, System.DateTime msgDate, System.AsyncCallback callback, object asyncState);
        NMessagge EndSetMessageRead(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetSortSolution(UserCode userCode, string boxNo, string input);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetSortSolution(UserCode userCode, string boxNo, string input, System.AsyncCallback callback, object asyncState);
        string EndGetSortSolution(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        double[] GetSortParams(UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetSortParams(UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt, System.AsyncCallback callback, object asyncState);
        double[] EndGetSortParams(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        PName_Language[] GetPNameLanguage(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetPNameLanguage(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        PName_Language[] EndGetPNameLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        PName_Language[] GetDefaultPNameLanguage(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetDefaultPNameLanguage(UserCode userCode, System.AsyncCallback callback, object asyncState);
        PName_Language[] EndGetDefaultPNameLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int[] GetHeaderKeys(UserCode userCode, string boxNo, string occupyDesc);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetHeaderKeys(UserCode userCode, string boxNo, string occupyDesc, System.AsyncCallback callback, object asyncState);
        int[] EndGetHeaderKeys(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string BuildHeaderDetail(UserCode userCode, string boxNo, long[] input);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginBuildHeaderDetail(UserCode userCode, string boxNo, long[] input, System.AsyncCallback callback, object asyncState);
        string EndBuildHeaderDetail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        BoxRight[] GetBoxRightList(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxRightList(UserCode userCode, System.AsyncCallback callback, object asyncState);
        BoxRight[] EndGetBoxRightList(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        BoxRight[] GetBoxRightList2(out System.DateTime serverTime, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxRightList2(UserCode userCode, System.AsyncCallback callback, object asyncState);
        BoxRight[] EndGetBoxRightList2(out System.DateTime serverTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        BoxRight[] GetBoxesHistory(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxesHistory(UserCode userCode, System.AsyncCallback callback, object asyncState);
        BoxRight[] EndGetBoxesHistory(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Level[] GetBoxLevel(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxLevel(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Level[] EndGetBoxLevel(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SetSysBoxLevelLists(UserCode userCode, BoxLevelDic[] bld);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetSysBoxLevelLists(UserCode userCode, BoxLevelDic[] bld, System.AsyncCallback callback, object asyncState);
        bool EndSetSysBoxLevelLists(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        LevelData[] GetLevelList(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetLevelList(UserCode userCode, System.AsyncCallback callback, object asyncState);
        LevelData[] EndGetLevelList(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetPNameFixed(UserCode userCode, string boxID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetPNameFixed(UserCode userCode, string boxID, System.AsyncCallback callback, object asyncState);
        string EndGetPNameFixed(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge SetPNameFixed(UserCode userCode, string boxID, string pName_List);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetPNameFixed(UserCode userCode, string boxID, string pName_List, System.AsyncCallback callback, object asyncState);
        NMessagge EndSetPNameFixed(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge RefreshBoxLib(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginRefreshBoxLib(UserCode userCode, System.AsyncCallback callback, object asyncState);
        NMessagge EndRefreshBoxLib(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.DateTime GetBoxLibTime(out NMessagge msg, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxLibTime(UserCode userCode, System.AsyncCallback callback, object asyncState);
        System.DateTime EndGetBoxLibTime(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Right_Change_Track[] GetRightChangeByID(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightChangeByID(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Right_Change_Track[] EndGetRightChangeByID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Right_Change_Track[] GetVersion(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetVersion(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Right_Change_Track[] EndGetVersion(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Info[] GetBoxInfo(out System.DateTime serverTime, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxInfo(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Info[] EndGetBoxInfo(out System.DateTime serverTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Info[] GetBoxInfo2(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxInfo2(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Info[] EndGetBoxInfo2(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string[] GetBoxOverdue(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxOverdue(UserCode userCode, System.AsyncCallback callback, object asyncState);
        string[] EndGetBoxOverdue(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Material[] GetBoxMaterial(out int maxMaterialNum, UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxMaterial(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Material[] EndGetBoxMaterial(out int maxMaterialNum, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Material_Level[] GetBoxMaterialLevel(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxMaterialLevel(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Material_Level[] EndGetBoxMaterialLevel(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Material_Level_D[] GetBoxMaterialLevelD(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxMaterialLevelD(UserCode userCode, System.AsyncCallback callback, object asyncState);
        Box_Material_Level_D[] EndGetBoxMaterialLevelD(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SetAndAddBoxMaterial(UserCode userCode, Box_Material bm);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetAndAddBoxMaterial(UserCode userCode, Box_Material bm, System.AsyncCallback callback, object asyncState);
        bool EndSetAndAddBoxMaterial(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool DeleteBoxMaterial(UserCode userCode, Box_Material bm);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteBoxMaterial(UserCode userCode, Box_Material bm, System.AsyncCallback callback, object asyncState);
        bool EndDeleteBoxMaterial(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SetAndAddBoxMaterialLevel(UserCode userCode, Box_Material_Level_D[] bmld, string lName, ref int lvID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetAndAddBoxMaterialLevel(UserCode userCode, Box_Material_Level_D[] bmld, string lName, ref int lvID, System.AsyncCallback callback, object asyncState);
        bool EndSetAndAddBoxMaterialLevel(ref int lvID, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool DeleteBoxMaterialLevel(UserCode userCode, int LevelID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteBoxMaterialLevel(UserCode userCode, int LevelID, System.AsyncCallback callback, object asyncState);
        bool EndDeleteBoxMaterialLevel(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void StepAndRepeat(UserCode userCode, string boxNo, string actName);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginStepAndRepeat(UserCode userCode, string boxNo, string actName, System.AsyncCallback callback, object asyncState);
        void EndStepAndRepeat(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        P_Get_Purchase_OrderResult[] GetPurchaseOrder(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetPurchaseOrder(UserCode userCode, System.AsyncCallback callback, object asyncState);
        P_Get_Purchase_OrderResult[] EndGetPurchaseOrder(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SetBoxRight(UserCode userCode, string order);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetBoxRight(UserCode userCode, string order, System.AsyncCallback callback, object asyncState);
        bool EndSetBoxRight(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SetBoxSingleRight(UserCode userCode, string order);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetBoxSingleRight(UserCode userCode, string order, System.AsyncCallback callback, object asyncState);
        bool EndSetBoxSingleRight(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void SetBoxAllRight(UserCode userCode, int serialNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetBoxAllRight(UserCode userCode, int serialNo, System.AsyncCallback callback, object asyncState);
        void EndSetBoxAllRight(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SaveBox(UserCode userCode, string boxNo, string boxDescription, string currentParams);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveBox(UserCode userCode, string boxNo, string boxDescription, string currentParams, System.AsyncCallback callback, object asyncState);
        bool EndSaveBox(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool DeleteBox(UserCode userCode, string boxDescription);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteBox(UserCode userCode, string boxDescription, System.AsyncCallback callback, object asyncState);
        bool EndDeleteBox(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        ChatBox[] GetMyBoxTemplates(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetMyBoxTemplates(UserCode userCode, System.AsyncCallback callback, object asyncState);
        ChatBox[] EndGetMyBoxTemplates(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.Xml.Linq.XElement GetUpdateBoxes(UserCode userCode, int updateBoxCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetUpdateBoxes(UserCode userCode, int updateBoxCode, System.AsyncCallback callback, object asyncState);
        System.Xml.Linq.XElement EndGetUpdateBoxes(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool SaveDesign(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveDesign(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        bool EndSaveDesign(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void ReceiveDs(UserCode userCode, string boxName, string pb);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginReceiveDs(UserCode userCode, string boxName, string pb, System.AsyncCallback callback, object asyncState);
        void EndReceiveDs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string LoadDesign(UserCode userCode, string pb);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLoadDesign(UserCode userCode, string pb, System.AsyncCallback callback, object asyncState);
        string EndLoadDesign(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightEditbox(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightEditbox(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        string EndGetRightEditbox(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightManualLayout(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightManualLayout(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        string EndGetRightManualLayout(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightDesign(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightDesign(UserCode userCode, System.AsyncCallback callback, object asyncState);
        string EndGetRightDesign(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightEditboxNew(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightEditboxNew(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        string EndGetRightEditboxNew(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightManualLayoutNew(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightManualLayoutNew(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        string EndGetRightManualLayoutNew(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightDesignNew(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightDesignNew(UserCode userCode, System.AsyncCallback callback, object asyncState);
        string EndGetRightDesignNew(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string GetRightTextureNew(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetRightTextureNew(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        string EndGetRightTextureNew(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void OperateLogDataIn(UserCode userCode, string eventCode, string actName, string remark);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginOperateLogDataIn(UserCode userCode, string eventCode, string actName, string remark, System.AsyncCallback callback, object asyncState);
        void EndOperateLogDataIn(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void OperateLogDataIn2(UserCode userCode, string eventCode, string actName, string remark, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginOperateLogDataIn2(UserCode userCode, string eventCode, string actName, string remark, string version, System.AsyncCallback callback, object asyncState);
        void EndOperateLogDataIn2(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void UpLoadError(UserCode userCode, byte[] error);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginUpLoadError(UserCode userCode, byte[] error, System.AsyncCallback callback, object asyncState);
        void EndUpLoadError(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        byte[] DownError(UserCode userCode, string ph);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDownError(UserCode userCode, string ph, System.AsyncCallback callback, object asyncState);
        byte[] EndDownError(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void ToGetError(UserCode userCode, string targetID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginToGetError(UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState);
        void EndToGetError(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string[] SaveBoxesSort(string[] ids);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveBoxesSort(string[] ids, System.AsyncCallback callback, object asyncState);
        string[] EndSaveBoxesSort(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.Tuple<bool, string> ApiGetTokenID(string info);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginApiGetTokenID(string info, System.AsyncCallback callback, object asyncState);
        System.Tuple<bool, string> EndApiGetTokenID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.Tuple<int, string, string> ApiScanLogin(string tokenID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginApiScanLogin(string tokenID, System.AsyncCallback callback, object asyncState);
        System.Tuple<int, string, string> EndApiScanLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool ModifyLanguage(string user, string pwd, int languageIdx);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginModifyLanguage(string user, string pwd, int languageIdx, System.AsyncCallback callback, object asyncState);
        bool EndModifyLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool Connect();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginConnect(System.AsyncCallback callback, object asyncState);
        bool EndConnect(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        byte[] Ping(byte[] clientDate);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginPing(byte[] clientDate, System.AsyncCallback callback, object asyncState);
        byte[] EndPing(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.Xml.Linq.XElement GetServer(int idx);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetServer(int idx, System.AsyncCallback callback, object asyncState);
        System.Xml.Linq.XElement EndGetServer(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Send2Client SendPack(out NMessagge msg, UserCode userCode, System.DateTime singleChatTime);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSendPack(UserCode userCode, System.DateTime singleChatTime, System.AsyncCallback callback, object asyncState);
        Send2Client EndSendPack(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode Login(out NMessagge msg, string name_ID_Email, string pw, string lang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLogin(string name_ID_Email, string pw, string lang, System.AsyncCallback callback, object asyncState);
        UserCode EndLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode RequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginRequestLogin(string name_ID_Email, string pw, string lang, System.AsyncCallback callback, object asyncState);
        UserCode EndRequestLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode UserLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginUserLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState);
        UserCode EndUserLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode UserRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginUserRequestLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState);
        UserCode EndUserRequestLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode SysLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSysLogin(string name_ID_Email, string pw, string lang, string version, int sys, System.AsyncCallback callback, object asyncState);
        UserCode EndSysLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode SysRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSysRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, System.AsyncCallback callback, object asyncState);
        UserCode EndSysRequestLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode LangLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLangLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState);
        UserCode EndLangLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode LangRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLangRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState);
        UserCode EndLangRequestLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode SecretLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSecretLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState);
        UserCode EndSecretLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode SecretRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSecretRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState);
        UserCode EndSecretRequestLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode RegNowLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginRegNowLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState);
        UserCode EndRegNowLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        UserCode LangNowLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version, string trueLang);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLangNowLogin(string name_ID_Email, string pw, string lang, string version, string trueLang, System.AsyncCallback callback, object asyncState);
        UserCode EndLangNowLogin(out NMessagge msg, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        WebUserCode WebLogin(string name_ID_Email, string pw, string ip);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginWebLogin(string name_ID_Email, string pw, string ip, System.AsyncCallback callback, object asyncState);
        WebUserCode EndWebLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void Logout(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLogout(UserCode userCode, System.AsyncCallback callback, object asyncState);
        void EndLogout(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void LogoutPlus(UserCode userCode, string log);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginLogoutPlus(UserCode userCode, string log, System.AsyncCallback callback, object asyncState);
        void EndLogoutPlus(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool IsOnline(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginIsOnline(UserCode userCode, System.AsyncCallback callback, object asyncState);
        bool EndIsOnline(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        System.DateTime GetServerTime();
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetServerTime(System.AsyncCallback callback, object asyncState);
        System.DateTime EndGetServerTime(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge ChangePassword(UserCode userCode, string oldPassword, string newPassword);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginChangePassword(UserCode userCode, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState);
        NMessagge EndChangePassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool Enter3D(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginEnter3D(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        bool EndEnter3D(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        bool Render3D(UserCode userCode, string boxNo);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginRender3D(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState);
        bool EndRender3D(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void UpUserInfoAllotCheck(UserCode userCode, string proxyID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginUpUserInfoAllotCheck(UserCode userCode, string proxyID, System.AsyncCallback callback, object asyncState);
        void EndUpUserInfoAllotCheck(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        SearchTargets[] GetSearchWork(string uid, string lang, string log);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetSearchWork(string uid, string lang, string log, System.AsyncCallback callback, object asyncState);
        SearchTargets[] EndGetSearchWork(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void SubSearchLog(string uid, string log);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSubSearchLog(string uid, string log, System.AsyncCallback callback, object asyncState);
        void EndSubSearchLog(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        Box_Params[] GetBoxParams(string uid, string boxID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetBoxParams(string uid, string boxID, System.AsyncCallback callback, object asyncState);
        Box_Params[] EndGetBoxParams(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string[] SaveBoxParams(string uid, string boxID, Box_Params[] ds);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSaveBoxParams(string uid, string boxID, Box_Params[] ds, System.AsyncCallback callback, object asyncState);
        string[] EndSaveBoxParams(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int BoxParamsExKeyword(string uid, string lang, int idx, int pageSize);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginBoxParamsExKeyword(string uid, string lang, int idx, int pageSize, System.AsyncCallback callback, object asyncState);
        int EndBoxParamsExKeyword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int ExCopyToMultiLanguageFromOldData(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginExCopyToMultiLanguageFromOldData(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize, System.AsyncCallback callback, object asyncState);
        int EndExCopyToMultiLanguageFromOldData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        string CountOldPNameLanguage(string uid, string txtSearchBoxID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginCountOldPNameLanguage(string uid, string txtSearchBoxID, System.AsyncCallback callback, object asyncState);
        string EndCountOldPNameLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        ChatOnline[] GetChatOnline(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetChatOnline(UserCode userCode, System.AsyncCallback callback, object asyncState);
        ChatOnline[] EndGetChatOnline(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        FriendRelation[] GetFriendRelation(UserCode userCode);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetFriendRelation(UserCode userCode, System.AsyncCallback callback, object asyncState);
        FriendRelation[] EndGetFriendRelation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int SendMessage(out System.DateTime SendTime, UserCode userCode, string userList, string[] msg, string msgType);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSendMessage(UserCode userCode, string userList, string[] msg, string msgType, System.AsyncCallback callback, object asyncState);
        int EndSendMessage(out System.DateTime SendTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        NMessagge ChatApplication(out System.DateTime SendTime, UserCode userCode, string id, string msg, string msgType);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginChatApplication(UserCode userCode, string id, string msg, string msgType, System.AsyncCallback callback, object asyncState);
        NMessagge EndChatApplication(out System.DateTime SendTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        ChatData[] GetMessage(out Chat_Box_Templates[] chatBoxData, UserCode userCode, System.DateTime groupTime);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetMessage(UserCode userCode, System.DateTime groupTime, System.AsyncCallback callback, object asyncState);
        ChatData[] EndGetMessage(out Chat_Box_Templates[] chatBoxData, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int FriendRequired(out System.DateTime SendTime, UserCode userCode, string friendID, string relation, string note, string identifyMsg);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginFriendRequired(UserCode userCode, string friendID, string relation, string note, string identifyMsg, System.AsyncCallback callback, object asyncState);
        int EndFriendRequired(out System.DateTime SendTime, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int DeleteFriend(UserCode userCode, string friendID);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginDeleteFriend(UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState);
        int EndDeleteFriend(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        void SetChatOptions(UserCode userCode, bool on, int num);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSetChatOptions(UserCode userCode, bool on, int num, System.AsyncCallback callback, object asyncState);
        void EndSetChatOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute()]
        int AddOrUpdateRelation(UserCode userCode, string friendID, string relation, string note);
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginAddOrUpdateRelation(UserCode userCode, string friendID, string relation, string note, System.AsyncCallback callback, object asyncState);
        int EndAddOrUpdateRelation(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWcfServiceChannel : IWcfService, System.ServiceModel.IClientChannel {
    }
}
