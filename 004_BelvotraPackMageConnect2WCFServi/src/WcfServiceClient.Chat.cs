/*
 * Exposes a set of remote service operations in three calling styles each: a blocking call that
 * forwards straight to the channel, a Begin/End pair built on IAsyncResult, and an event-based
 * XxxAsync method whose outcome arrives through an XxxCompleted event. The event-based path goes
 * through ClientBase.InvokeAsync. It calls a private OnBegin method with the arguments packed into
 * an object array, then an OnEnd method that packs the reply into an object array, then an
 * OnCompleted method that raises the event. Three delegate fields per operation are created on
 * first use and reused afterwards. Out parameters are not passed to Begin; they come back from End
 * and are placed in the result array ahead of the return value.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        
        /// <summary>
        /// Blocks until the service replies and returns the channel's int unchanged. A fault or
        /// communication failure surfaces here as an exception, not as a return value.
        /// </summary>
        public int ExCopyToMultiLanguageFromOldData(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize) {
            return base.Channel.ExCopyToMultiLanguageFromOldData(uid, languageName, txtSearchBoxID, lang, skip, idx, pageSize);
        }
        
        /// <summary>
        /// Starts the same operation without blocking: callback runs when the reply arrives, and
        /// asyncState travels on the returned IAsyncResult. The Advanced browsable setting keeps
        /// this pair out of default editor member lists, so most callers see the blocking and
        /// event-based forms.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExCopyToMultiLanguageFromOldData(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExCopyToMultiLanguageFromOldData(uid, languageName, txtSearchBoxID, lang, skip, idx, pageSize, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult returned by the matching Begin call. It blocks if the reply has
        /// not yet arrived and rethrows any failure from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndExCopyToMultiLanguageFromOldData(System.IAsyncResult result) {
            return base.Channel.EndExCopyToMultiLanguageFromOldData(result);
        }
        
        /// <summary>
        /// Begin step handed to InvokeAsync; it reads the argument array in the order
        /// ExCopyToMultiLanguageFromOldDataAsync packed it. For a call with ("u", "n", "box", "en",
        /// 0, 1, 20), inValues[4] gives skip = 0, inValues[5] gives idx = 1 and inValues[6] gives
        /// pageSize = 20. Swapping entries on either side makes a cast throw, or silently sends a
        /// value to the wrong parameter.
        /// </summary>
        private System.IAsyncResult OnBeginExCopyToMultiLanguageFromOldData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string txtSearchBoxID = ((string)(inValues[2]));
            string lang = ((string)(inValues[3]));
            // Unboxing to int needs the boxed value to be exactly an int; a boxed long or short in
            // this slot throws InvalidCastException.
            int skip = ((int)(inValues[4]));
            int idx = ((int)(inValues[5]));
            int pageSize = ((int)(inValues[6]));
            return this.BeginExCopyToMultiLanguageFromOldData(uid, languageName, txtSearchBoxID, lang, skip, idx, pageSize, callback, asyncState);
        }
        
        /// <summary>
        /// End step for InvokeAsync: it takes the int reply and wraps it in a one-element array,
        /// which becomes Results on the completion arguments.
        /// </summary>
        private object[] OnEndExCopyToMultiLanguageFromOldData(System.IAsyncResult result) {
            int retVal = this.EndExCopyToMultiLanguageFromOldData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this as a SendOrPostCallback, so it runs on the synchronization
        /// context captured when the Async method was called, for example a UI thread. With no
        /// subscriber attached, the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnExCopyToMultiLanguageFromOldDataCompleted(object state) {
            if ((this.ExCopyToMultiLanguageFromOldDataCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs assembled by InvokeAsync; its
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args so a handler can tell a failed call from a finished one.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExCopyToMultiLanguageFromOldDataCompleted(this, new ExCopyToMultiLanguageFromOldDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers cannot tell apart overlapping calls made through
        /// this overload by UserState.
        /// </summary>
        public void ExCopyToMultiLanguageFromOldDataAsync(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize) {
            this.ExCopyToMultiLanguageFromOldDataAsync(uid, languageName, txtSearchBoxID, lang, skip, idx, pageSize, null);
        }
        
        /// <summary>
        /// Each delegate is built only when its field is still null and is then cached, so later
        /// calls allocate just the argument array. The order of the array below is the contract
        /// that OnBeginExCopyToMultiLanguageFromOldData reads back by index.
        /// </summary>
        public void ExCopyToMultiLanguageFromOldDataAsync(string uid, string languageName, string txtSearchBoxID, string lang, int skip, int idx, int pageSize, object userState) {
            if ((this.onBeginExCopyToMultiLanguageFromOldDataDelegate == null)) {
                this.onBeginExCopyToMultiLanguageFromOldDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginExCopyToMultiLanguageFromOldData);
            }
            if ((this.onEndExCopyToMultiLanguageFromOldDataDelegate == null)) {
                this.onEndExCopyToMultiLanguageFromOldDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndExCopyToMultiLanguageFromOldData);
            }
            if ((this.onExCopyToMultiLanguageFromOldDataCompletedDelegate == null)) {
                this.onExCopyToMultiLanguageFromOldDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExCopyToMultiLanguageFromOldDataCompleted);
            }
            // InvokeAsync returns at once; the begin, end and completed delegates run later in
            // that order, and userState comes back unchanged as UserState on the event args.
            base.InvokeAsync(this.onBeginExCopyToMultiLanguageFromOldDataDelegate, new object[] {
                        uid,
                        languageName,
                        txtSearchBoxID,
                        lang,
                        skip,
                        idx,
                        pageSize}, this.onEndExCopyToMultiLanguageFromOldDataDelegate, this.onExCopyToMultiLanguageFromOldDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The reply is typed as a string, not a number, and is returned exactly as the channel
        /// delivers it, with no parsing here.
        /// </summary>
        public string CountOldPNameLanguage(string uid, string txtSearchBoxID) {
            return base.Channel.CountOldPNameLanguage(uid, txtSearchBoxID);
        }
        
        /// <summary>
        /// Non-blocking counterpart: only the two input strings are sent, and the channel handles
        /// callback and asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCountOldPNameLanguage(string uid, string txtSearchBoxID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountOldPNameLanguage(uid, txtSearchBoxID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndCountOldPNameLanguage(System.IAsyncResult result) {
            return base.Channel.EndCountOldPNameLanguage(result);
        }
        
        /// <summary>
        /// Reads uid from slot 0 and txtSearchBoxID from slot 1, matching the two-element array
        /// built in CountOldPNameLanguageAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCountOldPNameLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string uid = ((string)(inValues[0]));
            string txtSearchBoxID = ((string)(inValues[1]));
            return this.BeginCountOldPNameLanguage(uid, txtSearchBoxID, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string reply in a single slot; a null string from the channel stays null in
        /// that slot.
        /// </summary>
        private object[] OnEndCountOldPNameLanguage(System.IAsyncResult result) {
            string retVal = this.EndCountOldPNameLanguage(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CountOldPNameLanguageCompleted on the captured context; it does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnCountOldPNameLanguageCompleted(object state) {
            if ((this.CountOldPNameLanguageCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.CountOldPNameLanguageCompleted(this, new CountOldPNameLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CountOldPNameLanguageAsync(string uid, string txtSearchBoxID) {
            this.CountOldPNameLanguageAsync(uid, txtSearchBoxID, null);
        }
        
        /// <summary>
        /// Each of the three delegate fields is tested on its own, so fields already set are kept
        /// and only null ones are filled.
        /// </summary>
        public void CountOldPNameLanguageAsync(string uid, string txtSearchBoxID, object userState) {
            if ((this.onBeginCountOldPNameLanguageDelegate == null)) {
                this.onBeginCountOldPNameLanguageDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginCountOldPNameLanguage);
            }
            if ((this.onEndCountOldPNameLanguageDelegate == null)) {
                this.onEndCountOldPNameLanguageDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndCountOldPNameLanguage);
            }
            if ((this.onCountOldPNameLanguageCompletedDelegate == null)) {
                this.onCountOldPNameLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountOldPNameLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginCountOldPNameLanguageDelegate, new object[] {
                        uid,
                        txtSearchBoxID}, this.onEndCountOldPNameLanguageDelegate, this.onCountOldPNameLanguageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the array as the channel deserialises it, with no null or empty check here;
        /// callers must handle whatever the reply contains.
        /// </summary>
        public ChatOnline[] GetChatOnline(UserCode userCode) {
            return base.Channel.GetChatOnline(userCode);
        }
        
        /// <summary>
        /// UserCode is the only input; it is sent as given, together with callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChatOnline(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChatOnline(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ChatOnline[] EndGetChatOnline(System.IAsyncResult result) {
            return base.Channel.EndGetChatOnline(result);
        }
        
        /// <summary>
        /// Casts the single array entry back to UserCode; a null entry passes the cast and is sent
        /// as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetChatOnline(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginGetChatOnline(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The whole ChatOnline array goes into slot 0 as one object and is not spread out, so a
        /// reply of three items still gives a Results array of length 1.
        /// </summary>
        private object[] OnEndGetChatOnline(System.IAsyncResult result) {
            ChatOnline[] retVal = this.EndGetChatOnline(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome to GetChatOnlineCompleted subscribers; nothing happens if there are
        /// none.
        /// </summary>
        private void OnGetChatOnlineCompleted(object state) {
            if ((this.GetChatOnlineCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetChatOnlineCompleted(this, new GetChatOnlineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetChatOnlineAsync(UserCode userCode) {
            this.GetChatOnlineAsync(userCode, null);
        }
        
        /// <summary>
        /// Each call starts an independent request. If this is called repeatedly, completions may
        /// arrive in a different order from the calls, so userState is the way to match a reply to
        /// its request.
        /// </summary>
        public void GetChatOnlineAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetChatOnlineDelegate == null)) {
                this.onBeginGetChatOnlineDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetChatOnline);
            }
            if ((this.onEndGetChatOnlineDelegate == null)) {
                this.onEndGetChatOnlineDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetChatOnline);
            }
            if ((this.onGetChatOnlineCompletedDelegate == null)) {
                this.onGetChatOnlineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChatOnlineCompleted);
            }
            base.InvokeAsync(this.onBeginGetChatOnlineDelegate, new object[] {
                        userCode}, this.onEndGetChatOnlineDelegate, this.onGetChatOnlineCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends userCode and returns the FriendRelation array from the reply without further
        /// processing.
        /// </summary>
        public FriendRelation[] GetFriendRelation(UserCode userCode) {
            return base.Channel.GetFriendRelation(userCode);
        }
        
        /// <summary>
        /// Non-blocking form; the FriendRelation array is obtained later from EndGetFriendRelation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFriendRelation(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFriendRelation(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FriendRelation[] EndGetFriendRelation(System.IAsyncResult result) {
            return base.Channel.EndGetFriendRelation(result);
        }
        
        /// <summary>
        /// Unpacks the single UserCode entry put in the array by GetFriendRelationAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetFriendRelation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginGetFriendRelation(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the FriendRelation array into slot 0 of a one-element result array.
        /// </summary>
        private object[] OnEndGetFriendRelation(System.IAsyncResult result) {
            FriendRelation[] retVal = this.EndGetFriendRelation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetFriendRelationCompletedEventArgs from the posted state only when a handler is
        /// attached.
        /// </summary>
        private void OnGetFriendRelationCompleted(object state) {
            if ((this.GetFriendRelationCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFriendRelationCompleted(this, new GetFriendRelationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFriendRelationAsync(UserCode userCode) {
            this.GetFriendRelationAsync(userCode, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other Async methods, followed by a one-item argument
        /// array holding userCode.
        /// </summary>
        public void GetFriendRelationAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetFriendRelationDelegate == null)) {
                this.onBeginGetFriendRelationDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFriendRelation);
            }
            if ((this.onEndGetFriendRelationDelegate == null)) {
                this.onEndGetFriendRelationDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFriendRelation);
            }
            if ((this.onGetFriendRelationCompletedDelegate == null)) {
                this.onGetFriendRelationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFriendRelationCompleted);
            }
            base.InvokeAsync(this.onBeginGetFriendRelationDelegate, new object[] {
                        userCode}, this.onEndGetFriendRelationDelegate, this.onGetFriendRelationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The int comes back as the return value and SendTime is set from the same reply. The
        /// caller supplies a variable for SendTime, but its earlier value is never read.
        /// </summary>
        public int SendMessage(out System.DateTime SendTime, UserCode userCode, string userList, string[] msg, string msgType) {
            return base.Channel.SendMessage(out SendTime, userCode, userList, msg, msgType);
        }
        
        /// <summary>
        /// Begin does not take SendTime because nothing is known until the reply; it is read from
        /// EndSendMessage.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendMessage(UserCode userCode, string userList, string[] msg, string msgType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendMessage(userCode, userList, msg, msgType, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the int and sets SendTime from one reply; call it once for each Begin, with that
        /// Begin's IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSendMessage(out System.DateTime SendTime, System.IAsyncResult result) {
            return base.Channel.EndSendMessage(out SendTime, result);
        }
        
        /// <summary>
        /// Four inputs in the order userCode, userList, msg, msgType. msg is cast back as a string
        /// array, so an array of any other element type fails the cast.
        /// </summary>
        private System.IAsyncResult OnBeginSendMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string userList = ((string)(inValues[1]));
            string[] msg = ((string[])(inValues[2]));
            string msgType = ((string)(inValues[3]));
            return this.BeginSendMessage(userCode, userList, msg, msgType, callback, asyncState);
        }
        
        private object[] OnEndSendMessage(System.IAsyncResult result) {
            // GetDefaultValueForInitialization yields default(DateTime) only so the local has a
            // value; the out argument below overwrites it.
            System.DateTime SendTime = this.GetDefaultValueForInitialization<System.DateTime>();
            int retVal = this.EndSendMessage(out SendTime, result);
            // SendTime goes first and retVal second: out values come before the return value. Any
            // code that reads Results by index depends on this order, and reordering would swap
            // the two.
            return new object[] {
                    SendTime,
                    retVal};
        }
        
        /// <summary>
        /// Raises SendMessageCompleted with Results holding the send time and the int, when a
        /// handler is attached.
        /// </summary>
        private void OnSendMessageCompleted(object state) {
            if ((this.SendMessageCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendMessageCompleted(this, new SendMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendMessageAsync(UserCode userCode, string userList, string[] msg, string msgType) {
            this.SendMessageAsync(userCode, userList, msg, msgType, null);
        }
        
        /// <summary>
        /// Packs the four inputs in the same order that OnBeginSendMessage unpacks them; SendTime
        /// is not an input and reaches handlers only through Results.
        /// </summary>
        public void SendMessageAsync(UserCode userCode, string userList, string[] msg, string msgType, object userState) {
            if ((this.onBeginSendMessageDelegate == null)) {
                this.onBeginSendMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSendMessage);
            }
            if ((this.onEndSendMessageDelegate == null)) {
                this.onEndSendMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSendMessage);
            }
            if ((this.onSendMessageCompletedDelegate == null)) {
                this.onSendMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendMessageCompleted);
            }
            base.InvokeAsync(this.onBeginSendMessageDelegate, new object[] {
                        userCode,
                        userList,
                        msg,
                        msgType}, this.onEndSendMessageDelegate, this.onSendMessageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Shaped like SendMessage, but sends one id and a single message string, and returns an
        /// NMessagge instead of an int; SendTime again comes back through the out parameter.
        /// </summary>
        public NMessagge ChatApplication(out System.DateTime SendTime, UserCode userCode, string id, string msg, string msgType) {
            return base.Channel.ChatApplication(out SendTime, userCode, id, msg, msgType);
        }
        
        /// <summary>
        /// Starts ChatApplication without blocking; the NMessagge and SendTime are both read later
        /// from EndChatApplication.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChatApplication(UserCode userCode, string id, string msg, string msgType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChatApplication(userCode, id, msg, msgType, callback, asyncState);
        }
        
        /// <summary>
        /// Produces both outputs of one reply: the NMessagge as the return value and SendTime
        /// through out.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndChatApplication(out System.DateTime SendTime, System.IAsyncResult result) {
            return base.Channel.EndChatApplication(out SendTime, result);
        }
        
        /// <summary>
        /// id, msg and msgType are all strings, so the casts cannot catch them being swapped; a
        /// reordered array would send the message text as the id without any error.
        /// </summary>
        private System.IAsyncResult OnBeginChatApplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string id = ((string)(inValues[1]));
            string msg = ((string)(inValues[2]));
            string msgType = ((string)(inValues[3]));
            return this.BeginChatApplication(userCode, id, msg, msgType, callback, asyncState);
        }
        
        private object[] OnEndChatApplication(System.IAsyncResult result) {
            // Same default-then-overwrite step as OnEndSendMessage; the result array is [SendTime,
            // NMessagge].
            System.DateTime SendTime = this.GetDefaultValueForInitialization<System.DateTime>();
            NMessagge retVal = this.EndChatApplication(out SendTime, result);
            return new object[] {
                    SendTime,
                    retVal};
        }
        
        /// <summary>
        /// Hands the two-slot Results to ChatApplicationCompletedEventArgs along with error, cancel
        /// flag and user state.
        /// </summary>
        private void OnChatApplicationCompleted(object state) {
            if ((this.ChatApplicationCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChatApplicationCompleted(this, new ChatApplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChatApplicationAsync(UserCode userCode, string id, string msg, string msgType) {
            this.ChatApplicationAsync(userCode, id, msg, msgType, null);
        }
        
        /// <summary>
        /// Delegates are created once and reused; the four-item array must keep the order userCode,
        /// id, msg, msgType.
        /// </summary>
        public void ChatApplicationAsync(UserCode userCode, string id, string msg, string msgType, object userState) {
            if ((this.onBeginChatApplicationDelegate == null)) {
                this.onBeginChatApplicationDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginChatApplication);
            }
            if ((this.onEndChatApplicationDelegate == null)) {
                this.onEndChatApplicationDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndChatApplication);
            }
            if ((this.onChatApplicationCompletedDelegate == null)) {
                this.onChatApplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChatApplicationCompleted);
            }
            base.InvokeAsync(this.onBeginChatApplicationDelegate, new object[] {
                        userCode,
                        id,
                        msg,
                        msgType}, this.onEndChatApplicationDelegate, this.onChatApplicationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// One reply yields two arrays: ChatData as the return value and Chat_Box_Templates through
        /// chatBoxData. Besides userCode, the only input is groupTime.
        /// </summary>
        public ChatData[] GetMessage(out Chat_Box_Templates[] chatBoxData, UserCode userCode, System.DateTime groupTime) {
            return base.Channel.GetMessage(out chatBoxData, userCode, groupTime);
        }
        
        /// <summary>
        /// Only the inputs are sent here; chatBoxData is produced by EndGetMessage.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMessage(UserCode userCode, System.DateTime groupTime, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMessage(userCode, groupTime, callback, asyncState);
        }
        
        /// <summary>
        /// Fills chatBoxData and returns the ChatData array, both taken from the reply for the
        /// given IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ChatData[] EndGetMessage(out Chat_Box_Templates[] chatBoxData, System.IAsyncResult result) {
            return base.Channel.EndGetMessage(out chatBoxData, result);
        }
        
        /// <summary>
        /// Unboxes groupTime from slot 1; the entry must be a boxed DateTime, and a string or
        /// DateTimeOffset in that slot throws.
        /// </summary>
        private System.IAsyncResult OnBeginGetMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.DateTime groupTime = ((System.DateTime)(inValues[1]));
            return this.BeginGetMessage(userCode, groupTime, callback, asyncState);
        }
        
        private object[] OnEndGetMessage(System.IAsyncResult result) {
            // Starts as default, which is null for an array type, and is replaced by the array
            // that EndGetMessage writes.
            Chat_Box_Templates[] chatBoxData = this.GetDefaultValueForInitialization<Chat_Box_Templates[]>();
            ChatData[] retVal = this.EndGetMessage(out chatBoxData, result);
            // Results holds two array objects in two slots, chatBoxData first and the ChatData
            // array second.
            return new object[] {
                    chatBoxData,
                    retVal};
        }
        
        /// <summary>
        /// Forwards both arrays to GetMessageCompleted subscribers through the typed args, when any
        /// are attached.
        /// </summary>
        private void OnGetMessageCompleted(object state) {
            if ((this.GetMessageCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMessageCompleted(this, new GetMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMessageAsync(UserCode userCode, System.DateTime groupTime) {
            this.GetMessageAsync(userCode, groupTime, null);
        }
        
        /// <summary>
        /// Packs userCode and groupTime, in that order, for OnBeginGetMessage to read by index.
        /// </summary>
        public void GetMessageAsync(UserCode userCode, System.DateTime groupTime, object userState) {
            if ((this.onBeginGetMessageDelegate == null)) {
                this.onBeginGetMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetMessage);
            }
            if ((this.onEndGetMessageDelegate == null)) {
                this.onEndGetMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetMessage);
            }
            if ((this.onGetMessageCompletedDelegate == null)) {
                this.onGetMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMessageCompleted);
            }
            base.InvokeAsync(this.onBeginGetMessageDelegate, new object[] {
                        userCode,
                        groupTime}, this.onEndGetMessageDelegate, this.onGetMessageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends five inputs and returns an int, with SendTime set from the same reply through out.
        /// </summary>
        public int FriendRequired(out System.DateTime SendTime, UserCode userCode, string friendID, string relation, string note, string identifyMsg) {
            return base.Channel.FriendRequired(out SendTime, userCode, friendID, relation, note, identifyMsg);
        }
        
        /// <summary>
        /// Begin form takes the five inputs; SendTime is read from EndFriendRequired.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFriendRequired(UserCode userCode, string friendID, string relation, string note, string identifyMsg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFriendRequired(userCode, friendID, relation, note, identifyMsg, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginFriendRequired; it returns the int and sets
        /// SendTime.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndFriendRequired(out System.DateTime SendTime, System.IAsyncResult result) {
            return base.Channel.EndFriendRequired(out SendTime, result);
        }
        
        /// <summary>
        /// Reads slots 0 to 4. friendID, relation, note and identifyMsg are all strings, so a
        /// swapped array would, for example, send note text as the relation with no cast error.
        /// </summary>
        private System.IAsyncResult OnBeginFriendRequired(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            string relation = ((string)(inValues[2]));
            string note = ((string)(inValues[3]));
            string identifyMsg = ((string)(inValues[4]));
            return this.BeginFriendRequired(userCode, friendID, relation, note, identifyMsg, callback, asyncState);
        }
        
        private object[] OnEndFriendRequired(System.IAsyncResult result) {
            // Placeholder default value; EndFriendRequired overwrites it before it is packed
            // below.
            System.DateTime SendTime = this.GetDefaultValueForInitialization<System.DateTime>();
            int retVal = this.EndFriendRequired(out SendTime, result);
            return new object[] {
                    SendTime,
                    retVal};
        }
        
        /// <summary>
        /// Results for this event are [SendTime, retVal], passed to
        /// FriendRequiredCompletedEventArgs.
        /// </summary>
        private void OnFriendRequiredCompleted(object state) {
            if ((this.FriendRequiredCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.FriendRequiredCompleted(this, new FriendRequiredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FriendRequiredAsync(UserCode userCode, string friendID, string relation, string note, string identifyMsg) {
            this.FriendRequiredAsync(userCode, friendID, relation, note, identifyMsg, null);
        }
        
        /// <summary>
        /// Builds the three delegates on first use, then passes a five-item array whose order must
        /// match OnBeginFriendRequired.
        /// </summary>
        public void FriendRequiredAsync(UserCode userCode, string friendID, string relation, string note, string identifyMsg, object userState) {
            if ((this.onBeginFriendRequiredDelegate == null)) {
                this.onBeginFriendRequiredDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginFriendRequired);
            }
            if ((this.onEndFriendRequiredDelegate == null)) {
                this.onEndFriendRequiredDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndFriendRequired);
            }
            if ((this.onFriendRequiredCompletedDelegate == null)) {
                this.onFriendRequiredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFriendRequiredCompleted);
            }
            base.InvokeAsync(this.onBeginFriendRequiredDelegate, new object[] {
                        userCode,
                        friendID,
                        relation,
                        note,
                        identifyMsg}, this.onEndFriendRequiredDelegate, this.onFriendRequiredCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends userCode and friendID and returns the channel's int without interpreting it.
        /// </summary>
        public int DeleteFriend(UserCode userCode, string friendID) {
            return base.Channel.DeleteFriend(userCode, friendID);
        }
        
        /// <summary>
        /// Non-blocking delete; the int is read later from EndDeleteFriend.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteFriend(UserCode userCode, string friendID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteFriend(userCode, friendID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndDeleteFriend(System.IAsyncResult result) {
            return base.Channel.EndDeleteFriend(result);
        }
        
        /// <summary>
        /// Slot 0 is the UserCode and slot 1 the friend id string, as packed by DeleteFriendAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteFriend(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            return this.BeginDeleteFriend(userCode, friendID, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the int reply in a one-element result array.
        /// </summary>
        private object[] OnEndDeleteFriend(System.IAsyncResult result) {
            int retVal = this.EndDeleteFriend(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteFriendCompleted only when subscribed; otherwise the reply and any error are
        /// discarded.
        /// </summary>
        private void OnDeleteFriendCompleted(object state) {
            if ((this.DeleteFriendCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteFriendCompleted(this, new DeleteFriendCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteFriendAsync(UserCode userCode, string friendID) {
            this.DeleteFriendAsync(userCode, friendID, null);
        }
        
        /// <summary>
        /// The same caching pattern: each field is checked and created separately, then the two
        /// inputs go to InvokeAsync.
        /// </summary>
        public void DeleteFriendAsync(UserCode userCode, string friendID, object userState) {
            if ((this.onBeginDeleteFriendDelegate == null)) {
                this.onBeginDeleteFriendDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginDeleteFriend);
            }
            if ((this.onEndDeleteFriendDelegate == null)) {
                this.onEndDeleteFriendDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndDeleteFriend);
            }
            if ((this.onDeleteFriendCompletedDelegate == null)) {
                this.onDeleteFriendCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteFriendCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteFriendDelegate, new object[] {
                        userCode,
                        friendID}, this.onEndDeleteFriendDelegate, this.onDeleteFriendCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns no value, so the caller learns of problems only through exceptions thrown by the
        /// channel.
        /// </summary>
        public void SetChatOptions(UserCode userCode, bool on, int num) {
            base.Channel.SetChatOptions(userCode, on, num);
        }
        
        /// <summary>
        /// Begin form for the option call; there is no result to collect, only completion.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetChatOptions(UserCode userCode, bool on, int num, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetChatOptions(userCode, on, num, callback, asyncState);
        }
        
        /// <summary>
        /// Yields nothing but still has to be called to finish the operation and to rethrow any
        /// failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetChatOptions(System.IAsyncResult result) {
            base.Channel.EndSetChatOptions(result);
        }
        
        /// <summary>
        /// Unboxes on as bool from slot 1 and num as int from slot 2; a boxed int placed in the
        /// bool slot, for example, throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginSetChatOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            bool on = ((bool)(inValues[1]));
            int num = ((int)(inValues[2]));
            return this.BeginSetChatOptions(userCode, on, num, callback, asyncState);
        }
        
        private object[] OnEndSetChatOptions(System.IAsyncResult result) {
            // EndSetChatOptions is still called so that a failure reaches the completion Error;
            // the null return stands for no results.
            this.EndSetChatOptions(result);
            return null;
        }
        
        private void OnSetChatOptionsCompleted(object state) {
            if ((this.SetChatOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Uses plain AsyncCompletedEventArgs because there are no Results to carry;
                // handlers get only Error, Cancelled and UserState.
                this.SetChatOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetChatOptionsAsync(UserCode userCode, bool on, int num) {
            this.SetChatOptionsAsync(userCode, on, num, null);
        }
        
        /// <summary>
        /// Packs userCode, on and num into a three-item array for OnBeginSetChatOptions, after the
        /// usual lazy delegate setup.
        /// </summary>
        public void SetChatOptionsAsync(UserCode userCode, bool on, int num, object userState) {
            if ((this.onBeginSetChatOptionsDelegate == null)) {
                this.onBeginSetChatOptionsDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSetChatOptions);
            }
            if ((this.onEndSetChatOptionsDelegate == null)) {
                this.onEndSetChatOptionsDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSetChatOptions);
            }
            if ((this.onSetChatOptionsCompletedDelegate == null)) {
                this.onSetChatOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetChatOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginSetChatOptionsDelegate, new object[] {
                        userCode,
                        on,
                        num}, this.onEndSetChatOptionsDelegate, this.onSetChatOptionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends four inputs and returns an int. It has the same inputs as FriendRequired minus
        /// identifyMsg, and has no SendTime output.
        /// </summary>
        public int AddOrUpdateRelation(UserCode userCode, string friendID, string relation, string note) {
            return base.Channel.AddOrUpdateRelation(userCode, friendID, relation, note);
        }
        
        /// <summary>
        /// Non-blocking form; the int is read from EndAddOrUpdateRelation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrUpdateRelation(UserCode userCode, string friendID, string relation, string note, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddOrUpdateRelation(userCode, friendID, relation, note, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndAddOrUpdateRelation(System.IAsyncResult result) {
            return base.Channel.EndAddOrUpdateRelation(result);
        }
        
        /// <summary>
        /// friendID, relation and note are all strings, so only the order of slots 1 to 3 keeps
        /// them apart; the casts would not catch a mix-up.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrUpdateRelation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string friendID = ((string)(inValues[1]));
            string relation = ((string)(inValues[2]));
            string note = ((string)(inValues[3]));
            return this.BeginAddOrUpdateRelation(userCode, friendID, relation, note, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the int reply as the only element of the result array.
        /// </summary>
        private object[] OnEndAddOrUpdateRelation(System.IAsyncResult result) {
            int retVal = this.EndAddOrUpdateRelation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds AddOrUpdateRelationCompletedEventArgs from the posted state when a handler is
        /// attached.
        /// </summary>
        private void OnAddOrUpdateRelationCompleted(object state) {
            if ((this.AddOrUpdateRelationCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrUpdateRelationCompleted(this, new AddOrUpdateRelationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards the four inputs with a null userState to the overload that takes one.
        /// </summary>
        public void AddOrUpdateRelationAsync(UserCode userCode, string friendID, string relation, string note) {
            this.AddOrUpdateRelationAsync(userCode, friendID, relation, note, null);
        }
    }
}
