namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {

        /// <summary>
        /// Starts AddOrderData without blocking. The three delegates are created on the first call
        /// and reused by every later call on this client. ClientBase.InvokeAsync runs the begin
        /// delegate with the argument array and the end delegate when the channel finishes. It then
        /// posts the completion callback to the synchronization context that was current when this
        /// method was called, so handlers run on the caller's UI thread where one exists.
        /// </summary>
        public void AddOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2, object userState) {
            if ((this.onBeginAddOrderDataDelegate == null)) {
                this.onBeginAddOrderDataDelegate = new BeginOperationDelegate(this.OnBeginAddOrderData);
            }
            if ((this.onEndAddOrderDataDelegate == null)) {
                this.onEndAddOrderDataDelegate = new EndOperationDelegate(this.OnEndAddOrderData);
            }
            if ((this.onAddOrderDataCompletedDelegate == null)) {
                this.onAddOrderDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderDataCompleted);
            }
            // InvokeAsync hands this array to OnBeginAddOrderData as its inValues in exactly this
            // order: userCode, one, d1, d2.
            base.InvokeAsync(this.onBeginAddOrderDataDelegate, new object[] {
                        userCode,
                        one,
                        d1,
                        d2}, this.onEndAddOrderDataDelegate, this.onAddOrderDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form. It waits on the channel until the service replies, so calling it on a UI
        /// thread freezes that thread for the whole round trip. A fault from the service arrives
        /// here as an exception, not through the Error property the async form uses.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge ModifyOrderData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2) {
            return base.Channel.ModifyOrderData(userCode, orderID, one, d1, d2);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this from IntelliSense by default. ModifyOrderDataAsync
        /// is built on this Begin/End pair. Each Begin must be matched by exactly one
        /// EndModifyOrderData call with the IAsyncResult it returned; that call delivers the reply
        /// or rethrows the fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginModifyOrderData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyOrderData(userCode, orderID, one, d1, d2, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndModifyOrderData(System.IAsyncResult result) {
            return base.Channel.EndModifyOrderData(result);
        }
        
        /// <summary>
        /// Unpacks the array built in ModifyOrderDataAsync by fixed index: 0 userCode, 1 orderID, 2
        /// one, 3 d1, 4 d2. If the packing order changes, these casts throw InvalidCastException at
        /// run time rather than failing to compile. Index 1 must hold a boxed int exactly, because
        /// unboxing does not convert; a boxed long, for example, fails.
        /// </summary>
        private System.IAsyncResult OnBeginModifyOrderData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            int orderID = ((int)(inValues[1]));
            Belvotra.Quotation.ServiceReference.Quot_Order_M one = ((Belvotra.Quotation.ServiceReference.Quot_Order_M)(inValues[2]));
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1 = ((System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1>)(inValues[3]));
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2 = ((System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2>)(inValues[4]));
            return this.BeginModifyOrderData(userCode, orderID, one, d1, d2, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single return value into the Results array that
        /// ModifyOrderDataCompletedEventArgs receives. If the service faults, End throws here, and
        /// InvokeAsync reports that exception through Error with Results left unset.
        /// </summary>
        private object[] OnEndModifyOrderData(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndModifyOrderData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the context captured when the call started. state is the
        /// InvokeAsyncCompletedEventArgs built by InvokeAsync, and its four values are copied into
        /// the typed args. With no handler attached, the outcome is dropped, including any error.
        /// </summary>
        private void OnModifyOrderDataCompleted(object state) {
            if ((this.ModifyOrderDataCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.ModifyOrderDataCompleted(this, new ModifyOrderDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null userState, which leaves handlers no token to tell
        /// overlapping ModifyOrderData calls apart.
        /// </summary>
        public void ModifyOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2) {
            this.ModifyOrderDataAsync(userCode, orderID, one, d1, d2, null);
        }
        
        public void ModifyOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2, object userState) {
            // Lazily creating the delegates keeps later calls from allocating anything but the
            // argument array.
            if ((this.onBeginModifyOrderDataDelegate == null)) {
                this.onBeginModifyOrderDataDelegate = new BeginOperationDelegate(this.OnBeginModifyOrderData);
            }
            if ((this.onEndModifyOrderDataDelegate == null)) {
                this.onEndModifyOrderDataDelegate = new EndOperationDelegate(this.OnEndModifyOrderData);
            }
            if ((this.onModifyOrderDataCompletedDelegate == null)) {
                this.onModifyOrderDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyOrderDataCompleted);
            }
            // Element order must match the indexes read in OnBeginModifyOrderData. orderID is
            // boxed into the array here.
            base.InvokeAsync(this.onBeginModifyOrderDataDelegate, new object[] {
                        userCode,
                        orderID,
                        one,
                        d1,
                        d2}, this.onEndModifyOrderDataDelegate, this.onModifyOrderDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns two things from one reply: the order list as the return value and the service
        /// message through msg. Callers need to check msg as well as the list.
        /// </summary>
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_M> GetAllOrderMs(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetAllOrderMs(out msg, userCode, operateID);
        }
        
        /// <summary>
        /// Takes only the inputs; msg is not sent and comes back only through EndGetAllOrderMs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllOrderMs(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllOrderMs(userCode, operateID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_M> EndGetAllOrderMs(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetAllOrderMs(out msg, result);
        }
        
        /// <summary>
        /// 0 is userCode and 1 is operateID. A null operateID passes through the string cast
        /// unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllOrderMs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetAllOrderMs(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// The out parameter comes first and the return value last, so Results is [msg, retVal].
        /// GetAllOrderMsCompletedEventArgs receives this array unchanged, so swapping the two
        /// changes what its properties read.
        /// </summary>
        private object[] OnEndGetAllOrderMs(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge msg;
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_M> retVal = this.EndGetAllOrderMs(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Reads and invokes the handler field from QuotSvcClient.Events.cs directly. When it is
        /// null, the list and msg from the reply are discarded.
        /// </summary>
        private void OnGetAllOrderMsCompleted(object state) {
            if ((this.getAllOrderMsCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.getAllOrderMsCompleted(this, new GetAllOrderMsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetAllOrderMsAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetAllOrderMsAsync(userCode, operateID, null);
        }
        
        public void GetAllOrderMsAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetAllOrderMsDelegate == null)) {
                this.onBeginGetAllOrderMsDelegate = new BeginOperationDelegate(this.OnBeginGetAllOrderMs);
            }
            if ((this.onEndGetAllOrderMsDelegate == null)) {
                this.onEndGetAllOrderMsDelegate = new EndOperationDelegate(this.OnEndGetAllOrderMs);
            }
            if ((this.onGetAllOrderMsCompletedDelegate == null)) {
                this.onGetAllOrderMsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllOrderMsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllOrderMsDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetAllOrderMsDelegate, this.onGetAllOrderMsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// One call yields three values: the setting as the return value, plus defaultID and
        /// isAdmin as out parameters filled from the same reply.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.Quot_Setting GetCurrUserSetting(out string defaultID, out bool isAdmin, Belvotra.Quotation.ServiceReference.UserCode userCode, string targetID) {
            return base.Channel.GetCurrUserSetting(out defaultID, out isAdmin, userCode, targetID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCurrUserSetting(Belvotra.Quotation.ServiceReference.UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrUserSetting(userCode, targetID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.Quot_Setting EndGetCurrUserSetting(out string defaultID, out bool isAdmin, System.IAsyncResult result) {
            return base.Channel.EndGetCurrUserSetting(out defaultID, out isAdmin, result);
        }
        
        /// <summary>
        /// targetID at index 1 is passed to the service as given, including null.
        /// </summary>
        private System.IAsyncResult OnBeginGetCurrUserSetting(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string targetID = ((string)(inValues[1]));
            return this.BeginGetCurrUserSetting(userCode, targetID, callback, asyncState);
        }
        
        /// <summary>
        /// Results is laid out as [defaultID, isAdmin, retVal]: out parameters in declaration
        /// order, then the return value. isAdmin is boxed as it goes into the array.
        /// GetCurrUserSettingCompletedEventArgs gets the array as-is, so this order is its
        /// contract.
        /// </summary>
        private object[] OnEndGetCurrUserSetting(System.IAsyncResult result) {
            string defaultID;
            bool isAdmin;
            Belvotra.Quotation.ServiceReference.Quot_Setting retVal = this.EndGetCurrUserSetting(out defaultID, out isAdmin, result);
            return new object[] {
                    defaultID,
                    isAdmin,
                    retVal};
        }
        
        /// <summary>
        /// With no handler attached, defaultID, isAdmin and the setting from the reply are all
        /// dropped.
        /// </summary>
        private void OnGetCurrUserSettingCompleted(object state) {
            if ((this.getCurrUserSettingCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.getCurrUserSettingCompleted(this, new GetCurrUserSettingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrUserSettingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string targetID) {
            this.GetCurrUserSettingAsync(userCode, targetID, null);
        }
        
        /// <summary>
        /// The argument array carries only userCode and targetID. defaultID and isAdmin are
        /// outputs, so they never go into inValues.
        /// </summary>
        public void GetCurrUserSettingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string targetID, object userState) {
            if ((this.onBeginGetCurrUserSettingDelegate == null)) {
                this.onBeginGetCurrUserSettingDelegate = new BeginOperationDelegate(this.OnBeginGetCurrUserSetting);
            }
            if ((this.onEndGetCurrUserSettingDelegate == null)) {
                this.onEndGetCurrUserSettingDelegate = new EndOperationDelegate(this.OnEndGetCurrUserSetting);
            }
            if ((this.onGetCurrUserSettingCompletedDelegate == null)) {
                this.onGetCurrUserSettingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrUserSettingCompleted);
            }
            base.InvokeAsync(this.onBeginGetCurrUserSettingDelegate, new object[] {
                        userCode,
                        targetID}, this.onEndGetCurrUserSettingDelegate, this.onGetCurrUserSettingCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the whole Quot_Setting in one and returns the service's NMessagge. Nothing is
        /// checked on the client before sending.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge SaveUserSetting(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Setting one) {
            return base.Channel.SaveUserSetting(userCode, one);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveUserSetting(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Setting one, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserSetting(userCode, one, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndSaveUserSetting(System.IAsyncResult result) {
            return base.Channel.EndSaveUserSetting(result);
        }
        
        private System.IAsyncResult OnBeginSaveUserSetting(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Setting one = ((Belvotra.Quotation.ServiceReference.Quot_Setting)(inValues[1]));
            return this.BeginSaveUserSetting(userCode, one, callback, asyncState);
        }
        
        /// <summary>
        /// Results holds just [retVal], because this operation has no out parameters.
        /// </summary>
        private object[] OnEndSaveUserSetting(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndSaveUserSetting(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveUserSettingCompleted(object state) {
            if ((this.saveUserSettingCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.saveUserSettingCompleted(this, new SaveUserSettingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveUserSettingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Setting one) {
            this.SaveUserSettingAsync(userCode, one, null);
        }
        
        /// <summary>
        /// Concurrent saves each get their own InvokeAsync operation. Pass distinct userState
        /// values to match each completion to its request.
        /// </summary>
        public void SaveUserSettingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Setting one, object userState) {
            if ((this.onBeginSaveUserSettingDelegate == null)) {
                this.onBeginSaveUserSettingDelegate = new BeginOperationDelegate(this.OnBeginSaveUserSetting);
            }
            if ((this.onEndSaveUserSettingDelegate == null)) {
                this.onEndSaveUserSettingDelegate = new EndOperationDelegate(this.OnEndSaveUserSetting);
            }
            if ((this.onSaveUserSettingCompletedDelegate == null)) {
                this.onSaveUserSettingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserSettingCompleted);
            }
            base.InvokeAsync(this.onBeginSaveUserSettingDelegate, new object[] {
                        userCode,
                        one}, this.onEndSaveUserSettingDelegate, this.onSaveUserSettingCompletedDelegate, userState);
        }

        /// <summary>
        /// Same reply shape as GetAllOrderMs: the customer list is returned and the service message
        /// comes back through msg.
        /// </summary>
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Customer> GetAllCustomers(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetAllCustomers(out msg, userCode, operateID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllCustomers(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllCustomers(userCode, operateID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Customer> EndGetAllCustomers(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetAllCustomers(out msg, result);
        }
        
        private System.IAsyncResult OnBeginGetAllCustomers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetAllCustomers(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// Results is [msg, retVal], in the same order as the other list queries, and
        /// GetAllCustomersCompletedEventArgs receives it unchanged.
        /// </summary>
        private object[] OnEndGetAllCustomers(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge msg;
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Customer> retVal = this.EndGetAllCustomers(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        private void OnGetAllCustomersCompleted(object state) {
            if ((this.getAllCustomersCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.getAllCustomersCompleted(this, new GetAllCustomersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllCustomersAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetAllCustomersAsync(userCode, operateID, null);
        }
        
        public void GetAllCustomersAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetAllCustomersDelegate == null)) {
                this.onBeginGetAllCustomersDelegate = new BeginOperationDelegate(this.OnBeginGetAllCustomers);
            }
            if ((this.onEndGetAllCustomersDelegate == null)) {
                this.onEndGetAllCustomersDelegate = new EndOperationDelegate(this.OnEndGetAllCustomers);
            }
            if ((this.onGetAllCustomersCompletedDelegate == null)) {
                this.onGetAllCustomersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllCustomersCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllCustomersDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetAllCustomersDelegate, this.onGetAllCustomersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// customerID is an out value filled from the reply. isNew and one are sent to the service
        /// unchanged, and the NMessagge is the return value.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge AddOrModifyCustomer(out int customerID, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Customer one, bool isNew) {
            return base.Channel.AddOrModifyCustomer(out customerID, userCode, one, isNew);
        }
        
        /// <summary>
        /// customerID is not an input; it appears only on EndAddOrModifyCustomer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyCustomer(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Customer one, bool isNew, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddOrModifyCustomer(userCode, one, isNew, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddOrModifyCustomer(out int customerID, System.IAsyncResult result) {
            return base.Channel.EndAddOrModifyCustomer(out customerID, result);
        }
        
        /// <summary>
        /// Index 2 must hold a boxed bool. Anything else, including null, makes the unboxing cast
        /// throw before any request is sent.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyCustomer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Customer one = ((Belvotra.Quotation.ServiceReference.Quot_Customer)(inValues[1]));
            bool isNew = ((bool)(inValues[2]));
            return this.BeginAddOrModifyCustomer(userCode, one, isNew, callback, asyncState);
        }
        
        /// <summary>
        /// Results is [customerID, retVal]. customerID is boxed at index 0, ahead of the NMessagge
        /// at index 1.
        /// </summary>
        private object[] OnEndAddOrModifyCustomer(System.IAsyncResult result) {
            int customerID;
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddOrModifyCustomer(out customerID, result);
            return new object[] {
                    customerID,
                    retVal};
        }
        
        private void OnAddOrModifyCustomerCompleted(object state) {
            if ((this.addOrModifyCustomerCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.addOrModifyCustomerCompleted(this, new AddOrModifyCustomerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddOrModifyCustomerAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Customer one, bool isNew) {
            this.AddOrModifyCustomerAsync(userCode, one, isNew, null);
        }
        
        /// <summary>
        /// isNew is boxed into the array. The array's order is the index order
        /// OnBeginAddOrModifyCustomer reads.
        /// </summary>
        public void AddOrModifyCustomerAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Customer one, bool isNew, object userState) {
            if ((this.onBeginAddOrModifyCustomerDelegate == null)) {
                this.onBeginAddOrModifyCustomerDelegate = new BeginOperationDelegate(this.OnBeginAddOrModifyCustomer);
            }
            if ((this.onEndAddOrModifyCustomerDelegate == null)) {
                this.onEndAddOrModifyCustomerDelegate = new EndOperationDelegate(this.OnEndAddOrModifyCustomer);
            }
            if ((this.onAddOrModifyCustomerCompletedDelegate == null)) {
                this.onAddOrModifyCustomerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyCustomerCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrModifyCustomerDelegate, new object[] {
                        userCode,
                        one,
                        isNew}, this.onEndAddOrModifyCustomerDelegate, this.onAddOrModifyCustomerCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends userCode, operateID and customerID as given and returns the service's NMessagge.
        /// The client does no check on customerID, so zero or a negative value reaches the service
        /// unchanged.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge DeleteCustomer(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, int customerID) {
            return base.Channel.DeleteCustomer(userCode, operateID, customerID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCustomer(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, int customerID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCustomer(userCode, operateID, customerID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndDeleteCustomer(System.IAsyncResult result) {
            return base.Channel.EndDeleteCustomer(result);
        }
        
        /// <summary>
        /// Indexes are 0 userCode, 1 operateID, and 2 customerID, which must be a boxed int.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteCustomer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            int customerID = ((int)(inValues[2]));
            return this.BeginDeleteCustomer(userCode, operateID, customerID, callback, asyncState);
        }
        
        private object[] OnEndDeleteCustomer(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndDeleteCustomer(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteCustomerCompleted(object state) {
            if ((this.deleteCustomerCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.deleteCustomerCompleted(this, new DeleteCustomerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteCustomerAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, int customerID) {
            this.DeleteCustomerAsync(userCode, operateID, customerID, null);
        }
        
        public void DeleteCustomerAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, int customerID, object userState) {
            if ((this.onBeginDeleteCustomerDelegate == null)) {
                this.onBeginDeleteCustomerDelegate = new BeginOperationDelegate(this.OnBeginDeleteCustomer);
            }
            if ((this.onEndDeleteCustomerDelegate == null)) {
                this.onEndDeleteCustomerDelegate = new EndOperationDelegate(this.OnEndDeleteCustomer);
            }
            if ((this.onDeleteCustomerCompletedDelegate == null)) {
                this.onDeleteCustomerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCustomerCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteCustomerDelegate, new object[] {
                        userCode,
                        operateID,
                        customerID}, this.onEndDeleteCustomerDelegate, this.onDeleteCustomerCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the list queries, this returns a single Quot_Paper_M, with the service message in
        /// msg.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.Quot_Paper_M GetUserPaperM(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetUserPaperM(out msg, userCode, operateID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserPaperM(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserPaperM(userCode, operateID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.Quot_Paper_M EndGetUserPaperM(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetUserPaperM(out msg, result);
        }
        
        private System.IAsyncResult OnBeginGetUserPaperM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetUserPaperM(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// Results is [msg, retVal], the same layout as the list queries, with the single paper
        /// object in place of a list.
        /// </summary>
        private object[] OnEndGetUserPaperM(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge msg;
            Belvotra.Quotation.ServiceReference.Quot_Paper_M retVal = this.EndGetUserPaperM(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        private void OnGetUserPaperMCompleted(object state) {
            if ((this.getUserPaperMCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.getUserPaperMCompleted(this, new GetUserPaperMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserPaperMAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetUserPaperMAsync(userCode, operateID, null);
        }
        
        public void GetUserPaperMAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetUserPaperMDelegate == null)) {
                this.onBeginGetUserPaperMDelegate = new BeginOperationDelegate(this.OnBeginGetUserPaperM);
            }
            if ((this.onEndGetUserPaperMDelegate == null)) {
                this.onEndGetUserPaperMDelegate = new EndOperationDelegate(this.OnEndGetUserPaperM);
            }
            if ((this.onGetUserPaperMCompletedDelegate == null)) {
                this.onGetUserPaperMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserPaperMCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserPaperMDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetUserPaperMDelegate, this.onGetUserPaperMCompletedDelegate, userState);
        }
        
        /// <summary>
        /// dels is serialized and sent exactly as passed. The client does no filtering, so an empty
        /// list, duplicate entries or null reach the service unchanged.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge DeletePaperDetail(Belvotra.Quotation.ServiceReference.UserCode userCode, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> dels) {
            return base.Channel.DeletePaperDetail(userCode, dels);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeletePaperDetail(Belvotra.Quotation.ServiceReference.UserCode userCode, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> dels, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletePaperDetail(userCode, dels, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndDeletePaperDetail(System.IAsyncResult result) {
            return base.Channel.EndDeletePaperDetail(result);
        }
        
        private System.IAsyncResult OnBeginDeletePaperDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            // The list at index 1 is the same instance the caller passed to
            // DeletePaperDetailAsync. Changing it before the request is serialized changes what is
            // sent.
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> dels = ((System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D>)(inValues[1]));
            return this.BeginDeletePaperDetail(userCode, dels, callback, asyncState);
        }
        
        /// <summary>
        /// Results holds only [retVal]; the deleted rows are not echoed back.
        /// </summary>
        private object[] OnEndDeletePaperDetail(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndDeletePaperDetail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeletePaperDetailCompleted(object state) {
            if ((this.deletePaperDetailCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.deletePaperDetailCompleted(this, new DeletePaperDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeletePaperDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> dels) {
            this.DeletePaperDetailAsync(userCode, dels, null);
        }
        
        /// <summary>
        /// The caller's dels list goes into the array by reference, so it should not be modified
        /// until the request has gone out.
        /// </summary>
        public void DeletePaperDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> dels, object userState) {
            if ((this.onBeginDeletePaperDetailDelegate == null)) {
                this.onBeginDeletePaperDetailDelegate = new BeginOperationDelegate(this.OnBeginDeletePaperDetail);
            }
            if ((this.onEndDeletePaperDetailDelegate == null)) {
                this.onEndDeletePaperDetailDelegate = new EndOperationDelegate(this.OnEndDeletePaperDetail);
            }
            if ((this.onDeletePaperDetailCompletedDelegate == null)) {
                this.onDeletePaperDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeletePaperDetailCompleted);
            }
            base.InvokeAsync(this.onBeginDeletePaperDetailDelegate, new object[] {
                        userCode,
                        dels}, this.onEndDeletePaperDetailDelegate, this.onDeletePaperDetailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the paper detail rows for the user as a list, with the service message in msg.
        /// </summary>
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> GetUserPaperDetail(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetUserPaperDetail(out msg, userCode, operateID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserPaperDetail(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserPaperDetail(userCode, operateID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> EndGetUserPaperDetail(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetUserPaperDetail(out msg, result);
        }
        
        private System.IAsyncResult OnBeginGetUserPaperDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetUserPaperDetail(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// Results is [msg, retVal], and GetUserPaperDetailCompletedEventArgs receives it
        /// unchanged.
        /// </summary>
        private object[] OnEndGetUserPaperDetail(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge msg;
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Paper_D> retVal = this.EndGetUserPaperDetail(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }
        
        private void OnGetUserPaperDetailCompleted(object state) {
            if ((this.getUserPaperDetailCompleted != null)) {
                Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs e = ((Belvotra.Quotation.ServiceReference.QuotSvcClient.InvokeAsyncCompletedEventArgs)(state));
                this.getUserPaperDetailCompleted(this, new GetUserPaperDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetUserPaperDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetUserPaperDetailAsync(userCode, operateID, null);
        }
    }
}
