/*
 * Wraps a WCF service client for saving and deleting accessory records, writing operation logs,
 * looking up shared-user data, and reading and writing instruction data. Most operations here come
 * in three forms. The plain method blocks on base.Channel. The Begin/End pair forwards the
 * channel's IAsyncResult pattern. The ...Async method gives ClientBase.InvokeAsync a begin
 * delegate, an end delegate and a completion callback. InvokeAsync passes the packed argument
 * array to the begin delegate. When the reply is in, the end delegate turns the return value and
 * out parameters into an object array, and the posted callback raises the matching Completed event
 * with that array. The delegate fields are built on first use and shared by every later call of
 * that operation on the same client.
 */
namespace Belvotra.Quotation.ServiceReference {
    
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {

        /// <remarks/>
        public void AddOrModifyAccessoryDAsync(UserCode userCode, bool isNew, Quot_Accessory_D d, object userState) {
            // Each delegate is built only while its field is still null, so the first call
            // allocates them and later calls reuse the same instances. InvokeAsync needs all
            // three: one to start the request, one to collect the reply, and one to post when the
            // call is complete.
            if ((this.onBeginAddOrModifyAccessoryDDelegate == null)) {
                this.onBeginAddOrModifyAccessoryDDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginAddOrModifyAccessoryD);
            }
            if ((this.onEndAddOrModifyAccessoryDDelegate == null)) {
                this.onEndAddOrModifyAccessoryDDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndAddOrModifyAccessoryD);
            }
            if ((this.onAddOrModifyAccessoryDCompletedDelegate == null)) {
                this.onAddOrModifyAccessoryDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyAccessoryDCompleted);
            }
            // InvokeAsync hands this array unchanged to OnBeginAddOrModifyAccessoryD as inValues,
            // so its element order (userCode, isNew, d) is what that method receives. userState is
            // not sent to the service; it only comes back to the completion handler as UserState.
            base.InvokeAsync(this.onBeginAddOrModifyAccessoryDDelegate, new object[] {
                        userCode,
                        isNew,
                        d}, this.onEndAddOrModifyAccessoryDDelegate, this.onAddOrModifyAccessoryDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public NMessagge SaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes) {
            // Blocks the calling thread until the service replies. The channel is created on first
            // access of base.Channel. Communication failures and service faults surface here as
            // exceptions, separately from whatever the returned NMessagge reports.
            return base.Channel.SaveAccessoryMain(userCode, one, delTypes);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking and returns the channel's IAsyncResult. callback
            // may run on a thread-pool thread rather than the caller's thread. Each Begin call
            // must be paired with one EndSaveAccessoryMain call on the same result.
            return base.Channel.BeginSaveAccessoryMain(userCode, one, delTypes, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndSaveAccessoryMain(System.IAsyncResult result) {
            // Waits if the call has not finished, then returns its NMessagge. Any fault or
            // transport error from the call is thrown here, not from Begin.
            return base.Channel.EndSaveAccessoryMain(result);
        }
        
        
        private System.IAsyncResult OnBeginSaveAccessoryMain(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is the array built in SaveAccessoryMainAsync: index 0 is userCode, 1 is one
            // and 2 is delTypes. If that order changes, these casts throw InvalidCastException or
            // bind a value to the wrong parameter.
            UserCode userCode = ((UserCode)(inValues[0]));
            Quot_Accessory_M one = ((Quot_Accessory_M)(inValues[1]));
            string delTypes = ((string)(inValues[2]));
            // callback and asyncState pass through unchanged, so InvokeAsync can detect completion
            // and later hand this same IAsyncResult to OnEndSaveAccessoryMain.
            return this.BeginSaveAccessoryMain(userCode, one, delTypes, callback, asyncState);
        }
        
        private object[] OnEndSaveAccessoryMain(System.IAsyncResult result) {
            // Runs inside InvokeAsync once the reply is in. If EndSaveAccessoryMain throws,
            // InvokeAsync catches the exception and reports it as Error in the completion
            // arguments instead of returning a results array.
            NMessagge retVal = this.EndSaveAccessoryMain(result);
            // This one-element array becomes e.Results in OnSaveAccessoryMainCompleted, so
            // SaveAccessoryMainCompletedEventArgs gets the NMessagge at index 0.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback that InvokeAsync posts to the SynchronizationContext
        /// captured when the call started. A call started from a Windows Forms UI thread therefore
        /// completes on that thread. If nothing is attached to saveAccessoryMainCompleted, the reply and any error are
        /// dropped without notice.
        /// </summary>
        private void OnSaveAccessoryMainCompleted(object state) {
            if ((this.saveAccessoryMainCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.saveAccessoryMainCompleted(this, new SaveAccessoryMainCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveAccessoryMainAsync(UserCode userCode, Quot_Accessory_M one, string delTypes) {
            // Passes null as userState, so the completed handler gets a null UserState and cannot
            // use it to tell overlapping calls apart.
            this.SaveAccessoryMainAsync(userCode, one, delTypes, null);
        }

        /// <remarks/>
        public void SaveAccessoryMainAsync(UserCode userCode, Quot_Accessory_M one, string delTypes, object userState) {
            // Delegates are built only while their field is null, so repeated calls on this client
            // create no new delegates.
            if ((this.onBeginSaveAccessoryMainDelegate == null)) {
                this.onBeginSaveAccessoryMainDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginSaveAccessoryMain);
            }
            if ((this.onEndSaveAccessoryMainDelegate == null)) {
                this.onEndSaveAccessoryMainDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndSaveAccessoryMain);
            }
            if ((this.onSaveAccessoryMainCompletedDelegate == null)) {
                this.onSaveAccessoryMainCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAccessoryMainCompleted);
            }
            // The array order userCode, one, delTypes must match the indexes read in
            // OnBeginSaveAccessoryMain. The completion callback is posted to the synchronization
            // context current at this call.
            base.InvokeAsync(this.onBeginSaveAccessoryMainDelegate, new object[] {
                        userCode,
                        one,
                        delTypes}, this.onEndSaveAccessoryMainDelegate, this.onSaveAccessoryMainCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public NMessagge DeleteAccessoryDs(UserCode userCode, System.Collections.Generic.List<Quot_Accessory_D> dels) {
            // Sends the whole list in one request and blocks for the NMessagge reply. The list
            // goes to the channel as it is, with no null or empty check on this side.
            return base.Channel.DeleteAccessoryDs(userCode, dels);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteAccessoryDs(UserCode userCode, System.Collections.Generic.List<Quot_Accessory_D> dels, System.AsyncCallback callback, object asyncState) {
            // Channel-level Begin for the delete; pair it with exactly one EndDeleteAccessoryDs
            // call on the returned IAsyncResult.
            return base.Channel.BeginDeleteAccessoryDs(userCode, dels, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndDeleteAccessoryDs(System.IAsyncResult result) {
            // Waits if needed, then returns the delete reply. Errors raised during the call are
            // thrown from here.
            return base.Channel.EndDeleteAccessoryDs(result);
        }
        
        
        private System.IAsyncResult OnBeginDeleteAccessoryDs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // The List cast expects index 1 of the array built in DeleteAccessoryDsAsync; userCode
            // sits at index 0.
            System.Collections.Generic.List<Quot_Accessory_D> dels = ((System.Collections.Generic.List<Quot_Accessory_D>)(inValues[1]));
            return this.BeginDeleteAccessoryDs(userCode, dels, callback, asyncState);
        }
        
        private object[] OnEndDeleteAccessoryDs(System.IAsyncResult result) {
            // If EndDeleteAccessoryDs throws, InvokeAsync delivers the exception through Error,
            // and no results array reaches the handler.
            NMessagge retVal = this.EndDeleteAccessoryDs(result);
            // Index 0 of this array is the only result DeleteAccessoryDsCompletedEventArgs
            // receives.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context. With no handler on deleteAccessoryDsCompleted, the delete result and any error
        /// are dropped.
        /// </summary>
        private void OnDeleteAccessoryDsCompleted(object state) {
            if ((this.deleteAccessoryDsCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.deleteAccessoryDsCompleted(this, new DeleteAccessoryDsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteAccessoryDsAsync(UserCode userCode, System.Collections.Generic.List<Quot_Accessory_D> dels) {
            // Same as the three-argument overload with a null userState.
            this.DeleteAccessoryDsAsync(userCode, dels, null);
        }

        /// <remarks/>
        public void DeleteAccessoryDsAsync(UserCode userCode, System.Collections.Generic.List<Quot_Accessory_D> dels, object userState) {
            // Built on the first DeleteAccessoryDsAsync call and reused by every later one on this
            // client.
            if ((this.onBeginDeleteAccessoryDsDelegate == null)) {
                this.onBeginDeleteAccessoryDsDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginDeleteAccessoryDs);
            }
            if ((this.onEndDeleteAccessoryDsDelegate == null)) {
                this.onEndDeleteAccessoryDsDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndDeleteAccessoryDs);
            }
            if ((this.onDeleteAccessoryDsCompletedDelegate == null)) {
                this.onDeleteAccessoryDsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAccessoryDsCompleted);
            }
            // The order userCode, dels must match the indexes read in OnBeginDeleteAccessoryDs.
            base.InvokeAsync(this.onBeginDeleteAccessoryDsDelegate, new object[] {
                        userCode,
                        dels}, this.onEndDeleteAccessoryDsDelegate, this.onDeleteAccessoryDsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void WriteOperateLog(UserCode userCode, string eventCode, string actName, string remark) {
            // Sends the log entry through the channel. The method has no return value, so the only
            // sign of failure is an exception thrown here.
            base.Channel.WriteOperateLog(userCode, eventCode, actName, remark);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginWriteOperateLog(UserCode userCode, string eventCode, string actName, string remark, System.AsyncCallback callback, object asyncState) {
            // Begin half of the log write; the returned IAsyncResult must later be passed to
            // EndWriteOperateLog.
            return base.Channel.BeginWriteOperateLog(userCode, eventCode, actName, remark, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndWriteOperateLog(System.IAsyncResult result) {
            // Completes the log write and rethrows any error from it; there is no value to return.
            base.Channel.EndWriteOperateLog(result);
        }
        
        
        private System.IAsyncResult OnBeginWriteOperateLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks four values from the positions WriteOperateLogAsync gives them: userCode,
            // eventCode, actName, remark.
            UserCode userCode = ((UserCode)(inValues[0]));
            string eventCode = ((string)(inValues[1]));
            string actName = ((string)(inValues[2]));
            string remark = ((string)(inValues[3]));
            return this.BeginWriteOperateLog(userCode, eventCode, actName, remark, callback, asyncState);
        }
        
        private object[] OnEndWriteOperateLog(System.IAsyncResult result) {
            // End is still called although there is no result, because it completes the call and
            // is where its errors are thrown for InvokeAsync to catch.
            this.EndWriteOperateLog(result);
            // Returning null is harmless here because the completion path for this operation never
            // reads e.Results.
            return null;
        }
        
        /// <summary>
        /// Runs on the captured context. With no handler on writeOperateLogCompleted, a failed log write goes
        /// unreported.
        /// </summary>
        private void OnWriteOperateLogCompleted(object state) {
            if ((this.writeOperateLogCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs because there is no payload. Only Error,
                // Cancelled and UserState reach the handler in writeOperateLogCompleted.
                this.writeOperateLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void WriteOperateLogAsync(UserCode userCode, string eventCode, string actName, string remark) {
            // Forwards to the five-argument overload with a null userState.
            this.WriteOperateLogAsync(userCode, eventCode, actName, remark, null);
        }
        
        /// <remarks/>
        public void WriteOperateLogAsync(UserCode userCode, string eventCode, string actName, string remark, object userState) {
            // Delegates are created once, on the first WriteOperateLogAsync call, and then reused.
            if ((this.onBeginWriteOperateLogDelegate == null)) {
                this.onBeginWriteOperateLogDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginWriteOperateLog);
            }
            if ((this.onEndWriteOperateLogDelegate == null)) {
                this.onEndWriteOperateLogDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndWriteOperateLog);
            }
            if ((this.onWriteOperateLogCompletedDelegate == null)) {
                this.onWriteOperateLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteOperateLogCompleted);
            }
            // The four arguments go in the order OnBeginWriteOperateLog reads them; userState only
            // travels back to the handler.
            base.InvokeAsync(this.onBeginWriteOperateLogDelegate, new object[] {
                        userCode,
                        eventCode,
                        actName,
                        remark}, this.onEndWriteOperateLogDelegate, this.onWriteOperateLogCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public NMessagge GetShareUserInfo(out System.Tuple<string, string> userInfo, UserCode userCode, string targetID) {
            // One blocking call yields two results: the NMessagge as the return value and a
            // Tuple<string, string> through userInfo.
            return base.Channel.GetShareUserInfo(out userInfo, userCode, targetID);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetShareUserInfo(UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState) {
            // The out parameter is not part of Begin; userInfo is only available from
            // EndGetShareUserInfo.
            return base.Channel.BeginGetShareUserInfo(userCode, targetID, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndGetShareUserInfo(out System.Tuple<string, string> userInfo, System.IAsyncResult result) {
            // Gives back both results of the call: userInfo through the out parameter and the
            // NMessagge as the return value.
            return base.Channel.EndGetShareUserInfo(out userInfo, result);
        }
        
        
        private System.IAsyncResult OnBeginGetShareUserInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is userCode and index 1 is targetID, matching the array in
            // GetShareUserInfoAsync.
            UserCode userCode = ((UserCode)(inValues[0]));
            string targetID = ((string)(inValues[1]));
            return this.BeginGetShareUserInfo(userCode, targetID, callback, asyncState);
        }
        
        private object[] OnEndGetShareUserInfo(System.IAsyncResult result) {
            // The null start value is replaced by the out argument on a normal return. If the End
            // call throws, the array below is never built.
            System.Tuple<string, string> userInfo = null;
            NMessagge retVal = this.EndGetShareUserInfo(out userInfo, result);
            // Out value first, return value second: userInfo at index 0, retVal at index 1.
            // GetShareUserInfoCompletedEventArgs receives the array in this order.
            return new object[] {
                    userInfo,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetShareUserInfoCompleted with both results on the context captured by
        /// GetShareUserInfoAsync. With no subscriber, the results and any error are discarded.
        /// </summary>
        private void OnGetShareUserInfoCompleted(object state) {
            if ((this.GetShareUserInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetShareUserInfoCompleted(this, new GetShareUserInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetShareUserInfoAsync(UserCode userCode, string targetID) {
            // Starts the lookup with a null userState.
            this.GetShareUserInfoAsync(userCode, targetID, null);
        }
        
        /// <remarks/>
        public void GetShareUserInfoAsync(UserCode userCode, string targetID, object userState) {
            // The three delegates are created only on the first call and then reused.
            if ((this.onBeginGetShareUserInfoDelegate == null)) {
                this.onBeginGetShareUserInfoDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginGetShareUserInfo);
            }
            if ((this.onEndGetShareUserInfoDelegate == null)) {
                this.onEndGetShareUserInfoDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndGetShareUserInfo);
            }
            if ((this.onGetShareUserInfoCompletedDelegate == null)) {
                this.onGetShareUserInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShareUserInfoCompleted);
            }
            // targetID goes to index 1, where OnBeginGetShareUserInfo reads it.
            base.InvokeAsync(this.onBeginGetShareUserInfoDelegate, new object[] {
                        userCode,
                        targetID}, this.onEndGetShareUserInfoDelegate, this.onGetShareUserInfoCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Quot_Instruction_D> GetInstructionDsByModular(out NMessagge msg, UserCode userCode, string modular) {
            // Returns the instruction list and fills msg through the out parameter, both from the
            // same blocking call. modular is passed on unchanged.
            return base.Channel.GetInstructionDsByModular(out msg, userCode, modular);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstructionDsByModular(UserCode userCode, string modular, System.AsyncCallback callback, object asyncState) {
            // Starts the read; msg is not available until EndGetInstructionDsByModular.
            return base.Channel.BeginGetInstructionDsByModular(userCode, modular, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Quot_Instruction_D> EndGetInstructionDsByModular(out NMessagge msg, System.IAsyncResult result) {
            // The NMessagge comes back through msg here, together with the list as the return
            // value.
            return base.Channel.EndGetInstructionDsByModular(out msg, result);
        }
        
        
        private System.IAsyncResult OnBeginGetInstructionDsByModular(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // modular is read from index 1, as placed by GetInstructionDsByModularAsync.
            string modular = ((string)(inValues[1]));
            return this.BeginGetInstructionDsByModular(userCode, modular, callback, asyncState);
        }
        
        private object[] OnEndGetInstructionDsByModular(System.IAsyncResult result) {
            // default(NMessagge) is only a start value; the out argument replaces it when
            // EndGetInstructionDsByModular returns normally.
            NMessagge msg = default(NMessagge);
            System.Collections.Generic.List<Quot_Instruction_D> retVal = this.EndGetInstructionDsByModular(out msg, result);
            // msg goes to index 0 and the list to index 1, the same out-then-return order used
            // throughout this client.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetInstructionDsByModularCompleted on the captured context. Without a subscriber,
        /// the list, msg and any error are discarded.
        /// </summary>
        private void OnGetInstructionDsByModularCompleted(object state) {
            if ((this.GetInstructionDsByModularCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInstructionDsByModularCompleted(this, new GetInstructionDsByModularCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetInstructionDsByModularAsync(UserCode userCode, string modular) {
            // Forwards with a null userState.
            this.GetInstructionDsByModularAsync(userCode, modular, null);
        }
        
        /// <remarks/>
        public void GetInstructionDsByModularAsync(UserCode userCode, string modular, object userState) {
            if ((this.onBeginGetInstructionDsByModularDelegate == null)) {
                this.onBeginGetInstructionDsByModularDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginGetInstructionDsByModular);
            }
            if ((this.onEndGetInstructionDsByModularDelegate == null)) {
                this.onEndGetInstructionDsByModularDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndGetInstructionDsByModular);
            }
            if ((this.onGetInstructionDsByModularCompletedDelegate == null)) {
                this.onGetInstructionDsByModularCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstructionDsByModularCompleted);
            }
            // The order userCode, modular must match the indexes read in
            // OnBeginGetInstructionDsByModular.
            base.InvokeAsync(this.onBeginGetInstructionDsByModularDelegate, new object[] {
                        userCode,
                        modular}, this.onEndGetInstructionDsByModularDelegate, this.onGetInstructionDsByModularCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Quot_Instruction_M> GetInstructionMsPartA(out NMessagge msg, UserCode userCode) {
            // Takes only userCode. The instruction list is the return value, and the status
            // message comes back through msg from the same call.
            return base.Channel.GetInstructionMsPartA(out msg, userCode);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstructionMsPartA(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // Begin half; msg is not available until EndGetInstructionMsPartA.
            return base.Channel.BeginGetInstructionMsPartA(userCode, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Quot_Instruction_M> EndGetInstructionMsPartA(out NMessagge msg, System.IAsyncResult result) {
            // Returns the list and sets msg from the completed call; errors are thrown here.
            return base.Channel.EndGetInstructionMsPartA(out msg, result);
        }
        
        
        private System.IAsyncResult OnBeginGetInstructionMsPartA(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // The array holds a single element, userCode, at index 0.
            return this.BeginGetInstructionMsPartA(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetInstructionMsPartA(System.IAsyncResult result) {
            NMessagge msg = default(NMessagge);
            System.Collections.Generic.List<Quot_Instruction_M> retVal = this.EndGetInstructionMsPartA(out msg, result);
            // Same layout as the other instruction reads: msg at index 0, the list at index 1.
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetInstructionMsPartACompleted on the captured context; with no subscriber the
        /// results are dropped.
        /// </summary>
        private void OnGetInstructionMsPartACompleted(object state) {
            if ((this.GetInstructionMsPartACompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInstructionMsPartACompleted(this, new GetInstructionMsPartACompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetInstructionMsPartAAsync(UserCode userCode) {
            // Forwards with a null userState.
            this.GetInstructionMsPartAAsync(userCode, null);
        }
        
        /// <remarks/>
        public void GetInstructionMsPartAAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetInstructionMsPartADelegate == null)) {
                this.onBeginGetInstructionMsPartADelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginGetInstructionMsPartA);
            }
            if ((this.onEndGetInstructionMsPartADelegate == null)) {
                this.onEndGetInstructionMsPartADelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndGetInstructionMsPartA);
            }
            if ((this.onGetInstructionMsPartACompletedDelegate == null)) {
                this.onGetInstructionMsPartACompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstructionMsPartACompleted);
            }
            // A one-element argument array; userState is not sent and only returns to the handler.
            base.InvokeAsync(this.onBeginGetInstructionMsPartADelegate, new object[] {
                        userCode}, this.onEndGetInstructionMsPartADelegate, this.onGetInstructionMsPartACompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string GetInstructionMsPartB(out NMessagge msg, UserCode userCode, string modular) {
            // Unlike PartA, this takes modular and returns a string; msg is filled by the same
            // blocking call.
            return base.Channel.GetInstructionMsPartB(out msg, userCode, modular);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstructionMsPartB(UserCode userCode, string modular, System.AsyncCallback callback, object asyncState) {
            // Begin half; pair it with one EndGetInstructionMsPartB call on the returned result.
            return base.Channel.BeginGetInstructionMsPartB(userCode, modular, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetInstructionMsPartB(out NMessagge msg, System.IAsyncResult result) {
            // Returns the string and sets msg; errors from the call are thrown here.
            return base.Channel.EndGetInstructionMsPartB(out msg, result);
        }
        
        
        private System.IAsyncResult OnBeginGetInstructionMsPartB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // Index 0 is userCode and index 1 is modular, as packed by GetInstructionMsPartBAsync.
            string modular = ((string)(inValues[1]));
            return this.BeginGetInstructionMsPartB(userCode, modular, callback, asyncState);
        }
        
        private object[] OnEndGetInstructionMsPartB(System.IAsyncResult result) {
            NMessagge msg = default(NMessagge);
            // retVal is a string here, so the second slot of the results array holds a string
            // rather than a list.
            string retVal = this.EndGetInstructionMsPartB(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetInstructionMsPartBCompleted on the captured context; with no subscriber the
        /// string, msg and any error are dropped.
        /// </summary>
        private void OnGetInstructionMsPartBCompleted(object state) {
            if ((this.GetInstructionMsPartBCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInstructionMsPartBCompleted(this, new GetInstructionMsPartBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetInstructionMsPartBAsync(UserCode userCode, string modular) {
            // Forwards with a null userState.
            this.GetInstructionMsPartBAsync(userCode, modular, null);
        }
        
        /// <remarks/>
        public void GetInstructionMsPartBAsync(UserCode userCode, string modular, object userState) {
            if ((this.onBeginGetInstructionMsPartBDelegate == null)) {
                this.onBeginGetInstructionMsPartBDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginGetInstructionMsPartB);
            }
            if ((this.onEndGetInstructionMsPartBDelegate == null)) {
                this.onEndGetInstructionMsPartBDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndGetInstructionMsPartB);
            }
            if ((this.onGetInstructionMsPartBCompletedDelegate == null)) {
                this.onGetInstructionMsPartBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstructionMsPartBCompleted);
            }
            // The argument order must stay userCode, modular to match
            // OnBeginGetInstructionMsPartB.
            base.InvokeAsync(this.onBeginGetInstructionMsPartBDelegate, new object[] {
                        userCode,
                        modular}, this.onEndGetInstructionMsPartBDelegate, this.onGetInstructionMsPartBCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public NMessagge SetInstructionByModular(out System.DateTime modifyDate, UserCode userCode, string modular, System.Collections.Generic.Dictionary<string, string> data) {
            // Sends the dictionary for the given modular and returns the NMessagge; modifyDate is
            // filled from the same reply through the out parameter.
            return base.Channel.SetInstructionByModular(out modifyDate, userCode, modular, data);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetInstructionByModular(UserCode userCode, string modular, System.Collections.Generic.Dictionary<string, string> data, System.AsyncCallback callback, object asyncState) {
            // Begin half; modifyDate only becomes available from EndSetInstructionByModular.
            return base.Channel.BeginSetInstructionByModular(userCode, modular, data, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndSetInstructionByModular(out System.DateTime modifyDate, System.IAsyncResult result) {
            // Returns the NMessagge and sets modifyDate from the completed call; errors from the
            // call are thrown here.
            return base.Channel.EndSetInstructionByModular(out modifyDate, result);
        }
        
        
        private System.IAsyncResult OnBeginSetInstructionByModular(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string modular = ((string)(inValues[1]));
            // The dictionary cast expects index 2, where SetInstructionByModularAsync places data.
            System.Collections.Generic.Dictionary<string, string> data = ((System.Collections.Generic.Dictionary<string, string>)(inValues[2]));
            return this.BeginSetInstructionByModular(userCode, modular, data, callback, asyncState);
        }
        
        private object[] OnEndSetInstructionByModular(System.IAsyncResult result) {
            // default(DateTime) is DateTime.MinValue; the out argument replaces it when the End
            // call returns normally.
            System.DateTime modifyDate = default(System.DateTime);
            NMessagge retVal = this.EndSetInstructionByModular(out modifyDate, result);
            // The DateTime is boxed into index 0 and the NMessagge goes to index 1, so any reader
            // of Results must unbox index 0 as DateTime.
            return new object[] {
                    modifyDate,
                    retVal};
        }
        
        /// <summary>
        /// Raises SetInstructionByModularCompleted on the captured context. With no subscriber, the
        /// NMessagge, modifyDate and any error are dropped.
        /// </summary>
        private void OnSetInstructionByModularCompleted(object state) {
            if ((this.SetInstructionByModularCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.SetInstructionByModularCompleted(this, new SetInstructionByModularCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetInstructionByModularAsync(UserCode userCode, string modular, System.Collections.Generic.Dictionary<string, string> data) {
            // Forwards with a null userState.
            this.SetInstructionByModularAsync(userCode, modular, data, null);
        }
        
        /// <remarks/>
        public void SetInstructionByModularAsync(UserCode userCode, string modular, System.Collections.Generic.Dictionary<string, string> data, object userState) {
            // Delegates are built on the first call and reused afterwards.
            if ((this.onBeginSetInstructionByModularDelegate == null)) {
                this.onBeginSetInstructionByModularDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginSetInstructionByModular);
            }
            if ((this.onEndSetInstructionByModularDelegate == null)) {
                this.onEndSetInstructionByModularDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndSetInstructionByModular);
            }
            if ((this.onSetInstructionByModularCompletedDelegate == null)) {
                this.onSetInstructionByModularCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetInstructionByModularCompleted);
            }
            // The order userCode, modular, data must match the indexes read in
            // OnBeginSetInstructionByModular; userState only returns to the handler.
            base.InvokeAsync(this.onBeginSetInstructionByModularDelegate, new object[] {
                        userCode,
                        modular,
                        data}, this.onEndSetInstructionByModularDelegate, this.onSetInstructionByModularCompletedDelegate, userState);
        }
    }
}
