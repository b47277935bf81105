/*
 * Proxy methods pass chat-box, dictionary, forced-logout, mail-state, order-user and usage-track
 * requests to a WCF service channel, each in up to three calling styles. The synchronous methods
 * and the Begin/End pairs forward their arguments straight to base.Channel. The event-based
 * ...Async methods cache three delegates in instance fields and hand them to
 * ClientBase.InvokeAsync. InvokeAsync calls the OnBegin... adapter with a packed argument array,
 * then calls the OnEnd... adapter to gather the out values and return value into an object array,
 * then posts the On...Completed handler, which raises the matching event. The argument order in
 * each ...Async method must match the indexes its OnBegin... adapter reads back.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Forwards with a null userState, so the completion handler gets null as its UserState.
        /// When several chat-analysis requests can be in flight at once, call the five-argument
        /// overload with a distinct state object so each result can be matched to its request.
        /// </summary>
        public void GetChatAnaDataAsync(UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum) {
            this.GetChatAnaDataAsync(userCode, con, skipNum, takeNum, null);
        }
        
        public void GetChatAnaDataAsync(UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum, object userState) {
            // Each of the three delegate fields is created only when it is still null and is then
            // reused by every later call on this client instance. Repeated calls therefore share
            // one begin, end and completion delegate instead of allocating new ones each time.
            if ((this.onBeginGetChatAnaDataDelegate == null)) {
                this.onBeginGetChatAnaDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetChatAnaData);
            }
            if ((this.onEndGetChatAnaDataDelegate == null)) {
                this.onEndGetChatAnaDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetChatAnaData);
            }
            if ((this.onGetChatAnaDataCompletedDelegate == null)) {
                this.onGetChatAnaDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChatAnaDataCompleted);
            }
            // InvokeAsync packs the four arguments into an object array in exactly this order, and
            // the begin adapter reads them back by position. If a parameter is added or the order
            // changes here, the adapter's indexes must change to match, or its casts fail when the
            // call starts.
            base.InvokeAsync(this.onBeginGetChatAnaDataDelegate, new object[] {
                        userCode,
                        con,
                        skipNum,
                        takeNum}, this.onEndGetChatAnaDataDelegate, this.onGetChatAnaDataCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks until the service replies. A fault or communication failure is thrown to the
        /// caller here, whereas the event-based path delivers it through the completed event's
        /// Error. loginTime is set by the channel and can be null, because its type is a nullable
        /// DateTime.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Box_Templates[] GetChatBoxData(out System.Nullable<System.DateTime> loginTime, UserCode userCode, string friendID) {
            return base.Channel.GetChatBoxData(out loginTime, userCode, friendID);
        }

        /// <summary>
        /// Begins the asynchronous-programming-model form of the call. The caller must pass the
        /// returned IAsyncResult to EndGetChatBoxData to get the template array and loginTime. The
        /// EditorBrowsable Advanced attribute only hides the method from the default IntelliSense
        /// listing, so it is still public and callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChatBoxData(UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChatBoxData(userCode, friendID, callback, asyncState);
        }

        /// <summary>
        /// Completes a call started by BeginGetChatBoxData and must receive that call's
        /// IAsyncResult. Any error the service returned is thrown from here, so the event-based
        /// path calls it inside InvokeAsync, which turns the exception into the completed event's
        /// Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Box_Templates[] EndGetChatBoxData(out System.Nullable<System.DateTime> loginTime, System.IAsyncResult result) {
            return base.Channel.EndGetChatBoxData(out loginTime, result);
        }

        /// <summary>
        /// Begin adapter for InvokeAsync. It unpacks the argument array built in
        /// GetChatBoxDataAsync: index 0 is the user code and index 1 is the friend ID. Casting a
        /// null string entry back to string simply yields null. An entry of the wrong type throws
        /// InvalidCastException before any request is sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetChatBoxData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            return this.BeginGetChatBoxData(userCode, friendID, callback, asyncState);
        }

        /// <summary>
        /// End adapter for InvokeAsync. It finishes the channel call and returns both the out value
        /// and the return value as one object array, which becomes the Results of the completed
        /// event args.
        /// </summary>
        private object[] OnEndGetChatBoxData(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns the type's default, which here is a null
            // nullable DateTime. This only gives the local a definite value before it is passed as
            // out; EndGetChatBoxData always overwrites it.
            System.Nullable<System.DateTime> loginTime_ = base.GetDefaultValueForInitialization<System.Nullable<System.DateTime>>();
            Chat_Box_Templates[] retVal = this.EndGetChatBoxData(out loginTime_, result);
            // Result order is fixed: loginTime is at index 0 and the template array at index 1.
            // GetChatBoxDataCompletedEventArgs receives this array unchanged, so reordering it
            // changes what that class reads at each index.
            return new object[] {
                    loginTime_,
                    retVal};
        }

        /// <summary>
        /// InvokeAsync posts this handler through the SendOrPostCallback delegate, so it runs on
        /// the synchronization context captured when the call was started, for example the UI
        /// thread. If nobody has subscribed to GetChatBoxDataCompleted, the results and any error
        /// are dropped without being raised.
        /// </summary>
        private void OnGetChatBoxDataCompleted(object state) {
            if ((this.GetChatBoxDataCompleted != null)) {
                // The posted state is the InvokeAsyncCompletedEventArgs that ClientBase built from
                // the end adapter's output. If EndGetChatBoxData threw, the exception is carried
                // in Error rather than thrown. The Results, Error, Cancelled and UserState values
                // are copied into the operation-specific args that subscribers receive.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetChatBoxDataCompleted(this, new GetChatBoxDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the call with a null userState, so handlers of GetChatBoxDataCompleted cannot
        /// tell apart overlapping requests made through this overload.
        /// </summary>
        public void GetChatBoxDataAsync(UserCode userCode, string friendID) {
            this.GetChatBoxDataAsync(userCode, friendID, null);
        }

        /// <summary>
        /// Returns at once and does not wait for the reply. The outcome arrives only through
        /// GetChatBoxDataCompleted, so subscribe to that event before calling, or the result is
        /// lost.
        /// </summary>
        public void GetChatBoxDataAsync(UserCode userCode, string friendID, object userState) {
            if ((this.onBeginGetChatBoxDataDelegate == null)) {
                this.onBeginGetChatBoxDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetChatBoxData);
            }
            if ((this.onEndGetChatBoxDataDelegate == null)) {
                this.onEndGetChatBoxDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetChatBoxData);
            }
            if ((this.onGetChatBoxDataCompletedDelegate == null)) {
                this.onGetChatBoxDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChatBoxDataCompleted);
            }
            // The two arguments are packed at indexes 0 and 1, in the order OnBeginGetChatBoxData
            // reads them. userState travels unchanged to the completed event so the caller can
            // match the reply to this request.
            base.InvokeAsync(this.onBeginGetChatBoxDataDelegate, new object[] {
                        userCode,
                        friendID}, this.onEndGetChatBoxDataDelegate, this.onGetChatBoxDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous delete that returns the service's NMessagge reply. Errors are thrown to the
        /// caller instead of being returned in that reply object.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge DeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName) {
            return base.Channel.DeleteChatBoxData(userCode, friendID, serialNo, imgName);
        }
        
        /// <summary>
        /// Begin half of the APM pattern for the delete. The returned IAsyncResult must later be
        /// passed to EndDeleteChatBoxData to get the NMessagge reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteChatBoxData(userCode, friendID, serialNo, imgName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndDeleteChatBoxData(System.IAsyncResult result) {
            return base.Channel.EndDeleteChatBoxData(result);
        }
        
        /// <summary>
        /// Unpacks the four arguments built in DeleteChatBoxDataAsync. Index 2 holds a boxed int,
        /// and unboxing with (int) succeeds only if the boxed value is exactly an int, so the
        /// packing and unpacking types must stay the same.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteChatBoxData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            int serialNo = ((int)(inValues[2]));
            string imgName = ((string)(inValues[3]));
            return this.BeginDeleteChatBoxData(userCode, friendID, serialNo, imgName, callback, asyncState);
        }
        
        /// <summary>
        /// The delete has no out parameters, so the result array holds one element. The reply is at
        /// index 0 for DeleteChatBoxDataCompletedEventArgs.
        /// </summary>
        private object[] OnEndDeleteChatBoxData(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndDeleteChatBoxData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context. It raises DeleteChatBoxDataCompleted only
        /// when there is a subscriber; a failed delete shows up as a non-null Error in the event
        /// args.
        /// </summary>
        private void OnDeleteChatBoxDataCompleted(object state) {
            if ((this.DeleteChatBoxDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteChatBoxDataCompleted(this, new DeleteChatBoxDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteChatBoxDataAsync(UserCode userCode, string friendID, int serialNo, string imgName) {
            this.DeleteChatBoxDataAsync(userCode, friendID, serialNo, imgName, null);
        }
        
        /// <summary>
        /// serialNo is boxed when the argument array is built. The order userCode, friendID,
        /// serialNo, imgName matches indexes 0 to 3 read by OnBeginDeleteChatBoxData.
        /// </summary>
        public void DeleteChatBoxDataAsync(UserCode userCode, string friendID, int serialNo, string imgName, object userState) {
            if ((this.onBeginDeleteChatBoxDataDelegate == null)) {
                this.onBeginDeleteChatBoxDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginDeleteChatBoxData);
            }
            if ((this.onEndDeleteChatBoxDataDelegate == null)) {
                this.onEndDeleteChatBoxDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndDeleteChatBoxData);
            }
            if ((this.onDeleteChatBoxDataCompletedDelegate == null)) {
                this.onDeleteChatBoxDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteChatBoxDataCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteChatBoxDataDelegate, new object[] {
                        userCode,
                        friendID,
                        serialNo,
                        imgName}, this.onEndDeleteChatBoxDataDelegate, this.onDeleteChatBoxDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous send that returns an int from the service and sets chatBoxSub through an out
        /// parameter. Both values come straight from the channel call, with no checks here.
        /// </summary>
        public int SendCurBox(out Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub chatBoxSub, UserCode userCode, string friendID, string boxID, string curParams) {
            return base.Channel.SendCurBox(out chatBoxSub, userCode, friendID, boxID, curParams);
        }
        
        /// <summary>
        /// Begin half of SendCurBox. The out value chatBoxSub is only available from EndSendCurBox,
        /// which takes the IAsyncResult returned here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendCurBox(UserCode userCode, string friendID, string boxID, string curParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendCurBox(userCode, friendID, boxID, curParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSendCurBox(out Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub chatBoxSub, System.IAsyncResult result) {
            return base.Channel.EndSendCurBox(out chatBoxSub, result);
        }
        
        /// <summary>
        /// Unpacks four entries in the order SendCurBoxAsync packs them: user code, friend ID, box
        /// ID, then the parameter string. All three strings may be null, and the casts pass null
        /// through unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginSendCurBox(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            string boxID = ((string)(inValues[2]));
            string curParams = ((string)(inValues[3]));
            return this.BeginSendCurBox(userCode, friendID, boxID, curParams, callback, asyncState);
        }
        
        private object[] OnEndSendCurBox(System.IAsyncResult result) {
            // Starts the out variable at the default value of ChatBoxSub only so it can be passed
            // as out; EndSendCurBox replaces it.
            Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub chatBoxSub = base.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub>();
            int retVal = this.EndSendCurBox(out chatBoxSub, result);
            // Result order: chatBoxSub at index 0, then the boxed int return value at index 1.
            // SendCurBoxCompletedEventArgs receives this array as its Results.
            return new object[] {
                    chatBoxSub,
                    retVal};
        }
        
        /// <summary>
        /// Raises SendCurBoxCompleted on the captured synchronization context. When there is no
        /// subscriber the int result and chatBoxSub are discarded.
        /// </summary>
        private void OnSendCurBoxCompleted(object state) {
            if ((this.SendCurBoxCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendCurBoxCompleted(this, new SendCurBoxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendCurBoxAsync(UserCode userCode, string friendID, string boxID, string curParams) {
            this.SendCurBoxAsync(userCode, friendID, boxID, curParams, null);
        }
        
        /// <summary>
        /// Creates the three SendCurBox delegates on first use and starts the call. The completion
        /// arrives later through SendCurBoxCompleted together with this userState.
        /// </summary>
        public void SendCurBoxAsync(UserCode userCode, string friendID, string boxID, string curParams, object userState) {
            if ((this.onBeginSendCurBoxDelegate == null)) {
                this.onBeginSendCurBoxDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSendCurBox);
            }
            if ((this.onEndSendCurBoxDelegate == null)) {
                this.onEndSendCurBoxDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSendCurBox);
            }
            if ((this.onSendCurBoxCompletedDelegate == null)) {
                this.onSendCurBoxCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendCurBoxCompleted);
            }
            base.InvokeAsync(this.onBeginSendCurBoxDelegate, new object[] {
                        userCode,
                        friendID,
                        boxID,
                        curParams}, this.onEndSendCurBoxDelegate, this.onSendCurBoxCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends a forced-logout request for targetID. It returns an Online array and reports the
        /// service message through the out parameter msg, both taken as-is from the channel.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] ForceLogout(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, UserCode userCode, string targetID) {
            return base.Channel.ForceLogout(out msg, userCode, targetID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginForceLogout(UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginForceLogout(userCode, targetID, callback, asyncState);
        }

        /// <summary>
        /// Completes BeginForceLogout, filling msg and returning the Online array. An error stored
        /// in the IAsyncResult is thrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] EndForceLogout(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndForceLogout(out msg, result);
        }

        /// <summary>
        /// Reads the user code at index 0 and the target ID at index 1, in the order
        /// ForceLogoutAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginForceLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string targetID = ((string)(inValues[1]));
            return this.BeginForceLogout(userCode, targetID, callback, asyncState);
        }

        /// <summary>
        /// Collects the two results of the logout call: msg first, then the Online array.
        /// ForceLogoutCompletedEventArgs receives them at indexes 0 and 1.
        /// </summary>
        private object[] OnEndForceLogout(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = base.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Online[] retVal = this.EndForceLogout(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        /// <summary>
        /// Posted back by InvokeAsync once the logout completes or fails. Handlers read the outcome
        /// from the event args and check Error before using Results.
        /// </summary>
        private void OnForceLogoutCompleted(object state) {
            if ((this.ForceLogoutCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ForceLogoutCompleted(this, new ForceLogoutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ForceLogoutAsync(UserCode userCode, string targetID) {
            this.ForceLogoutAsync(userCode, targetID, null);
        }

        /// <summary>
        /// Starts the logout asynchronously. Only the user code and target ID go into the argument
        /// array; userState is passed separately so it reaches the completed event unchanged.
        /// </summary>
        public void ForceLogoutAsync(UserCode userCode, string targetID, object userState) {
            if ((this.onBeginForceLogoutDelegate == null)) {
                this.onBeginForceLogoutDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginForceLogout);
            }
            if ((this.onEndForceLogoutDelegate == null)) {
                this.onEndForceLogoutDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndForceLogout);
            }
            if ((this.onForceLogoutCompletedDelegate == null)) {
                this.onForceLogoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnForceLogoutCompleted);
            }
            base.InvokeAsync(this.onBeginForceLogoutDelegate, new object[] {
                        userCode,
                        targetID}, this.onEndForceLogoutDelegate, this.onForceLogoutCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the Quot_Dictionary array together with the isSync flag and the c3 string, and
        /// returns the service's NMessagge reply. The array reference is passed to the channel
        /// without any checks for null or empty input.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge ChangeDictionaryValue(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] data, bool isSync, string c3) {
            return base.Channel.ChangeDictionaryValue(userCode, data, isSync, c3);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangeDictionaryValue(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] data, bool isSync, string c3, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeDictionaryValue(userCode, data, isSync, c3, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndChangeDictionaryValue(System.IAsyncResult result) {
            return base.Channel.EndChangeDictionaryValue(result);
        }
        
        /// <summary>
        /// Index 1 is cast back to a Quot_Dictionary array and index 2 is unboxed as bool, matching
        /// the types packed in ChangeDictionaryValueAsync. A reordered array would throw here
        /// rather than send mixed-up values.
        /// </summary>
        private System.IAsyncResult OnBeginChangeDictionaryValue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] data = ((Quot_Dictionary[])(inValues[1]));
            bool isSync = ((bool)(inValues[2]));
            string c3 = ((string)(inValues[3]));
            return this.BeginChangeDictionaryValue(userCode, data, isSync, c3, callback, asyncState);
        }
        
        /// <summary>
        /// No out parameters, so the single NMessagge reply sits at index 0 for
        /// ChangeDictionaryValueCompletedEventArgs.
        /// </summary>
        private object[] OnEndChangeDictionaryValue(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndChangeDictionaryValue(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangeDictionaryValueCompleted(object state) {
            if ((this.ChangeDictionaryValueCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangeDictionaryValueCompleted(this, new ChangeDictionaryValueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangeDictionaryValueAsync(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] data, bool isSync, string c3) {
            this.ChangeDictionaryValueAsync(userCode, data, isSync, c3, null);
        }
        
        /// <summary>
        /// The data array is stored in the argument array as a reference. If the caller changes its
        /// elements before the request is serialized, the changed values may be the ones sent.
        /// </summary>
        public void ChangeDictionaryValueAsync(UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] data, bool isSync, string c3, object userState) {
            if ((this.onBeginChangeDictionaryValueDelegate == null)) {
                this.onBeginChangeDictionaryValueDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginChangeDictionaryValue);
            }
            if ((this.onEndChangeDictionaryValueDelegate == null)) {
                this.onEndChangeDictionaryValueDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndChangeDictionaryValue);
            }
            if ((this.onChangeDictionaryValueCompletedDelegate == null)) {
                this.onChangeDictionaryValueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeDictionaryValueCompleted);
            }
            base.InvokeAsync(this.onBeginChangeDictionaryValueDelegate, new object[] {
                        userCode,
                        data,
                        isSync,
                        c3}, this.onEndChangeDictionaryValueDelegate, this.onChangeDictionaryValueCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Looks up a single string value for key and reports status through msg. Both values are
        /// whatever the service returns, and either may be null.
        /// </summary>
        public string GetDictionaryValueByCsRight(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, UserCode userCode, string key) {
            return base.Channel.GetDictionaryValueByCsRight(out msg, userCode, key);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDictionaryValueByCsRight(UserCode userCode, string key, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDictionaryValueByCsRight(userCode, key, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetDictionaryValueByCsRight(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetDictionaryValueByCsRight(out msg, result);
        }
        
        /// <summary>
        /// Unpacks the user code and key at indexes 0 and 1, in the order
        /// GetDictionaryValueByCsRightAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginGetDictionaryValueByCsRight(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string key = ((string)(inValues[1]));
            return this.BeginGetDictionaryValueByCsRight(userCode, key, callback, asyncState);
        }
        
        /// <summary>
        /// Gathers msg at index 0 and the string value at index 1. This order is what
        /// GetDictionaryValueByCsRightCompletedEventArgs reads.
        /// </summary>
        private object[] OnEndGetDictionaryValueByCsRight(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = base.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            string retVal = this.EndGetDictionaryValueByCsRight(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Dispatches the lookup result on the captured synchronization context. It does nothing
        /// when GetDictionaryValueByCsRightCompleted has no subscriber.
        /// </summary>
        private void OnGetDictionaryValueByCsRightCompleted(object state) {
            if ((this.GetDictionaryValueByCsRightCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDictionaryValueByCsRightCompleted(this, new GetDictionaryValueByCsRightCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDictionaryValueByCsRightAsync(UserCode userCode, string key) {
            this.GetDictionaryValueByCsRightAsync(userCode, key, null);
        }
        
        public void GetDictionaryValueByCsRightAsync(UserCode userCode, string key, object userState) {
            if ((this.onBeginGetDictionaryValueByCsRightDelegate == null)) {
                this.onBeginGetDictionaryValueByCsRightDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetDictionaryValueByCsRight);
            }
            if ((this.onEndGetDictionaryValueByCsRightDelegate == null)) {
                this.onEndGetDictionaryValueByCsRightDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetDictionaryValueByCsRight);
            }
            if ((this.onGetDictionaryValueByCsRightCompletedDelegate == null)) {
                this.onGetDictionaryValueByCsRightCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDictionaryValueByCsRightCompleted);
            }
            base.InvokeAsync(this.onBeginGetDictionaryValueByCsRightDelegate, new object[] {
                        userCode,
                        key}, this.onEndGetDictionaryValueByCsRightDelegate, this.onGetDictionaryValueByCsRightCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Like GetDictionaryValueByCsRight, but returns an array of Quot_Dictionary entries for
        /// the key instead of one string, with the status again in msg.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] GetDictionaryValues(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, UserCode userCode, string key) {
            return base.Channel.GetDictionaryValues(out msg, userCode, key);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDictionaryValues(UserCode userCode, string key, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDictionaryValues(userCode, key, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Quot_Dictionary[] EndGetDictionaryValues(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetDictionaryValues(out msg, result);
        }
        
        private System.IAsyncResult OnBeginGetDictionaryValues(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string key = ((string)(inValues[1]));
            return this.BeginGetDictionaryValues(userCode, key, callback, asyncState);
        }
        
        /// <summary>
        /// Results are msg at index 0 and the Quot_Dictionary array at index 1. msg starts at its
        /// default value only to allow passing it as out.
        /// </summary>
        private object[] OnEndGetDictionaryValues(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = base.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Quot_Dictionary[] retVal = this.EndGetDictionaryValues(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        private void OnGetDictionaryValuesCompleted(object state) {
            if ((this.GetDictionaryValuesCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDictionaryValuesCompleted(this, new GetDictionaryValuesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDictionaryValuesAsync(UserCode userCode, string key) {
            this.GetDictionaryValuesAsync(userCode, key, null);
        }
        
        /// <summary>
        /// Caches the three GetDictionaryValues delegates and starts the call. The reply comes back
        /// through GetDictionaryValuesCompleted with this userState.
        /// </summary>
        public void GetDictionaryValuesAsync(UserCode userCode, string key, object userState) {
            if ((this.onBeginGetDictionaryValuesDelegate == null)) {
                this.onBeginGetDictionaryValuesDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetDictionaryValues);
            }
            if ((this.onEndGetDictionaryValuesDelegate == null)) {
                this.onEndGetDictionaryValuesDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetDictionaryValues);
            }
            if ((this.onGetDictionaryValuesCompletedDelegate == null)) {
                this.onGetDictionaryValuesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDictionaryValuesCompleted);
            }
            base.InvokeAsync(this.onBeginGetDictionaryValuesDelegate, new object[] {
                        userCode,
                        key}, this.onEndGetDictionaryValuesDelegate, this.onGetDictionaryValuesCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the string array data and one MailState value for it, and returns the service's
        /// NMessagge reply.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge UpdateMailState(UserCode userCode, string[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.MailState state) {
            return base.Channel.UpdateMailState(userCode, data, state);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateMailState(UserCode userCode, string[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.MailState state, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMailState(userCode, data, state, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndUpdateMailState(System.IAsyncResult result) {
            return base.Channel.EndUpdateMailState(result);
        }

        /// <summary>
        /// Index 1 is cast back to a string array and index 2 to MailState. The cast types must
        /// match what UpdateMailStateAsync packs.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateMailState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string[] data = ((string[])(inValues[1]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.MailState state = ((Belvotra.PackMage.Connect2WCF.ServiceReference.MailState)(inValues[2]));
            return this.BeginUpdateMailState(userCode, data, state, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single NMessagge reply at index 0, since the operation has no out parameters.
        /// </summary>
        private object[] OnEndUpdateMailState(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndUpdateMailState(result);
            return new object[] {
                    retVal};
        }

        private void OnUpdateMailStateCompleted(object state) {
            if ((this.UpdateMailStateCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMailStateCompleted(this, new UpdateMailStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UpdateMailStateAsync(UserCode userCode, string[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.MailState state) {
            this.UpdateMailStateAsync(userCode, data, state, null);
        }

        /// <summary>
        /// Packs userCode, data and state at indexes 0, 1 and 2, then starts the call. The outcome
        /// arrives through UpdateMailStateCompleted.
        /// </summary>
        public void UpdateMailStateAsync(UserCode userCode, string[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.MailState state, object userState) {
            if ((this.onBeginUpdateMailStateDelegate == null)) {
                this.onBeginUpdateMailStateDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginUpdateMailState);
            }
            if ((this.onEndUpdateMailStateDelegate == null)) {
                this.onEndUpdateMailStateDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndUpdateMailState);
            }
            if ((this.onUpdateMailStateCompletedDelegate == null)) {
                this.onUpdateMailStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMailStateCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMailStateDelegate, new object[] {
                        userCode,
                        data,
                        state}, this.onEndUpdateMailStateDelegate, this.onUpdateMailStateCompletedDelegate, userState);
        }

        /// <summary>
        /// Paged query with two out values: totalCount and the page of P_Get_Client_List rows in
        /// data. payOrNot, dateFrom and dateTo are nullable, so null can be sent for any of them;
        /// how the service treats null is not decided here.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetOrderUsersList(out int totalCount, out Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[] data, UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere) {
            return base.Channel.GetOrderUsersList(out totalCount, out data, userCode, payOrNot, timeByOrderOrRegist, dateFrom, dateTo, takeNum, currPage, langWhere);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOrderUsersList(UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOrderUsersList(userCode, payOrNot, timeByOrderOrRegist, dateFrom, dateTo, takeNum, currPage, langWhere, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetOrderUsersList(out int totalCount, out Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[] data, System.IAsyncResult result) {
            return base.Channel.EndGetOrderUsersList(out totalCount, out data, result);
        }

        /// <summary>
        /// Unpacks the eight query arguments by position. A null payOrNot boxes to a null
        /// reference, and casting that back to a nullable bool gives HasValue false; a boxed true
        /// becomes a nullable bool holding true. The same applies to dateFrom and dateTo.
        /// </summary>
        private System.IAsyncResult OnBeginGetOrderUsersList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.Nullable<bool> payOrNot = ((System.Nullable<bool>)(inValues[1]));
            bool timeByOrderOrRegist = ((bool)(inValues[2]));
            System.Nullable<System.DateTime> dateFrom = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<System.DateTime> dateTo = ((System.Nullable<System.DateTime>)(inValues[4]));
            int takeNum = ((int)(inValues[5]));
            int currPage = ((int)(inValues[6]));
            string langWhere = ((string)(inValues[7]));
            return this.BeginGetOrderUsersList(userCode, payOrNot, timeByOrderOrRegist, dateFrom, dateTo, takeNum, currPage, langWhere, callback, asyncState);
        }

        /// <summary>
        /// Collects the three results of the paged query. Both out locals start at their defaults
        /// (0 and null) only so they can be passed as out.
        /// </summary>
        private object[] OnEndGetOrderUsersList(System.IAsyncResult result) {
            int totalCount = base.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[] data = base.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[]>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge retVal = this.EndGetOrderUsersList(out totalCount, out data, result);
            // Result order: totalCount at index 0, the row array at index 1 and the NMessagge
            // reply at index 2. GetOrderUsersListCompletedEventArgs receives this array unchanged.
            return new object[] {
                    totalCount,
                    data,
                    retVal};
        }

        /// <summary>
        /// Raises GetOrderUsersListCompleted on the captured synchronization context when a handler
        /// is attached. A failed query shows up as a non-null Error, not as an exception here.
        /// </summary>
        private void OnGetOrderUsersListCompleted(object state) {
            if ((this.GetOrderUsersListCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOrderUsersListCompleted(this, new GetOrderUsersListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetOrderUsersListAsync(UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere) {
            this.GetOrderUsersListAsync(userCode, payOrNot, timeByOrderOrRegist, dateFrom, dateTo, takeNum, currPage, langWhere, null);
        }

        /// <summary>
        /// Packs the eight query arguments in the order OnBeginGetOrderUsersList reads them.
        /// takeNum and currPage are boxed ints and must stay ints for the unboxing casts to
        /// succeed.
        /// </summary>
        public void GetOrderUsersListAsync(UserCode userCode, System.Nullable<bool> payOrNot, bool timeByOrderOrRegist, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int takeNum, int currPage, string langWhere, object userState) {
            if ((this.onBeginGetOrderUsersListDelegate == null)) {
                this.onBeginGetOrderUsersListDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetOrderUsersList);
            }
            if ((this.onEndGetOrderUsersListDelegate == null)) {
                this.onEndGetOrderUsersListDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetOrderUsersList);
            }
            if ((this.onGetOrderUsersListCompletedDelegate == null)) {
                this.onGetOrderUsersListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOrderUsersListCompleted);
            }
            base.InvokeAsync(this.onBeginGetOrderUsersListDelegate, new object[] {
                        userCode,
                        payOrNot,
                        timeByOrderOrRegist,
                        dateFrom,
                        dateTo,
                        takeNum,
                        currPage,
                        langWhere}, this.onEndGetOrderUsersListDelegate, this.onGetOrderUsersListCompletedDelegate, userState);
        }

        /// <summary>
        /// Requests usage-track rows for targetUserID. The rows come back in the out array data and
        /// the service message as the return value.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetUseTrackByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[] data, UserCode userCode, string targetUserID) {
            return base.Channel.GetUseTrackByUserID(out data, userCode, targetUserID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUseTrackByUserID(UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUseTrackByUserID(userCode, targetUserID, callback, asyncState);
        }

        /// <summary>
        /// Completes BeginGetUseTrackByUserID, filling data and returning the NMessagge. A service
        /// error stored in the IAsyncResult is thrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetUseTrackByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[] data, System.IAsyncResult result) {
            return base.Channel.EndGetUseTrackByUserID(out data, result);
        }

        /// <summary>
        /// Begin adapter for the usage-track call. It reads the user code at index 0 and the target
        /// user ID at index 1 from the packed argument array and starts the channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetUseTrackByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string targetUserID = ((string)(inValues[1]));
            return this.BeginGetUseTrackByUserID(userCode, targetUserID, callback, asyncState);
        }
    }
}
