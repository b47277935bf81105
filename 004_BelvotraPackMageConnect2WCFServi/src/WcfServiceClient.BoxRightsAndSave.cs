/*
 * Proxy methods that forward each service operation over the client channel in three call styles:
 * a blocking call, a Begin/End pair that returns an IAsyncResult, and an event-based Async method.
 * On the Async path, the Async method calls ClientBase.InvokeAsync, which calls the OnBegin
 * adapter; that adapter unpacks the object array and calls Begin on the channel. When the reply
 * arrives, the OnEnd adapter calls End and packs any return value into an object array, and
 * ClientBase then posts OnCompleted back through the synchronization context captured at the
 * start, which raises the operation's Completed event. Each operation keeps three delegate fields
 * that are created on the first Async call and reused on every later one. The order of the
 * argument array built in each Async method must match the indices read back in its OnBegin
 * adapter.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {
        /// <summary>
        /// Starts StepAndRepeat without blocking the caller. The begin, end and completed delegates
        /// are built on first use and kept in fields, so repeated calls on the same client reuse
        /// them instead of allocating new ones. userState is not sent to the server. It comes back
        /// unchanged as UserState on the completion event, which lets a caller with several calls
        /// in flight tell their results apart.
        /// </summary>
        public void StepAndRepeatAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string actName, object userState) {
            if ((this.onBeginStepAndRepeatDelegate == null)) {
                this.onBeginStepAndRepeatDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginStepAndRepeat);
            }
            if ((this.onEndStepAndRepeatDelegate == null)) {
                this.onEndStepAndRepeatDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndStepAndRepeat);
            }
            if ((this.onStepAndRepeatCompletedDelegate == null)) {
                this.onStepAndRepeatCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStepAndRepeatCompleted);
            }
            // The positional order userCode, boxNo, actName is what the begin adapter relies on
            // when it reads the values back by index. ClientBase first runs the begin delegate
            // with this array and the end delegate once the reply arrives. It then posts the
            // completed delegate with either the results or the exception thrown by End, so errors
            // arrive on the event instead of being thrown here.
            base.InvokeAsync(this.onBeginStepAndRepeatDelegate, new object[] {
                        userCode,
                        boxNo,
                        actName}, this.onEndStepAndRepeatDelegate, this.onStepAndRepeatCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that waits on the channel until the reply is deserialized and returns the
        /// array as received. Faults and communication errors are thrown to the caller here, not
        /// reported through an event.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Purchase_OrderResult[] GetPurchaseOrder(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetPurchaseOrder(userCode);
        }
        
        /// <summary>
        /// The Advanced attribute hides this from ordinary IntelliSense listings. The caller owns
        /// the returned IAsyncResult and must pass it to EndGetPurchaseOrder to obtain the array or
        /// have the fault thrown.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPurchaseOrder(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPurchaseOrder(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Only accepts the IAsyncResult returned by BeginGetPurchaseOrder. If the call is not
        /// complete, End waits for it, and any fault from the call is thrown at this point.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Purchase_OrderResult[] EndGetPurchaseOrder(System.IAsyncResult result) {
            return base.Channel.EndGetPurchaseOrder(result);
        }
        
        /// <summary>
        /// Begin adapter for InvokeAsync. Index 0 holds the UserCode that GetPurchaseOrderAsync
        /// placed there; anything else in that slot fails the cast with InvalidCastException before
        /// a request is sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetPurchaseOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetPurchaseOrder(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter. It wraps the single return value into a one-element array, and ClientBase
        /// hands that array to the completion handler as e.Results. If End throws, this method
        /// never returns and the exception becomes e.Error instead.
        /// </summary>
        private object[] OnEndGetPurchaseOrder(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Purchase_OrderResult[] retVal = this.EndGetPurchaseOrder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the context captured when the Async call began, for example a UI thread, so
        /// handlers there may touch that context's objects. If no handler is attached to
        /// GetPurchaseOrderCompleted, the result and any error are discarded without notice.
        /// </summary>
        private void OnGetPurchaseOrderCompleted(object state) {
            if ((this.GetPurchaseOrderCompleted != null)) {
                // The state posted by ClientBase is the InvokeAsyncCompletedEventArgs it built for
                // this call. Its Results, Error, Cancelled and UserState are handed to the
                // operation-specific args type.
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPurchaseOrderCompleted(this, new GetPurchaseOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers see UserState as null for
        /// calls made through it.
        /// </summary>
        public void GetPurchaseOrderAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetPurchaseOrderAsync(userCode, null);
        }
        
        /// <summary>
        /// Same lazy setup as the other Async methods. The three fields are each checked for null
        /// separately, so the three delegates are bound to the GetPurchaseOrder handlers only once
        /// per client instance.
        /// </summary>
        public void GetPurchaseOrderAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetPurchaseOrderDelegate == null)) {
                this.onBeginGetPurchaseOrderDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetPurchaseOrder);
            }
            if ((this.onEndGetPurchaseOrderDelegate == null)) {
                this.onEndGetPurchaseOrderDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetPurchaseOrder);
            }
            if ((this.onGetPurchaseOrderCompletedDelegate == null)) {
                this.onGetPurchaseOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPurchaseOrderCompleted);
            }
            // Only one argument travels in the array here, matching the single index read by
            // OnBeginGetPurchaseOrder.
            base.InvokeAsync(this.onBeginGetPurchaseOrderDelegate, new object[] {
                        userCode}, this.onEndGetPurchaseOrderDelegate, this.onGetPurchaseOrderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the bool from the service reply. Exceptions from the channel
        /// propagate to the caller.
        /// </summary>
        public bool SetBoxRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order) {
            return base.Channel.SetBoxRight(userCode, order);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. The IAsyncResult must later be passed to
        /// EndSetBoxRight, which returns the bool or throws the fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetBoxRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBoxRight(userCode, order, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetBoxRight(System.IAsyncResult result) {
            return base.Channel.EndSetBoxRight(result);
        }
        
        /// <summary>
        /// Reads userCode from index 0 and order from index 1. Both casts depend on
        /// SetBoxRightAsync placing the values in exactly that order.
        /// </summary>
        private System.IAsyncResult OnBeginSetBoxRight(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string order = ((string)(inValues[1]));
            return this.BeginSetBoxRight(userCode, order, callback, asyncState);
        }
        
        /// <summary>
        /// The bool is boxed into a one-element array, so the completion args find the value at
        /// index 0 of e.Results.
        /// </summary>
        private object[] OnEndSetBoxRight(System.IAsyncResult result) {
            bool retVal = this.EndSetBoxRight(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured context. If nothing is subscribed to SetBoxRightCompleted, both
        /// the bool and any error are dropped.
        /// </summary>
        private void OnSetBoxRightCompleted(object state) {
            if ((this.SetBoxRightCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetBoxRightCompleted(this, new SetBoxRightCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SetBoxRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order) {
            this.SetBoxRightAsync(userCode, order, null);
        }
        
        public void SetBoxRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order, object userState) {
            if ((this.onBeginSetBoxRightDelegate == null)) {
                this.onBeginSetBoxRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSetBoxRight);
            }
            if ((this.onEndSetBoxRightDelegate == null)) {
                this.onEndSetBoxRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSetBoxRight);
            }
            if ((this.onSetBoxRightCompletedDelegate == null)) {
                this.onSetBoxRightCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBoxRightCompleted);
            }
            // Array order userCode, order must stay in step with the two index reads in
            // OnBeginSetBoxRight.
            base.InvokeAsync(this.onBeginSetBoxRightDelegate, new object[] {
                        userCode,
                        order}, this.onEndSetBoxRightDelegate, this.onSetBoxRightCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with the same parameter shape as SetBoxRight, but sent as a separate
        /// service operation whose bool result is returned as received.
        /// </summary>
        public bool SetBoxSingleRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order) {
            return base.Channel.SetBoxSingleRight(userCode, order);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. Pair it with EndSetBoxSingleRight, using the same
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetBoxSingleRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBoxSingleRight(userCode, order, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetBoxSingleRight(System.IAsyncResult result) {
            return base.Channel.EndSetBoxSingleRight(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 the order string, as laid out by
        /// SetBoxSingleRightAsync. A null order passes the string cast without error.
        /// </summary>
        private System.IAsyncResult OnBeginSetBoxSingleRight(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string order = ((string)(inValues[1]));
            return this.BeginSetBoxSingleRight(userCode, order, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result into the one-element array that ClientBase forwards as e.Results.
        /// </summary>
        private object[] OnEndSetBoxSingleRight(System.IAsyncResult result) {
            bool retVal = this.EndSetBoxSingleRight(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unsubscribed means silent. With no SetBoxSingleRightCompleted handler, a failed call
        /// leaves no trace on the client side.
        /// </summary>
        private void OnSetBoxSingleRightCompleted(object state) {
            if ((this.SetBoxSingleRightCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetBoxSingleRightCompleted(this, new SetBoxSingleRightCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SetBoxSingleRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order) {
            this.SetBoxSingleRightAsync(userCode, order, null);
        }
        
        public void SetBoxSingleRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string order, object userState) {
            if ((this.onBeginSetBoxSingleRightDelegate == null)) {
                this.onBeginSetBoxSingleRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSetBoxSingleRight);
            }
            if ((this.onEndSetBoxSingleRightDelegate == null)) {
                this.onEndSetBoxSingleRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSetBoxSingleRight);
            }
            if ((this.onSetBoxSingleRightCompletedDelegate == null)) {
                this.onSetBoxSingleRightCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBoxSingleRightCompleted);
            }
            // Both values travel positionally. Reordering them here without changing
            // OnBeginSetBoxSingleRight would send the UserCode where the order string is read and
            // fail the cast.
            base.InvokeAsync(this.onBeginSetBoxSingleRightDelegate, new object[] {
                        userCode,
                        order}, this.onEndSetBoxSingleRightDelegate, this.onSetBoxSingleRightCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns no value. The call still goes through the channel, and any exception it raises
        /// is thrown to the caller.
        /// </summary>
        public void SetBoxAllRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int serialNo) {
            base.Channel.SetBoxAllRight(userCode, serialNo);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. EndSetBoxAllRight returns nothing but must still be
        /// called to observe a fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetBoxAllRight(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int serialNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBoxAllRight(userCode, serialNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetBoxAllRight(System.IAsyncResult result) {
            base.Channel.EndSetBoxAllRight(result);
        }
        
        /// <summary>
        /// serialNo comes out of the object array as a boxed value, and the (int) cast only unboxes
        /// an int. For example, if SetBoxAllRightAsync stored 5L (a long) at index 1, this line
        /// would throw InvalidCastException even though 5 fits in an int.
        /// </summary>
        private System.IAsyncResult OnBeginSetBoxAllRight(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            int serialNo = ((int)(inValues[1]));
            return this.BeginSetBoxAllRight(userCode, serialNo, callback, asyncState);
        }
        
        /// <summary>
        /// With no return value this hands null to ClientBase, so e.Results is null for this
        /// operation. Calling End is still needed so that a fault reaches e.Error.
        /// </summary>
        private object[] OnEndSetBoxAllRight(System.IAsyncResult result) {
            this.EndSetBoxAllRight(result);
            return null;
        }
        
        /// <summary>
        /// Raises plain AsyncCompletedEventArgs without a results member, because only error,
        /// cancellation and user state exist to report.
        /// </summary>
        private void OnSetBoxAllRightCompleted(object state) {
            if ((this.SetBoxAllRightCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetBoxAllRightCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SetBoxAllRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int serialNo) {
            this.SetBoxAllRightAsync(userCode, serialNo, null);
        }
        
        public void SetBoxAllRightAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int serialNo, object userState) {
            if ((this.onBeginSetBoxAllRightDelegate == null)) {
                this.onBeginSetBoxAllRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSetBoxAllRight);
            }
            if ((this.onEndSetBoxAllRightDelegate == null)) {
                this.onEndSetBoxAllRightDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSetBoxAllRight);
            }
            if ((this.onSetBoxAllRightCompletedDelegate == null)) {
                this.onSetBoxAllRightCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBoxAllRightCompleted);
            }
            // serialNo is boxed as an int when the array is built, which is exactly the type the
            // begin adapter unboxes.
            base.InvokeAsync(this.onBeginSetBoxAllRightDelegate, new object[] {
                        userCode,
                        serialNo}, this.onEndSetBoxAllRightDelegate, this.onSetBoxAllRightCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call sending four values and returning the service's bool. A false return is
        /// simply passed on; no exception is raised for it.
        /// </summary>
        public bool SaveBox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string boxDescription, string currentParams) {
            return base.Channel.SaveBox(userCode, boxNo, boxDescription, currentParams);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form taking the same four values plus callback and state.
        /// Finish it with EndSaveBox.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveBox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string boxDescription, string currentParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveBox(userCode, boxNo, boxDescription, currentParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSaveBox(System.IAsyncResult result) {
            return base.Channel.EndSaveBox(result);
        }
        
        /// <summary>
        /// Four positional reads: 0 userCode, 1 boxNo, 2 boxDescription, 3 currentParams. Slots 1
        /// to 3 are all strings, so swapping two of them in SaveBoxAsync would pass every cast and
        /// silently send values to the wrong parameters.
        /// </summary>
        private System.IAsyncResult OnBeginSaveBox(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            string boxDescription = ((string)(inValues[2]));
            string currentParams = ((string)(inValues[3]));
            return this.BeginSaveBox(userCode, boxNo, boxDescription, currentParams, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the bool into the one-element results array for SaveBoxCompleted.
        /// </summary>
        private object[] OnEndSaveBox(System.IAsyncResult result) {
            bool retVal = this.EndSaveBox(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches on the captured context. When SaveBoxCompleted has no handlers, the outcome
        /// is discarded.
        /// </summary>
        private void OnSaveBoxCompleted(object state) {
            if ((this.SaveBoxCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveBoxCompleted(this, new SaveBoxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SaveBoxAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string boxDescription, string currentParams) {
            this.SaveBoxAsync(userCode, boxNo, boxDescription, currentParams, null);
        }
        
        public void SaveBoxAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string boxDescription, string currentParams, object userState) {
            if ((this.onBeginSaveBoxDelegate == null)) {
                this.onBeginSaveBoxDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSaveBox);
            }
            if ((this.onEndSaveBoxDelegate == null)) {
                this.onEndSaveBoxDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSaveBox);
            }
            if ((this.onSaveBoxCompletedDelegate == null)) {
                this.onSaveBoxCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveBoxCompleted);
            }
            // The four-element array must keep this exact order to match the index reads in
            // OnBeginSaveBox.
            base.InvokeAsync(this.onBeginSaveBoxDelegate, new object[] {
                        userCode,
                        boxNo,
                        boxDescription,
                        currentParams}, this.onEndSaveBoxDelegate, this.onSaveBoxCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that identifies the box by its description string rather than by a box
        /// number, and returns the service's bool.
        /// </summary>
        public bool DeleteBox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxDescription) {
            return base.Channel.DeleteBox(userCode, boxDescription);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. Pair it with EndDeleteBox on the same IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteBox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxDescription, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteBox(userCode, boxDescription, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteBox(System.IAsyncResult result) {
            return base.Channel.EndDeleteBox(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 the description string, matching the array built in
        /// DeleteBoxAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteBox(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxDescription = ((string)(inValues[1]));
            return this.BeginDeleteBox(userCode, boxDescription, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into the single-element results array.
        /// </summary>
        private object[] OnEndDeleteBox(System.IAsyncResult result) {
            bool retVal = this.EndDeleteBox(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a DeleteBoxCompleted subscriber, the success flag and any error are not reported
        /// anywhere.
        /// </summary>
        private void OnDeleteBoxCompleted(object state) {
            if ((this.DeleteBoxCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteBoxCompleted(this, new DeleteBoxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DeleteBoxAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxDescription) {
            this.DeleteBoxAsync(userCode, boxDescription, null);
        }
        
        public void DeleteBoxAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxDescription, object userState) {
            if ((this.onBeginDeleteBoxDelegate == null)) {
                this.onBeginDeleteBoxDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginDeleteBox);
            }
            if ((this.onEndDeleteBoxDelegate == null)) {
                this.onEndDeleteBoxDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndDeleteBox);
            }
            if ((this.onDeleteBoxCompletedDelegate == null)) {
                this.onDeleteBoxCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBoxCompleted);
            }
            // The two-element array order is the contract with OnBeginDeleteBox.
            base.InvokeAsync(this.onBeginDeleteBoxDelegate, new object[] {
                        userCode,
                        boxDescription}, this.onEndDeleteBoxDelegate, this.onDeleteBoxCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call returning the service's ChatBox array as deserialized. Callers should
        /// handle the array being null or empty as the service sends it.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBox[] GetMyBoxTemplates(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetMyBoxTemplates(userCode);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. EndGetMyBoxTemplates yields the array or throws the
        /// fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMyBoxTemplates(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMyBoxTemplates(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBox[] EndGetMyBoxTemplates(System.IAsyncResult result) {
            return base.Channel.EndGetMyBoxTemplates(result);
        }
        
        /// <summary>
        /// Only index 0 is read, since the operation takes just the UserCode.
        /// </summary>
        private System.IAsyncResult OnBeginGetMyBoxTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetMyBoxTemplates(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The whole array becomes the single element of the results array, not one element per
        /// template. For example, three templates still give a results array of length 1.
        /// </summary>
        private object[] OnEndGetMyBoxTemplates(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBox[] retVal = this.EndGetMyBoxTemplates(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context. Without a GetMyBoxTemplatesCompleted subscriber, the
        /// templates are dropped.
        /// </summary>
        private void OnGetMyBoxTemplatesCompleted(object state) {
            if ((this.GetMyBoxTemplatesCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMyBoxTemplatesCompleted(this, new GetMyBoxTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void GetMyBoxTemplatesAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetMyBoxTemplatesAsync(userCode, null);
        }
        
        public void GetMyBoxTemplatesAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetMyBoxTemplatesDelegate == null)) {
                this.onBeginGetMyBoxTemplatesDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetMyBoxTemplates);
            }
            if ((this.onEndGetMyBoxTemplatesDelegate == null)) {
                this.onEndGetMyBoxTemplatesDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetMyBoxTemplates);
            }
            if ((this.onGetMyBoxTemplatesCompletedDelegate == null)) {
                this.onGetMyBoxTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMyBoxTemplatesCompleted);
            }
            // A single-element argument array, matching the one read in OnBeginGetMyBoxTemplates.
            base.InvokeAsync(this.onBeginGetMyBoxTemplatesDelegate, new object[] {
                        userCode}, this.onEndGetMyBoxTemplatesDelegate, this.onGetMyBoxTemplatesCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that returns the reply as an XElement tree for the caller to inspect.
        /// updateBoxCode is sent as a plain int.
        /// </summary>
        public System.Xml.Linq.XElement GetUpdateBoxes(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int updateBoxCode) {
            return base.Channel.GetUpdateBoxes(userCode, updateBoxCode);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. Finish it with EndGetUpdateBoxes to receive the
        /// XElement.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUpdateBoxes(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int updateBoxCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUpdateBoxes(userCode, updateBoxCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.Linq.XElement EndGetUpdateBoxes(System.IAsyncResult result) {
            return base.Channel.EndGetUpdateBoxes(result);
        }
        
        /// <summary>
        /// updateBoxCode is unboxed from index 1 and must have been stored there as an int, the
        /// same rule as serialNo in OnBeginSetBoxAllRight.
        /// </summary>
        private System.IAsyncResult OnBeginGetUpdateBoxes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            int updateBoxCode = ((int)(inValues[1]));
            return this.BeginGetUpdateBoxes(userCode, updateBoxCode, callback, asyncState);
        }
        
        /// <summary>
        /// The XElement is placed as the sole entry of the results array passed to the completion
        /// handler.
        /// </summary>
        private object[] OnEndGetUpdateBoxes(System.IAsyncResult result) {
            System.Xml.Linq.XElement retVal = this.EndGetUpdateBoxes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured context. Unsubscribed means the XML reply is thrown away.
        /// </summary>
        private void OnGetUpdateBoxesCompleted(object state) {
            if ((this.GetUpdateBoxesCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUpdateBoxesCompleted(this, new GetUpdateBoxesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void GetUpdateBoxesAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int updateBoxCode) {
            this.GetUpdateBoxesAsync(userCode, updateBoxCode, null);
        }
        
        public void GetUpdateBoxesAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, int updateBoxCode, object userState) {
            if ((this.onBeginGetUpdateBoxesDelegate == null)) {
                this.onBeginGetUpdateBoxesDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetUpdateBoxes);
            }
            if ((this.onEndGetUpdateBoxesDelegate == null)) {
                this.onEndGetUpdateBoxesDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetUpdateBoxes);
            }
            if ((this.onGetUpdateBoxesCompletedDelegate == null)) {
                this.onGetUpdateBoxesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdateBoxesCompleted);
            }
            // The array order userCode, updateBoxCode must match the index reads in
            // OnBeginGetUpdateBoxes.
            base.InvokeAsync(this.onBeginGetUpdateBoxesDelegate, new object[] {
                        userCode,
                        updateBoxCode}, this.onEndGetUpdateBoxesDelegate, this.onGetUpdateBoxesCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call keyed by boxNo that returns the service's bool.
        /// </summary>
        public bool SaveDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.SaveDesign(userCode, boxNo);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. Pair it with EndSaveDesign.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDesign(userCode, boxNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSaveDesign(System.IAsyncResult result) {
            return base.Channel.EndSaveDesign(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 the box number string, as laid out by
        /// SaveDesignAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDesign(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginSaveDesign(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into the one-element results array.
        /// </summary>
        private object[] OnEndSaveDesign(System.IAsyncResult result) {
            bool retVal = this.EndSaveDesign(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a SaveDesignCompleted subscriber, the result and any error vanish.
        /// </summary>
        private void OnSaveDesignCompleted(object state) {
            if ((this.SaveDesignCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDesignCompleted(this, new SaveDesignCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SaveDesignAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            this.SaveDesignAsync(userCode, boxNo, null);
        }
        
        public void SaveDesignAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginSaveDesignDelegate == null)) {
                this.onBeginSaveDesignDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSaveDesign);
            }
            if ((this.onEndSaveDesignDelegate == null)) {
                this.onEndSaveDesignDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSaveDesign);
            }
            if ((this.onSaveDesignCompletedDelegate == null)) {
                this.onSaveDesignCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDesignCompleted);
            }
            // The two values travel positionally to OnBeginSaveDesign, which reads them back in
            // this order.
            base.InvokeAsync(this.onBeginSaveDesignDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndSaveDesignDelegate, this.onSaveDesignCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns no value. The call still waits on the channel, and exceptions from it propagate
        /// to the caller.
        /// </summary>
        public void ReceiveDs(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxName, string pb) {
            base.Channel.ReceiveDs(userCode, boxName, pb);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. EndReceiveDs must still be called to observe failure,
        /// even though it returns nothing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginReceiveDs(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxName, string pb, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReceiveDs(userCode, boxName, pb, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndReceiveDs(System.IAsyncResult result) {
            base.Channel.EndReceiveDs(result);
        }
        
        /// <summary>
        /// Three positional reads: 0 userCode, 1 boxName, 2 pb. The two string slots would not
        /// catch a swap made in ReceiveDsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginReceiveDs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxName = ((string)(inValues[1]));
            string pb = ((string)(inValues[2]));
            return this.BeginReceiveDs(userCode, boxName, pb, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because there is no result value. An exception from End still reaches the
        /// completion event as e.Error.
        /// </summary>
        private object[] OnEndReceiveDs(System.IAsyncResult result) {
            this.EndReceiveDs(result);
            return null;
        }
        
        /// <summary>
        /// Uses plain AsyncCompletedEventArgs, as SetBoxAllRight does, since the operation returns
        /// nothing.
        /// </summary>
        private void OnReceiveDsCompleted(object state) {
            if ((this.ReceiveDsCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ReceiveDsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void ReceiveDsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxName, string pb) {
            this.ReceiveDsAsync(userCode, boxName, pb, null);
        }
        
        public void ReceiveDsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxName, string pb, object userState) {
            if ((this.onBeginReceiveDsDelegate == null)) {
                this.onBeginReceiveDsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginReceiveDs);
            }
            if ((this.onEndReceiveDsDelegate == null)) {
                this.onEndReceiveDsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndReceiveDs);
            }
            if ((this.onReceiveDsCompletedDelegate == null)) {
                this.onReceiveDsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReceiveDsCompleted);
            }
            // The three-element array order must match the index reads in OnBeginReceiveDs.
            base.InvokeAsync(this.onBeginReceiveDsDelegate, new object[] {
                        userCode,
                        boxName,
                        pb}, this.onEndReceiveDsDelegate, this.onReceiveDsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends pb and returns the string from the reply as received.
        /// </summary>
        public string LoadDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string pb) {
            return base.Channel.LoadDesign(userCode, pb);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form. EndLoadDesign returns the string or throws the fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string pb, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDesign(userCode, pb, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndLoadDesign(System.IAsyncResult result) {
            return base.Channel.EndLoadDesign(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 the pb string, matching the array built in
        /// LoadDesignAsync.
        /// </summary>
        private System.IAsyncResult OnBeginLoadDesign(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string pb = ((string)(inValues[1]));
            return this.BeginLoadDesign(userCode, pb, callback, asyncState);
        }
        
        /// <summary>
        /// The string result becomes the single element of the results array. A null string is
        /// stored as a null element, not as an empty array.
        /// </summary>
        private object[] OnEndLoadDesign(System.IAsyncResult result) {
            string retVal = this.EndLoadDesign(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured context. Without a LoadDesignCompleted subscriber, the returned
        /// string is discarded.
        /// </summary>
        private void OnLoadDesignCompleted(object state) {
            if ((this.LoadDesignCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoadDesignCompleted(this, new LoadDesignCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void LoadDesignAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string pb) {
            this.LoadDesignAsync(userCode, pb, null);
        }
        
        public void LoadDesignAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string pb, object userState) {
            if ((this.onBeginLoadDesignDelegate == null)) {
                this.onBeginLoadDesignDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLoadDesign);
            }
            if ((this.onEndLoadDesignDelegate == null)) {
                this.onEndLoadDesignDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLoadDesign);
            }
            if ((this.onLoadDesignCompletedDelegate == null)) {
                this.onLoadDesignCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDesignCompleted);
            }
            // Positional pair userCode, pb, read back by index in OnBeginLoadDesign.
            base.InvokeAsync(this.onBeginLoadDesignDelegate, new object[] {
                        userCode,
                        pb}, this.onEndLoadDesignDelegate, this.onLoadDesignCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call keyed by boxNo that returns the service's string reply unchanged.
        /// </summary>
        public string GetRightEditbox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetRightEditbox(userCode, boxNo);
        }
        
        /// <summary>
        /// Caller-managed asynchronous form for GetRightEditbox. The caller keeps the IAsyncResult
        /// and the asyncState it supplied.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightEditbox(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightEditbox(userCode, boxNo, callback, asyncState);
        }
    }
}
