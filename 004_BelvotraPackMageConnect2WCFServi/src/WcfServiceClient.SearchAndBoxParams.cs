/*
 * Exposes each remote operation of IWcfService in three styles: a blocking call that goes straight
 * to the channel, a Begin/End pair that follows the IAsyncResult pattern, and an event-based
 * XxxAsync method that raises a matching XxxCompleted event. For the event style, XxxAsync packs
 * its arguments into an object array and hands them to ClientBase.InvokeAsync with three cached
 * delegates. InvokeAsync calls OnBeginXxx, which unpacks the array into a typed Begin call. When
 * the reply arrives, it calls OnEndXxx, which wraps any return value in an array, and then posts
 * OnXxxCompleted to the synchronization context it captured when the call started.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Completes a call started with BeginLogoutPlus. The argument must be the IAsyncResult
        /// that BeginLogoutPlus returned. Under the IAsyncResult pattern, a failure of the remote
        /// call is thrown here rather than at Begin. The operation has no reply value, so this
        /// method returns nothing and exceptions are its only way of reporting a problem.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndLogoutPlus(System.IAsyncResult result) {
            base.Channel.EndLogoutPlus(result);
        }
        
        /// <summary>
        /// Converts InvokeAsync's untyped argument array into the typed Begin call. Index 0 must
        /// hold the UserCode and index 1 the log string, which is the order LogoutPlusAsync packs
        /// them in. A value of the wrong type at either index throws InvalidCastException here,
        /// before any request is started.
        /// </summary>
        private System.IAsyncResult OnBeginLogoutPlus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string log = ((string)(inValues[1]));
            return this.BeginLogoutPlus(userCode, log, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync runs this once the reply is ready. Calling EndLogoutPlus here is what
        /// observes the outcome, and InvokeAsync catches any exception it throws and reports it as
        /// the completion's Error. Returning null instead of an array leaves the completion without
        /// results, which is why OnLogoutPlusCompleted builds a plain AsyncCompletedEventArgs.
        /// </summary>
        private object[] OnEndLogoutPlus(System.IAsyncResult result) {
            this.EndLogoutPlus(result);
            return null;
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context it captured, so
        /// handlers run on that context. In a UI application, for example, they run on the thread
        /// that started the call.
        /// </summary>
        private void OnLogoutPlusCompleted(object state) {
            // With no subscriber the completion is dropped here, and so is any error it carries,
            // because nothing else reads the state.
            if ((this.LogoutPlusCompleted != null)) {
                // The state object is the InvokeAsyncCompletedEventArgs that InvokeAsync built
                // from OnEndLogoutPlus's outcome, so this cast relies on being called only through
                // that path.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LogoutPlusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state, so e.UserState in LogoutPlusCompleted is null for calls made
        /// through this overload.
        /// </summary>
        public void LogoutPlusAsync(UserCode userCode, string log) {
            this.LogoutPlusAsync(userCode, log, null);
        }
        
        /// <summary>
        /// userState travels untouched to the completed event's UserState. A handler can use it to
        /// match a completion to the call that started it when several LogoutPlus calls are pending
        /// at once.
        /// </summary>
        public void LogoutPlusAsync(UserCode userCode, string log, object userState) {
            // The three delegates are built on the first call and kept in fields, so later calls
            // reuse the same instances. Each null check stands alone, so only the missing ones are
            // created.
            if ((this.onBeginLogoutPlusDelegate == null)) {
                this.onBeginLogoutPlusDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginLogoutPlus);
            }
            if ((this.onEndLogoutPlusDelegate == null)) {
                this.onEndLogoutPlusDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndLogoutPlus);
            }
            if ((this.onLogoutPlusCompletedDelegate == null)) {
                this.onLogoutPlusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutPlusCompleted);
            }
            // The order userCode, then log, fixes the indexes that OnBeginLogoutPlus reads back.
            // Changing one side without the other fails the casts or passes the values to the
            // wrong parameters.
            base.InvokeAsync(this.onBeginLogoutPlusDelegate, new object[] {
                        userCode,
                        log}, this.onEndLogoutPlusDelegate, this.onLogoutPlusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies, then returns its boolean unchanged.
        /// Communication failures and service faults are thrown to the caller instead of being
        /// turned into false.
        /// </summary>
        public bool IsOnline(UserCode userCode) {
            return base.Channel.IsOnline(userCode);
        }
        
        /// <summary>
        /// Non-blocking start of IsOnline. The callback runs when the reply is ready, and
        /// asyncState is available afterwards as IAsyncResult.AsyncState. The caller must pass the
        /// returned IAsyncResult to EndIsOnline to get the boolean.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsOnline(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsOnline(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsOnline(System.IAsyncResult result) {
            return base.Channel.EndIsOnline(result);
        }
        
        /// <summary>
        /// Reads only index 0, matching the single-element array that IsOnlineAsync builds.
        /// </summary>
        private System.IAsyncResult OnBeginIsOnline(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginIsOnline(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the boolean into a one-element array, and InvokeAsync delivers that array as
        /// e.Results. For example, a reply of true yields Results = { true }.
        /// </summary>
        private object[] OnEndIsOnline(System.IAsyncResult result) {
            bool retVal = this.EndIsOnline(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes e.Results to IsOnlineCompletedEventArgs together with the error, the cancellation
        /// flag and the user state. When the call failed, OnEndIsOnline produced no array, so
        /// handlers should check Error before reading the result.
        /// </summary>
        private void OnIsOnlineCompleted(object state) {
            if ((this.IsOnlineCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.IsOnlineCompleted(this, new IsOnlineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts IsOnline with a null user state.
        /// </summary>
        public void IsOnlineAsync(UserCode userCode) {
            this.IsOnlineAsync(userCode, null);
        }
        
        /// <summary>
        /// Each operation keeps its own three delegate fields, so completions of IsOnline are
        /// routed only to IsOnlineCompleted, even while other operations run on the same client.
        /// </summary>
        public void IsOnlineAsync(UserCode userCode, object userState) {
            if ((this.onBeginIsOnlineDelegate == null)) {
                this.onBeginIsOnlineDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginIsOnline);
            }
            if ((this.onEndIsOnlineDelegate == null)) {
                this.onEndIsOnlineDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndIsOnline);
            }
            if ((this.onIsOnlineCompletedDelegate == null)) {
                this.onIsOnlineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsOnlineCompleted);
            }
            // Sends a one-element array. Adding a parameter to the operation means extending this
            // array and the reads in OnBeginIsOnline in the same order.
            base.InvokeAsync(this.onBeginIsOnlineDelegate, new object[] {
                        userCode}, this.onEndIsOnlineDelegate, this.onIsOnlineCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the DateTime exactly as the channel deserialized it. No conversion to local time
        /// or to another zone happens in this method.
        /// </summary>
        public System.DateTime GetServerTime() {
            return base.Channel.GetServerTime();
        }
        
        /// <summary>
        /// Takes only the callback and the state, because the operation has no inputs.
        /// EndGetServerTime must later be given the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServerTime(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServerTime(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime EndGetServerTime(System.IAsyncResult result) {
            return base.Channel.EndGetServerTime(result);
        }
        
        /// <summary>
        /// inValues is never read, which is why GetServerTimeAsync can pass null instead of an
        /// empty array.
        /// </summary>
        private System.IAsyncResult OnBeginGetServerTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetServerTime(callback, asyncState);
        }
        
        /// <summary>
        /// DateTime is a value type, so storing it in the object array boxes it.
        /// GetServerTimeCompletedEventArgs receives this array through e.Results.
        /// </summary>
        private object[] OnEndGetServerTime(System.IAsyncResult result) {
            System.DateTime retVal = this.EndGetServerTime(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetServerTimeCompleted on the captured context, carrying the boxed time together
        /// with the error, the cancellation flag and the user state.
        /// </summary>
        private void OnGetServerTimeCompleted(object state) {
            if ((this.GetServerTimeCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetServerTimeCompleted(this, new GetServerTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetServerTimeAsync() {
            this.GetServerTimeAsync(null);
        }
        
        /// <summary>
        /// The same lazy delegate setup as the other operations. Because the three fields are per
        /// operation, nothing here touches the delegates of IsOnline or of any other call.
        /// </summary>
        public void GetServerTimeAsync(object userState) {
            if ((this.onBeginGetServerTimeDelegate == null)) {
                this.onBeginGetServerTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetServerTime);
            }
            if ((this.onEndGetServerTimeDelegate == null)) {
                this.onEndGetServerTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetServerTime);
            }
            if ((this.onGetServerTimeCompletedDelegate == null)) {
                this.onGetServerTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServerTimeCompleted);
            }
            // null is passed as the argument array because OnBeginGetServerTime ignores it. Giving
            // the operation a parameter would require changing both this null and that method.
            base.InvokeAsync(this.onBeginGetServerTimeDelegate, null, this.onEndGetServerTimeDelegate, this.onGetServerTimeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the user code together with the old and new password strings in a single request
        /// and returns the service's NMessagge reply as received. No checks for null or empty
        /// strings happen here, so any such values reach the service.
        /// </summary>
        public NMessagge ChangePassword(UserCode userCode, string oldPassword, string newPassword) {
            return base.Channel.ChangePassword(userCode, oldPassword, newPassword);
        }
        
        /// <summary>
        /// Non-blocking start of ChangePassword. EndChangePassword must receive the returned
        /// IAsyncResult to obtain the NMessagge reply or the exception from a failed call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangePassword(UserCode userCode, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangePassword(userCode, oldPassword, newPassword, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndChangePassword(System.IAsyncResult result) {
            return base.Channel.EndChangePassword(result);
        }
        
        /// <summary>
        /// Index 1 is read as oldPassword and index 2 as newPassword. Both are strings, so swapping
        /// them in ChangePasswordAsync would not fail a cast and would instead send the two
        /// passwords reversed.
        /// </summary>
        private System.IAsyncResult OnBeginChangePassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string oldPassword = ((string)(inValues[1]));
            string newPassword = ((string)(inValues[2]));
            return this.BeginChangePassword(userCode, oldPassword, newPassword, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the NMessagge reply as the only element of the array that becomes e.Results.
        /// </summary>
        private object[] OnEndChangePassword(System.IAsyncResult result) {
            NMessagge retVal = this.EndChangePassword(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the one-element result array to ChangePasswordCompletedEventArgs, so handlers get
        /// the reply built by OnEndChangePassword.
        /// </summary>
        private void OnChangePasswordCompleted(object state) {
            if ((this.ChangePasswordCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts ChangePassword with a null user state.
        /// </summary>
        public void ChangePasswordAsync(UserCode userCode, string oldPassword, string newPassword) {
            this.ChangePasswordAsync(userCode, oldPassword, newPassword, null);
        }
        
        public void ChangePasswordAsync(UserCode userCode, string oldPassword, string newPassword, object userState) {
            if ((this.onBeginChangePasswordDelegate == null)) {
                this.onBeginChangePasswordDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginChangePassword);
            }
            if ((this.onEndChangePasswordDelegate == null)) {
                this.onEndChangePasswordDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndChangePassword);
            }
            if ((this.onChangePasswordCompletedDelegate == null)) {
                this.onChangePasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePasswordCompleted);
            }
            // The array order userCode, oldPassword, newPassword must stay in step with the
            // indexes that OnBeginChangePassword reads.
            base.InvokeAsync(this.onBeginChangePasswordDelegate, new object[] {
                        userCode,
                        oldPassword,
                        newPassword}, this.onEndChangePasswordDelegate, this.onChangePasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards userCode and the boxNo string to the service and returns its boolean. boxNo is
        /// sent as given, with no validation here.
        /// </summary>
        public bool Enter3D(UserCode userCode, string boxNo) {
            return base.Channel.Enter3D(userCode, boxNo);
        }
        
        /// <summary>
        /// Non-blocking start of Enter3D. The boolean is obtained by passing the returned
        /// IAsyncResult to EndEnter3D.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnter3D(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnter3D(userCode, boxNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEnter3D(System.IAsyncResult result) {
            return base.Channel.EndEnter3D(result);
        }
        
        /// <summary>
        /// Reads userCode from index 0 and boxNo from index 1. This is the same layout that
        /// OnBeginRender3D uses, but each adapter is bound only to its own Async method.
        /// </summary>
        private System.IAsyncResult OnBeginEnter3D(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginEnter3D(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// The boolean reply becomes the single element of e.Results for Enter3DCompletedEventArgs.
        /// </summary>
        private object[] OnEndEnter3D(System.IAsyncResult result) {
            bool retVal = this.EndEnter3D(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises Enter3DCompleted only when a handler is attached. Otherwise the result and any
        /// error are discarded.
        /// </summary>
        private void OnEnter3DCompleted(object state) {
            if ((this.Enter3DCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.Enter3DCompleted(this, new Enter3DCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void Enter3DAsync(UserCode userCode, string boxNo) {
            this.Enter3DAsync(userCode, boxNo, null);
        }
        
        /// <summary>
        /// Enter3D and Render3D take identical arguments but keep separate delegate fields. A
        /// completion of one therefore never raises the other's event.
        /// </summary>
        public void Enter3DAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginEnter3DDelegate == null)) {
                this.onBeginEnter3DDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginEnter3D);
            }
            if ((this.onEndEnter3DDelegate == null)) {
                this.onEndEnter3DDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndEnter3D);
            }
            if ((this.onEnter3DCompletedDelegate == null)) {
                this.onEnter3DCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnter3DCompleted);
            }
            // userCode goes at index 0 and boxNo at index 1, matching the reads in OnBeginEnter3D.
            base.InvokeAsync(this.onBeginEnter3DDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndEnter3DDelegate, this.onEnter3DCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards userCode and boxNo to the service's Render3D operation and returns its boolean
        /// unchanged. Failures arrive as exceptions rather than as false.
        /// </summary>
        public bool Render3D(UserCode userCode, string boxNo) {
            return base.Channel.Render3D(userCode, boxNo);
        }
        
        /// <summary>
        /// Non-blocking start of Render3D. The caller must complete it with EndRender3D, passing
        /// the IAsyncResult returned here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRender3D(UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender3D(userCode, boxNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRender3D(System.IAsyncResult result) {
            return base.Channel.EndRender3D(result);
        }
        
        /// <summary>
        /// Unpacks the same two-element layout that Render3DAsync writes: UserCode at index 0 and
        /// the boxNo string at index 1.
        /// </summary>
        private System.IAsyncResult OnBeginRender3D(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginRender3D(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the boolean reply into a one-element array, for example { false }, which
        /// Render3DCompletedEventArgs receives as e.Results.
        /// </summary>
        private object[] OnEndRender3D(System.IAsyncResult result) {
            bool retVal = this.EndRender3D(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches on the context captured by InvokeAsync. It does nothing when
        /// Render3DCompleted has no subscribers.
        /// </summary>
        private void OnRender3DCompleted(object state) {
            if ((this.Render3DCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.Render3DCompleted(this, new Render3DCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void Render3DAsync(UserCode userCode, string boxNo) {
            this.Render3DAsync(userCode, boxNo, null);
        }
        
        /// <summary>
        /// The first call creates the three delegates, and later calls reuse them from their
        /// fields.
        /// </summary>
        public void Render3DAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginRender3DDelegate == null)) {
                this.onBeginRender3DDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginRender3D);
            }
            if ((this.onEndRender3DDelegate == null)) {
                this.onEndRender3DDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndRender3D);
            }
            if ((this.onRender3DCompletedDelegate == null)) {
                this.onRender3DCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRender3DCompleted);
            }
            base.InvokeAsync(this.onBeginRender3DDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndRender3DDelegate, this.onRender3DCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Has no return value, so the caller learns of problems only through exceptions raised by
        /// the channel.
        /// </summary>
        public void UpUserInfoAllotCheck(UserCode userCode, string proxyID) {
            base.Channel.UpUserInfoAllotCheck(userCode, proxyID);
        }
        
        /// <summary>
        /// Non-blocking start. EndUpUserInfoAllotCheck must be called with the returned
        /// IAsyncResult to observe completion or failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpUserInfoAllotCheck(UserCode userCode, string proxyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpUserInfoAllotCheck(userCode, proxyID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpUserInfoAllotCheck(System.IAsyncResult result) {
            base.Channel.EndUpUserInfoAllotCheck(result);
        }
        
        /// <summary>
        /// Reads userCode from index 0 and the proxyID string from index 1, the order that
        /// UpUserInfoAllotCheckAsync packs them in.
        /// </summary>
        private System.IAsyncResult OnBeginUpUserInfoAllotCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string proxyID = ((string)(inValues[1]));
            return this.BeginUpUserInfoAllotCheck(userCode, proxyID, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the operation has no reply. The completion therefore carries no
        /// results, only the error, the cancellation flag and the user state.
        /// </summary>
        private object[] OnEndUpUserInfoAllotCheck(System.IAsyncResult result) {
            this.EndUpUserInfoAllotCheck(result);
            return null;
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because there is no result to expose.
        /// </summary>
        private void OnUpUserInfoAllotCheckCompleted(object state) {
            if ((this.UpUserInfoAllotCheckCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpUserInfoAllotCheckCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpUserInfoAllotCheckAsync(UserCode userCode, string proxyID) {
            this.UpUserInfoAllotCheckAsync(userCode, proxyID, null);
        }
        
        /// <summary>
        /// userState, or null through the shorter overload, is what UpUserInfoAllotCheckCompleted
        /// handlers see as e.UserState.
        /// </summary>
        public void UpUserInfoAllotCheckAsync(UserCode userCode, string proxyID, object userState) {
            if ((this.onBeginUpUserInfoAllotCheckDelegate == null)) {
                this.onBeginUpUserInfoAllotCheckDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginUpUserInfoAllotCheck);
            }
            if ((this.onEndUpUserInfoAllotCheckDelegate == null)) {
                this.onEndUpUserInfoAllotCheckDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndUpUserInfoAllotCheck);
            }
            if ((this.onUpUserInfoAllotCheckCompletedDelegate == null)) {
                this.onUpUserInfoAllotCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpUserInfoAllotCheckCompleted);
            }
            base.InvokeAsync(this.onBeginUpUserInfoAllotCheckDelegate, new object[] {
                        userCode,
                        proxyID}, this.onEndUpUserInfoAllotCheckDelegate, this.onUpUserInfoAllotCheckCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Passes the SearchTargets array through exactly as the channel returned it. A null or
        /// empty reply reaches the caller as is, so callers should handle both.
        /// </summary>
        public SearchTargets[] GetSearchWork(string uid, string lang, string log) {
            return base.Channel.GetSearchWork(uid, lang, log);
        }
        
        /// <summary>
        /// Non-blocking start of GetSearchWork. The array is obtained later from EndGetSearchWork
        /// with the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSearchWork(string uid, string lang, string log, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSearchWork(uid, lang, log, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SearchTargets[] EndGetSearchWork(System.IAsyncResult result) {
            return base.Channel.EndGetSearchWork(result);
        }
        
        /// <summary>
        /// All three inputs are strings, so the casts cannot catch a mix-up. The packing order in
        /// GetSearchWorkAsync must stay uid, lang, log.
        /// </summary>
        private System.IAsyncResult OnBeginGetSearchWork(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string lang = ((string)(inValues[1]));
            string log = ((string)(inValues[2]));
            return this.BeginGetSearchWork(uid, lang, log, callback, asyncState);
        }
        
        /// <summary>
        /// The whole SearchTargets array is stored as one element, so Results = { SearchTargets[] }
        /// rather than one entry per target.
        /// </summary>
        private object[] OnEndGetSearchWork(System.IAsyncResult result) {
            SearchTargets[] retVal = this.EndGetSearchWork(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the wrapped array to GetSearchWorkCompletedEventArgs, together with the error and
        /// the state.
        /// </summary>
        private void OnGetSearchWorkCompleted(object state) {
            if ((this.GetSearchWorkCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSearchWorkCompleted(this, new GetSearchWorkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSearchWorkAsync(string uid, string lang, string log) {
            this.GetSearchWorkAsync(uid, lang, log, null);
        }
        
        /// <summary>
        /// Lazily creates this operation's three delegates and then queues the call through
        /// InvokeAsync.
        /// </summary>
        public void GetSearchWorkAsync(string uid, string lang, string log, object userState) {
            if ((this.onBeginGetSearchWorkDelegate == null)) {
                this.onBeginGetSearchWorkDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetSearchWork);
            }
            if ((this.onEndGetSearchWorkDelegate == null)) {
                this.onEndGetSearchWorkDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetSearchWork);
            }
            if ((this.onGetSearchWorkCompletedDelegate == null)) {
                this.onGetSearchWorkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSearchWorkCompleted);
            }
            // Writes uid, lang and log at indexes 0, 1 and 2, exactly where OnBeginGetSearchWork
            // reads them.
            base.InvokeAsync(this.onBeginGetSearchWorkDelegate, new object[] {
                        uid,
                        lang,
                        log}, this.onEndGetSearchWorkDelegate, this.onGetSearchWorkCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends uid and log and returns nothing, so success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public void SubSearchLog(string uid, string log) {
            base.Channel.SubSearchLog(uid, log);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSubSearchLog(string uid, string log, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubSearchLog(uid, log, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSubSearchLog(System.IAsyncResult result) {
            base.Channel.EndSubSearchLog(result);
        }
        
        /// <summary>
        /// uid is read from index 0 and log from index 1. Both are strings, so the casts cannot
        /// detect a swapped order.
        /// </summary>
        private System.IAsyncResult OnBeginSubSearchLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string log = ((string)(inValues[1]));
            return this.BeginSubSearchLog(uid, log, callback, asyncState);
        }
        
        /// <summary>
        /// Calls EndSubSearchLog only to observe the outcome, then returns null because there is no
        /// reply value.
        /// </summary>
        private object[] OnEndSubSearchLog(System.IAsyncResult result) {
            this.EndSubSearchLog(result);
            return null;
        }
        
        /// <summary>
        /// Raises SubSearchLogCompleted with no results, only the error, the cancellation flag and
        /// the user state.
        /// </summary>
        private void OnSubSearchLogCompleted(object state) {
            if ((this.SubSearchLogCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SubSearchLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SubSearchLogAsync(string uid, string log) {
            this.SubSearchLogAsync(uid, log, null);
        }
        
        /// <summary>
        /// The same lazy three-delegate setup, kept in SubSearchLog's own fields.
        /// </summary>
        public void SubSearchLogAsync(string uid, string log, object userState) {
            if ((this.onBeginSubSearchLogDelegate == null)) {
                this.onBeginSubSearchLogDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSubSearchLog);
            }
            if ((this.onEndSubSearchLogDelegate == null)) {
                this.onEndSubSearchLogDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSubSearchLog);
            }
            if ((this.onSubSearchLogCompletedDelegate == null)) {
                this.onSubSearchLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSubSearchLogCompleted);
            }
            base.InvokeAsync(this.onBeginSubSearchLogDelegate, new object[] {
                        uid,
                        log}, this.onEndSubSearchLogDelegate, this.onSubSearchLogCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the Box_Params array for the given uid and boxID as the service sends it, with
        /// no filtering or copying in this method.
        /// </summary>
        public Box_Params[] GetBoxParams(string uid, string boxID) {
            return base.Channel.GetBoxParams(uid, boxID);
        }
        
        /// <summary>
        /// Non-blocking start of GetBoxParams. EndGetBoxParams must receive the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxParams(string uid, string boxID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxParams(uid, boxID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Params[] EndGetBoxParams(System.IAsyncResult result) {
            return base.Channel.EndGetBoxParams(result);
        }
        
        /// <summary>
        /// Reads uid from index 0 and boxID from index 1, the order that GetBoxParamsAsync writes
        /// them in.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxParams(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string boxID = ((string)(inValues[1]));
            return this.BeginGetBoxParams(uid, boxID, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the entire Box_Params array as the single element of e.Results.
        /// </summary>
        private object[] OnEndGetBoxParams(System.IAsyncResult result) {
            Box_Params[] retVal = this.EndGetBoxParams(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes that one-element array to GetBoxParamsCompletedEventArgs on the captured context.
        /// </summary>
        private void OnGetBoxParamsCompleted(object state) {
            if ((this.GetBoxParamsCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxParamsCompleted(this, new GetBoxParamsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxParamsAsync(string uid, string boxID) {
            this.GetBoxParamsAsync(uid, boxID, null);
        }
        
        public void GetBoxParamsAsync(string uid, string boxID, object userState) {
            if ((this.onBeginGetBoxParamsDelegate == null)) {
                this.onBeginGetBoxParamsDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxParams);
            }
            if ((this.onEndGetBoxParamsDelegate == null)) {
                this.onEndGetBoxParamsDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxParams);
            }
            if ((this.onGetBoxParamsCompletedDelegate == null)) {
                this.onGetBoxParamsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxParamsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxParamsDelegate, new object[] {
                        uid,
                        boxID}, this.onEndGetBoxParamsDelegate, this.onGetBoxParamsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the whole Box_Params array ds together with uid and boxID in one request and
        /// returns the string array the service replies with.
        /// </summary>
        public string[] SaveBoxParams(string uid, string boxID, Box_Params[] ds) {
            return base.Channel.SaveBoxParams(uid, boxID, ds);
        }
        
        /// <summary>
        /// Non-blocking start of SaveBoxParams. The string array is obtained from EndSaveBoxParams
        /// with the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveBoxParams(string uid, string boxID, Box_Params[] ds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveBoxParams(uid, boxID, ds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndSaveBoxParams(System.IAsyncResult result) {
            return base.Channel.EndSaveBoxParams(result);
        }
        
        /// <summary>
        /// ds is read back from index 2 as Box_Params[]. A null ds passes this cast, because
        /// casting null to an array type succeeds, so null reaches BeginSaveBoxParams unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginSaveBoxParams(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string boxID = ((string)(inValues[1]));
            Box_Params[] ds = ((Box_Params[])(inValues[2]));
            return this.BeginSaveBoxParams(uid, boxID, ds, callback, asyncState);
        }
        
        /// <summary>
        /// The string array reply becomes the only element of e.Results, for example { string[] }.
        /// </summary>
        private object[] OnEndSaveBoxParams(System.IAsyncResult result) {
            string[] retVal = this.EndSaveBoxParams(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the result array to SaveBoxParamsCompletedEventArgs together with the error, the
        /// cancellation flag and the state.
        /// </summary>
        private void OnSaveBoxParamsCompleted(object state) {
            if ((this.SaveBoxParamsCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveBoxParamsCompleted(this, new SaveBoxParamsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveBoxParamsAsync(string uid, string boxID, Box_Params[] ds) {
            this.SaveBoxParamsAsync(uid, boxID, ds, null);
        }
        
        /// <summary>
        /// Creates this operation's delegates on first use and then queues the call. userState is
        /// returned in SaveBoxParamsCompleted.
        /// </summary>
        public void SaveBoxParamsAsync(string uid, string boxID, Box_Params[] ds, object userState) {
            if ((this.onBeginSaveBoxParamsDelegate == null)) {
                this.onBeginSaveBoxParamsDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSaveBoxParams);
            }
            if ((this.onEndSaveBoxParamsDelegate == null)) {
                this.onEndSaveBoxParamsDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSaveBoxParams);
            }
            if ((this.onSaveBoxParamsCompletedDelegate == null)) {
                this.onSaveBoxParamsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveBoxParamsCompleted);
            }
            // Writes uid, boxID and ds at indexes 0, 1 and 2. The ds array goes in by reference,
            // so this step does not copy it.
            base.InvokeAsync(this.onBeginSaveBoxParamsDelegate, new object[] {
                        uid,
                        boxID,
                        ds}, this.onEndSaveBoxParamsDelegate, this.onSaveBoxParamsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// idx and pageSize are passed straight to the service with no range checks here, so zero
        /// or negative values reach it unchanged. The int reply is returned as received.
        /// </summary>
        public int BoxParamsExKeyword(string uid, string lang, int idx, int pageSize) {
            return base.Channel.BoxParamsExKeyword(uid, lang, idx, pageSize);
        }
        
        /// <summary>
        /// Non-blocking start of BoxParamsExKeyword. EndBoxParamsExKeyword returns the int once
        /// given the IAsyncResult from this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBoxParamsExKeyword(string uid, string lang, int idx, int pageSize, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBoxParamsExKeyword(uid, lang, idx, pageSize, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndBoxParamsExKeyword(System.IAsyncResult result) {
            return base.Channel.EndBoxParamsExKeyword(result);
        }
        
        /// <summary>
        /// The two ints come back out of the object array by unboxing, which requires values boxed
        /// as int. BoxParamsExKeywordAsync guarantees this through its int parameters. For example,
        /// a call with idx 2 and pageSize 50 packs { uid, lang, 2, 50 } and unpacks idx = 2 and
        /// pageSize = 50.
        /// </summary>
        private System.IAsyncResult OnBeginBoxParamsExKeyword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string lang = ((string)(inValues[1]));
            int idx = ((int)(inValues[2]));
            int pageSize = ((int)(inValues[3]));
            return this.BeginBoxParamsExKeyword(uid, lang, idx, pageSize, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int reply so that e.Results[0] holds an int for
        /// BoxParamsExKeywordCompletedEventArgs.
        /// </summary>
        private object[] OnEndBoxParamsExKeyword(System.IAsyncResult result) {
            int retVal = this.EndBoxParamsExKeyword(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises BoxParamsExKeywordCompleted only if a handler is attached. Otherwise the reply
        /// and any error go unreported.
        /// </summary>
        private void OnBoxParamsExKeywordCompleted(object state) {
            if ((this.BoxParamsExKeywordCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.BoxParamsExKeywordCompleted(this, new BoxParamsExKeywordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BoxParamsExKeywordAsync(string uid, string lang, int idx, int pageSize) {
            this.BoxParamsExKeywordAsync(uid, lang, idx, pageSize, null);
        }
        
        /// <summary>
        /// The last of the event-based starters. It sets up its own three delegates in the same way
        /// as the other operations before queuing the call.
        /// </summary>
        public void BoxParamsExKeywordAsync(string uid, string lang, int idx, int pageSize, object userState) {
            if ((this.onBeginBoxParamsExKeywordDelegate == null)) {
                this.onBeginBoxParamsExKeywordDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginBoxParamsExKeyword);
            }
            if ((this.onEndBoxParamsExKeywordDelegate == null)) {
                this.onEndBoxParamsExKeywordDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndBoxParamsExKeyword);
            }
            if ((this.onBoxParamsExKeywordCompletedDelegate == null)) {
                this.onBoxParamsExKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBoxParamsExKeywordCompleted);
            }
            // The order uid, lang, idx, pageSize must match indexes 0 to 3 in
            // OnBeginBoxParamsExKeyword. A mismatch between a string and an int throws
            // InvalidCastException there.
            base.InvokeAsync(this.onBeginBoxParamsExKeywordDelegate, new object[] {
                        uid,
                        lang,
                        idx,
                        pageSize}, this.onEndBoxParamsExKeywordDelegate, this.onBoxParamsExKeywordCompletedDelegate, userState);
        }
    }
}
