namespace Belvotra.PackMage.MultiLanguage.ServiceReference {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IMultiLangSvc")]
    public interface IMultiLangSvc
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserID", ReplyAction="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserIDResponse")]
        System.Collections.Generic.List<Multi_Language_M> GetRelatedLangMsByUserID(string userID, int languageMode);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserID", ReplyAction="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserIDResponse")]
        System.IAsyncResult BeginGetRelatedLangMsByUserID(string userID, int languageMode, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_M> EndGetRelatedLangMsByUserID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModular", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModularResponse")]
        System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModular", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModularResponse")]
        System.IAsyncResult BeginGetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByModular(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAllResponse")]
        System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAllResponse")]
        System.IAsyncResult BeginGetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByAll(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControls", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControlsResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetLanguageDsForControls(string userID, string languageName, string modular);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControls", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControlsResponse")]
        System.IAsyncResult BeginGetLanguageDsForControls(string userID, string languageName, string modular, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetLanguageDsForControls(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/P_Language_Submit", ReplyAction="http://tempuri.org/IMultiLangSvc/P_Language_SubmitResponse")]
        int P_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/P_Language_Submit", ReplyAction="http://tempuri.org/IMultiLangSvc/P_Language_SubmitResponse")]
        System.IAsyncResult BeginP_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin, System.AsyncCallback callback, object asyncState);
        
        int EndP_Language_Submit(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/AddFieldsToDB", ReplyAction="http://tempuri.org/IMultiLangSvc/AddFieldsToDBResponse")]
        bool AddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/AddFieldsToDB", ReplyAction="http://tempuri.org/IMultiLangSvc/AddFieldsToDBResponse")]
        System.IAsyncResult BeginAddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields, System.AsyncCallback callback, object asyncState);
        
        bool EndAddFieldsToDB(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/DeleteDirty", ReplyAction="http://tempuri.org/IMultiLangSvc/DeleteDirtyResponse")]
        bool DeleteDirty(string userID, string modular);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/DeleteDirty", ReplyAction="http://tempuri.org/IMultiLangSvc/DeleteDirtyResponse")]
        System.IAsyncResult BeginDeleteDirty(string userID, string modular, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteDirty(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/CopyLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/CopyLanguageResponse")]
        bool CopyLanguage(string userID, string fromID, string toID, string languageName);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/CopyLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/CopyLanguageResponse")]
        System.IAsyncResult BeginCopyLanguage(string userID, string fromID, string toID, string languageName, System.AsyncCallback callback, object asyncState);
        
        bool EndCopyLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetOneLanguageDs", ReplyAction="http://tempuri.org/IMultiLangSvc/GetOneLanguageDsResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetOneLanguageDs", ReplyAction="http://tempuri.org/IMultiLangSvc/GetOneLanguageDsResponse")]
        System.IAsyncResult BeginGetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetOneLanguageDs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetBoxParams", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxParamsResponse")]
        System.Collections.Generic.List<Box_Params> GetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetBoxParams", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxParamsResponse")]
        System.IAsyncResult BeginGetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Box_Params> EndGetBoxParams(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/CountWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/CountWorldsResponse")]
        int CountWorlds(string userID, string languageName, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/CountWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/CountWorldsResponse")]
        System.IAsyncResult BeginCountWorlds(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndCountWorlds(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetWorldsResponse")]
        System.Collections.Generic.List<string> GetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetWorldsResponse")]
        System.IAsyncResult BeginGetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<string> EndGetWorlds(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/SubmitWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/SubmitWorldsResponse")]
        int SubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/SubmitWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/SubmitWorldsResponse")]
        System.IAsyncResult BeginSubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndSubmitWorlds(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguageResponse")]
        System.Collections.Generic.Dictionary<string, PName_Language> GetBoxPNameLanguage(string userID, string languageName, string boxNo);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguageResponse")]
        System.IAsyncResult BeginGetBoxPNameLanguage(string userID, string languageName, string boxNo, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, PName_Language> EndGetBoxPNameLanguage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAllResponse")]
        System.Collections.Generic.List<ModularControlItem> GetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAllResponse")]
        System.IAsyncResult BeginGetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ModularControlItem> EndGetLanguageControlsByAll(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageByPage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageByPageResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageByPage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageByPageResponse")]
        System.IAsyncResult BeginGetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetLanguageByPage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCount", ReplyAction="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCountResponse")]
        int GetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCount", ReplyAction="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCountResponse")]
        System.IAsyncResult BeginGetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndGetFieldsTotalCount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetTargetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetTargetWorldsResponse")]
        System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> GetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetTargetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetTargetWorldsResponse")]
        System.IAsyncResult BeginGetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> EndGetTargetWorlds(System.IAsyncResult result);
    }
}
