/*
 * Part of a generated WCF client proxy that calls a remote IWcfService through ClientBase. The
 * operations shown here are reachable in up to three ways: a blocking method that forwards to
 * base.Channel, a Begin/End pair, and an event-based XxxAsync method. On the event path, XxxAsync
 * packs its arguments into an object array and hands three cached delegates to InvokeAsync.
 * OnBeginXxx unpacks that array by position and starts the call, OnEndXxx collects the results
 * into a new array, and OnXxxCompleted raises the XxxCompleted event with typed event args. The
 * cached delegates and the events are the only state these methods share.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Each operation with an event-based Async method caches three delegates here: one to
        /// start the call, one to end it and unpack the results, and one to raise the completed
        /// event. All three start null and are filled lazily by the matching Async method. This is
        /// a generated WCF client proxy marked with DebuggerStepThrough, so the debugger steps over
        /// its methods. Edits to this file are lost when the service reference is regenerated; add
        /// members in a separate part of this partial class.
        /// </summary>
        /// <summary>
        /// This reads the client endpoint for IWcfService from the application configuration file.
        /// ClientBase throws if the configuration holds no endpoint for the contract, or more than
        /// one.
        /// </summary>
        public WcfServiceClient() {
        }
        /// <summary>
        /// Selects the endpoint element with this name from the client configuration, so several
        /// endpoints for the same contract can sit side by side in one file. Binding, address and
        /// behaviors all come from that element.
        /// </summary>
        public WcfServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        /// <summary>
        /// Keeps the binding and behaviors of the named configuration endpoint but replaces its
        /// address with this string. ClientBase turns the string into an EndpointAddress, so it has
        /// to be a valid absolute URI.
        /// </summary>
        public WcfServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        /// <summary>
        /// Same as the string overload, except that an EndpointAddress object can also carry an
        /// identity and headers along with the URI.
        /// </summary>
        public WcfServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        /// <summary>
        /// Needs no configuration file at all: the binding and address supplied here fully define
        /// the endpoint, so the two must agree on scheme (for example an http address with an
        /// HTTP-based binding).
        /// </summary>
        public WcfServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        /// <summary>
        /// Completion events for the event-based XxxAsync methods. One event serves every
        /// overlapping call of its operation, so handlers tell calls apart by the UserState passed
        /// to the matching Async overload. The event is raised from OnXxxCompleted, which
        /// InvokeAsync posts through the synchronization context captured when the call started,
        /// for example the UI thread.
        /// </summary>
        public event System.EventHandler<SetPNameFixedCompletedEventArgs> SetPNameFixedCompleted;
        public event System.EventHandler<RefreshBoxLibCompletedEventArgs> RefreshBoxLibCompleted;
        public event System.EventHandler<GetBoxLibTimeCompletedEventArgs> GetBoxLibTimeCompleted;
        public event System.EventHandler<GetRightChangeByIDCompletedEventArgs> GetRightChangeByIDCompleted;
        public event System.EventHandler<GetVersionCompletedEventArgs> GetVersionCompleted;
        public event System.EventHandler<GetBoxInfoCompletedEventArgs> GetBoxInfoCompleted;
        public event System.EventHandler<GetBoxInfo2CompletedEventArgs> GetBoxInfo2Completed;
        public event System.EventHandler<GetBoxOverdueCompletedEventArgs> GetBoxOverdueCompleted;
        public event System.EventHandler<GetBoxMaterialCompletedEventArgs> GetBoxMaterialCompleted;
        public event System.EventHandler<GetBoxMaterialLevelCompletedEventArgs> GetBoxMaterialLevelCompleted;
        public event System.EventHandler<GetBoxMaterialLevelDCompletedEventArgs> GetBoxMaterialLevelDCompleted;
        public event System.EventHandler<SetAndAddBoxMaterialCompletedEventArgs> SetAndAddBoxMaterialCompleted;
        public event System.EventHandler<DeleteBoxMaterialCompletedEventArgs> DeleteBoxMaterialCompleted;
        public event System.EventHandler<SetAndAddBoxMaterialLevelCompletedEventArgs> SetAndAddBoxMaterialLevelCompleted;
        public event System.EventHandler<DeleteBoxMaterialLevelCompletedEventArgs> DeleteBoxMaterialLevelCompleted;
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs, which carries only Error, Cancelled and
        /// UserState. No result value reaches the handler of this event.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StepAndRepeatCompleted;
        public event System.EventHandler<GetPurchaseOrderCompletedEventArgs> GetPurchaseOrderCompleted;
        public event System.EventHandler<SetBoxRightCompletedEventArgs> SetBoxRightCompleted;
        public event System.EventHandler<SetBoxSingleRightCompletedEventArgs> SetBoxSingleRightCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetBoxAllRightCompleted;
        public event System.EventHandler<SaveBoxCompletedEventArgs> SaveBoxCompleted;
        public event System.EventHandler<DeleteBoxCompletedEventArgs> DeleteBoxCompleted;
        public event System.EventHandler<GetMyBoxTemplatesCompletedEventArgs> GetMyBoxTemplatesCompleted;
        public event System.EventHandler<GetUpdateBoxesCompletedEventArgs> GetUpdateBoxesCompleted;
        public event System.EventHandler<SaveDesignCompletedEventArgs> SaveDesignCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ReceiveDsCompleted;
        public event System.EventHandler<LoadDesignCompletedEventArgs> LoadDesignCompleted;
        public event System.EventHandler<GetRightEditboxCompletedEventArgs> GetRightEditboxCompleted;
        public event System.EventHandler<GetRightManualLayoutCompletedEventArgs> GetRightManualLayoutCompleted;
        public event System.EventHandler<GetRightDesignCompletedEventArgs> GetRightDesignCompleted;
        public event System.EventHandler<GetRightEditboxNewCompletedEventArgs> GetRightEditboxNewCompleted;
        public event System.EventHandler<GetRightManualLayoutNewCompletedEventArgs> GetRightManualLayoutNewCompleted;
        public event System.EventHandler<GetRightDesignNewCompletedEventArgs> GetRightDesignNewCompleted;
        public event System.EventHandler<GetRightTextureNewCompletedEventArgs> GetRightTextureNewCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OperateLogDataInCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OperateLogDataIn2Completed;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpLoadErrorCompleted;
        public event System.EventHandler<DownErrorCompletedEventArgs> DownErrorCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ToGetErrorCompleted;
        public event System.EventHandler<SaveBoxesSortCompletedEventArgs> SaveBoxesSortCompleted;
        public event System.EventHandler<ApiGetTokenIDCompletedEventArgs> ApiGetTokenIDCompleted;
        public event System.EventHandler<ApiScanLoginCompletedEventArgs> ApiScanLoginCompleted;
        public event System.EventHandler<ModifyLanguageCompletedEventArgs> ModifyLanguageCompleted;
        public event System.EventHandler<ConnectCompletedEventArgs> ConnectCompleted;
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        public event System.EventHandler<GetServerCompletedEventArgs> GetServerCompleted;
        public event System.EventHandler<SendPackCompletedEventArgs> SendPackCompleted;
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
        public event System.EventHandler<RequestLoginCompletedEventArgs> RequestLoginCompleted;
        public event System.EventHandler<UserLoginCompletedEventArgs> UserLoginCompleted;
        public event System.EventHandler<UserRequestLoginCompletedEventArgs> UserRequestLoginCompleted;
        public event System.EventHandler<SysLoginCompletedEventArgs> SysLoginCompleted;
        public event System.EventHandler<SysRequestLoginCompletedEventArgs> SysRequestLoginCompleted;
        public event System.EventHandler<LangLoginCompletedEventArgs> LangLoginCompleted;
        public event System.EventHandler<LangRequestLoginCompletedEventArgs> LangRequestLoginCompleted;
        public event System.EventHandler<SecretLoginCompletedEventArgs> SecretLoginCompleted;
        public event System.EventHandler<SecretRequestLoginCompletedEventArgs> SecretRequestLoginCompleted;
        public event System.EventHandler<RegNowLoginCompletedEventArgs> RegNowLoginCompleted;
        public event System.EventHandler<LangNowLoginCompletedEventArgs> LangNowLoginCompleted;
        public event System.EventHandler<WebLoginCompletedEventArgs> WebLoginCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutPlusCompleted;
        public event System.EventHandler<IsOnlineCompletedEventArgs> IsOnlineCompleted;
        public event System.EventHandler<GetServerTimeCompletedEventArgs> GetServerTimeCompleted;
        public event System.EventHandler<ChangePasswordCompletedEventArgs> ChangePasswordCompleted;
        public event System.EventHandler<Enter3DCompletedEventArgs> Enter3DCompleted;
        public event System.EventHandler<Render3DCompletedEventArgs> Render3DCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpUserInfoAllotCheckCompleted;
        public event System.EventHandler<GetSearchWorkCompletedEventArgs> GetSearchWorkCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SubSearchLogCompleted;
        public event System.EventHandler<GetBoxParamsCompletedEventArgs> GetBoxParamsCompleted;
        public event System.EventHandler<SaveBoxParamsCompletedEventArgs> SaveBoxParamsCompleted;
        public event System.EventHandler<BoxParamsExKeywordCompletedEventArgs> BoxParamsExKeywordCompleted;
        public event System.EventHandler<ExCopyToMultiLanguageFromOldDataCompletedEventArgs> ExCopyToMultiLanguageFromOldDataCompleted;
        public event System.EventHandler<CountOldPNameLanguageCompletedEventArgs> CountOldPNameLanguageCompleted;
        public event System.EventHandler<GetChatOnlineCompletedEventArgs> GetChatOnlineCompleted;
        public event System.EventHandler<GetFriendRelationCompletedEventArgs> GetFriendRelationCompleted;
        public event System.EventHandler<SendMessageCompletedEventArgs> SendMessageCompleted;
        public event System.EventHandler<ChatApplicationCompletedEventArgs> ChatApplicationCompleted;
        public event System.EventHandler<GetMessageCompletedEventArgs> GetMessageCompleted;
        public event System.EventHandler<FriendRequiredCompletedEventArgs> FriendRequiredCompleted;
        public event System.EventHandler<DeleteFriendCompletedEventArgs> DeleteFriendCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetChatOptionsCompleted;
        public event System.EventHandler<AddOrUpdateRelationCompletedEventArgs> AddOrUpdateRelationCompleted;
        public event System.EventHandler<GetHistoryCompletedEventArgs> GetHistoryCompleted;
        public event System.EventHandler<GetHistoryByIDCompletedEventArgs> GetHistoryByIDCompleted;
        public event System.EventHandler<GetSysHistoryCompletedEventArgs> GetSysHistoryCompleted;
        public event System.EventHandler<GetOfflineMessageCompletedEventArgs> GetOfflineMessageCompleted;
        public event System.EventHandler<GetChatFormInfoCompletedEventArgs> GetChatFormInfoCompleted;
        public event System.EventHandler<GetChatBasicDataCompletedEventArgs> GetChatBasicDataCompleted;
        public event System.EventHandler<AddUserActiveDayCompletedEventArgs> AddUserActiveDayCompleted;
        public event System.EventHandler<GetOnlineUserDetailCompletedEventArgs> GetOnlineUserDetailCompleted;
        public event System.EventHandler<GetUserSearchResCompletedEventArgs> GetUserSearchResCompleted;
        public event System.EventHandler<GetRegAnalyseDataCompletedEventArgs> GetRegAnalyseDataCompleted;
        public event System.EventHandler<GetPayAnalyseDataCompletedEventArgs> GetPayAnalyseDataCompleted;
        public event System.EventHandler<GetRreqAnalyseDataByRegionCompletedEventArgs> GetRreqAnalyseDataByRegionCompleted;
        public event System.EventHandler<GetCustomAnalyseDataCompletedEventArgs> GetCustomAnalyseDataCompleted;
        public event System.EventHandler<GetCustomPayDataCompletedEventArgs> GetCustomPayDataCompleted;
        public event System.EventHandler<GetFreqAnalyseDataCompletedEventArgs> GetFreqAnalyseDataCompleted;
        public event System.EventHandler<GetFreqAnalyseDataByTimeCompletedEventArgs> GetFreqAnalyseDataByTimeCompleted;
        public event System.EventHandler<GetBoxUseDataByUserCompletedEventArgs> GetBoxUseDataByUserCompleted;
        public event System.EventHandler<GetBoxUseDataByBoxIDCompletedEventArgs> GetBoxUseDataByBoxIDCompleted;
        public event System.EventHandler<GetAllBoxAnaDataCompletedEventArgs> GetAllBoxAnaDataCompleted;
        public event System.EventHandler<GetBoxAnaDataByBoxIDCompletedEventArgs> GetBoxAnaDataByBoxIDCompleted;
        public event System.EventHandler<GetBoxAnaDataByAllCompletedEventArgs> GetBoxAnaDataByAllCompleted;
        public event System.EventHandler<GetBoxAnaDataByFilterCompletedEventArgs> GetBoxAnaDataByFilterCompleted;
        public event System.EventHandler<CheckPublishVersionCompletedEventArgs> CheckPublishVersionCompleted;
        public event System.EventHandler<GetUpdataToolVersionCompletedEventArgs> GetUpdataToolVersionCompleted;
        public event System.EventHandler<PublishProductCompletedEventArgs> PublishProductCompleted;
        public event System.EventHandler<PublishUpdataProductCompletedEventArgs> PublishUpdataProductCompleted;
        public event System.EventHandler<GetUseLogBySearchCompletedEventArgs> GetUseLogBySearchCompleted;
        public event System.EventHandler<GetOnlineTabCompletedEventArgs> GetOnlineTabCompleted;
        public event System.EventHandler<GetChatAnaDataCompletedEventArgs> GetChatAnaDataCompleted;
        public event System.EventHandler<GetChatBoxDataCompletedEventArgs> GetChatBoxDataCompleted;
        public event System.EventHandler<DeleteChatBoxDataCompletedEventArgs> DeleteChatBoxDataCompleted;
        public event System.EventHandler<SendCurBoxCompletedEventArgs> SendCurBoxCompleted;
        public event System.EventHandler<ForceLogoutCompletedEventArgs> ForceLogoutCompleted;
        public event System.EventHandler<ChangeDictionaryValueCompletedEventArgs> ChangeDictionaryValueCompleted;
        public event System.EventHandler<GetDictionaryValueByCsRightCompletedEventArgs> GetDictionaryValueByCsRightCompleted;
        public event System.EventHandler<GetDictionaryValuesCompletedEventArgs> GetDictionaryValuesCompleted;
        public event System.EventHandler<UpdateMailStateCompletedEventArgs> UpdateMailStateCompleted;
        public event System.EventHandler<GetOrderUsersListCompletedEventArgs> GetOrderUsersListCompleted;
        public event System.EventHandler<GetUseTrackByUserIDCompletedEventArgs> GetUseTrackByUserIDCompleted;
        public event System.EventHandler<GetSalesPromotionsCompletedEventArgs> GetSalesPromotionsCompleted;
        public event System.EventHandler<GetOrdersListByUserIDCompletedEventArgs> GetOrdersListByUserIDCompleted;
        public event System.EventHandler<GetPayedBoxesByUserIDCompletedEventArgs> GetPayedBoxesByUserIDCompleted;
        public event System.EventHandler<GetChargeBoxUseByUserIDCompletedEventArgs> GetChargeBoxUseByUserIDCompleted;
        public event System.EventHandler<GetMultiLangListAndMCompletedEventArgs> GetMultiLangListAndMCompleted;
        public event System.EventHandler<SaveMultiLangMCompletedEventArgs> SaveMultiLangMCompleted;
        public event System.EventHandler<SaveMultiLangMsSortCompletedEventArgs> SaveMultiLangMsSortCompleted;
        public event System.EventHandler<CopyLangFromAnotherCompletedEventArgs> CopyLangFromAnotherCompleted;
        public event System.EventHandler<GetLangBackupListCompletedEventArgs> GetLangBackupListCompleted;
        public event System.EventHandler<CreateLanguageBakCompletedEventArgs> CreateLanguageBakCompleted;
        public event System.EventHandler<RecoveryLanguageBakCompletedEventArgs> RecoveryLanguageBakCompleted;
        public event System.EventHandler<DeleteLanguageBakCompletedEventArgs> DeleteLanguageBakCompleted;
        public event System.EventHandler<GetFreeBoxsConfigCompletedEventArgs> GetFreeBoxsConfigCompleted;
        public event System.EventHandler<GetFreeBoxsHistoryCompletedEventArgs> GetFreeBoxsHistoryCompleted;
        public event System.EventHandler<SetFreeBoxsConfigCompletedEventArgs> SetFreeBoxsConfigCompleted;
        public event System.EventHandler<GetFreeErrorLogsCompletedEventArgs> GetFreeErrorLogsCompleted;
        public event System.EventHandler<SendSystemMessageCompletedEventArgs> SendSystemMessageCompleted;
        public event System.EventHandler<SetDemoIDCompletedEventArgs> SetDemoIDCompleted;
        public event System.EventHandler<SetMessageReadCompletedEventArgs> SetMessageReadCompleted;
        public event System.EventHandler<GetSortSolutionCompletedEventArgs> GetSortSolutionCompleted;
        public event System.EventHandler<GetSortParamsCompletedEventArgs> GetSortParamsCompleted;
        public event System.EventHandler<GetPNameLanguageCompletedEventArgs> GetPNameLanguageCompleted;
        public event System.EventHandler<GetDefaultPNameLanguageCompletedEventArgs> GetDefaultPNameLanguageCompleted;
        public event System.EventHandler<GetHeaderKeysCompletedEventArgs> GetHeaderKeysCompleted;
        public event System.EventHandler<BuildHeaderDetailCompletedEventArgs> BuildHeaderDetailCompleted;
        public event System.EventHandler<GetBoxRightListCompletedEventArgs> GetBoxRightListCompleted;
        public event System.EventHandler<GetBoxRightList2CompletedEventArgs> GetBoxRightList2Completed;
        public event System.EventHandler<GetBoxesHistoryCompletedEventArgs> GetBoxesHistoryCompleted;
        public event System.EventHandler<GetBoxLevelCompletedEventArgs> GetBoxLevelCompleted;
        public event System.EventHandler<SetSysBoxLevelListsCompletedEventArgs> SetSysBoxLevelListsCompleted;
        public event System.EventHandler<GetLevelListCompletedEventArgs> GetLevelListCompleted;
        public event System.EventHandler<GetPNameFixedCompletedEventArgs> GetPNameFixedCompleted;
        /// <summary>
        /// Blocks the calling thread until the service replies. Touching base.Channel creates and
        /// opens the channel on first use. A service fault or a transport failure surfaces here as
        /// an exception, such as FaultException, CommunicationException or TimeoutException, and is
        /// not returned inside the NMessagge.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SetPNameFixed(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, string pName_List) {
            return base.Channel.SetPNameFixed(userCode, boxID, pName_List);
        }
        /// <summary>
        /// Starts the call in the Begin/End style. The callback runs when the reply arrives, and
        /// the same IAsyncResult must then be passed to EndSetPNameFixed to get the result.
        /// EditorBrowsable Advanced hides this pair from default IntelliSense, which steers callers
        /// toward the blocking method or SetPNameFixedAsync.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetPNameFixed(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, string pName_List, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetPNameFixed(userCode, boxID, pName_List, callback, asyncState);
        }
        /// <summary>
        /// Completes a call started by BeginSetPNameFixed. It blocks if the reply has not arrived
        /// yet, and any exception raised by the call is thrown here rather than in Begin.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSetPNameFixed(System.IAsyncResult result) {
            return base.Channel.EndSetPNameFixed(result);
        }
        /// <summary>
        /// Called by InvokeAsync with the array built in SetPNameFixedAsync. Index 0 is the
        /// UserCode, 1 is boxID and 2 is pName_List. Changing the packing order in one method
        /// without the other swaps boxID and pName_List silently, because both are strings. A wrong
        /// type at index 0 fails with InvalidCastException when the call starts.
        /// </summary>
        private System.IAsyncResult OnBeginSetPNameFixed(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxID = ((string)(inValues[1]));
            string pName_List = ((string)(inValues[2]));
            return this.BeginSetPNameFixed(userCode, boxID, pName_List, callback, asyncState);
        }
        /// <summary>
        /// Wraps the single NMessagge in a one-element array. InvokeAsync hands this array on as
        /// Results, and that is the layout SetPNameFixedCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndSetPNameFixed(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndSetPNameFixed(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Runs on the captured synchronization context with an InvokeAsyncCompletedEventArgs as
        /// state. If no handler is attached, nothing happens: the result and any error of the call
        /// are dropped without notice.
        /// </summary>
        private void OnSetPNameFixedCompleted(object state) {
            if ((this.SetPNameFixedCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetPNameFixedCompleted(this, new SetPNameFixedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers cannot tell overlapping
        /// calls of this operation apart.
        /// </summary>
        public void SetPNameFixedAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, string pName_List) {
            this.SetPNameFixedAsync(userCode, boxID, pName_List, null);
        }
        /// <summary>
        /// The three delegates are built on the first call only and then reused by every later call
        /// on this client instance. Each call still gets its own argument array, so calls do not
        /// share argument state through these fields.
        /// </summary>
        public void SetPNameFixedAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, string pName_List, object userState) {
            if ((this.onBeginSetPNameFixedDelegate == null)) {
                this.onBeginSetPNameFixedDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSetPNameFixed);
            }
            if ((this.onEndSetPNameFixedDelegate == null)) {
                this.onEndSetPNameFixedDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSetPNameFixed);
            }
            if ((this.onSetPNameFixedCompletedDelegate == null)) {
                this.onSetPNameFixedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPNameFixedCompleted);
            }
            // InvokeAsync starts the operation through the begin delegate and, when it finishes,
            // calls the end delegate. It then posts the completed delegate with the results, the
            // error, the cancel flag and userState, so a failure of the call reaches the handler
            // as e.Error.
            base.InvokeAsync(this.onBeginSetPNameFixedDelegate, new object[] {
                        userCode,
                        boxID,
                        pName_List}, this.onEndSetPNameFixedDelegate, this.onSetPNameFixedCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call with the UserCode as its only input. It returns the service's NMessagge,
        /// and failures arrive as exceptions in the same way as SetPNameFixed.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge RefreshBoxLib(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.RefreshBoxLib(userCode);
        }
        /// <summary>
        /// Begin/End entry for RefreshBoxLib. The callback fires on completion and EndRefreshBoxLib
        /// must receive the same IAsyncResult.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRefreshBoxLib(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRefreshBoxLib(userCode, callback, asyncState);
        }
        /// <summary>
        /// Blocks until the reply arrives and throws any exception raised by the call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndRefreshBoxLib(System.IAsyncResult result) {
            return base.Channel.EndRefreshBoxLib(result);
        }
        /// <summary>
        /// Only index 0 is read, matching the one-element array that RefreshBoxLibAsync builds.
        /// </summary>
        private System.IAsyncResult OnBeginRefreshBoxLib(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginRefreshBoxLib(userCode, callback, asyncState);
        }
        /// <summary>
        /// One-element array holding the NMessagge, which becomes Results for
        /// RefreshBoxLibCompletedEventArgs.
        /// </summary>
        private object[] OnEndRefreshBoxLib(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndRefreshBoxLib(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises RefreshBoxLibCompleted only when a handler is attached. Without one, the outcome
        /// of the call is discarded.
        /// </summary>
        private void OnRefreshBoxLibCompleted(object state) {
            if ((this.RefreshBoxLibCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.RefreshBoxLibCompleted(this, new RefreshBoxLibCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void RefreshBoxLibAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.RefreshBoxLibAsync(userCode, null);
        }
        /// <summary>
        /// Builds the three cached delegates on first use, then starts the call through
        /// InvokeAsync.
        /// </summary>
        public void RefreshBoxLibAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginRefreshBoxLibDelegate == null)) {
                this.onBeginRefreshBoxLibDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginRefreshBoxLib);
            }
            if ((this.onEndRefreshBoxLibDelegate == null)) {
                this.onEndRefreshBoxLibDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndRefreshBoxLib);
            }
            if ((this.onRefreshBoxLibCompletedDelegate == null)) {
                this.onRefreshBoxLibCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRefreshBoxLibCompleted);
            }
            // The single UserCode is wrapped in an array because InvokeAsync takes arguments as
            // object[], whatever their number.
            base.InvokeAsync(this.onBeginRefreshBoxLibDelegate, new object[] {
                        userCode}, this.onEndRefreshBoxLibDelegate, this.onRefreshBoxLibCompletedDelegate, userState);
        }
        /// <summary>
        /// Returns the DateTime and also fills msg through an out parameter. Both come from the
        /// same reply, so msg is set whenever the call returns normally.
        /// </summary>
        public System.DateTime GetBoxLibTime(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxLibTime(out msg, userCode);
        }
        /// <summary>
        /// Only userCode is passed in, because msg is produced by the service and is not an input.
        /// It comes back, together with the DateTime, when the call ends.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxLibTime(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxLibTime(userCode, callback, asyncState);
        }
        /// <summary>
        /// Completes the call and yields two values: msg through the out parameter and the DateTime
        /// as the return value. Exceptions raised by the call are thrown here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime EndGetBoxLibTime(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetBoxLibTime(out msg, result);
        }
        /// <summary>
        /// Reads the UserCode from index 0, the only entry GetBoxLibTimeAsync packs.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxLibTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetBoxLibTime(userCode, callback, asyncState);
        }
        /// <summary>
        /// Out values go first and the return value last: Results[0] is the NMessagge and
        /// Results[1] is the DateTime. GetBoxLibTimeCompletedEventArgs receives this exact order,
        /// so swapping the two entries would mismatch what the event args expect.
        /// </summary>
        private object[] OnEndGetBoxLibTime(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg;
            System.DateTime retVal = this.EndGetBoxLibTime(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        /// <summary>
        /// Raises GetBoxLibTimeCompleted with the two-element result array. If no handler is
        /// attached, nothing is raised.
        /// </summary>
        private void OnGetBoxLibTimeCompleted(object state) {
            if ((this.GetBoxLibTimeCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxLibTimeCompleted(this, new GetBoxLibTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetBoxLibTimeAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetBoxLibTimeAsync(userCode, null);
        }
        /// <summary>
        /// Same lazy three-delegate setup as the other Async methods, keyed to the GetBoxLibTime
        /// handlers.
        /// </summary>
        public void GetBoxLibTimeAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetBoxLibTimeDelegate == null)) {
                this.onBeginGetBoxLibTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxLibTime);
            }
            if ((this.onEndGetBoxLibTimeDelegate == null)) {
                this.onEndGetBoxLibTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxLibTime);
            }
            if ((this.onGetBoxLibTimeCompletedDelegate == null)) {
                this.onGetBoxLibTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxLibTimeCompleted);
            }
            // Only the input argument is packed here. The out value msg is not part of this array.
            base.InvokeAsync(this.onBeginGetBoxLibTimeDelegate, new object[] {
                        userCode}, this.onEndGetBoxLibTimeDelegate, this.onGetBoxLibTimeCompletedDelegate, userState);
        }
        /// <summary>
        /// Returns an array of Right_Change_Track for the given UserCode, as the service sends it.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] GetRightChangeByID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetRightChangeByID(userCode);
        }
        /// <summary>
        /// Begin/End entry for GetRightChangeByID. The callback runs on completion and the
        /// IAsyncResult goes to EndGetRightChangeByID.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightChangeByID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightChangeByID(userCode, callback, asyncState);
        }
        /// <summary>
        /// Blocks until completion and throws any exception raised by the call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] EndGetRightChangeByID(System.IAsyncResult result) {
            return base.Channel.EndGetRightChangeByID(result);
        }
        /// <summary>
        /// Reads the UserCode from index 0, matching the packing in GetRightChangeByIDAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightChangeByID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetRightChangeByID(userCode, callback, asyncState);
        }
        /// <summary>
        /// The whole array is stored as one element, so Results has length 1 and Results[0] is the
        /// Right_Change_Track array itself, not its spread-out items.
        /// </summary>
        private object[] OnEndGetRightChangeByID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] retVal = this.EndGetRightChangeByID(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises GetRightChangeByIDCompleted when a handler is attached. Otherwise the result is
        /// discarded.
        /// </summary>
        private void OnGetRightChangeByIDCompleted(object state) {
            if ((this.GetRightChangeByIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightChangeByIDCompleted(this, new GetRightChangeByIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetRightChangeByIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetRightChangeByIDAsync(userCode, null);
        }
        /// <summary>
        /// Lazily builds and caches the three GetRightChangeByID delegates, then starts the call.
        /// </summary>
        public void GetRightChangeByIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetRightChangeByIDDelegate == null)) {
                this.onBeginGetRightChangeByIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetRightChangeByID);
            }
            if ((this.onEndGetRightChangeByIDDelegate == null)) {
                this.onEndGetRightChangeByIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetRightChangeByID);
            }
            if ((this.onGetRightChangeByIDCompletedDelegate == null)) {
                this.onGetRightChangeByIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightChangeByIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightChangeByIDDelegate, new object[] {
                        userCode}, this.onEndGetRightChangeByIDDelegate, this.onGetRightChangeByIDCompletedDelegate, userState);
        }
        /// <summary>
        /// Returns Right_Change_Track[], the same element type and the same single UserCode input
        /// as GetRightChangeByID. Callers get an array of those records, not a single value.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] GetVersion(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetVersion(userCode);
        }
        /// <summary>
        /// Begin/End entry for GetVersion, following the same callback and IAsyncResult pairing as
        /// the other operations.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVersion(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVersion(userCode, callback, asyncState);
        }
        /// <summary>
        /// Blocks until completion and returns the Right_Change_Track array, or throws the call's
        /// exception.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] EndGetVersion(System.IAsyncResult result) {
            return base.Channel.EndGetVersion(result);
        }
        /// <summary>
        /// Index 0 holds the UserCode packed by GetVersionAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetVersion(userCode, callback, asyncState);
        }
        /// <summary>
        /// Places the returned array at Results[0] for GetVersionCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetVersion(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] retVal = this.EndGetVersion(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises GetVersionCompleted only if a handler is attached.
        /// </summary>
        private void OnGetVersionCompleted(object state) {
            if ((this.GetVersionCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVersionCompleted(this, new GetVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetVersionAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetVersionAsync(userCode, null);
        }
        /// <summary>
        /// Caches the three GetVersion delegates on first use and reuses them on every later call
        /// from this client instance.
        /// </summary>
        public void GetVersionAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetVersionDelegate == null)) {
                this.onBeginGetVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetVersion);
            }
            if ((this.onEndGetVersionDelegate == null)) {
                this.onEndGetVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetVersion);
            }
            if ((this.onGetVersionCompletedDelegate == null)) {
                this.onGetVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVersionCompleted);
            }
            // Hands the arguments and delegates to InvokeAsync, which reports completion through
            // GetVersionCompleted.
            base.InvokeAsync(this.onBeginGetVersionDelegate, new object[] {
                        userCode}, this.onEndGetVersionDelegate, this.onGetVersionCompletedDelegate, userState);
        }
        /// <summary>
        /// Returns a Box_Info array and also fills serverTime through an out parameter from the
        /// same reply. As in GetBoxLibTime, the out value comes before the input in the signature.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Info[] GetBoxInfo(out System.DateTime serverTime, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxInfo(out serverTime, userCode);
        }
        /// <summary>
        /// Takes only userCode, because serverTime is produced by the service and is not an input.
        /// The callback fires when the reply is ready to be collected.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxInfo(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxInfo(userCode, callback, asyncState);
        }
    }
}
