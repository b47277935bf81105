/*
 * Wraps remote service operations behind a WCF ClientBase proxy: box analysis queries (by box IDs,
 * paged over all data, or by a time window), version checks, two publish calls, an operation log
 * search, an online list and a chat history query. Each operation is offered three ways, all
 * reaching the same channel: a blocking call forwarded to base.Channel, a Begin/End pair forwarded
 * to the channel's asynchronous methods, and an event-based XxxAsync method. On the event path,
 * XxxAsync packs the arguments into an object array, and ClientBase.InvokeAsync hands it to
 * OnBeginXxx, which unpacks it by position. OnEndXxx packs out values and the return value into a
 * result array, and OnXxxCompleted turns that array into the XxxCompleted event. The only state
 * shared between calls is the per-operation delegate fields, built on first use and reused
 * afterwards.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Starts the event-based query for all box analysis data and returns at once. The four
        /// arguments are boxed in the order userCode, lmtTime, skipNum, takeNum, and
        /// OnBeginGetAllBoxAnaData has to read them back at those same indices. ClientBase carries
        /// userState through to the completion arguments unchanged, so a caller can tell
        /// overlapping requests apart.
        /// </summary>
        public void GetAllBoxAnaDataAsync(UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum, object userState) {
            // Each of the three delegates is created only on the first call and then kept in its
            // field, so later calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginGetAllBoxAnaDataDelegate == null)) {
                this.onBeginGetAllBoxAnaDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetAllBoxAnaData);
            }
            if ((this.onEndGetAllBoxAnaDataDelegate == null)) {
                this.onEndGetAllBoxAnaDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetAllBoxAnaData);
            }
            if ((this.onGetAllBoxAnaDataCompletedDelegate == null)) {
                // ClientBase posts completion through this SendOrPostCallback on the
                // synchronization context captured when the call started. The completed handler
                // therefore runs on that context, for example the UI thread in a desktop app, and
                // not on the I/O thread.
                this.onGetAllBoxAnaDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllBoxAnaDataCompleted);
            }
            // InvokeAsync calls the begin delegate with the argument array and the end delegate
            // when the channel finishes. It then posts the completed delegate with an
            // InvokeAsyncCompletedEventArgs that holds the result array, any exception, the
            // cancelled flag and userState.
            base.InvokeAsync(this.onBeginGetAllBoxAnaDataDelegate, new object[] {
                        userCode,
                        lmtTime,
                        skipNum,
                        takeNum}, this.onEndGetAllBoxAnaDataDelegate, this.onGetAllBoxAnaDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call: sends the box ID array, together with the user code and time, to the
        /// service and waits for the matching analysis rows. Nothing is checked on the client; a
        /// null or empty list goes to the channel as it is, and channel faults surface as
        /// exceptions to the caller.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] GetBoxAnaDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list) {
            return base.Channel.GetBoxAnaDataByBoxID(userCode, lmtTime, list);
        }

        /// <summary>
        /// Hidden from IntelliSense by default. This method and EndGetBoxAnaDataByBoxID form the
        /// Begin/End pair that the private OnBegin/OnEnd adapters build on. Each Begin must be
        /// matched by exactly one End with the same IAsyncResult to collect the result or the
        /// fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxAnaDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxAnaDataByBoxID(userCode, lmtTime, list, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginGetBoxAnaDataByBoxID finishes. If the service call
        /// failed, the exception is thrown here, in End, rather than in Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByBoxID(System.IAsyncResult result) {
            return base.Channel.EndGetBoxAnaDataByBoxID(result);
        }
        /// <summary>
        /// Adapter for InvokeAsync: unpacks the array built in GetBoxAnaDataByBoxIDAsync by
        /// position (0 userCode, 1 lmtTime, 2 list). The casts are strict, so reordering that array
        /// throws InvalidCastException here instead of sending wrong values to the service.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxAnaDataByBoxID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // Unboxing needs exactly a boxed DateTime at index 1; a boxed value of any other type
            // fails here.
            System.DateTime lmtTime = ((System.DateTime)(inValues[1]));
            string[] list = ((string[])(inValues[2]));
            return this.BeginGetBoxAnaDataByBoxID(userCode, lmtTime, list, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single return value as element 0 of the result array, which becomes e.Results
        /// for the completed event.
        /// </summary>
        private object[] OnEndGetBoxAnaDataByBoxID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] retVal = this.EndGetBoxAnaDataByBoxID(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context, and state is the
        /// InvokeAsyncCompletedEventArgs that ClientBase posts. With no subscribers the result is
        /// dropped. A failure is not thrown here; it is handed on in the arguments.
        /// </summary>
        private void OnGetBoxAnaDataByBoxIDCompleted(object state) {
            if ((this.GetBoxAnaDataByBoxIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Rewraps the generic results, error, cancel flag and user state into the
                // operation-specific arguments type, so handlers get a typed view of e.Results.
                this.GetBoxAnaDataByBoxIDCompleted(this, new GetBoxAnaDataByBoxIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. Callers that start several
        /// overlapping requests need the other overload to tell the completions apart.
        /// </summary>
        public void GetBoxAnaDataByBoxIDAsync(UserCode userCode, System.DateTime lmtTime, string[] list) {
            this.GetBoxAnaDataByBoxIDAsync(userCode, lmtTime, list, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate setup as the other XxxAsync methods. The array order
        /// userCode, lmtTime, list is the contract that OnBeginGetBoxAnaDataByBoxID reads back.
        /// </summary>
        public void GetBoxAnaDataByBoxIDAsync(UserCode userCode, System.DateTime lmtTime, string[] list, object userState) {
            if ((this.onBeginGetBoxAnaDataByBoxIDDelegate == null)) {
                this.onBeginGetBoxAnaDataByBoxIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxAnaDataByBoxID);
            }
            if ((this.onEndGetBoxAnaDataByBoxIDDelegate == null)) {
                this.onEndGetBoxAnaDataByBoxIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxAnaDataByBoxID);
            }
            if ((this.onGetBoxAnaDataByBoxIDCompletedDelegate == null)) {
                this.onGetBoxAnaDataByBoxIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxAnaDataByBoxIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxAnaDataByBoxIDDelegate, new object[] {
                        userCode,
                        lmtTime,
                        list}, this.onEndGetBoxAnaDataByBoxIDDelegate, this.onGetBoxAnaDataByBoxIDCompletedDelegate, userState);
        }

        /// <summary>
        /// Paged query over all box analysis data. Besides the rows, the service fills two out
        /// values, totalCount and lmtTimeOut. orderKey, skipNum and takeNum are forwarded unchanged
        /// and are not range-checked on the client, so zero or negative values reach the service as
        /// given.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] GetBoxAnaDataByAll(out int totalCount, out System.DateTime lmtTimeOut, UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum) {
            return base.Channel.GetBoxAnaDataByAll(out totalCount, out lmtTimeOut, userCode, lmtTime, orderKey, skipNum, takeNum);
        }

        /// <summary>
        /// The asynchronous form takes only the inputs; totalCount and lmtTimeOut do not exist
        /// until EndGetBoxAnaDataByAll returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxAnaDataByAll(UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxAnaDataByAll(userCode, lmtTime, orderKey, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// The out parameters come back in the End call, in the same order as in the blocking
        /// GetBoxAnaDataByAll.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByAll(out int totalCount, out System.DateTime lmtTimeOut, System.IAsyncResult result) {
            return base.Channel.EndGetBoxAnaDataByAll(out totalCount, out lmtTimeOut, result);
        }
        /// <summary>
        /// Reads five positions: 0 userCode, 1 lmtTime, 2 orderKey, 3 skipNum, 4 takeNum. Three of
        /// them are ints, so swapping two of those in the packing array would pass the casts but
        /// send the wrong values without any error.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxAnaDataByAll(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.DateTime lmtTime = ((System.DateTime)(inValues[1]));
            int orderKey = ((int)(inValues[2]));
            int skipNum = ((int)(inValues[3]));
            int takeNum = ((int)(inValues[4]));
            return this.BeginGetBoxAnaDataByAll(userCode, lmtTime, orderKey, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetBoxAnaDataByAll(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns default(T): 0 here and DateTime.MinValue on
            // the next line. The locals therefore hold a definite value before being passed as out
            // arguments, and the End call overwrites both.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            System.DateTime lmtTimeOut = this.GetDefaultValueForInitialization<System.DateTime>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] retVal = this.EndGetBoxAnaDataByAll(out totalCount, out lmtTimeOut, result);
            // Result layout: index 0 totalCount, index 1 lmtTimeOut, index 2 the rows.
            // GetBoxAnaDataByAllCompletedEventArgs receives this array as e.Results, so changing
            // the order changes what each index means to it. For example, if the service reports
            // totalCount 135 and returns 20 rows, the array is {135, lmtTimeOut, rows of length
            // 20}.
            return new object[] {
                    totalCount,
                    lmtTimeOut,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBoxAnaDataByAllCompleted only when someone is subscribed. The two out values
        /// travel inside e.Results rather than as separate event arguments.
        /// </summary>
        private void OnGetBoxAnaDataByAllCompleted(object state) {
            if ((this.GetBoxAnaDataByAllCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxAnaDataByAllCompleted(this, new GetBoxAnaDataByAllCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetBoxAnaDataByAllAsync(UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum) {
            this.GetBoxAnaDataByAllAsync(userCode, lmtTime, orderKey, skipNum, takeNum, null);
        }
        
        /// <summary>
        /// Packs the five inputs for OnBeginGetBoxAnaDataByAll. The out values have no slot in this
        /// array because they only exist after the call ends.
        /// </summary>
        public void GetBoxAnaDataByAllAsync(UserCode userCode, System.DateTime lmtTime, int orderKey, int skipNum, int takeNum, object userState) {
            if ((this.onBeginGetBoxAnaDataByAllDelegate == null)) {
                this.onBeginGetBoxAnaDataByAllDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxAnaDataByAll);
            }
            if ((this.onEndGetBoxAnaDataByAllDelegate == null)) {
                this.onEndGetBoxAnaDataByAllDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxAnaDataByAll);
            }
            if ((this.onGetBoxAnaDataByAllCompletedDelegate == null)) {
                this.onGetBoxAnaDataByAllCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxAnaDataByAllCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxAnaDataByAllDelegate, new object[] {
                        userCode,
                        lmtTime,
                        orderKey,
                        skipNum,
                        takeNum}, this.onEndGetBoxAnaDataByAllDelegate, this.onGetBoxAnaDataByAllCompletedDelegate, userState);
        }

        /// <summary>
        /// Queries a time window, using currPage and takeLength in place of skip/take, and returns
        /// totalCount as the only extra output. fromTime and toTime are forwarded as given; nothing
        /// here checks that fromTime comes before toTime.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] GetBoxAnaDataByFilter(out int totalCount, UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength) {
            return base.Channel.GetBoxAnaDataByFilter(out totalCount, userCode, fromTime, toTime, orderKey, currPage, takeLength);
        }

        /// <summary>
        /// Begin half of the filter query; totalCount is delivered later by
        /// EndGetBoxAnaDataByFilter.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxAnaDataByFilter(UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxAnaDataByFilter(userCode, fromTime, toTime, orderKey, currPage, takeLength, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] EndGetBoxAnaDataByFilter(out int totalCount, System.IAsyncResult result) {
            return base.Channel.EndGetBoxAnaDataByFilter(out totalCount, result);
        }
        /// <summary>
        /// Six positions: 0 userCode, 1 fromTime, 2 toTime, 3 orderKey, 4 currPage, 5 takeLength.
        /// fromTime and toTime share a type, as do the three ints, so misordering either group
        /// would pass the casts and quietly change the query.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxAnaDataByFilter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.DateTime fromTime = ((System.DateTime)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            int orderKey = ((int)(inValues[3]));
            int currPage = ((int)(inValues[4]));
            int takeLength = ((int)(inValues[5]));
            return this.BeginGetBoxAnaDataByFilter(userCode, fromTime, toTime, orderKey, currPage, takeLength, callback, asyncState);
        }
        
        private object[] OnEndGetBoxAnaDataByFilter(System.IAsyncResult result) {
            // Placeholder of default(int), replaced by the out value from the End call.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] retVal = this.EndGetBoxAnaDataByFilter(out totalCount, result);
            // Index 0 is totalCount and index 1 is the rows;
            // GetBoxAnaDataByFilterCompletedEventArgs receives this layout as e.Results.
            return new object[] {
                    totalCount,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBoxAnaDataByFilterCompleted only when it has subscribers. A failed call still
        /// reaches those handlers, with e.Error set.
        /// </summary>
        private void OnGetBoxAnaDataByFilterCompleted(object state) {
            if ((this.GetBoxAnaDataByFilterCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxAnaDataByFilterCompleted(this, new GetBoxAnaDataByFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetBoxAnaDataByFilterAsync(UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength) {
            this.GetBoxAnaDataByFilterAsync(userCode, fromTime, toTime, orderKey, currPage, takeLength, null);
        }
        
        /// <summary>
        /// The array order here must stay in step with the indices that
        /// OnBeginGetBoxAnaDataByFilter reads.
        /// </summary>
        public void GetBoxAnaDataByFilterAsync(UserCode userCode, System.DateTime fromTime, System.DateTime toTime, int orderKey, int currPage, int takeLength, object userState) {
            if ((this.onBeginGetBoxAnaDataByFilterDelegate == null)) {
                this.onBeginGetBoxAnaDataByFilterDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxAnaDataByFilter);
            }
            if ((this.onEndGetBoxAnaDataByFilterDelegate == null)) {
                this.onEndGetBoxAnaDataByFilterDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxAnaDataByFilter);
            }
            if ((this.onGetBoxAnaDataByFilterCompletedDelegate == null)) {
                this.onGetBoxAnaDataByFilterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxAnaDataByFilterCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxAnaDataByFilterDelegate, new object[] {
                        userCode,
                        fromTime,
                        toTime,
                        orderKey,
                        currPage,
                        takeLength}, this.onEndGetBoxAnaDataByFilterDelegate, this.onGetBoxAnaDataByFilterCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends a version string to the service and returns its boolean answer. Nothing is parsed
        /// or compared on the client.
        /// </summary>
        public bool CheckPublishVersion(UserCode userCode, string version) {
            return base.Channel.CheckPublishVersion(userCode, version);
        }

        /// <summary>
        /// Begin half of the version check; the bool arrives from EndCheckPublishVersion.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckPublishVersion(UserCode userCode, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckPublishVersion(userCode, version, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCheckPublishVersion(System.IAsyncResult result) {
            return base.Channel.EndCheckPublishVersion(result);
        }
        /// <summary>
        /// Unpacks 0 userCode and 1 version. The string cast accepts null, so a null version is
        /// sent to the service as null.
        /// </summary>
        private System.IAsyncResult OnBeginCheckPublishVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string version = ((string)(inValues[1]));
            return this.BeginCheckPublishVersion(userCode, version, callback, asyncState);
        }
        
        private object[] OnEndCheckPublishVersion(System.IAsyncResult result) {
            // The bool is boxed into element 0 of the result array.
            bool retVal = this.EndCheckPublishVersion(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CheckPublishVersionCompleted with the boxed bool in e.Results, or with e.Error
        /// set when the call failed.
        /// </summary>
        private void OnCheckPublishVersionCompleted(object state) {
            if ((this.CheckPublishVersionCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckPublishVersionCompleted(this, new CheckPublishVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void CheckPublishVersionAsync(UserCode userCode, string version) {
            this.CheckPublishVersionAsync(userCode, version, null);
        }
        
        /// <summary>
        /// Builds this operation's three delegates on first use, then starts the call. The method
        /// returns before the service answers.
        /// </summary>
        public void CheckPublishVersionAsync(UserCode userCode, string version, object userState) {
            if ((this.onBeginCheckPublishVersionDelegate == null)) {
                this.onBeginCheckPublishVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginCheckPublishVersion);
            }
            if ((this.onEndCheckPublishVersionDelegate == null)) {
                this.onEndCheckPublishVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndCheckPublishVersion);
            }
            if ((this.onCheckPublishVersionCompletedDelegate == null)) {
                this.onCheckPublishVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckPublishVersionCompleted);
            }
            base.InvokeAsync(this.onBeginCheckPublishVersionDelegate, new object[] {
                        userCode,
                        version}, this.onEndCheckPublishVersionDelegate, this.onCheckPublishVersionCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that takes only the user code and returns a version string from the
        /// service.
        /// </summary>
        public string GetUpdataToolVersion(UserCode userCode) {
            return base.Channel.GetUpdataToolVersion(userCode);
        }

        /// <summary>
        /// Begin half; the string is collected through EndGetUpdataToolVersion, which is also where
        /// a fault is thrown.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUpdataToolVersion(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUpdataToolVersion(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetUpdataToolVersion(System.IAsyncResult result) {
            return base.Channel.EndGetUpdataToolVersion(result);
        }
        /// <summary>
        /// Only one input, so the array has a single slot at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetUpdataToolVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginGetUpdataToolVersion(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The returned string becomes element 0 of the result array.
        /// </summary>
        private object[] OnEndGetUpdataToolVersion(System.IAsyncResult result) {
            string retVal = this.EndGetUpdataToolVersion(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome as GetUpdataToolVersionCompletedEventArgs when any handler is
        /// attached.
        /// </summary>
        private void OnGetUpdataToolVersionCompleted(object state) {
            if ((this.GetUpdataToolVersionCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUpdataToolVersionCompleted(this, new GetUpdataToolVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetUpdataToolVersionAsync(UserCode userCode) {
            this.GetUpdataToolVersionAsync(userCode, null);
        }
        
        /// <summary>
        /// Packs a single argument for OnBeginGetUpdataToolVersion.
        /// </summary>
        public void GetUpdataToolVersionAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetUpdataToolVersionDelegate == null)) {
                this.onBeginGetUpdataToolVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetUpdataToolVersion);
            }
            if ((this.onEndGetUpdataToolVersionDelegate == null)) {
                this.onEndGetUpdataToolVersionDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetUpdataToolVersion);
            }
            if ((this.onGetUpdataToolVersionCompletedDelegate == null)) {
                this.onGetUpdataToolVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdataToolVersionCompleted);
            }
            base.InvokeAsync(this.onBeginGetUpdataToolVersionDelegate, new object[] {
                        userCode}, this.onEndGetUpdataToolVersionDelegate, this.onGetUpdataToolVersionCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking publish call that returns an NMessagge object from the service. The outcome is
        /// reported through that object or a channel fault, not through a bool.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge PublishProduct(UserCode userCode, string version) {
            return base.Channel.PublishProduct(userCode, version);
        }

        /// <summary>
        /// Begin half; the NMessagge result comes from EndPublishProduct, which is also where a
        /// service fault is thrown.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPublishProduct(UserCode userCode, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPublishProduct(userCode, version, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndPublishProduct(System.IAsyncResult result) {
            return base.Channel.EndPublishProduct(result);
        }
        /// <summary>
        /// Same two-slot layout as the version check: 0 userCode, 1 version.
        /// </summary>
        private System.IAsyncResult OnBeginPublishProduct(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string version = ((string)(inValues[1]));
            return this.BeginPublishProduct(userCode, version, callback, asyncState);
        }
        
        /// <summary>
        /// Places the NMessagge result in element 0 of the result array.
        /// </summary>
        private object[] OnEndPublishProduct(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndPublishProduct(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the NMessagge result, or the error, in PublishProductCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnPublishProductCompleted(object state) {
            if ((this.PublishProductCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.PublishProductCompleted(this, new PublishProductCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void PublishProductAsync(UserCode userCode, string version) {
            this.PublishProductAsync(userCode, version, null);
        }
        
        /// <summary>
        /// The delegates are cached per operation, so PublishProductAsync and
        /// PublishUpdataProductAsync keep separate fields even though their signatures match.
        /// </summary>
        public void PublishProductAsync(UserCode userCode, string version, object userState) {
            if ((this.onBeginPublishProductDelegate == null)) {
                this.onBeginPublishProductDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginPublishProduct);
            }
            if ((this.onEndPublishProductDelegate == null)) {
                this.onEndPublishProductDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndPublishProduct);
            }
            if ((this.onPublishProductCompletedDelegate == null)) {
                this.onPublishProductCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPublishProductCompleted);
            }
            base.InvokeAsync(this.onBeginPublishProductDelegate, new object[] {
                        userCode,
                        version}, this.onEndPublishProductDelegate, this.onPublishProductCompletedDelegate, userState);
        }

        /// <summary>
        /// Same shape as PublishProduct (user code and version in, NMessagge out), but it calls the
        /// separate service operation PublishUpdataProduct.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge PublishUpdataProduct(UserCode userCode, string version) {
            return base.Channel.PublishUpdataProduct(userCode, version);
        }

        /// <summary>
        /// Begin half of PublishUpdataProduct; pair it with EndPublishUpdataProduct on the same
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPublishUpdataProduct(UserCode userCode, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPublishUpdataProduct(userCode, version, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndPublishUpdataProduct(System.IAsyncResult result) {
            return base.Channel.EndPublishUpdataProduct(result);
        }
        /// <summary>
        /// Unpacks 0 userCode and 1 version for the begin call.
        /// </summary>
        private System.IAsyncResult OnBeginPublishUpdataProduct(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string version = ((string)(inValues[1]));
            return this.BeginPublishUpdataProduct(userCode, version, callback, asyncState);
        }
        
        /// <summary>
        /// Places the NMessagge result in element 0 of the result array.
        /// </summary>
        private object[] OnEndPublishUpdataProduct(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndPublishUpdataProduct(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises PublishUpdataProductCompleted only when handlers are attached.
        /// </summary>
        private void OnPublishUpdataProductCompleted(object state) {
            if ((this.PublishUpdataProductCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.PublishUpdataProductCompleted(this, new PublishUpdataProductCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void PublishUpdataProductAsync(UserCode userCode, string version) {
            this.PublishUpdataProductAsync(userCode, version, null);
        }
        
        /// <summary>
        /// Packs userCode and version in the order OnBeginPublishUpdataProduct reads them.
        /// </summary>
        public void PublishUpdataProductAsync(UserCode userCode, string version, object userState) {
            if ((this.onBeginPublishUpdataProductDelegate == null)) {
                this.onBeginPublishUpdataProductDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginPublishUpdataProduct);
            }
            if ((this.onEndPublishUpdataProductDelegate == null)) {
                this.onEndPublishUpdataProductDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndPublishUpdataProduct);
            }
            if ((this.onPublishUpdataProductCompletedDelegate == null)) {
                this.onPublishUpdataProductCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPublishUpdataProductCompleted);
            }
            base.InvokeAsync(this.onBeginPublishUpdataProductDelegate, new object[] {
                        userCode,
                        version}, this.onEndPublishUpdataProductDelegate, this.onPublishUpdataProductCompletedDelegate, userState);
        }

        /// <summary>
        /// Searches the operation log using a condition object plus skipNum and takeNum, and
        /// returns totalCount as an out value. con is passed through unchanged; a null condition is
        /// not rejected on the client.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Operate_Log[] GetUseLogBySearch(out int totalCount, UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition con, int skipNum, int takeNum) {
            return base.Channel.GetUseLogBySearch(out totalCount, userCode, con, skipNum, takeNum);
        }

        /// <summary>
        /// The asynchronous form carries only inputs; totalCount is read in EndGetUseLogBySearch.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUseLogBySearch(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUseLogBySearch(userCode, con, skipNum, takeNum, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Operate_Log[] EndGetUseLogBySearch(out int totalCount, System.IAsyncResult result) {
            return base.Channel.EndGetUseLogBySearch(out totalCount, result);
        }
        /// <summary>
        /// Unpacks 0 userCode, 1 con, 2 skipNum, 3 takeNum. skipNum and takeNum are both ints, so
        /// swapping them in the packing array would not fail the cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetUseLogBySearch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition con = ((Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition)(inValues[1]));
            int skipNum = ((int)(inValues[2]));
            int takeNum = ((int)(inValues[3]));
            return this.BeginGetUseLogBySearch(userCode, con, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetUseLogBySearch(System.IAsyncResult result) {
            // Placeholder of 0 that EndGetUseLogBySearch overwrites.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.Operate_Log[] retVal = this.EndGetUseLogBySearch(out totalCount, result);
            // Index 0 is totalCount and index 1 is the log entries;
            // GetUseLogBySearchCompletedEventArgs reads them through e.Results.
            return new object[] {
                    totalCount,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUseLogBySearchCompleted only when subscribed, handing on results, error,
        /// cancel flag and user state together.
        /// </summary>
        private void OnGetUseLogBySearchCompleted(object state) {
            if ((this.GetUseLogBySearchCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUseLogBySearchCompleted(this, new GetUseLogBySearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetUseLogBySearchAsync(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition con, int skipNum, int takeNum) {
            this.GetUseLogBySearchAsync(userCode, con, skipNum, takeNum, null);
        }
        
        /// <summary>
        /// The four inputs are packed in the order OnBeginGetUseLogBySearch unpacks them.
        /// </summary>
        public void GetUseLogBySearchAsync(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.OperateLogCondition con, int skipNum, int takeNum, object userState) {
            if ((this.onBeginGetUseLogBySearchDelegate == null)) {
                this.onBeginGetUseLogBySearchDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetUseLogBySearch);
            }
            if ((this.onEndGetUseLogBySearchDelegate == null)) {
                this.onEndGetUseLogBySearchDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetUseLogBySearch);
            }
            if ((this.onGetUseLogBySearchCompletedDelegate == null)) {
                this.onGetUseLogBySearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUseLogBySearchCompleted);
            }
            base.InvokeAsync(this.onBeginGetUseLogBySearchDelegate, new object[] {
                        userCode,
                        con,
                        skipNum,
                        takeNum}, this.onEndGetUseLogBySearchDelegate, this.onGetUseLogBySearchCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that returns the service's Online array for the given user code.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] GetOnlineTab(UserCode userCode) {
            return base.Channel.GetOnlineTab(userCode);
        }

        /// <summary>
        /// Begin half; the array comes from EndGetOnlineTab.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOnlineTab(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOnlineTab(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] EndGetOnlineTab(System.IAsyncResult result) {
            return base.Channel.EndGetOnlineTab(result);
        }
        /// <summary>
        /// A single input at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetOnlineTab(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginGetOnlineTab(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The Online array becomes element 0 of the result array.
        /// </summary>
        private object[] OnEndGetOnlineTab(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] retVal = this.EndGetOnlineTab(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetOnlineTabCompleted only when handlers are attached.
        /// </summary>
        private void OnGetOnlineTabCompleted(object state) {
            if ((this.GetOnlineTabCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOnlineTabCompleted(this, new GetOnlineTabCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetOnlineTabAsync(UserCode userCode) {
            this.GetOnlineTabAsync(userCode, null);
        }
        
        /// <summary>
        /// Lazily builds this operation's delegates, then starts the call with a one-slot argument
        /// array.
        /// </summary>
        public void GetOnlineTabAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetOnlineTabDelegate == null)) {
                this.onBeginGetOnlineTabDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetOnlineTab);
            }
            if ((this.onEndGetOnlineTabDelegate == null)) {
                this.onEndGetOnlineTabDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetOnlineTab);
            }
            if ((this.onGetOnlineTabCompletedDelegate == null)) {
                this.onGetOnlineTabCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOnlineTabCompleted);
            }
            base.InvokeAsync(this.onBeginGetOnlineTabDelegate, new object[] {
                        userCode}, this.onEndGetOnlineTabDelegate, this.onGetOnlineTabCompletedDelegate, userState);
        }

        /// <summary>
        /// Chat history query with the same layout as GetUseLogBySearch: a condition, skipNum and
        /// takeNum go in, and totalCount comes out beside the returned Chat_Message array.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] GetChatAnaData(out int totalCount, UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatHistoryCondition con, int skipNum, int takeNum) {
            return base.Channel.GetChatAnaData(out totalCount, userCode, con, skipNum, takeNum);
        }

        /// <summary>
        /// The asynchronous form carries only the inputs; totalCount waits for EndGetChatAnaData.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChatAnaData(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.ChatHistoryCondition con, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChatAnaData(userCode, con, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// totalCount is only available once this End call returns, and a service fault is thrown
        /// here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] EndGetChatAnaData(out int totalCount, System.IAsyncResult result) {
            return base.Channel.EndGetChatAnaData(out totalCount, result);
        }
        /// <summary>
        /// Reads 0 userCode, 1 con, 2 skipNum, 3 takeNum from the array that InvokeAsync passes in.
        /// Whatever packs that array has to use this order.
        /// </summary>
        private System.IAsyncResult OnBeginGetChatAnaData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.ChatHistoryCondition con = ((Belvotra.PackMage.Connect2WCF.ServiceReference.ChatHistoryCondition)(inValues[1]));
            int skipNum = ((int)(inValues[2]));
            int takeNum = ((int)(inValues[3]));
            return this.BeginGetChatAnaData(userCode, con, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetChatAnaData(System.IAsyncResult result) {
            // Holds default(int) until the End call writes the real count.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] retVal = this.EndGetChatAnaData(out totalCount, result);
            // Index 0 is totalCount and index 1 is the messages; this array is e.Results for
            // GetChatAnaDataCompletedEventArgs.
            return new object[] {
                    totalCount,
                    retVal};
        }
        
        /// <summary>
        /// Runs when the chat query completes. With no subscribers nothing happens; otherwise the
        /// results, error, cancel flag and user state are handed on.
        /// </summary>
        private void OnGetChatAnaDataCompleted(object state) {
            if ((this.GetChatAnaDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetChatAnaDataCompleted(this, new GetChatAnaDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
