namespace Belvotra.PackMage.Connect2WCF.ServiceReference {

    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {

        /// <summary>
        /// The three delegates are created on first use and kept in fields. Later calls on the same
        /// client reuse them instead of allocating new ones. Each one is bound to this client
        /// instance's own handler methods.
        /// </summary>
        public void UserRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, object userState) {
            if ((this.onBeginUserRequestLoginDelegate == null)) {
                this.onBeginUserRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginUserRequestLogin);
            }
            if ((this.onEndUserRequestLoginDelegate == null)) {
                this.onEndUserRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndUserRequestLogin);
            }
            if ((this.onUserRequestLoginCompletedDelegate == null)) {
                this.onUserRequestLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserRequestLoginCompleted);
            }
            // base.InvokeAsync returns at once. The completion callback is posted to the
            // SynchronizationContext that is current at this call, so when this runs on a UI
            // thread the completed event is raised back on that thread. The four values here must
            // stay in the order the begin handler reads them by index.
            base.InvokeAsync(this.onBeginUserRequestLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version}, this.onEndUserRequestLoginDelegate, this.onUserRequestLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This blocks the calling thread until the service replies or the channel throws. msg is
        /// set only on a normal return.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode SysLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys) {
            return base.Channel.SysLogin(out msg, name_ID_Email, pw, lang, version, sys);
        }

        /// <summary>
        /// EditorBrowsableState.Advanced only hides this method from default IntelliSense listings;
        /// it still compiles and runs like any public method. A caller that starts with
        /// BeginSysLogin has to finish with EndSysLogin on the returned IAsyncResult to get msg,
        /// the UserCode or any exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSysLogin(string name_ID_Email, string pw, string lang, string version, int sys, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSysLogin(name_ID_Email, pw, lang, version, sys, callback, asyncState);
        }

        /// <summary>
        /// Call this once for each IAsyncResult from BeginSysLogin. It blocks until that call has
        /// finished, and it rethrows any fault from the service or the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndSysLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndSysLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginSysLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // This cast unboxes, so inValues[4] must hold a boxed int exactly. A boxed long or
            // short throws InvalidCastException. SysLoginAsync boxes its own int parameter, which
            // keeps this true as long as the array is built only there.
            int sys = ((int)(inValues[4]));
            return this.BeginSysLogin(name_ID_Email, pw, lang, version, sys, callback, asyncState);
        }

        private object[] OnEndSysLogin(System.IAsyncResult result) {
            // This only gives msg a starting value. The out parameter of EndSysLogin overwrites it
            // before the array is built. If EndSysLogin throws, neither value is returned.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndSysLogin(out msg, result);
            // The result order is msg first, return value second. ClientBase hands this array
            // unchanged to the completion callback as e.Results. Whatever reads those results has
            // to find the NMessagge at index 0 and the UserCode at index 1.
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnSysLoginCompleted(object state) {
            // With no subscriber, the completion is dropped, and e.Error with it. ClientBase
            // reports exceptions raised during the call through e.Error rather than throwing them
            // to the caller. A failed SysLoginAsync call with no handler attached therefore leaves
            // no trace.
            if ((this.SysLoginCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs that ClientBase builds for every
                // completion callback registered through InvokeAsync. The cast therefore holds for
                // each call made by SysLoginAsync.
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are passed through unchanged. The
                // handler has to check Error and Cancelled before relying on the results.
                this.SysLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.SysLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SysLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys) {
            // This overload passes null as userState, so the completed event reports a null
            // UserState. Callers running several SysLogin calls at once that need to tell the
            // replies apart should use the overload that takes userState.
            this.SysLoginAsync(name_ID_Email, pw, lang, version, sys, null);
        }

        /// <summary>
        /// The handler delegates are created once and reused, as in UserRequestLoginAsync. The
        /// five-element array below must match the index reads in OnBeginSysLogin, with sys fifth
        /// as an int.
        /// </summary>
        public void SysLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, object userState) {
            if ((this.onBeginSysLoginDelegate == null)) {
                this.onBeginSysLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSysLogin);
            }
            if ((this.onEndSysLoginDelegate == null)) {
                this.onEndSysLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSysLogin);
            }
            if ((this.onSysLoginCompletedDelegate == null)) {
                this.onSysLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSysLoginCompleted);
            }
            // The order is 0 name_ID_Email, 1 pw, 2 lang, 3 version, 4 sys. OnBeginSysLogin
            // depends on exactly these positions.
            base.InvokeAsync(this.onBeginSysLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys}, this.onEndSysLoginDelegate, this.onSysLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This has the same signature and blocking behaviour as SysLogin, but calls the separate
        /// SysRequestLogin operation on the channel.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode SysRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys) {
            return base.Channel.SysRequestLogin(out msg, name_ID_Email, pw, lang, version, sys);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSysRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSysRequestLogin(name_ID_Email, pw, lang, version, sys, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndSysRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndSysRequestLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginSysRequestLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // Index 4 must carry a boxed int, the same unboxing rule as in OnBeginSysLogin.
            // SysRequestLoginAsync meets it by boxing its int parameter.
            int sys = ((int)(inValues[4]));
            return this.BeginSysRequestLogin(name_ID_Email, pw, lang, version, sys, callback, asyncState);
        }

        private object[] OnEndSysRequestLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndSysRequestLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnSysRequestLoginCompleted(object state) {
            if ((this.SysRequestLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SysRequestLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.SysRequestLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SysRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys) {
            this.SysRequestLoginAsync(name_ID_Email, pw, lang, version, sys, null);
        }

        public void SysRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, object userState) {
            if ((this.onBeginSysRequestLoginDelegate == null)) {
                this.onBeginSysRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSysRequestLogin);
            }
            if ((this.onEndSysRequestLoginDelegate == null)) {
                this.onEndSysRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSysRequestLogin);
            }
            if ((this.onSysRequestLoginCompletedDelegate == null)) {
                this.onSysRequestLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSysRequestLoginCompleted);
            }
            // This follows the same five-slot order as SysLoginAsync, which OnBeginSysRequestLogin
            // reads by index.
            base.InvokeAsync(this.onBeginSysRequestLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys}, this.onEndSysRequestLoginDelegate, this.onSysRequestLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This adds trueLang after sys. Every async step for this operation carries six values
        /// instead of five.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode LangLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            return base.Channel.LangLogin(out msg, name_ID_Email, pw, lang, version, sys, trueLang);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLangLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLangLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndLangLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndLangLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginLangLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // Index 4 must be a boxed int for the unboxing cast. Index 5 then holds trueLang, so
            // LangLoginAsync has to keep sys fifth and trueLang sixth.
            int sys = ((int)(inValues[4]));
            string trueLang = ((string)(inValues[5]));
            return this.BeginLangLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        private object[] OnEndLangLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndLangLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnLangLoginCompleted(object state) {
            if ((this.LangLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LangLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.LangLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LangLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            this.LangLoginAsync(name_ID_Email, pw, lang, version, sys, trueLang, null);
        }

        public void LangLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, object userState) {
            if ((this.onBeginLangLoginDelegate == null)) {
                this.onBeginLangLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLangLogin);
            }
            if ((this.onEndLangLoginDelegate == null)) {
                this.onEndLangLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLangLogin);
            }
            if ((this.onLangLoginCompletedDelegate == null)) {
                this.onLangLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLangLoginCompleted);
            }
            // This element order is the contract with OnBeginLangLogin, which reads the array by
            // position: 0 name_ID_Email, 1 pw, 2 lang, 3 version, 4 sys, 5 trueLang. If either
            // side is reordered without the other, values reach the wrong service parameters. A
            // string landing at index 4 makes the int cast throw.
            base.InvokeAsync(this.onBeginLangLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys,
                        trueLang}, this.onEndLangLoginDelegate, this.onLangLoginCompletedDelegate, userState);
        }

        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode LangRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            return base.Channel.LangRequestLogin(out msg, name_ID_Email, pw, lang, version, sys, trueLang);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLangRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLangRequestLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndLangRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndLangRequestLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginLangRequestLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // Same layout as the LangLogin unpacking: sys is a boxed int at index 4 and trueLang
            // is at index 5.
            int sys = ((int)(inValues[4]));
            string trueLang = ((string)(inValues[5]));
            return this.BeginLangRequestLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        private object[] OnEndLangRequestLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndLangRequestLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnLangRequestLoginCompleted(object state) {
            if ((this.LangRequestLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LangRequestLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.LangRequestLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LangRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            this.LangRequestLoginAsync(name_ID_Email, pw, lang, version, sys, trueLang, null);
        }

        public void LangRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, object userState) {
            if ((this.onBeginLangRequestLoginDelegate == null)) {
                this.onBeginLangRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLangRequestLogin);
            }
            if ((this.onEndLangRequestLoginDelegate == null)) {
                this.onEndLangRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLangRequestLogin);
            }
            if ((this.onLangRequestLoginCompletedDelegate == null)) {
                this.onLangRequestLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLangRequestLoginCompleted);
            }
            // Six slots with trueLang last, matching the index reads in OnBeginLangRequestLogin.
            base.InvokeAsync(this.onBeginLangRequestLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys,
                        trueLang}, this.onEndLangRequestLoginDelegate, this.onLangRequestLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This has the same parameter list and six-slot async layout as LangLogin, but calls the
        /// SecretLogin operation.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode SecretLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            return base.Channel.SecretLogin(out msg, name_ID_Email, pw, lang, version, sys, trueLang);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSecretLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecretLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndSecretLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndSecretLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginSecretLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // Same layout as the LangLogin unpacking: sys is a boxed int at index 4 and trueLang
            // is at index 5.
            int sys = ((int)(inValues[4]));
            string trueLang = ((string)(inValues[5]));
            return this.BeginSecretLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        private object[] OnEndSecretLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndSecretLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnSecretLoginCompleted(object state) {
            if ((this.SecretLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SecretLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.SecretLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SecretLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            this.SecretLoginAsync(name_ID_Email, pw, lang, version, sys, trueLang, null);
        }

        public void SecretLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, object userState) {
            if ((this.onBeginSecretLoginDelegate == null)) {
                this.onBeginSecretLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSecretLogin);
            }
            if ((this.onEndSecretLoginDelegate == null)) {
                this.onEndSecretLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSecretLogin);
            }
            if ((this.onSecretLoginCompletedDelegate == null)) {
                this.onSecretLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecretLoginCompleted);
            }
            // Six slots with trueLang last, matching the index reads in OnBeginSecretLogin.
            base.InvokeAsync(this.onBeginSecretLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys,
                        trueLang}, this.onEndSecretLoginDelegate, this.onSecretLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This has the same parameter list and six-slot async layout as LangLogin, but calls the
        /// SecretRequestLogin operation.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode SecretRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            return base.Channel.SecretRequestLogin(out msg, name_ID_Email, pw, lang, version, sys, trueLang);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSecretRequestLogin(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecretRequestLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndSecretRequestLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndSecretRequestLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginSecretRequestLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // Same layout as the LangLogin unpacking: sys is a boxed int at index 4 and trueLang
            // is at index 5.
            int sys = ((int)(inValues[4]));
            string trueLang = ((string)(inValues[5]));
            return this.BeginSecretRequestLogin(name_ID_Email, pw, lang, version, sys, trueLang, callback, asyncState);
        }

        private object[] OnEndSecretRequestLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndSecretRequestLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnSecretRequestLoginCompleted(object state) {
            if ((this.SecretRequestLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SecretRequestLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.SecretRequestLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SecretRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang) {
            this.SecretRequestLoginAsync(name_ID_Email, pw, lang, version, sys, trueLang, null);
        }

        public void SecretRequestLoginAsync(string name_ID_Email, string pw, string lang, string version, int sys, string trueLang, object userState) {
            if ((this.onBeginSecretRequestLoginDelegate == null)) {
                this.onBeginSecretRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSecretRequestLogin);
            }
            if ((this.onEndSecretRequestLoginDelegate == null)) {
                this.onEndSecretRequestLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSecretRequestLogin);
            }
            if ((this.onSecretRequestLoginCompletedDelegate == null)) {
                this.onSecretRequestLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecretRequestLoginCompleted);
            }
            // Six slots with trueLang last, matching the index reads in OnBeginSecretRequestLogin.
            base.InvokeAsync(this.onBeginSecretRequestLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        sys,
                        trueLang}, this.onEndSecretRequestLoginDelegate, this.onSecretRequestLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// RegNowLogin has neither sys nor trueLang. Its argument array and its unpacking stop at
        /// index 3.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode RegNowLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version) {
            return base.Channel.RegNowLogin(out msg, name_ID_Email, pw, lang, version);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegNowLogin(string name_ID_Email, string pw, string lang, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegNowLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndRegNowLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndRegNowLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginRegNowLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            return this.BeginRegNowLogin(name_ID_Email, pw, lang, version, callback, asyncState);
        }

        private object[] OnEndRegNowLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndRegNowLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnRegNowLoginCompleted(object state) {
            if ((this.RegNowLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.RegNowLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.RegNowLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RegNowLoginAsync(string name_ID_Email, string pw, string lang, string version) {
            this.RegNowLoginAsync(name_ID_Email, pw, lang, version, null);
        }

        public void RegNowLoginAsync(string name_ID_Email, string pw, string lang, string version, object userState) {
            if ((this.onBeginRegNowLoginDelegate == null)) {
                this.onBeginRegNowLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginRegNowLogin);
            }
            if ((this.onEndRegNowLoginDelegate == null)) {
                this.onEndRegNowLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndRegNowLogin);
            }
            if ((this.onRegNowLoginCompletedDelegate == null)) {
                this.onRegNowLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegNowLoginCompleted);
            }
            // Only four slots, since RegNowLogin has neither sys nor trueLang. OnBeginRegNowLogin
            // reads indexes 0 to 3.
            base.InvokeAsync(this.onBeginRegNowLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version}, this.onEndRegNowLoginDelegate, this.onRegNowLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This takes trueLang but not sys. Its async path shifts trueLang to index 4.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode LangNowLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, string name_ID_Email, string pw, string lang, string version, string trueLang) {
            return base.Channel.LangNowLogin(out msg, name_ID_Email, pw, lang, version, trueLang);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLangNowLogin(string name_ID_Email, string pw, string lang, string version, string trueLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLangNowLogin(name_ID_Email, pw, lang, version, trueLang, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode EndLangNowLogin(out Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndLangNowLogin(out msg, result);
        }

        private System.IAsyncResult OnBeginLangNowLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string lang = ((string)(inValues[2]));
            string version = ((string)(inValues[3]));
            // This operation has no sys argument, so trueLang moves up to index 4. In the Lang,
            // LangRequest and Secret variants it sits at index 5. An unpacking block copied from
            // those variants would read inValues[5] of this five-element array and throw
            // IndexOutOfRangeException.
            string trueLang = ((string)(inValues[4]));
            return this.BeginLangNowLogin(name_ID_Email, pw, lang, version, trueLang, callback, asyncState);
        }

        private object[] OnEndLangNowLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode retVal = this.EndLangNowLogin(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnLangNowLoginCompleted(object state) {
            if ((this.LangNowLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.LangNowLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.LangNowLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LangNowLoginAsync(string name_ID_Email, string pw, string lang, string version, string trueLang) {
            this.LangNowLoginAsync(name_ID_Email, pw, lang, version, trueLang, null);
        }

        public void LangNowLoginAsync(string name_ID_Email, string pw, string lang, string version, string trueLang, object userState) {
            if ((this.onBeginLangNowLoginDelegate == null)) {
                this.onBeginLangNowLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLangNowLogin);
            }
            if ((this.onEndLangNowLoginDelegate == null)) {
                this.onEndLangNowLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLangNowLogin);
            }
            if ((this.onLangNowLoginCompletedDelegate == null)) {
                this.onLangNowLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLangNowLoginCompleted);
            }
            // Five elements, with trueLang at index 4 because there is no sys. This has to stay in
            // step with OnBeginLangNowLogin.
            base.InvokeAsync(this.onBeginLangNowLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        lang,
                        version,
                        trueLang}, this.onEndLangNowLoginDelegate, this.onLangNowLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This takes ip in place of lang and version and returns a WebUserCode rather than a
        /// UserCode. It has no out message, so its async results differ in shape from the other
        /// logins.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.WebUserCode WebLogin(string name_ID_Email, string pw, string ip) {
            return base.Channel.WebLogin(name_ID_Email, pw, ip);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginWebLogin(string name_ID_Email, string pw, string ip, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWebLogin(name_ID_Email, pw, ip, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.WebUserCode EndWebLogin(System.IAsyncResult result) {
            return base.Channel.EndWebLogin(result);
        }

        /// <summary>
        /// There are three slots: 0 name_ID_Email, 1 pw, 2 ip. They must match the order built in
        /// WebLoginAsync.
        /// </summary>
        private System.IAsyncResult OnBeginWebLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name_ID_Email = ((string)(inValues[0]));
            string pw = ((string)(inValues[1]));
            string ip = ((string)(inValues[2]));
            return this.BeginWebLogin(name_ID_Email, pw, ip, callback, asyncState);
        }

        private object[] OnEndWebLogin(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.WebUserCode retVal = this.EndWebLogin(result);
            // WebLogin has no out message, so this array holds only the WebUserCode, at index 0.
            // The UserCode logins use two-element arrays.
            return new object[] {
                    retVal};
        }

        private void OnWebLoginCompleted(object state) {
            if ((this.WebLoginCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.WebLoginCompleted(this, new Belvotra.PackMage.Connect2WCF.ServiceReference.WebLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void WebLoginAsync(string name_ID_Email, string pw, string ip) {
            this.WebLoginAsync(name_ID_Email, pw, ip, null);
        }

        public void WebLoginAsync(string name_ID_Email, string pw, string ip, object userState) {
            if ((this.onBeginWebLoginDelegate == null)) {
                this.onBeginWebLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginWebLogin);
            }
            if ((this.onEndWebLoginDelegate == null)) {
                this.onEndWebLoginDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndWebLogin);
            }
            if ((this.onWebLoginCompletedDelegate == null)) {
                this.onWebLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWebLoginCompleted);
            }
            base.InvokeAsync(this.onBeginWebLoginDelegate, new object[] {
                        name_ID_Email,
                        pw,
                        ip}, this.onEndWebLoginDelegate, this.onWebLoginCompletedDelegate, userState);
        }

        /// <summary>
        /// This sends userCode to the service and blocks until the call completes. Nothing comes
        /// back, and a failure surfaces only as an exception.
        /// </summary>
        public void Logout(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            base.Channel.Logout(userCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogout(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogout(userCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndLogout(System.IAsyncResult result) {
            base.Channel.EndLogout(result);
        }

        private System.IAsyncResult OnBeginLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The reference cast lets a null UserCode through. Anything other than a UserCode at
            // index 0 throws InvalidCastException.
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginLogout(userCode, callback, asyncState);
        }

        private object[] OnEndLogout(System.IAsyncResult result) {
            this.EndLogout(result);
            // Logout has no return value or out parameter, so there is no result array. ClientBase
            // forwards this null as e.Results, and OnLogoutCompleted never reads it.
            return null;
        }

        private void OnLogoutCompleted(object state) {
            if ((this.LogoutCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is enough here because there is nothing to return.
                // Only the error, the cancellation flag and the user state reach the handler.
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LogoutAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.LogoutAsync(userCode, null);
        }

        public void LogoutAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginLogoutDelegate == null)) {
                this.onBeginLogoutDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginLogout);
            }
            if ((this.onEndLogoutDelegate == null)) {
                this.onEndLogoutDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndLogout);
            }
            if ((this.onLogoutCompletedDelegate == null)) {
                this.onLogoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutCompleted);
            }
            base.InvokeAsync(this.onBeginLogoutDelegate, new object[] {
                        userCode}, this.onEndLogoutDelegate, this.onLogoutCompletedDelegate, userState);
        }

        /// <summary>
        /// The log text travels to the service in the same call as userCode.
        /// </summary>
        public void LogoutPlus(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string log) {
            base.Channel.LogoutPlus(userCode, log);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogoutPlus(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string log, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogoutPlus(userCode, log, callback, asyncState);
        }
    }
}
