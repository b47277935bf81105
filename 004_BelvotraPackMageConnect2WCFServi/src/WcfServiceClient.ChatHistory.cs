/*
 * Exposes each remote operation three ways, and every way ends up calling base.Channel, the proxy
 * that ClientBase<IWcfService> builds for the configured endpoint. The first is a blocking call.
 * The second is a Begin/End pair that starts the call and later collects the reply through an
 * IAsyncResult. The third is an event-based XxxAsync method. That method packs its arguments into
 * an object[] and builds three delegates on first use, caching them in fields for later calls. It
 * then hands them to ClientBase.InvokeAsync, which runs OnBeginXxx to unpack the array and call
 * BeginXxx, then OnEndXxx to call EndXxx and pack the out values and return value into an array,
 * and finally OnXxxCompleted to raise the XxxCompleted event. A caller of an XxxAsync method must
 * therefore have a handler on the matching event by the time the reply arrives, or the result is
 * dropped.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {
        
        /// <summary>
        /// Starts the relation update without blocking the caller. The four arguments are packed in
        /// the order userCode, friendID, relation, note, and the begin delegate receives them as
        /// inValues in exactly that order. userState is never looked at here; it is carried through
        /// to the completed event args so a caller running several updates at once can tell which
        /// one finished.
        /// </summary>
        public void AddOrUpdateRelationAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string friendID, string relation, string note, object userState) {
            // Each delegate is created only while its field is still null, so the first call
            // builds it and every later call on the same client reuses that instance.
            if ((this.onBeginAddOrUpdateRelationDelegate == null)) {
                this.onBeginAddOrUpdateRelationDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginAddOrUpdateRelation);
            }
            // The end delegate runs once the channel reports completion; InvokeAsync gives it the
            // IAsyncResult so the reply can be collected.
            if ((this.onEndAddOrUpdateRelationDelegate == null)) {
                this.onEndAddOrUpdateRelationDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndAddOrUpdateRelation);
            }
            // The completion callback is a SendOrPostCallback because InvokeAsync posts it through
            // the synchronization context captured when the call began; in a UI application that
            // means the completed event fires on the thread that called this method.
            if ((this.onAddOrUpdateRelationCompletedDelegate == null)) {
                this.onAddOrUpdateRelationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrUpdateRelationCompleted);
            }
            // InvokeAsync returns at once. A failure of the remote call does not surface here; it
            // is delivered later in the Error property of the completed event args.
            base.InvokeAsync(this.onBeginAddOrUpdateRelationDelegate, new object[] {
                        userCode,
                        friendID,
                        relation,
                        note}, this.onEndAddOrUpdateRelationDelegate, this.onAddOrUpdateRelationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies or the binding's timeout expires. The out parameters
        /// searchTime, count and pageLength are filled from the same reply as the returned array.
        /// Service faults and transport failures reach the caller as exceptions from this call.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] GetHistory(out System.DateTime searchTime, out int count, out int pageLength, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, bool isFirstLink) {
            return base.Channel.GetHistory(out searchTime, out count, out pageLength, userCode, id, chatType, isFirstLink);
        }
        
        /// <summary>
        /// Starts the history call and returns an IAsyncResult right away. The callback runs when
        /// the reply arrives, and EndGetHistory must then be called with that same IAsyncResult to
        /// obtain the data. The attribute hides the method from code completion in editors that
        /// honour it, steering ordinary callers to GetHistory or GetHistoryAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHistory(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, bool isFirstLink, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHistory(userCode, id, chatType, isFirstLink, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by BeginGetHistory, blocking if the reply has not arrived yet.
        /// It yields the same three out values as the blocking GetHistory, and any exception from
        /// the remote call is thrown here rather than from the Begin method.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] EndGetHistory(out System.DateTime searchTime, out int count, out int pageLength, System.IAsyncResult result) {
            return base.Channel.EndGetHistory(out searchTime, out count, out pageLength, result);
        }
        
        /// <summary>
        /// Unpacks the argument array built in GetHistoryAsync by position: 0 is userCode, 1 is id,
        /// 2 is chatType, 3 is isFirstLink. The bool cast is an unboxing conversion and fails with
        /// InvalidCastException if anything other than a boxed bool sits at index 3. The array is
        /// only built by GetHistoryAsync, whose typed parameters guarantee the match. For example,
        /// GetHistoryAsync(uc, "7", t, true) stores a boxed true at index 3, which comes back here
        /// as isFirstLink = true.
        /// </summary>
        private System.IAsyncResult OnBeginGetHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string id = ((string)(inValues[1]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType = ((Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType)(inValues[2]));
            bool isFirstLink = ((bool)(inValues[3]));
            return this.BeginGetHistory(userCode, id, chatType, isFirstLink, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the reply as one array in the order searchTime, count, pageLength, then the
        /// message array. That array becomes e.Results in OnGetHistoryCompleted and is handed
        /// unchanged to GetHistoryCompletedEventArgs, so the messages sit at index 3. Reordering
        /// these entries changes what that class receives at each position.
        /// </summary>
        private object[] OnEndGetHistory(System.IAsyncResult result) {
            System.DateTime searchTime;
            int count;
            int pageLength;
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] retVal = this.EndGetHistory(out searchTime, out count, out pageLength, result);
            return new object[] {
                    searchTime,
                    count,
                    pageLength,
                    retVal};
        }
        
        /// <summary>
        /// The state argument is the InvokeAsyncCompletedEventArgs that ClientBase builds after the
        /// end delegate runs. Its results, error, cancel flag and user state are copied into the
        /// typed GetHistoryCompletedEventArgs. When no handler is attached, nothing is raised and
        /// the reply is silently discarded.
        /// </summary>
        private void OnGetHistoryCompleted(object state) {
            if ((this.GetHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHistoryCompleted(this, new GetHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers of GetHistoryCompleted
        /// see null there.
        /// </summary>
        public void GetHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, bool isFirstLink) {
            this.GetHistoryAsync(userCode, id, chatType, isFirstLink, null);
        }
        
        /// <summary>
        /// Event-based form of GetHistory, following the same three-delegate setup as the other
        /// XxxAsync methods. The four arguments must stay in this order because OnBeginGetHistory
        /// reads them back by index. The results arrive only through GetHistoryCompleted, which
        /// should have a handler attached before this call.
        /// </summary>
        public void GetHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, bool isFirstLink, object userState) {
            if ((this.onBeginGetHistoryDelegate == null)) {
                this.onBeginGetHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetHistory);
            }
            if ((this.onEndGetHistoryDelegate == null)) {
                this.onEndGetHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetHistory);
            }
            if ((this.onGetHistoryCompletedDelegate == null)) {
                this.onGetHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetHistoryDelegate, new object[] {
                        userCode,
                        id,
                        chatType,
                        isFirstLink}, this.onEndGetHistoryDelegate, this.onGetHistoryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that takes six arguments and returns only the message array, with no out
        /// values. Every argument, including searchTime and pageID_Desc, is forwarded to the
        /// channel unchanged.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] GetHistoryByID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult) {
            return base.Channel.GetHistoryByID(userCode, id, chatType, searchTime, pageID_Desc, isMulResult);
        }
        
        /// <summary>
        /// Starts GetHistoryByID without blocking. The data must be collected by passing the
        /// returned IAsyncResult to EndGetHistoryByID.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHistoryByID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHistoryByID(userCode, id, chatType, searchTime, pageID_Desc, isMulResult, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the message array of a call started by BeginGetHistoryByID, rethrowing any
        /// failure of that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] EndGetHistoryByID(System.IAsyncResult result) {
            return base.Channel.EndGetHistoryByID(result);
        }
        
        /// <summary>
        /// Reads the six packed arguments back by position. Index 3 must be a boxed DateTime, index
        /// 4 a boxed int and index 5 a boxed bool; each cast is an unboxing conversion that would
        /// throw on any other type. GetHistoryByIDAsync builds the array from its typed parameters,
        /// so for example pageID_Desc = 2 goes in as a boxed int at index 4 and comes out here as
        /// 2.
        /// </summary>
        private System.IAsyncResult OnBeginGetHistoryByID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string id = ((string)(inValues[1]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType = ((Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType)(inValues[2]));
            System.DateTime searchTime = ((System.DateTime)(inValues[3]));
            int pageID_Desc = ((int)(inValues[4]));
            bool isMulResult = ((bool)(inValues[5]));
            return this.BeginGetHistoryByID(userCode, id, chatType, searchTime, pageID_Desc, isMulResult, callback, asyncState);
        }
        
        /// <summary>
        /// There are no out parameters, so the results array has a single entry: e.Results[0] is
        /// the message array.
        /// </summary>
        private object[] OnEndGetHistoryByID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] retVal = this.EndGetHistoryByID(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetHistoryByIDCompleted with the typed args when a handler is attached, and does
        /// nothing otherwise.
        /// </summary>
        private void OnGetHistoryByIDCompleted(object state) {
            if ((this.GetHistoryByIDCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHistoryByIDCompleted(this, new GetHistoryByIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Same as the full overload with userState set to null.
        /// </summary>
        public void GetHistoryByIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult) {
            this.GetHistoryByIDAsync(userCode, id, chatType, searchTime, pageID_Desc, isMulResult, null);
        }
        
        /// <summary>
        /// Builds or reuses the three cached delegates for GetHistoryByID and starts the call. The
        /// array order userCode, id, chatType, searchTime, pageID_Desc, isMulResult is the order
        /// OnBeginGetHistoryByID relies on.
        /// </summary>
        public void GetHistoryByIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string id, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatType chatType, System.DateTime searchTime, int pageID_Desc, bool isMulResult, object userState) {
            if ((this.onBeginGetHistoryByIDDelegate == null)) {
                this.onBeginGetHistoryByIDDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetHistoryByID);
            }
            if ((this.onEndGetHistoryByIDDelegate == null)) {
                this.onEndGetHistoryByIDDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetHistoryByID);
            }
            if ((this.onGetHistoryByIDCompletedDelegate == null)) {
                this.onGetHistoryByIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHistoryByIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetHistoryByIDDelegate, new object[] {
                        userCode,
                        id,
                        chatType,
                        searchTime,
                        pageID_Desc,
                        isMulResult}, this.onEndGetHistoryByIDDelegate, this.onGetHistoryByIDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call returning a slice of Chat_Message items together with totalCount. skipNum
        /// and takeNum are passed through with no range check on the client, so how zero or
        /// negative values are handled is up to the service.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] GetSysHistory(out int totalCount, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int skipNum, int takeNum) {
            return base.Channel.GetSysHistory(out totalCount, userCode, skipNum, takeNum);
        }
        
        /// <summary>
        /// Starts GetSysHistory; totalCount becomes available only from EndGetSysHistory, not from
        /// this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSysHistory(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSysHistory(userCode, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// Yields totalCount and the message array of a started GetSysHistory call, and throws here
        /// if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] EndGetSysHistory(out int totalCount, System.IAsyncResult result) {
            return base.Channel.EndGetSysHistory(out totalCount, result);
        }
        
        /// <summary>
        /// Unboxes the two ints in the order skip then take. For example, GetSysHistoryAsync(uc,
        /// 20, 10) packs {uc, 20, 10}, so skipNum = 20 and takeNum = 10 here. Swapping the indexes
        /// would silently swap the paging values, because both are ints and the casts would still
        /// succeed.
        /// </summary>
        private System.IAsyncResult OnBeginGetSysHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            int skipNum = ((int)(inValues[1]));
            int takeNum = ((int)(inValues[2]));
            return this.BeginGetSysHistory(userCode, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// totalCount goes at index 0 and the message array at index 1 of the results handed to
        /// GetSysHistoryCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetSysHistory(System.IAsyncResult result) {
            int totalCount;
            Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] retVal = this.EndGetSysHistory(out totalCount, result);
            return new object[] {
                    totalCount,
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome to GetSysHistoryCompleted only when someone has subscribed.
        /// </summary>
        private void OnGetSysHistoryCompleted(object state) {
            if ((this.GetSysHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSysHistoryCompleted(this, new GetSysHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand for the overload below with a null userState.
        /// </summary>
        public void GetSysHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int skipNum, int takeNum) {
            this.GetSysHistoryAsync(userCode, skipNum, takeNum, null);
        }
        
        /// <summary>
        /// Starts GetSysHistory through InvokeAsync with the cached delegates, packing userCode,
        /// skipNum and takeNum in the order OnBeginGetSysHistory reads them.
        /// </summary>
        public void GetSysHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int skipNum, int takeNum, object userState) {
            if ((this.onBeginGetSysHistoryDelegate == null)) {
                this.onBeginGetSysHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetSysHistory);
            }
            if ((this.onEndGetSysHistoryDelegate == null)) {
                this.onEndGetSysHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetSysHistory);
            }
            if ((this.onGetSysHistoryCompletedDelegate == null)) {
                this.onGetSysHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSysHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetSysHistoryDelegate, new object[] {
                        userCode,
                        skipNum,
                        takeNum}, this.onEndGetSysHistoryDelegate, this.onGetSysHistoryCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends only the userCode and returns the F_Get_Offline_MessageResult
        /// array, the same element type that GetHistory and GetHistoryByID return.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] GetOfflineMessage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetOfflineMessage(userCode);
        }
        
        /// <summary>
        /// Starts GetOfflineMessage and returns the IAsyncResult that EndGetOfflineMessage needs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOfflineMessage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOfflineMessage(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started GetOfflineMessage call and returns its array, or throws the call's
        /// exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] EndGetOfflineMessage(System.IAsyncResult result) {
            return base.Channel.EndGetOfflineMessage(result);
        }
        
        /// <summary>
        /// Only one argument is packed, so index 0 is the whole input.
        /// </summary>
        private System.IAsyncResult OnBeginGetOfflineMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetOfflineMessage(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single returned array so that e.Results[0] holds it.
        /// </summary>
        private object[] OnEndGetOfflineMessage(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] retVal = this.EndGetOfflineMessage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetOfflineMessageCompleted when a handler exists; otherwise the reply is dropped.
        /// </summary>
        private void OnGetOfflineMessageCompleted(object state) {
            if ((this.GetOfflineMessageCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOfflineMessageCompleted(this, new GetOfflineMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Calls the full overload with userState left null.
        /// </summary>
        public void GetOfflineMessageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetOfflineMessageAsync(userCode, null);
        }
        
        /// <summary>
        /// Lazily builds the offline-message delegates on first use and then starts the call with a
        /// one-element argument array.
        /// </summary>
        public void GetOfflineMessageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetOfflineMessageDelegate == null)) {
                this.onBeginGetOfflineMessageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetOfflineMessage);
            }
            if ((this.onEndGetOfflineMessageDelegate == null)) {
                this.onEndGetOfflineMessageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetOfflineMessage);
            }
            if ((this.onGetOfflineMessageCompletedDelegate == null)) {
                this.onGetOfflineMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOfflineMessageCompleted);
            }
            base.InvokeAsync(this.onBeginGetOfflineMessageDelegate, new object[] {
                        userCode}, this.onEndGetOfflineMessageDelegate, this.onGetOfflineMessageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call whose single reply fills three out values, userSetting, historyGroupList
        /// and clientService, alongside the returned P_Chat_Info array. All of them come back
        /// together or the call throws.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] GetChatFormInfo(out Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting, out Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList, out Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetChatFormInfo(out userSetting, out historyGroupList, out clientService, userCode);
        }
        
        /// <summary>
        /// Starts GetChatFormInfo; the three out values are only produced by EndGetChatFormInfo.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChatFormInfo(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChatFormInfo(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the return value and all three out values of a started GetChatFormInfo call in
        /// one step.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] EndGetChatFormInfo(out Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting, out Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList, out Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService, System.IAsyncResult result) {
            return base.Channel.EndGetChatFormInfo(out userSetting, out historyGroupList, out clientService, result);
        }
        
        /// <summary>
        /// Unpacks the single userCode argument from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetChatFormInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetChatFormInfo(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the reply as userSetting at index 0, historyGroupList at 1, clientService at 2 and
        /// the P_Chat_Info array at 3. This layout is what GetChatFormInfoCompletedEventArgs
        /// receives as its results.
        /// </summary>
        private object[] OnEndGetChatFormInfo(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting;
            Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList;
            Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService;
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] retVal = this.EndGetChatFormInfo(out userSetting, out historyGroupList, out clientService, result);
            return new object[] {
                    userSetting,
                    historyGroupList,
                    clientService,
                    retVal};
        }
        
        /// <summary>
        /// Copies the base completion args into GetChatFormInfoCompletedEventArgs and raises the
        /// event if it has a handler.
        /// </summary>
        private void OnGetChatFormInfoCompleted(object state) {
            if ((this.GetChatFormInfoCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetChatFormInfoCompleted(this, new GetChatFormInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        public void GetChatFormInfoAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetChatFormInfoAsync(userCode, null);
        }
        
        /// <summary>
        /// Starts GetChatFormInfo on the cached delegates with a one-element argument array.
        /// </summary>
        public void GetChatFormInfoAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetChatFormInfoDelegate == null)) {
                this.onBeginGetChatFormInfoDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetChatFormInfo);
            }
            if ((this.onEndGetChatFormInfoDelegate == null)) {
                this.onEndGetChatFormInfoDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetChatFormInfo);
            }
            if ((this.onGetChatFormInfoCompletedDelegate == null)) {
                this.onGetChatFormInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChatFormInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetChatFormInfoDelegate, new object[] {
                        userCode}, this.onEndGetChatFormInfoDelegate, this.onGetChatFormInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the same three out values and P_Chat_Info array as GetChatFormInfo, plus a
        /// fourth out value, useLog, a Tuple&lt;int, int, int&gt;. All five values come from one
        /// service reply.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] GetChatBasicData(out Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting, out Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList, out Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService, out System.Tuple<int, int, int> useLog, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetChatBasicData(out userSetting, out historyGroupList, out clientService, out useLog, userCode);
        }
        
        /// <summary>
        /// Starts GetChatBasicData; useLog and the other outs are available only once
        /// EndGetChatBasicData is called.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChatBasicData(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChatBasicData(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started GetChatBasicData call and fills all four out values, or throws the
        /// call's exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] EndGetChatBasicData(out Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting, out Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList, out Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService, out System.Tuple<int, int, int> useLog, System.IAsyncResult result) {
            return base.Channel.EndGetChatBasicData(out userSetting, out historyGroupList, out clientService, out useLog, result);
        }
        
        /// <summary>
        /// Reads userCode from index 0, the only packed argument.
        /// </summary>
        private System.IAsyncResult OnBeginGetChatBasicData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetChatBasicData(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Packs five entries: userSetting 0, historyGroupList 1, clientService 2, useLog 3 and the
        /// P_Chat_Info array 4. The array return value is last here, not at index 3 as in
        /// OnEndGetChatFormInfo, because there is one more out value.
        /// </summary>
        private object[] OnEndGetChatBasicData(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting;
            Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList;
            Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService;
            System.Tuple<int, int, int> useLog;
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] retVal = this.EndGetChatBasicData(out userSetting, out historyGroupList, out clientService, out useLog, result);
            return new object[] {
                    userSetting,
                    historyGroupList,
                    clientService,
                    useLog,
                    retVal};
        }
        
        /// <summary>
        /// Hands the five-entry results to GetChatBasicDataCompletedEventArgs when
        /// GetChatBasicDataCompleted has a handler.
        /// </summary>
        private void OnGetChatBasicDataCompleted(object state) {
            if ((this.GetChatBasicDataCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetChatBasicDataCompleted(this, new GetChatBasicDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetChatBasicDataAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetChatBasicDataAsync(userCode, null);
        }
        
        /// <summary>
        /// Creates the GetChatBasicData delegates on first use and starts the call through
        /// InvokeAsync.
        /// </summary>
        public void GetChatBasicDataAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetChatBasicDataDelegate == null)) {
                this.onBeginGetChatBasicDataDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetChatBasicData);
            }
            if ((this.onEndGetChatBasicDataDelegate == null)) {
                this.onEndGetChatBasicDataDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetChatBasicData);
            }
            if ((this.onGetChatBasicDataCompletedDelegate == null)) {
                this.onGetChatBasicDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChatBasicDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetChatBasicDataDelegate, new object[] {
                        userCode}, this.onEndGetChatBasicDataDelegate, this.onGetChatBasicDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns an NMessagge and fills the int out value checkCurrDay from
        /// the same reply.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge AddUserActiveDay(out int checkCurrDay, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.AddUserActiveDay(out checkCurrDay, userCode);
        }
        
        /// <summary>
        /// Starts AddUserActiveDay; checkCurrDay is returned only by EndAddUserActiveDay.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddUserActiveDay(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUserActiveDay(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started AddUserActiveDay call, producing checkCurrDay and the NMessagge
        /// result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndAddUserActiveDay(out int checkCurrDay, System.IAsyncResult result) {
            return base.Channel.EndAddUserActiveDay(out checkCurrDay, result);
        }
        
        /// <summary>
        /// Unpacks userCode from index 0 and starts the call.
        /// </summary>
        private System.IAsyncResult OnBeginAddUserActiveDay(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginAddUserActiveDay(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// checkCurrDay is boxed into index 0 and the NMessagge goes to index 1, the layout
        /// AddUserActiveDayCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndAddUserActiveDay(System.IAsyncResult result) {
            int checkCurrDay;
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndAddUserActiveDay(out checkCurrDay, result);
            return new object[] {
                    checkCurrDay,
                    retVal};
        }
        
        /// <summary>
        /// Raises AddUserActiveDayCompleted with the typed args when a handler is attached.
        /// </summary>
        private void OnAddUserActiveDayCompleted(object state) {
            if ((this.AddUserActiveDayCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddUserActiveDayCompleted(this, new AddUserActiveDayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Calls the full overload with a null userState.
        /// </summary>
        public void AddUserActiveDayAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.AddUserActiveDayAsync(userCode, null);
        }
        
        /// <summary>
        /// Builds or reuses the AddUserActiveDay delegates and starts the call with userCode as the
        /// only argument.
        /// </summary>
        public void AddUserActiveDayAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginAddUserActiveDayDelegate == null)) {
                this.onBeginAddUserActiveDayDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginAddUserActiveDay);
            }
            if ((this.onEndAddUserActiveDayDelegate == null)) {
                this.onEndAddUserActiveDayDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndAddUserActiveDay);
            }
            if ((this.onAddUserActiveDayCompletedDelegate == null)) {
                this.onAddUserActiveDayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserActiveDayCompleted);
            }
            base.InvokeAsync(this.onBeginAddUserActiveDayDelegate, new object[] {
                        userCode}, this.onEndAddUserActiveDayDelegate, this.onAddUserActiveDayCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends userCode and friendID and returns a single UserDetailInfo
        /// rather than an array.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserDetailInfo GetOnlineUserDetail(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string friendID) {
            return base.Channel.GetOnlineUserDetail(userCode, friendID);
        }
        
        /// <summary>
        /// Starts GetOnlineUserDetail and returns the IAsyncResult that EndGetOnlineUserDetail
        /// expects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOnlineUserDetail(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOnlineUserDetail(userCode, friendID, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started GetOnlineUserDetail call and returns its UserDetailInfo.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserDetailInfo EndGetOnlineUserDetail(System.IAsyncResult result) {
            return base.Channel.EndGetOnlineUserDetail(result);
        }
        
        /// <summary>
        /// Index 0 is userCode and index 1 is friendID; the string cast is a reference cast, so a
        /// null friendID passes through as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetOnlineUserDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            return this.BeginGetOnlineUserDetail(userCode, friendID, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single UserDetailInfo so that e.Results[0] holds it.
        /// </summary>
        private object[] OnEndGetOnlineUserDetail(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserDetailInfo retVal = this.EndGetOnlineUserDetail(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetOnlineUserDetailCompleted only when it has subscribers.
        /// </summary>
        private void OnGetOnlineUserDetailCompleted(object state) {
            if ((this.GetOnlineUserDetailCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOnlineUserDetailCompleted(this, new GetOnlineUserDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the full overload with userState null.
        /// </summary>
        public void GetOnlineUserDetailAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string friendID) {
            this.GetOnlineUserDetailAsync(userCode, friendID, null);
        }
        
        /// <summary>
        /// Packs userCode and friendID in the order OnBeginGetOnlineUserDetail reads them and
        /// starts the call.
        /// </summary>
        public void GetOnlineUserDetailAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string friendID, object userState) {
            if ((this.onBeginGetOnlineUserDetailDelegate == null)) {
                this.onBeginGetOnlineUserDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetOnlineUserDetail);
            }
            if ((this.onEndGetOnlineUserDetailDelegate == null)) {
                this.onEndGetOnlineUserDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetOnlineUserDetail);
            }
            if ((this.onGetOnlineUserDetailCompletedDelegate == null)) {
                this.onGetOnlineUserDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOnlineUserDetailCompleted);
            }
            base.InvokeAsync(this.onBeginGetOnlineUserDetailDelegate, new object[] {
                        userCode,
                        friendID}, this.onEndGetOnlineUserDetailDelegate, this.onGetOnlineUserDetailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking search call. It sends the isExactSear flag, the con array of
        /// UserSearchCondition and the paging values skipNum and takeNum, and returns the matching
        /// SearchResultData page with totalCount as an out value. The client forwards every
        /// argument unchanged.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData[] GetUserSearchRes(out int totalCount, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isExactSear, Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[] con, int skipNum, int takeNum) {
            return base.Channel.GetUserSearchRes(out totalCount, userCode, isExactSear, con, skipNum, takeNum);
        }
        
        /// <summary>
        /// Starts GetUserSearchRes; totalCount and the results must be collected with
        /// EndGetUserSearchRes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserSearchRes(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isExactSear, Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[] con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserSearchRes(userCode, isExactSear, con, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started search and yields totalCount plus the result array, or throws the
        /// call's exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData[] EndGetUserSearchRes(out int totalCount, System.IAsyncResult result) {
            return base.Channel.EndGetUserSearchRes(out totalCount, result);
        }
        
        /// <summary>
        /// Reads the five packed arguments by index. isExactSear at 1 and both paging ints at 3 and
        /// 4 are unboxed and must be exactly bool and int. The con array at 2 is a reference cast,
        /// so a null array comes out as null rather than throwing. For example,
        /// GetUserSearchResAsync(uc, false, conds, 0, 50) yields skipNum 0 and takeNum 50 here.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserSearchRes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            bool isExactSear = ((bool)(inValues[1]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[] con = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[])(inValues[2]));
            int skipNum = ((int)(inValues[3]));
            int takeNum = ((int)(inValues[4]));
            return this.BeginGetUserSearchRes(userCode, isExactSear, con, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// totalCount lands at index 0 and the SearchResultData array at index 1 of the results for
        /// GetUserSearchResCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetUserSearchRes(System.IAsyncResult result) {
            int totalCount;
            Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData[] retVal = this.EndGetUserSearchRes(out totalCount, result);
            return new object[] {
                    totalCount,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUserSearchResCompleted when a handler is attached; otherwise the search result
        /// is discarded.
        /// </summary>
        private void OnGetUserSearchResCompleted(object state) {
            if ((this.GetUserSearchResCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserSearchResCompleted(this, new GetUserSearchResCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        public void GetUserSearchResAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isExactSear, Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[] con, int skipNum, int takeNum) {
            this.GetUserSearchResAsync(userCode, isExactSear, con, skipNum, takeNum, null);
        }
        
        /// <summary>
        /// Starts the search through InvokeAsync. The argument order userCode, isExactSear, con,
        /// skipNum, takeNum must match the indexes used in OnBeginGetUserSearchRes.
        /// </summary>
        public void GetUserSearchResAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isExactSear, Belvotra.PackMage.Connect2WCF.ServiceReference.UserSearchCondition[] con, int skipNum, int takeNum, object userState) {
            if ((this.onBeginGetUserSearchResDelegate == null)) {
                this.onBeginGetUserSearchResDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetUserSearchRes);
            }
            if ((this.onEndGetUserSearchResDelegate == null)) {
                this.onEndGetUserSearchResDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetUserSearchRes);
            }
            if ((this.onGetUserSearchResCompletedDelegate == null)) {
                this.onGetUserSearchResCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserSearchResCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserSearchResDelegate, new object[] {
                        userCode,
                        isExactSear,
                        con,
                        skipNum,
                        takeNum}, this.onEndGetUserSearchResDelegate, this.onGetUserSearchResCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends userCode and the sql string exactly as given and returns the
        /// RegAnalyseData array from the reply.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData[] GetRegAnalyseData(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string sql) {
            return base.Channel.GetRegAnalyseData(userCode, sql);
        }
        
        /// <summary>
        /// Starts GetRegAnalyseData and returns the IAsyncResult that EndGetRegAnalyseData needs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRegAnalyseData(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string sql, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRegAnalyseData(userCode, sql, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a started GetRegAnalyseData call and returns its array, or throws the call's
        /// exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData[] EndGetRegAnalyseData(System.IAsyncResult result) {
            return base.Channel.EndGetRegAnalyseData(result);
        }
        
        /// <summary>
        /// Reads userCode from index 0 and the sql string from index 1, the order an array for this
        /// begin delegate must follow.
        /// </summary>
        private System.IAsyncResult OnBeginGetRegAnalyseData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string sql = ((string)(inValues[1]));
            return this.BeginGetRegAnalyseData(userCode, sql, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned RegAnalyseData array as the single entry of the results array.
        /// </summary>
        private object[] OnEndGetRegAnalyseData(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData[] retVal = this.EndGetRegAnalyseData(result);
            return new object[] {
                    retVal};
        }
    }
}
