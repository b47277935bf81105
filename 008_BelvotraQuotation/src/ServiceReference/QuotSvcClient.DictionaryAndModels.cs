/*
 * Lets client code call the remote quotation service operations in three styles: blocking calls,
 * Begin/End pairs in the IAsyncResult pattern, and event-based XxxAsync methods. The first two
 * forward their arguments straight to base.Channel, the typed channel that ClientBase creates from
 * the IQuotSvc contract. Each event-based call packs its arguments into an object array and hands
 * it to ClientBase.InvokeAsync together with three cached delegates. The OnBegin delegate unpacks
 * that array into a Begin call, and the OnEnd delegate wraps the End call's results in a new
 * array. The completion delegate then raises the matching Completed event on the context captured
 * when the call started. The dictionary, product-model, process and part-model operations all
 * repeat this same chain.
 */
namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {
        /// <remarks/>
        public event System.EventHandler<GetShareUserInfoCompletedEventArgs> GetShareUserInfoCompleted;

        /// <remarks/>
        public event System.EventHandler<GetInstructionDsByModularCompletedEventArgs> GetInstructionDsByModularCompleted;

        /// <remarks/>
        public event System.EventHandler<GetInstructionMsPartACompletedEventArgs> GetInstructionMsPartACompleted;

        /// <remarks/>
        public event System.EventHandler<GetInstructionMsPartBCompletedEventArgs> GetInstructionMsPartBCompleted;

        /// <remarks/>
        public event System.EventHandler<SetInstructionByModularCompletedEventArgs> SetInstructionByModularCompleted;
        /// <summary>
        /// Blocking form: the caller's thread waits until the service replies, and userCode and key
        /// go through unchanged. A transport failure or service fault comes back here as an
        /// exception.
        /// </summary>
        public System.Collections.Generic.List<Quot_Dictionary> GetQuotDictionaryValue(UserCode userCode, string key) {
            return base.Channel.GetQuotDictionaryValue(userCode, key);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetQuotDictionaryValue(UserCode userCode, string key, System.AsyncCallback callback, object asyncState) {
            // Starts the call and returns at once. The caller must later pass the returned
            // IAsyncResult to EndGetQuotDictionaryValue exactly once. asyncState comes back as the
            // result's AsyncState, and callback runs when the reply arrives.
            return base.Channel.BeginGetQuotDictionaryValue(userCode, key, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Quot_Dictionary> EndGetQuotDictionaryValue(System.IAsyncResult result) {
            // Blocks if the reply has not arrived yet. Any error from the remote call is thrown
            // from here rather than from the Begin call.
            return base.Channel.EndGetQuotDictionaryValue(result);
        }
        
        /// <summary>
        /// Begin adapter used only by InvokeAsync. It reads the arguments by position, so index 0
        /// must be the UserCode and index 1 the key, the order GetQuotDictionaryValueAsync packs
        /// them in; a different order makes these casts throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetQuotDictionaryValue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string key = ((string)(inValues[1]));
            return this.BeginGetQuotDictionaryValue(userCode, key, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter: the single return value becomes element 0 of the array that InvokeAsync
        /// later passes on as e.Results.
        /// </summary>
        private object[] OnEndGetQuotDictionaryValue(System.IAsyncResult result) {
            System.Collections.Generic.List<Quot_Dictionary> retVal = this.EndGetQuotDictionaryValue(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback that InvokeAsync posts to the synchronization
        /// context captured at the start of the call, so handlers of a call started on a UI thread
        /// run on that thread. With no subscriber, nothing is raised and the result and any error
        /// are dropped.
        /// </summary>
        private void OnGetQuotDictionaryValueCompleted(object state) {
            if ((this.GetQuotDictionaryValueCompleted != null)) {
                // InvokeAsync passes its InvokeAsyncCompletedEventArgs as the state object, so
                // this cast matches what the base class supplies.
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied one-to-one into the
                // operation-specific args. When the call failed, Error carries the exception that
                // the End adapter threw, which InvokeAsync catches instead of rethrowing.
                this.GetQuotDictionaryValueCompleted(this, new GetQuotDictionaryValueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetQuotDictionaryValueAsync(UserCode userCode, string key) {
            // Passes a null userState, so a handler cannot tell apart two overlapping calls made
            // through this overload.
            this.GetQuotDictionaryValueAsync(userCode, key, null);
        }
        
        /// <remarks/>
        public void GetQuotDictionaryValueAsync(UserCode userCode, string key, object userState) {
            // The three delegates are built on first use and kept in instance fields, so later
            // calls reuse the same delegate objects instead of allocating new ones.
            if ((this.onBeginGetQuotDictionaryValueDelegate == null)) {
                this.onBeginGetQuotDictionaryValueDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginGetQuotDictionaryValue);
            }
            if ((this.onEndGetQuotDictionaryValueDelegate == null)) {
                this.onEndGetQuotDictionaryValueDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndGetQuotDictionaryValue);
            }
            if ((this.onGetQuotDictionaryValueCompletedDelegate == null)) {
                this.onGetQuotDictionaryValueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetQuotDictionaryValueCompleted);
            }
            // InvokeAsync calls the Begin delegate with this array, then the End delegate when the
            // reply arrives, then posts the completion delegate with the End delegate's results
            // and userState. The array order here is the contract the Begin adapter reads by
            // index.
            base.InvokeAsync(this.onBeginGetQuotDictionaryValueDelegate, new object[] {
                        userCode,
                        key}, this.onEndGetQuotDictionaryValueDelegate, this.onGetQuotDictionaryValueCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public event System.EventHandler<GetQuotDictionaryValueCompletedEventArgs> GetQuotDictionaryValueCompleted;

        /// <summary>
        /// Sends the whole values list for one key in a single call and returns the service's
        /// NMessagge reply unchanged; whether existing entries are replaced is up to the service.
        /// </summary>
        public NMessagge SetQuotDictionarys(UserCode userCode, string key, System.Collections.Generic.List<Quot_Dictionary> values) {
            return base.Channel.SetQuotDictionarys(userCode, key, values);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetQuotDictionarys(UserCode userCode, string key, System.Collections.Generic.List<Quot_Dictionary> values, System.AsyncCallback callback, object asyncState) {
            // Same Begin/End rule as the other operations: the returned IAsyncResult must go to
            // EndSetQuotDictionarys, where any call error is thrown.
            return base.Channel.BeginSetQuotDictionarys(userCode, key, values, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndSetQuotDictionarys(System.IAsyncResult result) {
            return base.Channel.EndSetQuotDictionarys(result);
        }
        
        /// <summary>
        /// Index 2 holds the list, the third element packed by SetQuotDictionarysAsync after
        /// userCode and key.
        /// </summary>
        private System.IAsyncResult OnBeginSetQuotDictionarys(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string key = ((string)(inValues[1]));
            System.Collections.Generic.List<Quot_Dictionary> values = ((System.Collections.Generic.List<Quot_Dictionary>)(inValues[2]));
            return this.BeginSetQuotDictionarys(userCode, key, values, callback, asyncState);
        }
        
        /// <summary>
        /// The NMessagge reply becomes element 0 of the results array handed to
        /// SetQuotDictionarysCompletedEventArgs.
        /// </summary>
        private object[] OnEndSetQuotDictionarys(System.IAsyncResult result) {
            NMessagge retVal = this.EndSetQuotDictionarys(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Does nothing when SetQuotDictionarysCompleted has no subscriber, so a failed save made
        /// through the event-based form then goes unnoticed.
        /// </summary>
        private void OnSetQuotDictionarysCompleted(object state) {
            if ((this.SetQuotDictionarysCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.SetQuotDictionarysCompleted(this, new SetQuotDictionarysCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetQuotDictionarysAsync(UserCode userCode, string key, System.Collections.Generic.List<Quot_Dictionary> values) {
            // Null userState overload; it forwards to the four-argument form below.
            this.SetQuotDictionarysAsync(userCode, key, values, null);
        }
        
        /// <remarks/>
        public void SetQuotDictionarysAsync(UserCode userCode, string key, System.Collections.Generic.List<Quot_Dictionary> values, object userState) {
            // Lazily creates and caches the delegates for this operation, following the same
            // scheme as the dictionary read.
            if ((this.onBeginSetQuotDictionarysDelegate == null)) {
                this.onBeginSetQuotDictionarysDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginSetQuotDictionarys);
            }
            if ((this.onEndSetQuotDictionarysDelegate == null)) {
                this.onEndSetQuotDictionarysDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndSetQuotDictionarys);
            }
            if ((this.onSetQuotDictionarysCompletedDelegate == null)) {
                this.onSetQuotDictionarysCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetQuotDictionarysCompleted);
            }
            // The three-element array order userCode, key, values must match the indexes read in
            // OnBeginSetQuotDictionarys.
            base.InvokeAsync(this.onBeginSetQuotDictionarysDelegate, new object[] {
                        userCode,
                        key,
                        values}, this.onEndSetQuotDictionarysDelegate, this.onSetQuotDictionarysCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public event System.EventHandler<SetQuotDictionarysCompletedEventArgs> SetQuotDictionarysCompleted;

        /// <summary>
        /// Sends one master record, the isNew flag and both detail lists in a single request. The
        /// service decides how isNew chooses between adding and modifying, so the client does no
        /// checking of its own.
        /// </summary>
        public NMessagge AddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, System.Collections.Generic.List<Quot_Product_Model_D1> d1, System.Collections.Generic.List<Quot_Product_Model_D2> d2) {
            return base.Channel.AddOrModifyPdt(userCode, one, isNew, d1, d2);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, System.Collections.Generic.List<Quot_Product_Model_D1> d1, System.Collections.Generic.List<Quot_Product_Model_D2> d2, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the same five inputs in the same order as the blocking call.
            return base.Channel.BeginAddOrModifyPdt(userCode, one, isNew, d1, d2, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndAddOrModifyPdt(System.IAsyncResult result) {
            return base.Channel.EndAddOrModifyPdt(result);
        }
        
        /// <summary>
        /// Unpacks the five arguments in the order AddOrModifyPdtAsync packs them: userCode, one,
        /// isNew, d1, d2.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyPdt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Quot_Product_Model_M one = ((Quot_Product_Model_M)(inValues[1]));
            // isNew travels boxed in the object array, so this cast unboxes it back to bool.
            bool isNew = ((bool)(inValues[2]));
            System.Collections.Generic.List<Quot_Product_Model_D1> d1 = ((System.Collections.Generic.List<Quot_Product_Model_D1>)(inValues[3]));
            System.Collections.Generic.List<Quot_Product_Model_D2> d2 = ((System.Collections.Generic.List<Quot_Product_Model_D2>)(inValues[4]));
            return this.BeginAddOrModifyPdt(userCode, one, isNew, d1, d2, callback, asyncState);
        }
        
        /// <summary>
        /// Element 0 of the results array is the NMessagge returned by the service.
        /// </summary>
        private object[] OnEndAddOrModifyPdt(System.IAsyncResult result) {
            NMessagge retVal = this.EndAddOrModifyPdt(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddOrModifyPdtCompleted on the captured context. Without a subscriber, the result
        /// is discarded.
        /// </summary>
        private void OnAddOrModifyPdtCompleted(object state) {
            if ((this.AddOrModifyPdtCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrModifyPdtCompleted(this, new AddOrModifyPdtCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrModifyPdtAsync(UserCode userCode, Quot_Product_Model_M one, bool isNew, System.Collections.Generic.List<Quot_Product_Model_D1> d1, System.Collections.Generic.List<Quot_Product_Model_D2> d2) {
            // Forwards with a null userState.
            this.AddOrModifyPdtAsync(userCode, one, isNew, d1, d2, null);
        }
        
        /// <remarks/>
        public void AddOrModifyPdtAsync(UserCode userCode, Quot_Product_Model_M one, bool isNew, System.Collections.Generic.List<Quot_Product_Model_D1> d1, System.Collections.Generic.List<Quot_Product_Model_D2> d2, object userState) {
            // Builds the three delegates once per client instance and reuses them for each later
            // AddOrModifyPdtAsync call.
            if ((this.onBeginAddOrModifyPdtDelegate == null)) {
                this.onBeginAddOrModifyPdtDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginAddOrModifyPdt);
            }
            if ((this.onEndAddOrModifyPdtDelegate == null)) {
                this.onEndAddOrModifyPdtDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndAddOrModifyPdt);
            }
            if ((this.onAddOrModifyPdtCompletedDelegate == null)) {
                this.onAddOrModifyPdtCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyPdtCompleted);
            }
            // isNew is boxed into this array; index 2 is where OnBeginAddOrModifyPdt reads it
            // back.
            base.InvokeAsync(this.onBeginAddOrModifyPdtDelegate, new object[] {
                        userCode,
                        one,
                        isNew,
                        d1,
                        d2}, this.onEndAddOrModifyPdtDelegate, this.onAddOrModifyPdtCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public event System.EventHandler<AddOrModifyPdtCompletedEventArgs> AddOrModifyPdtCompleted;

        /// <summary>
        /// Process counterpart of AddOrModifyPdt: one master record, the isNew flag and a single
        /// details list, returning the service's NMessagge.
        /// </summary>
        public NMessagge AddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, System.Collections.Generic.List<Quot_Process_D> details) {
            return base.Channel.AddOrModifyPcs(userCode, one, isNew, details);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, System.Collections.Generic.List<Quot_Process_D> details, System.AsyncCallback callback, object asyncState) {
            // Its IAsyncResult must be paired with EndAddOrModifyPcs, which is where errors
            // surface.
            return base.Channel.BeginAddOrModifyPcs(userCode, one, isNew, details, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndAddOrModifyPcs(System.IAsyncResult result) {
            return base.Channel.EndAddOrModifyPcs(result);
        }
        
        /// <summary>
        /// Index order userCode, one, isNew, details mirrors the array built in
        /// AddOrModifyPcsAsync, with index 2 unboxed to bool.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyPcs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Quot_Process_M one = ((Quot_Process_M)(inValues[1]));
            bool isNew = ((bool)(inValues[2]));
            System.Collections.Generic.List<Quot_Process_D> details = ((System.Collections.Generic.List<Quot_Process_D>)(inValues[3]));
            return this.BeginAddOrModifyPcs(userCode, one, isNew, details, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply as the only element of the results array.
        /// </summary>
        private object[] OnEndAddOrModifyPcs(System.IAsyncResult result) {
            NMessagge retVal = this.EndAddOrModifyPcs(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome to AddOrModifyPcsCompleted subscribers, or drops it if there are
        /// none.
        /// </summary>
        private void OnAddOrModifyPcsCompleted(object state) {
            if ((this.AddOrModifyPcsCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrModifyPcsCompleted(this, new AddOrModifyPcsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrModifyPcsAsync(UserCode userCode, Quot_Process_M one, bool isNew, System.Collections.Generic.List<Quot_Process_D> details) {
            // Null userState overload.
            this.AddOrModifyPcsAsync(userCode, one, isNew, details, null);
        }
        
        /// <remarks/>
        public void AddOrModifyPcsAsync(UserCode userCode, Quot_Process_M one, bool isNew, System.Collections.Generic.List<Quot_Process_D> details, object userState) {
            // Lazy one-time delegate creation, as for the other operations.
            if ((this.onBeginAddOrModifyPcsDelegate == null)) {
                this.onBeginAddOrModifyPcsDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginAddOrModifyPcs);
            }
            if ((this.onEndAddOrModifyPcsDelegate == null)) {
                this.onEndAddOrModifyPcsDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndAddOrModifyPcs);
            }
            if ((this.onAddOrModifyPcsCompletedDelegate == null)) {
                this.onAddOrModifyPcsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyPcsCompleted);
            }
            // The four-element array is read back by position in OnBeginAddOrModifyPcs.
            base.InvokeAsync(this.onBeginAddOrModifyPcsDelegate, new object[] {
                        userCode,
                        one,
                        isNew,
                        details}, this.onEndAddOrModifyPcsDelegate, this.onAddOrModifyPcsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public event System.EventHandler<AddOrModifyPcsCompletedEventArgs> AddOrModifyPcsCompleted;
        /// <summary>
        /// Saves a single part model in one call; unlike the product and process saves there is no
        /// isNew flag or detail list.
        /// </summary>
        public NMessagge SavePartModel(UserCode userCode, Quot_Part_Model one) {
            return base.Channel.SavePartModel(userCode, one);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSavePartModel(UserCode userCode, Quot_Part_Model one, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same two inputs.
            return base.Channel.BeginSavePartModel(userCode, one, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndSavePartModel(System.IAsyncResult result) {
            return base.Channel.EndSavePartModel(result);
        }
        
        /// <summary>
        /// Index 0 is userCode and index 1 the part model, as packed by SavePartModelAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSavePartModel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Quot_Part_Model one = ((Quot_Part_Model)(inValues[1]));
            return this.BeginSavePartModel(userCode, one, callback, asyncState);
        }
        
        /// <summary>
        /// The NMessagge reply becomes element 0 of e.Results.
        /// </summary>
        private object[] OnEndSavePartModel(System.IAsyncResult result) {
            NMessagge retVal = this.EndSavePartModel(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the captured context only when a handler is attached.
        /// </summary>
        private void OnSavePartModelCompleted(object state) {
            if ((this.SavePartModelCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.SavePartModelCompleted(this, new SavePartModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SavePartModelAsync(UserCode userCode, Quot_Part_Model one) {
            // Null userState overload.
            this.SavePartModelAsync(userCode, one, null);
        }
        
        /// <remarks/>
        public void SavePartModelAsync(UserCode userCode, Quot_Part_Model one, object userState) {
            // Caches the three delegates on first use.
            if ((this.onBeginSavePartModelDelegate == null)) {
                this.onBeginSavePartModelDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginSavePartModel);
            }
            if ((this.onEndSavePartModelDelegate == null)) {
                this.onEndSavePartModelDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndSavePartModel);
            }
            if ((this.onSavePartModelCompletedDelegate == null)) {
                this.onSavePartModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSavePartModelCompleted);
            }
            // The two-element argument array must stay in step with OnBeginSavePartModel's
            // indexes.
            base.InvokeAsync(this.onBeginSavePartModelDelegate, new object[] {
                        userCode,
                        one}, this.onEndSavePartModelDelegate, this.onSavePartModelCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public event System.EventHandler<SavePartModelCompletedEventArgs> SavePartModelCompleted;
        /// <summary>
        /// The product model to delete is identified by count, modular and name together, all sent
        /// as given. The NMessagge reply reports the service's outcome.
        /// </summary>
        public NMessagge DeleteProductModel(UserCode userCode, QuotCode count, string modular, string name) {
            return base.Channel.DeleteProductModel(userCode, count, modular, name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteProductModel(UserCode userCode, QuotCode count, string modular, string name, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same four inputs.
            return base.Channel.BeginDeleteProductModel(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndDeleteProductModel(System.IAsyncResult result) {
            return base.Channel.EndDeleteProductModel(result);
        }
        
        /// <summary>
        /// Reads count, modular and name at indexes 1 to 3, after userCode at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteProductModel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            QuotCode count = ((QuotCode)(inValues[1]));
            string modular = ((string)(inValues[2]));
            string name = ((string)(inValues[3]));
            return this.BeginDeleteProductModel(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <summary>
        /// Single-element results array holding the reply.
        /// </summary>
        private object[] OnEndDeleteProductModel(System.IAsyncResult result) {
            NMessagge retVal = this.EndDeleteProductModel(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome to DeleteProductModelCompleted subscribers only if any are
        /// attached.
        /// </summary>
        private void OnDeleteProductModelCompleted(object state) {
            if ((this.DeleteProductModelCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteProductModelCompleted(this, new DeleteProductModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteProductModelAsync(UserCode userCode, QuotCode count, string modular, string name) {
            // Null userState overload.
            this.DeleteProductModelAsync(userCode, count, modular, name, null);
        }
        
        /// <remarks/>
        public void DeleteProductModelAsync(UserCode userCode, QuotCode count, string modular, string name, object userState) {
            // One-time creation of the delete-product delegates.
            if ((this.onBeginDeleteProductModelDelegate == null)) {
                this.onBeginDeleteProductModelDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginDeleteProductModel);
            }
            if ((this.onEndDeleteProductModelDelegate == null)) {
                this.onEndDeleteProductModelDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndDeleteProductModel);
            }
            if ((this.onDeleteProductModelCompletedDelegate == null)) {
                this.onDeleteProductModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteProductModelCompleted);
            }
            // Argument order userCode, count, modular, name is what OnBeginDeleteProductModel
            // reads back by index.
            base.InvokeAsync(this.onBeginDeleteProductModelDelegate, new object[] {
                        userCode,
                        count,
                        modular,
                        name}, this.onEndDeleteProductModelDelegate, this.onDeleteProductModelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same four identifying arguments as DeleteProductModel but calls the service's
        /// DeleteProcessData operation.
        /// </summary>
        public NMessagge DeleteProcessData(UserCode userCode, QuotCode count, string modular, string name) {
            return base.Channel.DeleteProcessData(userCode, count, modular, name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteProcessData(UserCode userCode, QuotCode count, string modular, string name, System.AsyncCallback callback, object asyncState) {
            // Its IAsyncResult must be finished with EndDeleteProcessData.
            return base.Channel.BeginDeleteProcessData(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NMessagge EndDeleteProcessData(System.IAsyncResult result) {
            return base.Channel.EndDeleteProcessData(result);
        }
        
        /// <summary>
        /// Same index layout as the product-model delete adapter.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteProcessData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            QuotCode count = ((QuotCode)(inValues[1]));
            string modular = ((string)(inValues[2]));
            string name = ((string)(inValues[3]));
            return this.BeginDeleteProcessData(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the reply as element 0.
        /// </summary>
        private object[] OnEndDeleteProcessData(System.IAsyncResult result) {
            NMessagge retVal = this.EndDeleteProcessData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteProcessDataCompleted when subscribed, and otherwise drops the result.
        /// </summary>
        private void OnDeleteProcessDataCompleted(object state) {
            if ((this.DeleteProcessDataCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteProcessDataCompleted(this, new DeleteProcessDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteProcessDataAsync(UserCode userCode, QuotCode count, string modular, string name) {
            // Null userState overload.
            this.DeleteProcessDataAsync(userCode, count, modular, name, null);
        }
        
        /// <remarks/>
        public void DeleteProcessDataAsync(UserCode userCode, QuotCode count, string modular, string name, object userState) {
            // Lazily creates and caches the delegates.
            if ((this.onBeginDeleteProcessDataDelegate == null)) {
                this.onBeginDeleteProcessDataDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate(this.OnBeginDeleteProcessData);
            }
            if ((this.onEndDeleteProcessDataDelegate == null)) {
                this.onEndDeleteProcessDataDelegate = new System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate(this.OnEndDeleteProcessData);
            }
            if ((this.onDeleteProcessDataCompletedDelegate == null)) {
                this.onDeleteProcessDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteProcessDataCompleted);
            }
            // The four arguments are packed in the order OnBeginDeleteProcessData unpacks them.
            base.InvokeAsync(this.onBeginDeleteProcessDataDelegate, new object[] {
                        userCode,
                        count,
                        modular,
                        name}, this.onEndDeleteProcessDataDelegate, this.onDeleteProcessDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the master record and fills d1, d2 and msg through out parameters. The outs come
        /// first in the signature, and the lookup key is count, modular and name.
        /// </summary>
        public Quot_Product_Model_M GetSingleProductModel(out System.Collections.Generic.List<Quot_Product_Model_D1> d1, out System.Collections.Generic.List<Quot_Product_Model_D2> d2, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name) {
            return base.Channel.GetSingleProductModel(out d1, out d2, out msg, userCode, count, modular, name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSingleProductModel(UserCode userCode, QuotCode count, string modular, string name, System.AsyncCallback callback, object asyncState) {
            // The Begin form carries only the inputs; the three out values and the master record
            // all come back from EndGetSingleProductModel.
            return base.Channel.BeginGetSingleProductModel(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Quot_Product_Model_M EndGetSingleProductModel(out System.Collections.Generic.List<Quot_Product_Model_D1> d1, out System.Collections.Generic.List<Quot_Product_Model_D2> d2, out NMessagge msg, System.IAsyncResult result) {
            // Fills d1, d2 and msg from the reply and returns the master record, or throws the
            // call's error.
            return base.Channel.EndGetSingleProductModel(out d1, out d2, out msg, result);
        }
        
        /// <summary>
        /// Unpacks the four lookup inputs by index in the same layout as the delete adapters.
        /// </summary>
        private System.IAsyncResult OnBeginGetSingleProductModel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            QuotCode count = ((QuotCode)(inValues[1]));
            string modular = ((string)(inValues[2]));
            string name = ((string)(inValues[3]));
            return this.BeginGetSingleProductModel(userCode, count, modular, name, callback, asyncState);
        }
        
        /// <summary>
        /// Turns the three out values and the return value into one results array for the
        /// event-based form.
        /// </summary>
        private object[] OnEndGetSingleProductModel(System.IAsyncResult result) {
            // GetDefaultValueForInitialization gives default(T), here null for these reference
            // types, so each variable holds a value before the End call overwrites it through out.
            System.Collections.Generic.List<Quot_Product_Model_D1> d1 = this.GetDefaultValueForInitialization<System.Collections.Generic.List<Quot_Product_Model_D1>>();
            System.Collections.Generic.List<Quot_Product_Model_D2> d2 = this.GetDefaultValueForInitialization<System.Collections.Generic.List<Quot_Product_Model_D2>>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            // If the End call throws, the array below is never built and InvokeAsync reports the
            // exception as e.Error.
            Quot_Product_Model_M retVal = this.EndGetSingleProductModel(out d1, out d2, out msg, result);
            // Order is d1, d2, msg, retVal, so the master record sits at index 3 of e.Results;
            // reordering changes which value GetSingleProductModelCompletedEventArgs finds at each
            // index.
            return new object[] {
                    d1,
                    d2,
                    msg,
                    retVal};
        }
        
        /// <summary>
        /// Hands the four-element results array to GetSingleProductModelCompletedEventArgs on the
        /// captured context, or does nothing without a subscriber.
        /// </summary>
        private void OnGetSingleProductModelCompleted(object state) {
            if ((this.GetSingleProductModelCompleted != null)) {
                System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSingleProductModelCompleted(this, new GetSingleProductModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
