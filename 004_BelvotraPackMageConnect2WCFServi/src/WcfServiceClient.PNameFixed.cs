/*
 * Exposes two service operations, GetLevelList and GetPNameFixed, through the client's channel.
 * GetPNameFixed has a blocking form, and both have a Begin/End pair that forwards straight to the
 * channel, plus an event-based Async method. The Async path packs its arguments into an object
 * array and hands ClientBase.InvokeAsync three delegates. OnBegin unpacks the array and calls
 * Begin, OnEnd calls End and wraps the result in a one-element array, and OnCompleted turns the
 * completion state into the operation's Completed event. Warning 1591 (missing XML comments) is
 * switched off for the file and restored at its end.
 */
#pragma warning disable 1591

namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {
        
        /// <summary>
        /// Forwards to the channel's asynchronous contract; the IAsyncResult returned here is what
        /// EndGetLevelList needs to collect the LevelData array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLevelList(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLevelList(userCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.LevelData[] EndGetLevelList(System.IAsyncResult result) {
            return base.Channel.EndGetLevelList(result);
        }
        
        /// <summary>
        /// Called by InvokeAsync with the array built in GetLevelListAsync, so index 0 must hold
        /// the UserCode or the cast fails.
        /// </summary>
        private System.IAsyncResult OnBeginGetLevelList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetLevelList(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync carries results as object arrays, so the single return value sits at index 0
        /// of e.Results in the completed handler.
        /// </summary>
        private object[] OnEndGetLevelList(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.LevelData[] retVal = this.EndGetLevelList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback that InvokeAsync posts back, usually on the
        /// synchronization context captured when the call started. With no handler attached the
        /// result, including any error, is silently dropped.
        /// </summary>
        private void OnGetLevelListCompleted(object state) {
            if ((this.GetLevelListCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLevelListCompleted(this, new GetLevelListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Same as the two-argument overload with a null userState, so handlers cannot tell
        /// concurrent calls apart by state.
        /// </summary>
        public void GetLevelListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetLevelListAsync(userCode, null);
        }
        
        public void GetLevelListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            // The three delegates are created on the first call and cached in fields, so every
            // later call on this client reuses the same instances.
            if ((this.onBeginGetLevelListDelegate == null)) {
                this.onBeginGetLevelListDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetLevelList);
            }
            if ((this.onEndGetLevelListDelegate == null)) {
                this.onEndGetLevelListDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetLevelList);
            }
            if ((this.onGetLevelListCompletedDelegate == null)) {
                this.onGetLevelListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLevelListCompleted);
            }
            // The argument array order here must match the indexes OnBeginGetLevelList reads.
            base.InvokeAsync(this.onBeginGetLevelListDelegate, new object[] {
                        userCode}, this.onEndGetLevelListDelegate, this.onGetLevelListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous request: the calling thread waits for the service reply, and faults surface
        /// as exceptions.
        /// </summary>
        public string GetPNameFixed(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID) {
            return base.Channel.GetPNameFixed(userCode, boxID);
        }
        
        /// <summary>
        /// Same Begin/End forwarding as for GetLevelList, with boxID passed through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPNameFixed(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPNameFixed(userCode, boxID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetPNameFixed(System.IAsyncResult result) {
            return base.Channel.EndGetPNameFixed(result);
        }
        
        /// <summary>
        /// Expects UserCode at index 0 and boxID at index 1, the order GetPNameFixedAsync packs
        /// them in; a null boxID casts without error.
        /// </summary>
        private System.IAsyncResult OnBeginGetPNameFixed(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxID = ((string)(inValues[1]));
            return this.BeginGetPNameFixed(userCode, boxID, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the returned string into a one-element array for e.Results.
        /// </summary>
        private object[] OnEndGetPNameFixed(System.IAsyncResult result) {
            string retVal = this.EndGetPNameFixed(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Mirrors OnGetLevelListCompleted, wrapping the results, error, cancel flag and user state
        /// into GetPNameFixedCompletedEventArgs.
        /// </summary>
        private void OnGetPNameFixedCompleted(object state) {
            if ((this.GetPNameFixedCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPNameFixedCompleted(this, new GetPNameFixedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPNameFixedAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID) {
            this.GetPNameFixedAsync(userCode, boxID, null);
        }
        
        public void GetPNameFixedAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxID, object userState) {
            // Same lazy, per-instance caching of the begin, end and completion delegates as in
            // GetLevelListAsync.
            if ((this.onBeginGetPNameFixedDelegate == null)) {
                this.onBeginGetPNameFixedDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetPNameFixed);
            }
            if ((this.onEndGetPNameFixedDelegate == null)) {
                this.onEndGetPNameFixedDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetPNameFixed);
            }
            if ((this.onGetPNameFixedCompletedDelegate == null)) {
                this.onGetPNameFixedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPNameFixedCompleted);
            }
            // userCode then boxID, matching the indexes read in OnBeginGetPNameFixed.
            base.InvokeAsync(this.onBeginGetPNameFixedDelegate, new object[] {
                        userCode,
                        boxID}, this.onEndGetPNameFixedDelegate, this.onGetPNameFixedCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
