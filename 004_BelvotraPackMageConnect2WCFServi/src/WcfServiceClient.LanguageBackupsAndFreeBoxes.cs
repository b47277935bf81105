namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    using System;

    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        
        /// <summary>
        /// Synchronous call on the channel that blocks until the reply arrives. bakDate and
        /// bakLength are filled from the same reply as the returned NMessagge. Channel faults and
        /// timeouts surface as exceptions from this call rather than inside the NMessagge.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge CreateLanguageBak(out System.DateTime bakDate, out int bakLength, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName) {
            return base.Channel.CreateLanguageBak(out bakDate, out bakLength, userCode, langChineseName);
        }
        
        /// <summary>
        /// Each IAsyncResult from this method must be passed to EndCreateLanguageBak on this same
        /// client, and the out values are available only from that End call. The EditorBrowsable
        /// attribute only hides the pair from IntelliSense in favour of the Async form; it does not
        /// restrict calls.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateLanguageBak(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateLanguageBak(userCode, langChineseName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndCreateLanguageBak(out System.DateTime bakDate, out int bakLength, System.IAsyncResult result) {
            return base.Channel.EndCreateLanguageBak(out bakDate, out bakLength, result);
        }
        
        private System.IAsyncResult OnBeginCreateLanguageBak(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is the array packed in CreateLanguageBakAsync: index 0 is the user code and
            // index 1 is the language name. The positions here and there must change together. A
            // mismatch shows up only at run time, as an InvalidCastException or a silently swapped
            // string.
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string langChineseName = ((string)(inValues[1]));
            return this.BeginCreateLanguageBak(userCode, langChineseName, callback, asyncState);
        }
        
        private object[] OnEndCreateLanguageBak(System.IAsyncResult result) {
            // These defaults are never observed. Both locals are out arguments, so
            // EndCreateLanguageBak must assign them before it returns. If it throws instead, no
            // array is built and ClientBase reports the exception through the completion's Error.
            System.DateTime bakDate = this.GetDefaultValueForInitialization<System.DateTime>();
            int bakLength = this.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndCreateLanguageBak(out bakDate, out bakLength, result);
            // The result array holds the out values first, in declared order, and the reply last:
            // [bakDate, bakLength, _result]. This array becomes e.Results and is passed to
            // CreateLanguageBakCompletedEventArgs as it is. Reordering it here shifts every value
            // that type reads by position.
            return new object[] {
                    bakDate,
                    bakLength,
                    _result};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback, and state is always the InvokeAsyncCompletedEventArgs
        /// that ClientBase built for this call. With no handler attached, the outcome is discarded,
        /// including any Error.
        /// </summary>
        private void OnCreateLanguageBakCompleted(object state) {
            if ((this.CreateLanguageBakCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are forwarded unchanged. When Error is set the
                // end delegate did not return, so e.Results holds no reply and handlers must check
                // Error before reading any result.
                this.CreateLanguageBakCompleted(this, new CreateLanguageBakCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so calls started through this overload cannot be told apart by
        /// e.UserState in the Completed handler.
        /// </summary>
        public void CreateLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName) {
            this.CreateLanguageBakAsync(userCode, langChineseName, null);
        }
        
        public void CreateLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, object userState) {
            // The begin, end and completion delegates are created on the first call and kept in
            // fields. Later calls on this client reuse the same instances instead of allocating
            // new ones per call.
            if ((this.onBeginCreateLanguageBakDelegate == null)) {
                this.onBeginCreateLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginCreateLanguageBak);
            }
            if ((this.onEndCreateLanguageBakDelegate == null)) {
                this.onEndCreateLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndCreateLanguageBak);
            }
            if ((this.onCreateLanguageBakCompletedDelegate == null)) {
                this.onCreateLanguageBakCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateLanguageBakCompleted);
            }
            // InvokeAsync calls the begin delegate with the packed inputs and hands the resulting
            // IAsyncResult to the end delegate. It then posts the completion callback to the
            // synchronization context that was current when this method ran, so under a UI context
            // the Completed event is raised on that thread. userState comes back unchanged as
            // e.UserState.
            base.InvokeAsync(this.onBeginCreateLanguageBakDelegate, new object[] {
                        userCode,
                        langChineseName}, this.onEndCreateLanguageBakDelegate, this.onCreateLanguageBakCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge RecoveryLanguageBak(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion) {
            return base.Channel.RecoveryLanguageBak(userCode, langChineseName, bakVersion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRecoveryLanguageBak(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRecoveryLanguageBak(userCode, langChineseName, bakVersion, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndRecoveryLanguageBak(System.IAsyncResult result) {
            return base.Channel.EndRecoveryLanguageBak(result);
        }
        
        private System.IAsyncResult OnBeginRecoveryLanguageBak(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A null userCode passes through this cast unchanged; the reference casts in these
            // unpacking methods throw only on a value of the wrong type.
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string langChineseName = ((string)(inValues[1]));
            // This is an unboxing cast. The slot holds the DateTime boxed in
            // RecoveryLanguageBakAsync, and a null or a value of another type here throws instead
            // of yielding a default date.
            System.DateTime bakVersion = ((System.DateTime)(inValues[2]));
            return this.BeginRecoveryLanguageBak(userCode, langChineseName, bakVersion, callback, asyncState);
        }
        
        private object[] OnEndRecoveryLanguageBak(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndRecoveryLanguageBak(result);
            // This operation has no out values, so e.Results holds exactly one element, the reply.
            return new object[] {
                    _result};
        }
        
        private void OnRecoveryLanguageBakCompleted(object state) {
            if ((this.RecoveryLanguageBakCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.RecoveryLanguageBakCompleted(this, new RecoveryLanguageBakCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RecoveryLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion) {
            this.RecoveryLanguageBakAsync(userCode, langChineseName, bakVersion, null);
        }
        
        public void RecoveryLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion, object userState) {
            if ((this.onBeginRecoveryLanguageBakDelegate == null)) {
                this.onBeginRecoveryLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginRecoveryLanguageBak);
            }
            if ((this.onEndRecoveryLanguageBakDelegate == null)) {
                this.onEndRecoveryLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndRecoveryLanguageBak);
            }
            if ((this.onRecoveryLanguageBakCompletedDelegate == null)) {
                this.onRecoveryLanguageBakCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRecoveryLanguageBakCompleted);
            }
            // The order userCode, langChineseName, bakVersion is the order
            // OnBeginRecoveryLanguageBak unpacks.
            base.InvokeAsync(this.onBeginRecoveryLanguageBakDelegate, new object[] {
                        userCode,
                        langChineseName,
                        bakVersion}, this.onEndRecoveryLanguageBakDelegate, this.onRecoveryLanguageBakCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge DeleteLanguageBak(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion) {
            return base.Channel.DeleteLanguageBak(userCode, langChineseName, bakVersion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteLanguageBak(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteLanguageBak(userCode, langChineseName, bakVersion, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndDeleteLanguageBak(System.IAsyncResult result) {
            return base.Channel.EndDeleteLanguageBak(result);
        }
        
        private System.IAsyncResult OnBeginDeleteLanguageBak(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string langChineseName = ((string)(inValues[1]));
            // Unboxed from the DateTime packed in DeleteLanguageBakAsync; the same rule as in the
            // recovery path applies.
            System.DateTime bakVersion = ((System.DateTime)(inValues[2]));
            return this.BeginDeleteLanguageBak(userCode, langChineseName, bakVersion, callback, asyncState);
        }
        
        private object[] OnEndDeleteLanguageBak(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndDeleteLanguageBak(result);
            return new object[] {
                    _result};
        }
        
        private void OnDeleteLanguageBakCompleted(object state) {
            if ((this.DeleteLanguageBakCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteLanguageBakCompleted(this, new DeleteLanguageBakCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion) {
            this.DeleteLanguageBakAsync(userCode, langChineseName, bakVersion, null);
        }
        
        public void DeleteLanguageBakAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.DateTime bakVersion, object userState) {
            if ((this.onBeginDeleteLanguageBakDelegate == null)) {
                this.onBeginDeleteLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginDeleteLanguageBak);
            }
            if ((this.onEndDeleteLanguageBakDelegate == null)) {
                this.onEndDeleteLanguageBakDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndDeleteLanguageBak);
            }
            if ((this.onDeleteLanguageBakCompletedDelegate == null)) {
                this.onDeleteLanguageBakCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteLanguageBakCompleted);
            }
            // Three inputs are packed here, and OnBeginDeleteLanguageBak reads them back by index
            // 0, 1 and 2.
            base.InvokeAsync(this.onBeginDeleteLanguageBakDelegate, new object[] {
                        userCode,
                        langChineseName,
                        bakVersion}, this.onEndDeleteLanguageBakDelegate, this.onDeleteLanguageBakCompletedDelegate, userState);
        }
        
        /// <summary>
        /// config and otherData return as out values. On the async path they arrive in e.Results
        /// rather than as method results.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetFreeBoxsConfig(out Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config, out string otherData, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            return base.Channel.GetFreeBoxsConfig(out config, out otherData, userCode, filePath);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreeBoxsConfig(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFreeBoxsConfig(userCode, filePath, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetFreeBoxsConfig(out Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config, out string otherData, System.IAsyncResult result) {
            return base.Channel.EndGetFreeBoxsConfig(out config, out otherData, result);
        }
        
        /// <summary>
        /// Index 0 is the user code and index 1 is the file path, matching the order packed in
        /// GetFreeBoxsConfigAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetFreeBoxsConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string filePath = ((string)(inValues[1]));
            return this.BeginGetFreeBoxsConfig(userCode, filePath, callback, asyncState);
        }
        
        private object[] OnEndGetFreeBoxsConfig(System.IAsyncResult result) {
            // Same rule as for the language backup: EndGetFreeBoxsConfig overwrites both defaults
            // through its out arguments. The array order is [config, otherData, _result], and
            // GetFreeBoxsConfigCompletedEventArgs receives it in that order.
            Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig>();
            string otherData = this.GetDefaultValueForInitialization<string>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndGetFreeBoxsConfig(out config, out otherData, result);
            // Keep the out values ahead of the reply and in the order of the End signature; moving
            // _result first would hand the reply where config is expected.
            return new object[] {
                    config,
                    otherData,
                    _result};
        }
        
        private void OnGetFreeBoxsConfigCompleted(object state) {
            if ((this.GetFreeBoxsConfigCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFreeBoxsConfigCompleted(this, new GetFreeBoxsConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFreeBoxsConfigAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            this.GetFreeBoxsConfigAsync(userCode, filePath, null);
        }
        
        public void GetFreeBoxsConfigAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, object userState) {
            if ((this.onBeginGetFreeBoxsConfigDelegate == null)) {
                this.onBeginGetFreeBoxsConfigDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFreeBoxsConfig);
            }
            if ((this.onEndGetFreeBoxsConfigDelegate == null)) {
                this.onEndGetFreeBoxsConfigDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFreeBoxsConfig);
            }
            if ((this.onGetFreeBoxsConfigCompletedDelegate == null)) {
                this.onGetFreeBoxsConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreeBoxsConfigCompleted);
            }
            // userCode and filePath are packed in this order for OnBeginGetFreeBoxsConfig.
            base.InvokeAsync(this.onBeginGetFreeBoxsConfigDelegate, new object[] {
                        userCode,
                        filePath}, this.onEndGetFreeBoxsConfigDelegate, this.onGetFreeBoxsConfigCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetFreeBoxsHistory(out System.Collections.Generic.Dictionary<string, string> history, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            return base.Channel.GetFreeBoxsHistory(out history, userCode, filePath);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreeBoxsHistory(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFreeBoxsHistory(userCode, filePath, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetFreeBoxsHistory(out System.Collections.Generic.Dictionary<string, string> history, System.IAsyncResult result) {
            return base.Channel.EndGetFreeBoxsHistory(out history, result);
        }
        
        private System.IAsyncResult OnBeginGetFreeBoxsHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string filePath = ((string)(inValues[1]));
            return this.BeginGetFreeBoxsHistory(userCode, filePath, callback, asyncState);
        }
        
        private object[] OnEndGetFreeBoxsHistory(System.IAsyncResult result) {
            // The default is overwritten by EndGetFreeBoxsHistory. Whatever dictionary the reply
            // carries is placed in the array as is, so a null from the reply reaches the Completed
            // handler as null.
            System.Collections.Generic.Dictionary<string, string> history = this.GetDefaultValueForInitialization<System.Collections.Generic.Dictionary<string, string>>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndGetFreeBoxsHistory(out history, result);
            // Two elements, [history, _result]: one out value followed by the reply.
            return new object[] {
                    history,
                    _result};
        }
        
        private void OnGetFreeBoxsHistoryCompleted(object state) {
            if ((this.GetFreeBoxsHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFreeBoxsHistoryCompleted(this, new GetFreeBoxsHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFreeBoxsHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            this.GetFreeBoxsHistoryAsync(userCode, filePath, null);
        }
        
        public void GetFreeBoxsHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, object userState) {
            if ((this.onBeginGetFreeBoxsHistoryDelegate == null)) {
                this.onBeginGetFreeBoxsHistoryDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFreeBoxsHistory);
            }
            if ((this.onEndGetFreeBoxsHistoryDelegate == null)) {
                this.onEndGetFreeBoxsHistoryDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFreeBoxsHistory);
            }
            if ((this.onGetFreeBoxsHistoryCompletedDelegate == null)) {
                this.onGetFreeBoxsHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreeBoxsHistoryCompleted);
            }
            // Packed as userCode, filePath for OnBeginGetFreeBoxsHistory to unpack by index.
            base.InvokeAsync(this.onBeginGetFreeBoxsHistoryDelegate, new object[] {
                        userCode,
                        filePath}, this.onEndGetFreeBoxsHistoryDelegate, this.onGetFreeBoxsHistoryCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SetFreeBoxsConfig(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config) {
            return base.Channel.SetFreeBoxsConfig(userCode, filePath, config);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetFreeBoxsConfig(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetFreeBoxsConfig(userCode, filePath, config, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSetFreeBoxsConfig(System.IAsyncResult result) {
            return base.Channel.EndSetFreeBoxsConfig(result);
        }
        
        private System.IAsyncResult OnBeginSetFreeBoxsConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string filePath = ((string)(inValues[1]));
            // inValues[2] carries the config argument given to SetFreeBoxsConfigAsync. It is a
            // reference cast, so a null config passes through to BeginSetFreeBoxsConfig.
            Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config = ((Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig)(inValues[2]));
            return this.BeginSetFreeBoxsConfig(userCode, filePath, config, callback, asyncState);
        }
        
        private object[] OnEndSetFreeBoxsConfig(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndSetFreeBoxsConfig(result);
            return new object[] {
                    _result};
        }
        
        private void OnSetFreeBoxsConfigCompleted(object state) {
            if ((this.SetFreeBoxsConfigCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetFreeBoxsConfigCompleted(this, new SetFreeBoxsConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetFreeBoxsConfigAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config) {
            this.SetFreeBoxsConfigAsync(userCode, filePath, config, null);
        }
        
        public void SetFreeBoxsConfigAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config, object userState) {
            if ((this.onBeginSetFreeBoxsConfigDelegate == null)) {
                this.onBeginSetFreeBoxsConfigDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSetFreeBoxsConfig);
            }
            if ((this.onEndSetFreeBoxsConfigDelegate == null)) {
                this.onEndSetFreeBoxsConfigDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSetFreeBoxsConfig);
            }
            if ((this.onSetFreeBoxsConfigCompletedDelegate == null)) {
                this.onSetFreeBoxsConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetFreeBoxsConfigCompleted);
            }
            // The packing order userCode, filePath, config must match the indices read in
            // OnBeginSetFreeBoxsConfig.
            base.InvokeAsync(this.onBeginSetFreeBoxsConfigDelegate, new object[] {
                        userCode,
                        filePath,
                        config}, this.onEndSetFreeBoxsConfigDelegate, this.onSetFreeBoxsConfigCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetFreeErrorLogs(out System.Collections.Generic.Dictionary<string, string> errLogs, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            return base.Channel.GetFreeErrorLogs(out errLogs, userCode, filePath);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreeErrorLogs(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFreeErrorLogs(userCode, filePath, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetFreeErrorLogs(out System.Collections.Generic.Dictionary<string, string> errLogs, System.IAsyncResult result) {
            return base.Channel.EndGetFreeErrorLogs(out errLogs, result);
        }
        
        private System.IAsyncResult OnBeginGetFreeErrorLogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string filePath = ((string)(inValues[1]));
            return this.BeginGetFreeErrorLogs(userCode, filePath, callback, asyncState);
        }
        
        private object[] OnEndGetFreeErrorLogs(System.IAsyncResult result) {
            // The default is replaced by the out value of EndGetFreeErrorLogs; the result array is
            // [errLogs, _result].
            System.Collections.Generic.Dictionary<string, string> errLogs = this.GetDefaultValueForInitialization<System.Collections.Generic.Dictionary<string, string>>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndGetFreeErrorLogs(out errLogs, result);
            return new object[] {
                    errLogs,
                    _result};
        }
        
        /// <summary>
        /// As with the other completions, no handler means the result and any Error are dropped.
        /// </summary>
        private void OnGetFreeErrorLogsCompleted(object state) {
            if ((this.GetFreeErrorLogsCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFreeErrorLogsCompleted(this, new GetFreeErrorLogsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFreeErrorLogsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath) {
            this.GetFreeErrorLogsAsync(userCode, filePath, null);
        }
        
        public void GetFreeErrorLogsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string filePath, object userState) {
            if ((this.onBeginGetFreeErrorLogsDelegate == null)) {
                this.onBeginGetFreeErrorLogsDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFreeErrorLogs);
            }
            if ((this.onEndGetFreeErrorLogsDelegate == null)) {
                this.onEndGetFreeErrorLogsDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFreeErrorLogs);
            }
            if ((this.onGetFreeErrorLogsCompletedDelegate == null)) {
                this.onGetFreeErrorLogsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreeErrorLogsCompleted);
            }
            // Packed as userCode, filePath for OnBeginGetFreeErrorLogs to unpack by index.
            base.InvokeAsync(this.onBeginGetFreeErrorLogsDelegate, new object[] {
                        userCode,
                        filePath}, this.onEndGetFreeErrorLogsDelegate, this.onGetFreeErrorLogsCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SendSystemMessage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msg, string c3) {
            return base.Channel.SendSystemMessage(userCode, msg, c3);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendSystemMessage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msg, string c3, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendSystemMessage(userCode, msg, c3, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSendSystemMessage(System.IAsyncResult result) {
            return base.Channel.EndSendSystemMessage(result);
        }
        
        private System.IAsyncResult OnBeginSendSystemMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string msg = ((string)(inValues[1]));
            // c3 travels as the third element, after msg. Swapping msg and c3 here or in
            // SendSystemMessageAsync would still compile, because both are strings.
            string c3 = ((string)(inValues[2]));
            return this.BeginSendSystemMessage(userCode, msg, c3, callback, asyncState);
        }
        
        private object[] OnEndSendSystemMessage(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndSendSystemMessage(result);
            return new object[] {
                    _result};
        }
        
        private void OnSendSystemMessageCompleted(object state) {
            if ((this.SendSystemMessageCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendSystemMessageCompleted(this, new SendSystemMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendSystemMessageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msg, string c3) {
            this.SendSystemMessageAsync(userCode, msg, c3, null);
        }
        
        public void SendSystemMessageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msg, string c3, object userState) {
            if ((this.onBeginSendSystemMessageDelegate == null)) {
                this.onBeginSendSystemMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSendSystemMessage);
            }
            if ((this.onEndSendSystemMessageDelegate == null)) {
                this.onEndSendSystemMessageDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSendSystemMessage);
            }
            if ((this.onSendSystemMessageCompletedDelegate == null)) {
                this.onSendSystemMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendSystemMessageCompleted);
            }
            // msg and c3 are both strings, so a swap in this array raises no cast error; it only
            // sends the values in the wrong roles.
            base.InvokeAsync(this.onBeginSendSystemMessageDelegate, new object[] {
                        userCode,
                        msg,
                        c3}, this.onEndSendSystemMessageDelegate, this.onSendSystemMessageCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SetDemoID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string demoID) {
            return base.Channel.SetDemoID(userCode, demoID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDemoID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string demoID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDemoID(userCode, demoID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSetDemoID(System.IAsyncResult result) {
            return base.Channel.EndSetDemoID(result);
        }
        
        private System.IAsyncResult OnBeginSetDemoID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // Index 1 is the demoID string packed by SetDemoIDAsync.
            string demoID = ((string)(inValues[1]));
            return this.BeginSetDemoID(userCode, demoID, callback, asyncState);
        }
        
        private object[] OnEndSetDemoID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndSetDemoID(result);
            return new object[] {
                    _result};
        }
        
        private void OnSetDemoIDCompleted(object state) {
            if ((this.SetDemoIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDemoIDCompleted(this, new SetDemoIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetDemoIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string demoID) {
            this.SetDemoIDAsync(userCode, demoID, null);
        }
        
        public void SetDemoIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string demoID, object userState) {
            if ((this.onBeginSetDemoIDDelegate == null)) {
                this.onBeginSetDemoIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSetDemoID);
            }
            if ((this.onEndSetDemoIDDelegate == null)) {
                this.onEndSetDemoIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSetDemoID);
            }
            if ((this.onSetDemoIDCompletedDelegate == null)) {
                this.onSetDemoIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDemoIDCompleted);
            }
            base.InvokeAsync(this.onBeginSetDemoIDDelegate, new object[] {
                        userCode,
                        demoID}, this.onEndSetDemoIDDelegate, this.onSetDemoIDCompletedDelegate, userState);
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SetMessageRead(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msgFrom, System.DateTime msgDate) {
            return base.Channel.SetMessageRead(userCode, msgFrom, msgDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetMessageRead(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msgFrom, System.DateTime msgDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetMessageRead(userCode, msgFrom, msgDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSetMessageRead(System.IAsyncResult result) {
            return base.Channel.EndSetMessageRead(result);
        }
        
        private System.IAsyncResult OnBeginSetMessageRead(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string msgFrom = ((string)(inValues[1]));
            // msgDate is unboxed from the DateTime packed in SetMessageReadAsync, and a wrong slot
            // type throws here.
            System.DateTime msgDate = ((System.DateTime)(inValues[2]));
            return this.BeginSetMessageRead(userCode, msgFrom, msgDate, callback, asyncState);
        }
        
        private object[] OnEndSetMessageRead(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge _result = this.EndSetMessageRead(result);
            return new object[] {
                    _result};
        }

        private void OnSetMessageReadCompleted(object state) {
            if ((this.SetMessageReadCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetMessageReadCompleted(this, new SetMessageReadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetMessageReadAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msgFrom, System.DateTime msgDate) {
            this.SetMessageReadAsync(userCode, msgFrom, msgDate, null);
        }
        
        public void SetMessageReadAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string msgFrom, System.DateTime msgDate, object userState) {
            if ((this.onBeginSetMessageReadDelegate == null)) {
                this.onBeginSetMessageReadDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSetMessageRead);
            }
            if ((this.onEndSetMessageReadDelegate == null)) {
                this.onEndSetMessageReadDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSetMessageRead);
            }
            if ((this.onSetMessageReadCompletedDelegate == null)) {
                this.onSetMessageReadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetMessageReadCompleted);
            }
            // The order userCode, msgFrom, msgDate must stay aligned with the indices read in
            // OnBeginSetMessageRead.
            base.InvokeAsync(this.onBeginSetMessageReadDelegate, new object[] {
                        userCode,
                        msgFrom,
                        msgDate}, this.onEndSetMessageReadDelegate, this.onSetMessageReadCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This returns a plain string rather than an NMessagge, so callers get no NMessagge for
        /// this operation and handle the string directly.
        /// </summary>
        public string GetSortSolution(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string input) {
            return base.Channel.GetSortSolution(userCode, boxNo, input);
        }
        
        /// <summary>
        /// Starts the call without blocking. callback runs when the reply arrives, and asyncState
        /// is available from the IAsyncResult's AsyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSortSolution(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string input, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSortSolution(userCode, boxNo, input, callback, asyncState);
        }
    }
}
