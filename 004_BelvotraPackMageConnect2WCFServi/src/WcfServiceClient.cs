namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetPNameFixedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetPNameFixedDelegate;
        
        private System.Threading.SendOrPostCallback onSetPNameFixedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginRefreshBoxLibDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndRefreshBoxLibDelegate;
        
        private System.Threading.SendOrPostCallback onRefreshBoxLibCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxLibTimeDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxLibTimeDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxLibTimeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightChangeByIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightChangeByIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightChangeByIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetVersionDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetVersionDelegate;
        
        private System.Threading.SendOrPostCallback onGetVersionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxInfoDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxInfo2Delegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxInfo2Delegate;
        
        private System.Threading.SendOrPostCallback onGetBoxInfo2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxOverdueDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxOverdueDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxOverdueCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxMaterialDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxMaterialDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxMaterialCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxMaterialLevelDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxMaterialLevelDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxMaterialLevelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxMaterialLevelDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxMaterialLevelDDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxMaterialLevelDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetAndAddBoxMaterialDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetAndAddBoxMaterialDelegate;
        
        private System.Threading.SendOrPostCallback onSetAndAddBoxMaterialCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteBoxMaterialDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteBoxMaterialDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteBoxMaterialCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetAndAddBoxMaterialLevelDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetAndAddBoxMaterialLevelDelegate;
        
        private System.Threading.SendOrPostCallback onSetAndAddBoxMaterialLevelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteBoxMaterialLevelDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteBoxMaterialLevelDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteBoxMaterialLevelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginStepAndRepeatDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndStepAndRepeatDelegate;
        
        private System.Threading.SendOrPostCallback onStepAndRepeatCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetPurchaseOrderDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetPurchaseOrderDelegate;
        
        private System.Threading.SendOrPostCallback onGetPurchaseOrderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetBoxRightDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetBoxRightDelegate;
        
        private System.Threading.SendOrPostCallback onSetBoxRightCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetBoxSingleRightDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetBoxSingleRightDelegate;
        
        private System.Threading.SendOrPostCallback onSetBoxSingleRightCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetBoxAllRightDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetBoxAllRightDelegate;
        
        private System.Threading.SendOrPostCallback onSetBoxAllRightCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveBoxDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveBoxDelegate;
        
        private System.Threading.SendOrPostCallback onSaveBoxCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteBoxDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteBoxDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteBoxCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetMyBoxTemplatesDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetMyBoxTemplatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetMyBoxTemplatesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetUpdateBoxesDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetUpdateBoxesDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdateBoxesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveDesignDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveDesignDelegate;
        
        private System.Threading.SendOrPostCallback onSaveDesignCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginReceiveDsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndReceiveDsDelegate;
        
        private System.Threading.SendOrPostCallback onReceiveDsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLoadDesignDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLoadDesignDelegate;
        
        private System.Threading.SendOrPostCallback onLoadDesignCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightEditboxDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightEditboxDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightEditboxCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightManualLayoutDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightManualLayoutDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightManualLayoutCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightDesignDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightDesignDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightDesignCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightEditboxNewDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightEditboxNewDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightEditboxNewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightManualLayoutNewDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightManualLayoutNewDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightManualLayoutNewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightDesignNewDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightDesignNewDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightDesignNewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRightTextureNewDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRightTextureNewDelegate;
        
        private System.Threading.SendOrPostCallback onGetRightTextureNewCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginOperateLogDataInDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndOperateLogDataInDelegate;
        
        private System.Threading.SendOrPostCallback onOperateLogDataInCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginOperateLogDataIn2Delegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndOperateLogDataIn2Delegate;
        
        private System.Threading.SendOrPostCallback onOperateLogDataIn2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginUpLoadErrorDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndUpLoadErrorDelegate;
        
        private System.Threading.SendOrPostCallback onUpLoadErrorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDownErrorDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDownErrorDelegate;
        
        private System.Threading.SendOrPostCallback onDownErrorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginToGetErrorDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndToGetErrorDelegate;
        
        private System.Threading.SendOrPostCallback onToGetErrorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveBoxesSortDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveBoxesSortDelegate;
        
        private System.Threading.SendOrPostCallback onSaveBoxesSortCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginApiGetTokenIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndApiGetTokenIDDelegate;
        
        private System.Threading.SendOrPostCallback onApiGetTokenIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginApiScanLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndApiScanLoginDelegate;
        
        private System.Threading.SendOrPostCallback onApiScanLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginModifyLanguageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndModifyLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onModifyLanguageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginConnectDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndConnectDelegate;
        
        private System.Threading.SendOrPostCallback onConnectCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetServerDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetServerDelegate;
        
        private System.Threading.SendOrPostCallback onGetServerCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSendPackDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSendPackDelegate;
        
        private System.Threading.SendOrPostCallback onSendPackCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginRequestLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndRequestLoginDelegate;
        
        private System.Threading.SendOrPostCallback onRequestLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginUserLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndUserLoginDelegate;
        
        private System.Threading.SendOrPostCallback onUserLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginUserRequestLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndUserRequestLoginDelegate;
        
        private System.Threading.SendOrPostCallback onUserRequestLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSysLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSysLoginDelegate;
        
        private System.Threading.SendOrPostCallback onSysLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSysRequestLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSysRequestLoginDelegate;
        
        private System.Threading.SendOrPostCallback onSysRequestLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLangLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLangLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLangLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLangRequestLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLangRequestLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLangRequestLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSecretLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSecretLoginDelegate;
        
        private System.Threading.SendOrPostCallback onSecretLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSecretRequestLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSecretRequestLoginDelegate;
        
        private System.Threading.SendOrPostCallback onSecretRequestLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginRegNowLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndRegNowLoginDelegate;
        
        private System.Threading.SendOrPostCallback onRegNowLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLangNowLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLangNowLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLangNowLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginWebLoginDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndWebLoginDelegate;
        
        private System.Threading.SendOrPostCallback onWebLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLogoutDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLogoutDelegate;
        
        private System.Threading.SendOrPostCallback onLogoutCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginLogoutPlusDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndLogoutPlusDelegate;
        
        private System.Threading.SendOrPostCallback onLogoutPlusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginIsOnlineDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndIsOnlineDelegate;
        
        private System.Threading.SendOrPostCallback onIsOnlineCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetServerTimeDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetServerTimeDelegate;
        
        private System.Threading.SendOrPostCallback onGetServerTimeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginChangePasswordDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndChangePasswordDelegate;
        
        private System.Threading.SendOrPostCallback onChangePasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginEnter3DDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndEnter3DDelegate;
        
        private System.Threading.SendOrPostCallback onEnter3DCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginRender3DDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndRender3DDelegate;
        
        private System.Threading.SendOrPostCallback onRender3DCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginUpUserInfoAllotCheckDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndUpUserInfoAllotCheckDelegate;
        
        private System.Threading.SendOrPostCallback onUpUserInfoAllotCheckCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetSearchWorkDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetSearchWorkDelegate;
        
        private System.Threading.SendOrPostCallback onGetSearchWorkCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSubSearchLogDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSubSearchLogDelegate;
        
        private System.Threading.SendOrPostCallback onSubSearchLogCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxParamsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxParamsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxParamsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveBoxParamsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveBoxParamsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveBoxParamsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginBoxParamsExKeywordDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndBoxParamsExKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onBoxParamsExKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginExCopyToMultiLanguageFromOldDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndExCopyToMultiLanguageFromOldDataDelegate;
        
        private System.Threading.SendOrPostCallback onExCopyToMultiLanguageFromOldDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginCountOldPNameLanguageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndCountOldPNameLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onCountOldPNameLanguageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChatOnlineDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChatOnlineDelegate;
        
        private System.Threading.SendOrPostCallback onGetChatOnlineCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFriendRelationDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFriendRelationDelegate;
        
        private System.Threading.SendOrPostCallback onGetFriendRelationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSendMessageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSendMessageDelegate;
        
        private System.Threading.SendOrPostCallback onSendMessageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginChatApplicationDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndChatApplicationDelegate;
        
        private System.Threading.SendOrPostCallback onChatApplicationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetMessageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetMessageDelegate;
        
        private System.Threading.SendOrPostCallback onGetMessageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginFriendRequiredDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndFriendRequiredDelegate;
        
        private System.Threading.SendOrPostCallback onFriendRequiredCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteFriendDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteFriendDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteFriendCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetChatOptionsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetChatOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onSetChatOptionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginAddOrUpdateRelationDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndAddOrUpdateRelationDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrUpdateRelationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetHistoryDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetHistoryByIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetHistoryByIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetHistoryByIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetSysHistoryDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetSysHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetSysHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetOfflineMessageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetOfflineMessageDelegate;
        
        private System.Threading.SendOrPostCallback onGetOfflineMessageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChatFormInfoDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChatFormInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetChatFormInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChatBasicDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChatBasicDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetChatBasicDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginAddUserActiveDayDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndAddUserActiveDayDelegate;
        
        private System.Threading.SendOrPostCallback onAddUserActiveDayCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetOnlineUserDetailDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetOnlineUserDetailDelegate;
        
        private System.Threading.SendOrPostCallback onGetOnlineUserDetailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetUserSearchResDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetUserSearchResDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserSearchResCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRegAnalyseDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRegAnalyseDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetRegAnalyseDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetPayAnalyseDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetPayAnalyseDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetPayAnalyseDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetRreqAnalyseDataByRegionDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetRreqAnalyseDataByRegionDelegate;
        
        private System.Threading.SendOrPostCallback onGetRreqAnalyseDataByRegionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetCustomAnalyseDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetCustomAnalyseDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomAnalyseDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetCustomPayDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetCustomPayDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomPayDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFreqAnalyseDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFreqAnalyseDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetFreqAnalyseDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFreqAnalyseDataByTimeDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFreqAnalyseDataByTimeDelegate;
        
        private System.Threading.SendOrPostCallback onGetFreqAnalyseDataByTimeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxUseDataByUserDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxUseDataByUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxUseDataByUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxUseDataByBoxIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxUseDataByBoxIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxUseDataByBoxIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetAllBoxAnaDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetAllBoxAnaDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllBoxAnaDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxAnaDataByBoxIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxAnaDataByBoxIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxAnaDataByBoxIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxAnaDataByAllDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxAnaDataByAllDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxAnaDataByAllCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxAnaDataByFilterDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxAnaDataByFilterDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxAnaDataByFilterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginCheckPublishVersionDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndCheckPublishVersionDelegate;
        
        private System.Threading.SendOrPostCallback onCheckPublishVersionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetUpdataToolVersionDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetUpdataToolVersionDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdataToolVersionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginPublishProductDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndPublishProductDelegate;
        
        private System.Threading.SendOrPostCallback onPublishProductCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginPublishUpdataProductDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndPublishUpdataProductDelegate;
        
        private System.Threading.SendOrPostCallback onPublishUpdataProductCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetUseLogBySearchDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetUseLogBySearchDelegate;
        
        private System.Threading.SendOrPostCallback onGetUseLogBySearchCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetOnlineTabDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetOnlineTabDelegate;
        
        private System.Threading.SendOrPostCallback onGetOnlineTabCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChatAnaDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChatAnaDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetChatAnaDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChatBoxDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChatBoxDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetChatBoxDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteChatBoxDataDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteChatBoxDataDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteChatBoxDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSendCurBoxDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSendCurBoxDelegate;
        
        private System.Threading.SendOrPostCallback onSendCurBoxCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginForceLogoutDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndForceLogoutDelegate;
        
        private System.Threading.SendOrPostCallback onForceLogoutCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginChangeDictionaryValueDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndChangeDictionaryValueDelegate;
        
        private System.Threading.SendOrPostCallback onChangeDictionaryValueCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetDictionaryValueByCsRightDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetDictionaryValueByCsRightDelegate;
        
        private System.Threading.SendOrPostCallback onGetDictionaryValueByCsRightCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetDictionaryValuesDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetDictionaryValuesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDictionaryValuesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginUpdateMailStateDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndUpdateMailStateDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMailStateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetOrderUsersListDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetOrderUsersListDelegate;
        
        private System.Threading.SendOrPostCallback onGetOrderUsersListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetUseTrackByUserIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetUseTrackByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetUseTrackByUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetSalesPromotionsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetSalesPromotionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSalesPromotionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetOrdersListByUserIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetOrdersListByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetOrdersListByUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetPayedBoxesByUserIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetPayedBoxesByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetPayedBoxesByUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetChargeBoxUseByUserIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetChargeBoxUseByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetChargeBoxUseByUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetMultiLangListAndMDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetMultiLangListAndMDelegate;
        
        private System.Threading.SendOrPostCallback onGetMultiLangListAndMCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveMultiLangMDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveMultiLangMDelegate;
        
        private System.Threading.SendOrPostCallback onSaveMultiLangMCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSaveMultiLangMsSortDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSaveMultiLangMsSortDelegate;
        
        private System.Threading.SendOrPostCallback onSaveMultiLangMsSortCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginCopyLangFromAnotherDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndCopyLangFromAnotherDelegate;
        
        private System.Threading.SendOrPostCallback onCopyLangFromAnotherCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetLangBackupListDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetLangBackupListDelegate;
        
        private System.Threading.SendOrPostCallback onGetLangBackupListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginCreateLanguageBakDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndCreateLanguageBakDelegate;
        
        private System.Threading.SendOrPostCallback onCreateLanguageBakCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginRecoveryLanguageBakDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndRecoveryLanguageBakDelegate;
        
        private System.Threading.SendOrPostCallback onRecoveryLanguageBakCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginDeleteLanguageBakDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndDeleteLanguageBakDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteLanguageBakCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFreeBoxsConfigDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFreeBoxsConfigDelegate;
        
        private System.Threading.SendOrPostCallback onGetFreeBoxsConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFreeBoxsHistoryDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFreeBoxsHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetFreeBoxsHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetFreeBoxsConfigDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetFreeBoxsConfigDelegate;
        
        private System.Threading.SendOrPostCallback onSetFreeBoxsConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetFreeErrorLogsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetFreeErrorLogsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFreeErrorLogsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSendSystemMessageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSendSystemMessageDelegate;
        
        private System.Threading.SendOrPostCallback onSendSystemMessageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetDemoIDDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetDemoIDDelegate;
        
        private System.Threading.SendOrPostCallback onSetDemoIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetMessageReadDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetMessageReadDelegate;
        
        private System.Threading.SendOrPostCallback onSetMessageReadCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetSortSolutionDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetSortSolutionDelegate;
        
        private System.Threading.SendOrPostCallback onGetSortSolutionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetSortParamsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetSortParamsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSortParamsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetPNameLanguageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetPNameLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onGetPNameLanguageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetDefaultPNameLanguageDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetDefaultPNameLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onGetDefaultPNameLanguageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetHeaderKeysDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetHeaderKeysDelegate;
        
        private System.Threading.SendOrPostCallback onGetHeaderKeysCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginBuildHeaderDetailDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndBuildHeaderDetailDelegate;
        
        private System.Threading.SendOrPostCallback onBuildHeaderDetailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxRightListDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxRightListDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxRightListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxRightList2Delegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxRightList2Delegate;
        
        private System.Threading.SendOrPostCallback onGetBoxRightList2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxesHistoryDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxesHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxesHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetBoxLevelDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetBoxLevelDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxLevelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginSetSysBoxLevelListsDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndSetSysBoxLevelListsDelegate;
        
        private System.Threading.SendOrPostCallback onSetSysBoxLevelListsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetLevelListDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetLevelListDelegate;
        
        private System.Threading.SendOrPostCallback onGetLevelListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate onBeginGetPNameFixedDelegate;
        
        private System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate onEndGetPNameFixedDelegate;
        
        private System.Threading.SendOrPostCallback onGetPNameFixedCompletedDelegate;
    }
}
