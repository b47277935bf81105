/*
 * Gives callers three ways to call each operation of the IWcfService contract: a blocking call, a
 * Begin/End pair, and an event-based XxxAsync call. The blocking and Begin/End members pass their
 * arguments straight to base.Channel. XxxAsync caches three delegates in fields and hands them to
 * base.InvokeAsync along with the arguments boxed into an object array. InvokeAsync then runs
 * OnBeginXxx, which unpacks that array by position into BeginXxx, and then OnEndXxx, which calls
 * EndXxx and boxes the results. Last, OnXxxCompleted wraps those results in typed event args and
 * raises XxxCompleted. For operations with an out message, the message is left out of the Begin
 * side, comes back from End, and sits before the return value in the results array.
 */
#pragma warning disable 1591

namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {
        
        /// <remarks/>
        public void ToGetErrorAsync(UserCode userCode, string targetID, object userState) {
            // Each of the three delegate fields is built only while it is still null, so later
            // ToGetErrorAsync calls hand InvokeAsync the same cached instances instead of
            // allocating new delegates every time.
            if ((this.onBeginToGetErrorDelegate == null)) {
                // OnBeginToGetError receives the array built below and has to read userCode from
                // index 0 and targetID from index 1; reordering either side breaks the casts.
                this.onBeginToGetErrorDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginToGetError);
            }
            if ((this.onEndToGetErrorDelegate == null)) {
                this.onEndToGetErrorDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndToGetError);
            }
            if ((this.onToGetErrorCompletedDelegate == null)) {
                this.onToGetErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToGetErrorCompleted);
            }
            // InvokeAsync captures the current synchronization context at this call and posts the
            // completed callback through it, so a UI caller gets the event on its own thread;
            // userState is carried through and handed back in the event args.
            base.InvokeAsync(this.onBeginToGetErrorDelegate, new object[] {
                        userCode,
                        targetID}, this.onEndToGetErrorDelegate, this.onToGetErrorCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] SaveBoxesSort(string[] ids) {
            // Blocks until the service replies; any communication or fault exception from the
            // channel reaches the caller directly, since nothing here catches it.
            return base.Channel.SaveBoxesSort(ids);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveBoxesSort(string[] ids, System.AsyncCallback callback, object asyncState) {
            // EditorBrowsable Advanced hides this APM half from default IntelliSense lists; the
            // returned IAsyncResult must be passed to EndSaveBoxesSort on this same client to
            // collect the reply.
            return base.Channel.BeginSaveBoxesSort(ids, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndSaveBoxesSort(System.IAsyncResult result) {
            // A failure that surfaced after BeginSaveBoxesSort returned is raised from this call,
            // so the caller must call End, and handle its exceptions, to learn the outcome.
            return base.Channel.EndSaveBoxesSort(result);
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate: InvokeAsync hands back the same array that
        /// SaveBoxesSortAsync built, so index 0 holds the ids array.
        /// </summary>
        private System.IAsyncResult OnBeginSaveBoxesSort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A reference cast, so a null ids entry simply becomes null here without an exception.
            string[] ids = ((string[])(inValues[0]));
            return this.BeginSaveBoxesSort(ids, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate: the one-element array returned here is what the completed
        /// callback later sees as e.Results.
        /// </summary>
        private object[] OnEndSaveBoxesSort(System.IAsyncResult result) {
            // When called through InvokeAsync, an exception thrown by EndSaveBoxesSort is caught
            // by ClientBase and reported as e.Error in the completed callback instead of reaching
            // the caller of SaveBoxesSortAsync.
            string[] retVal = this.EndSaveBoxesSort(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the posted context after the call ends; state is the
        /// InvokeAsyncCompletedEventArgs that ClientBase builds with the results, error,
        /// cancellation flag and user state.
        /// </summary>
        private void OnSaveBoxesSortCompleted(object state) {
            // With no subscriber attached by the time the call completes, the outcome, errors
            // included, is dropped without notice.
            if ((this.SaveBoxesSortCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the array from OnEndSaveBoxesSort, so on success the typed args
                // hold the returned string[] at index 0.
                this.SaveBoxesSortCompleted(this, new SaveBoxesSortCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveBoxesSortAsync(string[] ids) {
            // Forwards with a null userState, which leaves the handler no state value to tell
            // overlapping calls apart.
            this.SaveBoxesSortAsync(ids, null);
        }
        
        /// <remarks/>
        public void SaveBoxesSortAsync(string[] ids, object userState) {
            // The three delegates are created on the first call, and only when their fields are
            // still null.
            if ((this.onBeginSaveBoxesSortDelegate == null)) {
                this.onBeginSaveBoxesSortDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSaveBoxesSort);
            }
            if ((this.onEndSaveBoxesSortDelegate == null)) {
                this.onEndSaveBoxesSortDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSaveBoxesSort);
            }
            if ((this.onSaveBoxesSortCompletedDelegate == null)) {
                this.onSaveBoxesSortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveBoxesSortCompleted);
            }
            // ids is stored as the only element, at the index 0 that OnBeginSaveBoxesSort reads;
            // the array reference is placed as is, not copied.
            base.InvokeAsync(this.onBeginSaveBoxesSortDelegate, new object[] {
                        ids}, this.onEndSaveBoxesSortDelegate, this.onSaveBoxesSortCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.Tuple<bool, string> ApiGetTokenID(string info) {
            // Blocking call; the Tuple deserialized from the reply goes back to the caller
            // unchanged.
            return base.Channel.ApiGetTokenID(info);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginApiGetTokenID(string info, System.AsyncCallback callback, object asyncState) {
            // Pairs with EndApiGetTokenID; callback is invoked when the reply is ready, and
            // asyncState is available on the returned IAsyncResult.
            return base.Channel.BeginApiGetTokenID(info, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Tuple<bool, string> EndApiGetTokenID(System.IAsyncResult result) {
            // Yields the Tuple or raises the exception of a call that failed after Begin returned.
            return base.Channel.EndApiGetTokenID(result);
        }
        
        /// <summary>
        /// info is read from index 0, the position where ApiGetTokenIDAsync stored it.
        /// </summary>
        private System.IAsyncResult OnBeginApiGetTokenID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string info = ((string)(inValues[0]));
            return this.BeginApiGetTokenID(info, callback, asyncState);
        }
        
        /// <summary>
        /// The Tuple becomes results[0]; if the reply carries none, that element is null.
        /// </summary>
        private object[] OnEndApiGetTokenID(System.IAsyncResult result) {
            System.Tuple<bool, string> retVal = this.EndApiGetTokenID(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds ApiGetTokenIDCompletedEventArgs over the same results, error, cancellation flag
        /// and state, and skips the work entirely when no handler is attached.
        /// </summary>
        private void OnApiGetTokenIDCompleted(object state) {
            if ((this.ApiGetTokenIDCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ApiGetTokenIDCompleted(this, new ApiGetTokenIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ApiGetTokenIDAsync(string info) {
            // Shorthand overload passing null as userState.
            this.ApiGetTokenIDAsync(info, null);
        }
        
        /// <remarks/>
        public void ApiGetTokenIDAsync(string info, object userState) {
            // Same lazy setup as the other Async methods: a field is assigned only while it is
            // null, and the cached delegates are reused by later calls on this instance.
            if ((this.onBeginApiGetTokenIDDelegate == null)) {
                this.onBeginApiGetTokenIDDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginApiGetTokenID);
            }
            if ((this.onEndApiGetTokenIDDelegate == null)) {
                this.onEndApiGetTokenIDDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndApiGetTokenID);
            }
            if ((this.onApiGetTokenIDCompletedDelegate == null)) {
                this.onApiGetTokenIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnApiGetTokenIDCompleted);
            }
            // A single-element input array; its order has to stay in step with the index read in
            // OnBeginApiGetTokenIDAsync's begin adapter, OnBeginApiGetTokenID.
            base.InvokeAsync(this.onBeginApiGetTokenIDDelegate, new object[] {
                        info}, this.onEndApiGetTokenIDDelegate, this.onApiGetTokenIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.Tuple<int, string, string> ApiScanLogin(string tokenID) {
            // Blocking call returning the service's three-item Tuple without any change.
            return base.Channel.ApiScanLogin(tokenID);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginApiScanLogin(string tokenID, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking; the result is taken from EndApiScanLogin with the
            // returned IAsyncResult.
            return base.Channel.BeginApiScanLogin(tokenID, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Tuple<int, string, string> EndApiScanLogin(System.IAsyncResult result) {
            // Completes the call started by BeginApiScanLogin and returns or rethrows its outcome.
            return base.Channel.EndApiScanLogin(result);
        }
        
        /// <summary>
        /// tokenID comes from index 0 of the array built in ApiScanLoginAsync.
        /// </summary>
        private System.IAsyncResult OnBeginApiScanLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tokenID = ((string)(inValues[0]));
            return this.BeginApiScanLogin(tokenID, callback, asyncState);
        }
        
        /// <summary>
        /// The Tuple is boxed into a one-element results array for the completed callback.
        /// </summary>
        private object[] OnEndApiScanLogin(System.IAsyncResult result) {
            System.Tuple<int, string, string> retVal = this.EndApiScanLogin(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ApiScanLoginCompleted only if a handler is attached; otherwise the reply and any
        /// error are discarded.
        /// </summary>
        private void OnApiScanLoginCompleted(object state) {
            if ((this.ApiScanLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ApiScanLoginCompleted(this, new ApiScanLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ApiScanLoginAsync(string tokenID) {
            // Forwards with a null userState.
            this.ApiScanLoginAsync(tokenID, null);
        }
        
        /// <remarks/>
        public void ApiScanLoginAsync(string tokenID, object userState) {
            // Delegates are cached on first use so repeated ApiScanLoginAsync calls reuse them.
            if ((this.onBeginApiScanLoginDelegate == null)) {
                this.onBeginApiScanLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginApiScanLogin);
            }
            if ((this.onEndApiScanLoginDelegate == null)) {
                this.onEndApiScanLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndApiScanLogin);
            }
            if ((this.onApiScanLoginCompletedDelegate == null)) {
                this.onApiScanLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnApiScanLoginCompleted);
            }
            // tokenID sits at index 0, which is where OnBeginApiScanLogin reads it.
            base.InvokeAsync(this.onBeginApiScanLoginDelegate, new object[] {
                        tokenID}, this.onEndApiScanLoginDelegate, this.onApiScanLoginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool ModifyLanguage(string user, string pwd, int languageIdx) {
            // Sends user, pwd and languageIdx in one blocking call and returns the service's bool.
            return base.Channel.ModifyLanguage(user, pwd, languageIdx);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginModifyLanguage(string user, string pwd, int languageIdx, System.AsyncCallback callback, object asyncState) {
            // The three operation arguments come first, then the APM callback and state, in the
            // order the channel's Begin method expects.
            return base.Channel.BeginModifyLanguage(user, pwd, languageIdx, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndModifyLanguage(System.IAsyncResult result) {
            return base.Channel.EndModifyLanguage(result);
        }
        
        /// <summary>
        /// The order user, pwd, languageIdx here must match the array built in ModifyLanguageAsync;
        /// a mismatch either throws in the casts or sends swapped values.
        /// </summary>
        private System.IAsyncResult OnBeginModifyLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string user = ((string)(inValues[0]));
            string pwd = ((string)(inValues[1]));
            // An unboxing cast: the element must be a boxed int exactly, which ModifyLanguageAsync
            // provides by boxing its int parameter; a boxed long or short here would throw
            // InvalidCastException.
            int languageIdx = ((int)(inValues[2]));
            return this.BeginModifyLanguage(user, pwd, languageIdx, callback, asyncState);
        }
        
        /// <summary>
        /// The bool reply is boxed into results[0].
        /// </summary>
        private object[] OnEndModifyLanguage(System.IAsyncResult result) {
            bool retVal = this.EndModifyLanguage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the completion data in ModifyLanguageCompletedEventArgs and raises the event, or
        /// does nothing without a subscriber.
        /// </summary>
        private void OnModifyLanguageCompleted(object state) {
            if ((this.ModifyLanguageCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ModifyLanguageCompleted(this, new ModifyLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ModifyLanguageAsync(string user, string pwd, int languageIdx) {
            // Forwards with a null userState.
            this.ModifyLanguageAsync(user, pwd, languageIdx, null);
        }
        
        /// <remarks/>
        public void ModifyLanguageAsync(string user, string pwd, int languageIdx, object userState) {
            // First use creates the begin, end and completed delegates; later calls find them
            // already set.
            if ((this.onBeginModifyLanguageDelegate == null)) {
                this.onBeginModifyLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginModifyLanguage);
            }
            if ((this.onEndModifyLanguageDelegate == null)) {
                this.onEndModifyLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndModifyLanguage);
            }
            if ((this.onModifyLanguageCompletedDelegate == null)) {
                this.onModifyLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyLanguageCompleted);
            }
            // Built in the order OnBeginModifyLanguage reads back. For example,
            // ModifyLanguageAsync("u", "p", 3) yields { "u", "p", 3 }, and index 2 is unboxed back
            // to the int 3.
            base.InvokeAsync(this.onBeginModifyLanguageDelegate, new object[] {
                        user,
                        pwd,
                        languageIdx}, this.onEndModifyLanguageDelegate, this.onModifyLanguageCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool Connect() {
            // Takes no arguments and returns the service's bool.
            return base.Channel.Connect();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConnect(System.AsyncCallback callback, object asyncState) {
            // Only the APM callback and state are needed because the operation has no parameters.
            return base.Channel.BeginConnect(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndConnect(System.IAsyncResult result) {
            return base.Channel.EndConnect(result);
        }
        
        /// <summary>
        /// inValues is never read: ConnectAsync passes null as the input array, so indexing it here
        /// would throw NullReferenceException.
        /// </summary>
        private System.IAsyncResult OnBeginConnect(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginConnect(callback, asyncState);
        }
        
        /// <summary>
        /// The bool reply is boxed as the only results element.
        /// </summary>
        private object[] OnEndConnect(System.IAsyncResult result) {
            bool retVal = this.EndConnect(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ConnectCompleted with typed args built from the completion data, only when a
        /// handler is attached.
        /// </summary>
        private void OnConnectCompleted(object state) {
            if ((this.ConnectCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ConnectCompleted(this, new ConnectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ConnectAsync() {
            // Forwards with a null userState.
            this.ConnectAsync(null);
        }
        
        /// <remarks/>
        public void ConnectAsync(object userState) {
            // Same lazy creation of the three cached delegates as the other Async methods.
            if ((this.onBeginConnectDelegate == null)) {
                this.onBeginConnectDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginConnect);
            }
            if ((this.onEndConnectDelegate == null)) {
                this.onEndConnectDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndConnect);
            }
            if ((this.onConnectCompletedDelegate == null)) {
                this.onConnectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConnectCompleted);
            }
            // null stands in for the input array because Connect has no parameters; OnBeginConnect
            // ignores it.
            base.InvokeAsync(this.onBeginConnectDelegate, null, this.onEndConnectDelegate, this.onConnectCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public byte[] Ping(byte[] clientDate) {
            // Sends the byte array and returns the service's byte array; this client does not
            // inspect either.
            return base.Channel.Ping(clientDate);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPing(byte[] clientDate, System.AsyncCallback callback, object asyncState) {
            // Begins the call without blocking; pair it with EndPing using the returned
            // IAsyncResult.
            return base.Channel.BeginPing(clientDate, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reference cast of index 0, as placed by PingAsync; a null array passes through as
            // null.
            byte[] clientDate = ((byte[])(inValues[0]));
            return this.BeginPing(clientDate, callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            // The reply array becomes the single results element.
            byte[] retVal = this.EndPing(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises PingCompleted when subscribed; otherwise the reply and any error are dropped.
        /// </summary>
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PingAsync(byte[] clientDate) {
            this.PingAsync(clientDate, null);
        }
        
        /// <remarks/>
        public void PingAsync(byte[] clientDate, object userState) {
            // Delegates are cached on first use and reused afterwards.
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            // clientDate is stored at index 0, the position OnBeginPing reads.
            base.InvokeAsync(this.onBeginPingDelegate, new object[] {
                        clientDate}, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.Xml.Linq.XElement GetServer(int idx) {
            // Returns the XElement from the reply; this client hands it on without reading it.
            return base.Channel.GetServer(idx);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServer(int idx, System.AsyncCallback callback, object asyncState) {
            // idx is passed unchanged to the channel's Begin method.
            return base.Channel.BeginGetServer(idx, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.Linq.XElement EndGetServer(System.IAsyncResult result) {
            return base.Channel.EndGetServer(result);
        }
        
        private System.IAsyncResult OnBeginGetServer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // An unboxing cast, valid because GetServerAsync boxes its int idx into index 0.
            int idx = ((int)(inValues[0]));
            return this.BeginGetServer(idx, callback, asyncState);
        }
        
        private object[] OnEndGetServer(System.IAsyncResult result) {
            // The XElement is placed as results[0] for the completed callback.
            System.Xml.Linq.XElement retVal = this.EndGetServer(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetServerCompleted with typed args when a handler is attached.
        /// </summary>
        private void OnGetServerCompleted(object state) {
            if ((this.GetServerCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetServerCompleted(this, new GetServerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetServerAsync(int idx) {
            // Forwards with a null userState.
            this.GetServerAsync(idx, null);
        }
        
        /// <remarks/>
        public void GetServerAsync(int idx, object userState) {
            // Lazy one-time creation of the cached delegates for GetServerAsync.
            if ((this.onBeginGetServerDelegate == null)) {
                this.onBeginGetServerDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetServer);
            }
            if ((this.onEndGetServerDelegate == null)) {
                this.onEndGetServerDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetServer);
            }
            if ((this.onGetServerCompletedDelegate == null)) {
                this.onGetServerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServerCompleted);
            }
            // idx is boxed here and unboxed as an int at index 0 in OnBeginGetServer.
            base.InvokeAsync(this.onBeginGetServerDelegate, new object[] {
                        idx}, this.onEndGetServerDelegate, this.onGetServerCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Send2Client SendPack(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.DateTime singleChatTime) {
            // Returns the Send2Client result and also fills msg through the out parameter; as an
            // out argument, whatever msg held before the call is ignored.
            return base.Channel.SendPack(out msg, userCode, singleChatTime);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendPack(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.DateTime singleChatTime, System.AsyncCallback callback, object asyncState) {
            // msg has no place in Begin because it is an out value that only arrives with the
            // reply; EndSendPack delivers it.
            return base.Channel.BeginSendPack(userCode, singleChatTime, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Send2Client EndSendPack(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            // Gives back both the out message and the return value of the finished call, or raises
            // its failure.
            return base.Channel.EndSendPack(out msg, result);
        }
        
        /// <summary>
        /// Inputs are read by position: userCode from index 0, singleChatTime from index 1.
        /// </summary>
        private System.IAsyncResult OnBeginSendPack(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // DateTime is a value type, so this is an unboxing cast that needs exactly the boxed
            // DateTime stored by SendPackAsync.
            System.DateTime singleChatTime = ((System.DateTime)(inValues[1]));
            return this.BeginSendPack(userCode, singleChatTime, callback, asyncState);
        }
        
        private object[] OnEndSendPack(System.IAsyncResult result) {
            // GetDefaultValueForInitialization yields the default of NMessagge; EndSendPack then
            // assigns msg through the out parameter, replacing that value.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.Send2Client retVal = this.EndSendPack(out msg, result);
            // Layout matters: msg is results[0] and the return value is results[1].
            // SendPackCompletedEventArgs receives this array as e.Results, so swapping the two
            // would hand each reader the wrong object.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises SendPackCompleted with the two-element results, error, cancellation flag and
        /// state, only when subscribed.
        /// </summary>
        private void OnSendPackCompleted(object state) {
            if ((this.SendPackCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendPackCompleted(this, new SendPackCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SendPackAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.DateTime singleChatTime) {
            // Forwards with a null userState.
            this.SendPackAsync(userCode, singleChatTime, null);
        }
        
        /// <remarks/>
        public void SendPackAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.DateTime singleChatTime, object userState) {
            // Lazily caches the begin, end and completed delegates for SendPack.
            if ((this.onBeginSendPackDelegate == null)) {
                this.onBeginSendPackDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSendPack);
            }
            if ((this.onEndSendPackDelegate == null)) {
                this.onEndSendPackDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSendPack);
            }
            if ((this.onSendPackCompletedDelegate == null)) {
                this.onSendPackCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendPackCompleted);
            }
            // userCode goes at index 0 and the boxed singleChatTime at index 1, matching the reads
            // in OnBeginSendPack.
            base.InvokeAsync(this.onBeginSendPackDelegate, new object[] {
                        userCode,
                        singleChatTime}, this.onEndSendPackDelegate, this.onSendPackCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Login(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang) {
            // Blocking call; the service's message comes back through msg and the UserCode as the
            // return value.
            return base.Channel.Login(out msg, name_ID_Email, pw, lang);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogin(string name_ID_Email, string pw, string lang, System.AsyncCallback callback, object asyncState) {
            // Begin takes only the three inputs; msg is collected later by EndLogin.
            return base.Channel.BeginLogin(name_ID_Email, pw, lang, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            // Returns the UserCode and sets msg from the reply of the call started by BeginLogin.
            return base.Channel.EndLogin(out msg, result);
        }
        
        /// <summary>
        /// The three strings are read in the order name_ID_Email, pw, lang, which LoginAsync uses
        /// when it builds the array.
        /// </summary>
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            return this.BeginLogin(name_ID_Email, pw, lang, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            // Starts from the default of NMessagge, which EndLogin then overwrites through the out
            // parameter.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndLogin(out msg, result);
            // Same results layout as the other out-message operations: msg at index 0, the
            // UserCode at index 1.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Hands the two-element results to LoginCompletedEventArgs and raises LoginCompleted when
        /// a handler is attached.
        /// </summary>
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginAsync(string name_ID_Email, string pw, string lang) {
            // Forwards with a null userState.
            this.LoginAsync(name_ID_Email, pw, lang, null);
        }
        
        /// <remarks/>
        public void LoginAsync(string name_ID_Email, string pw, string lang, object userState) {
            // Login keeps its own delegate fields, separate from RequestLogin even though the
            // argument shape is the same.
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            // Array order name_ID_Email, pw, lang must match the indices read in OnBeginLogin.
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
        }

        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode RequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang) {
            // Same signature as Login but bound to the separate RequestLogin contract operation;
            // msg is filled from the reply.
            return base.Channel.RequestLogin(out msg, name_ID_Email, pw, lang);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRequestLogin(string name_ID_Email, string pw, string lang, System.AsyncCallback callback, object asyncState) {
            // Begins the RequestLogin call with the three inputs only.
            return base.Channel.BeginRequestLogin(name_ID_Email, pw, lang, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            // Finishes the RequestLogin call, setting msg and returning the UserCode.
            return base.Channel.EndRequestLogin(out msg, result);
        }
        
        /// <summary>
        /// Positions 0 to 2 hold name_ID_Email, pw and lang, as placed by RequestLoginAsync.
        /// </summary>
        private System.IAsyncResult OnBeginRequestLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            return this.BeginRequestLogin(name_ID_Email, pw, lang, callback, asyncState);
        }
        
        private object[] OnEndRequestLogin(System.IAsyncResult result) {
            // The default value is overwritten by EndRequestLogin through the out parameter.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndRequestLogin(out msg, result);
            // msg at index 0 and the UserCode at index 1, the order RequestLoginCompletedEventArgs
            // receives.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises RequestLoginCompleted with typed args when subscribed; otherwise the outcome is
        /// dropped.
        /// </summary>
        private void OnRequestLoginCompleted(object state) {
            if ((this.RequestLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.RequestLoginCompleted(this, new RequestLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RequestLoginAsync(string name_ID_Email, string pw, string lang) {
            // Forwards with a null userState.
            this.RequestLoginAsync(name_ID_Email, pw, lang, null);
        }
        
        /// <remarks/>
        public void RequestLoginAsync(string name_ID_Email, string pw, string lang, object userState) {
            // Separate cached delegates for RequestLogin, created on first use.
            if ((this.onBeginRequestLoginDelegate == null)) {
                this.onBeginRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginRequestLogin);
            }
            if ((this.onEndRequestLoginDelegate == null)) {
                this.onEndRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndRequestLogin);
            }
            if ((this.onRequestLoginCompletedDelegate == null)) {
                this.onRequestLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestLoginCompleted);
            }
            // Input order matches the reads in OnBeginRequestLogin.
            base.InvokeAsync(this.onBeginRequestLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang}, this.onEndRequestLoginDelegate, this.onRequestLoginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode UserLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version) {
            // Like Login but with a fourth string, version, passed to the service; msg and the
            // UserCode come back as with Login.
            return base.Channel.UserLogin(out msg, name_ID_Email, pw, lang, version);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUserLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState) {
            // The four inputs precede the APM callback and state.
            return base.Channel.BeginUserLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndUserLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            // Completes the call, filling msg and returning the UserCode or raising its failure.
            return base.Channel.EndUserLogin(out msg, result);
        }
        
        /// <summary>
        /// Reads four positional strings; version is the extra element at index 3 that Login's
        /// array lacks.
        /// </summary>
        private System.IAsyncResult OnBeginUserLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            // Index 3 exists only because UserLoginAsync builds a four-element array; a shorter
            // array would throw IndexOutOfRangeException here.
            string version = ((string)(inValues[3]));
            return this.BeginUserLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }
        
        private object[] OnEndUserLogin(System.IAsyncResult result) {
            // Default first, then EndUserLogin assigns msg through the out parameter.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndUserLogin(out msg, result);
            // Results layout: msg at index 0, the UserCode at index 1.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises UserLoginCompleted with typed args over the two-element results, only when a
        /// handler is attached.
        /// </summary>
        private void OnUserLoginCompleted(object state) {
            if ((this.UserLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UserLoginAsync(string name_ID_Email, string pw, string lang, string version) {
            // Forwards with a null userState.
            this.UserLoginAsync(name_ID_Email, pw, lang, version, null);
        }
        
        /// <remarks/>
        public void UserLoginAsync(string name_ID_Email, string pw, string lang, string version, object userState) {
            // Lazily caches the UserLogin delegates on first call.
            if ((this.onBeginUserLoginDelegate == null)) {
                this.onBeginUserLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginUserLogin);
            }
            if ((this.onEndUserLoginDelegate == null)) {
                this.onEndUserLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndUserLogin);
            }
            if ((this.onUserLoginCompletedDelegate == null)) {
                this.onUserLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserLoginCompleted);
            }
            // Four elements in the order OnBeginUserLogin reads: name_ID_Email, pw, lang, version.
            base.InvokeAsync(this.onBeginUserLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version}, this.onEndUserLoginDelegate, this.onUserLoginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode UserRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version) {
            // Same parameters as UserLogin, but calls the UserRequestLogin contract operation; msg
            // is filled from the reply.
            return base.Channel.UserRequestLogin(out msg, name_ID_Email, pw, lang, version);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUserRequestLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState) {
            // Begins the call with the four string inputs; msg arrives later through
            // EndUserRequestLogin.
            return base.Channel.BeginUserRequestLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndUserRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            // Returns the UserCode and sets msg for the call started by BeginUserRequestLogin.
            return base.Channel.EndUserRequestLogin(out msg, result);
        }
        
        /// <summary>
        /// Unpacks name_ID_Email, pw, lang and version from indices 0 to 3, in the order the
        /// UserRequestLoginAsync overload with userState builds them.
        /// </summary>
        private System.IAsyncResult OnBeginUserRequestLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            return this.BeginUserRequestLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }
        
        private object[] OnEndUserRequestLogin(System.IAsyncResult result) {
            // The default NMessagge is replaced by the value EndUserRequestLogin writes to msg.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndUserRequestLogin(out msg, result);
            // msg at index 0 and the UserCode at index 1, the layout
            // UserRequestLoginCompletedEventArgs receives.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises UserRequestLoginCompleted when subscribed; without a handler the reply and any
        /// error are discarded.
        /// </summary>
        private void OnUserRequestLoginCompleted(object state) {
            if ((this.UserRequestLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.UserRequestLoginCompleted(this, new UserRequestLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UserRequestLoginAsync(string name_ID_Email, string pw, string lang, string version) {
            // Forwards to the overload that takes userState, passing null.
            this.UserRequestLoginAsync(name_ID_Email, pw, lang, version, null);
        }
    }
}
#pragma warning restore 1591
