/*
 * Provides the quotation service's paper, system paper type, print-loss and accessory operations,
 * each in up to three calling styles. The blocking style and the Begin/End style go straight
 * through base.Channel. In the event-based style, XxxAsync packs its arguments into an object[]
 * and hands them, with three delegates it caches in fields on first use, to
 * ClientBase.InvokeAsync. InvokeAsync then calls OnBeginXxx, which unpacks the array by position
 * and calls BeginXxx. When the reply arrives, OnEndXxx calls EndXxx and flattens its outputs into
 * an object[]. OnXxxCompleted then raises the operation's completed event with typed args built
 * from that array, so the array positions written by XxxAsync and read by OnBeginXxx must stay in
 * step.
 */
namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>, Belvotra.Quotation.ServiceReference.IQuotSvc {
        
        /// <summary>
        /// Starts the event-based fetch for one user and operate ID and returns at once. The
        /// outcome reaches subscribers of the matching completed event, not the caller, and
        /// userState comes back unchanged in those event args so a caller with several requests in
        /// flight can tell them apart.
        /// </summary>
        public void GetUserPaperDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            // Each of the three delegates is created only when its field is still null and is then
            // kept, so every later call on this client instance reuses the same delegate objects
            // instead of allocating new ones.
            if ((this.onBeginGetUserPaperDetailDelegate == null)) {
                this.onBeginGetUserPaperDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetUserPaperDetail);
            }
            if ((this.onEndGetUserPaperDetailDelegate == null)) {
                this.onEndGetUserPaperDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetUserPaperDetail);
            }
            if ((this.onGetUserPaperDetailCompletedDelegate == null)) {
                this.onGetUserPaperDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserPaperDetailCompleted);
            }
            // InvokeAsync runs the begin delegate with this array and runs the end delegate when
            // the channel finishes. It then posts the completed callback through the
            // synchronization context captured on entry, so a call started on a UI thread raises
            // its event back on that thread. The begin handler reads userCode at index 0 and
            // operateID at index 1.
            base.InvokeAsync(this.onBeginGetUserPaperDetailDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetUserPaperDetailDelegate, this.onGetUserPaperDetailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form: waits for the service reply and returns its NMessagge. serialNo is filled
        /// from the reply, and faults or communication failures surface as exceptions thrown from
        /// this call.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge AddOrModifyPaperD(out int serialNo, Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Paper_D d) {
            return base.Channel.AddOrModifyPaperD(out serialNo, userCode, isNew, d);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this Begin/End pair from default IntelliSense lists. The
        /// pair stays public, and OnBeginAddOrModifyPaperD and OnEndAddOrModifyPaperD route the
        /// event-based path through it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyPaperD(Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Paper_D d, System.AsyncCallback callback, object asyncState) {
            // Returns an IAsyncResult without waiting. The callback fires when the reply arrives,
            // and the caller must then pass that result to EndAddOrModifyPaperD to get the message
            // and serial number.
            return base.Channel.BeginAddOrModifyPaperD(userCode, isNew, d, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddOrModifyPaperD(out int serialNo, System.IAsyncResult result) {
            // serialNo and the returned message come only from the completed operation. Following
            // the IAsyncResult pattern, calling End before completion waits for it, and a service
            // fault is thrown here rather than from Begin.
            return base.Channel.EndAddOrModifyPaperD(out serialNo, result);
        }
        
        /// <summary>
        /// Reads the arguments by fixed position from the array built in AddOrModifyPaperDAsync as
        /// {userCode, isNew, d}. For example, a call with (u, true, d) arrives as inValues[1] ==
        /// true. If the slots drift out of step, a wrong type throws InvalidCastException, and a
        /// null at index 1 fails when unboxed to bool.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyPaperD(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            bool isNew = ((bool)(inValues[1]));
            Belvotra.Quotation.ServiceReference.Quot_Paper_D d = ((Belvotra.Quotation.ServiceReference.Quot_Paper_D)(inValues[2]));
            return this.BeginAddOrModifyPaperD(userCode, isNew, d, callback, asyncState);
        }
        
        /// <summary>
        /// Runs once the channel reports completion and turns the End call's two outputs into the
        /// flat object[] that InvokeAsync carries to OnAddOrModifyPaperDCompleted. If End throws,
        /// InvokeAsync places the exception in the completed args' Error instead.
        /// </summary>
        private object[] OnEndAddOrModifyPaperD(System.IAsyncResult result) {
            // GetDefaultValueForInitialization<int>() yields default(int), which is 0. It only
            // gives the local a definite value before it is passed as out, and the End call
            // assigns the real serial number when it returns normally.
            int serialNo_local = base.GetDefaultValueForInitialization<int>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddOrModifyPaperD(out serialNo_local, result);
            // The out value goes first and the return value second. A serial number 17 with
            // message m becomes {17, m}, and AddOrModifyPaperDCompletedEventArgs receives this
            // array as Results, so any reader of Results by index depends on this order.
            return new object[] {
                        serialNo_local,
                        retVal};
        }
        
        /// <summary>
        /// The state argument is the InvokeAsyncCompletedEventArgs that InvokeAsync built. It holds
        /// either the Results array or an Error, together with the Cancelled flag and the caller's
        /// userState.
        /// </summary>
        private void OnAddOrModifyPaperDCompleted(object state) {
            // When nobody has subscribed to the event, the outcome is dropped here, including any
            // Error, and nothing else reports it.
            if ((this.addOrModifyPaperDCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                // Rewraps the generic args in the operation's own args type so that handlers get
                // typed access instead of indexing the raw object[] themselves.
                this.addOrModifyPaperDCompleted(this, new AddOrModifyPaperDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload for callers with one request at a time: it forwards with a null userState, so
        /// handlers see UserState as null.
        /// </summary>
        public void AddOrModifyPaperDAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Paper_D d) {
            this.AddOrModifyPaperDAsync(userCode, isNew, d, null);
        }
        
        /// <summary>
        /// Event-based entry point for adding or modifying a detail record. isNew is sent as given,
        /// and the assigned serial number comes back only through the completed event's args.
        /// </summary>
        public void AddOrModifyPaperDAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Paper_D d, object userState) {
            // Lazy caching as in the other Async methods: the begin, end and completed delegates
            // are each built once per client instance and reused on every later call.
            if ((this.onBeginAddOrModifyPaperDDelegate == null)) {
                this.onBeginAddOrModifyPaperDDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginAddOrModifyPaperD);
            }
            if ((this.onEndAddOrModifyPaperDDelegate == null)) {
                this.onEndAddOrModifyPaperDDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndAddOrModifyPaperD);
            }
            if ((this.onAddOrModifyPaperDCompletedDelegate == null)) {
                this.onAddOrModifyPaperDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyPaperDCompleted);
            }
            // The order {userCode, isNew, d} must match the indices 0, 1 and 2 that
            // OnBeginAddOrModifyPaperD reads. Adding a parameter means changing both places
            // together.
            base.InvokeAsync(this.onBeginAddOrModifyPaperDDelegate, new object[] {
                        userCode,
                        isNew,
                        d}, this.onEndAddOrModifyPaperDDelegate, this.onAddOrModifyPaperDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the header record one together with the delBrands and delTypes strings in a single
        /// request and returns the service's NMessagge. This operation has no out values.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge SaveUserPaperMain(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Paper_M one, string delBrands, string delTypes) {
            return base.Channel.SaveUserPaperMain(userCode, one, delBrands, delTypes);
        }
        
        /// <summary>
        /// Advanced-only Begin half for SaveUserPaperMain. The caller keeps the returned
        /// IAsyncResult and passes it to EndSaveUserPaperMain.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveUserPaperMain(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Paper_M one, string delBrands, string delTypes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserPaperMain(userCode, one, delBrands, delTypes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndSaveUserPaperMain(System.IAsyncResult result) {
            return base.Channel.EndSaveUserPaperMain(result);
        }
        
        /// <summary>
        /// Four positional slots filled by SaveUserPaperMainAsync as {userCode, one, delBrands,
        /// delTypes}. The (string) casts accept null, so empty deletion arguments pass through
        /// unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginSaveUserPaperMain(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Paper_M one = ((Belvotra.Quotation.ServiceReference.Quot_Paper_M)(inValues[1]));
            string delBrands = ((string)(inValues[2]));
            string delTypes = ((string)(inValues[3]));
            return this.BeginSaveUserPaperMain(userCode, one, delBrands, delTypes, callback, asyncState);
        }
        
        /// <summary>
        /// Only a return value exists here, so the array has a single element, {retVal}, and
        /// Results[0] is the message.
        /// </summary>
        private object[] OnEndSaveUserPaperMain(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndSaveUserPaperMain(result);
            return new object[] {
                        retVal};
        }
        
        /// <summary>
        /// Fires the saveUserPaperMainCompleted event with typed args, or does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnSaveUserPaperMainCompleted(object state) {
            if ((this.saveUserPaperMainCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.saveUserPaperMainCompleted(this, new SaveUserPaperMainCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SaveUserPaperMainAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Paper_M one, string delBrands, string delTypes) {
            this.SaveUserPaperMainAsync(userCode, one, delBrands, delTypes, null);
        }
        
        /// <summary>
        /// Starts SaveUserPaperMain without blocking. The NMessagge, or the error, arrives later
        /// through the completed event.
        /// </summary>
        public void SaveUserPaperMainAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Paper_M one, string delBrands, string delTypes, object userState) {
            if ((this.onBeginSaveUserPaperMainDelegate == null)) {
                this.onBeginSaveUserPaperMainDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginSaveUserPaperMain);
            }
            if ((this.onEndSaveUserPaperMainDelegate == null)) {
                this.onEndSaveUserPaperMainDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndSaveUserPaperMain);
            }
            if ((this.onSaveUserPaperMainCompletedDelegate == null)) {
                this.onSaveUserPaperMainCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserPaperMainCompleted);
            }
            // The four values go in the order OnBeginSaveUserPaperMain unpacks them. Swapping
            // delBrands and delTypes here would not fail the cast, since both are strings, and
            // would silently send them the wrong way round.
            base.InvokeAsync(this.onBeginSaveUserPaperMainDelegate, new object[] {
                        userCode,
                        one,
                        delBrands,
                        delTypes}, this.onEndSaveUserPaperMainDelegate, this.onSaveUserPaperMainCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends typeName with the user's code and returns whatever NMessagge the service produces.
        /// The answer is carried entirely in that message, because there is no other output.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge IsSystemPaperUsing(Belvotra.Quotation.ServiceReference.UserCode userCode, string typeName) {
            return base.Channel.IsSystemPaperUsing(userCode, typeName);
        }
        
        /// <summary>
        /// Begin half for IsSystemPaperUsing. Completion is signalled through callback or the
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsSystemPaperUsing(Belvotra.Quotation.ServiceReference.UserCode userCode, string typeName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsSystemPaperUsing(userCode, typeName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndIsSystemPaperUsing(System.IAsyncResult result) {
            return base.Channel.EndIsSystemPaperUsing(result);
        }
        
        /// <summary>
        /// Two slots, {userCode, typeName}, as packed by IsSystemPaperUsingAsync. A null typeName
        /// passes the string cast.
        /// </summary>
        private System.IAsyncResult OnBeginIsSystemPaperUsing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string typeName = ((string)(inValues[1]));
            return this.BeginIsSystemPaperUsing(userCode, typeName, callback, asyncState);
        }
        
        /// <summary>
        /// Single-element result array, with the message at index 0.
        /// </summary>
        private object[] OnEndIsSystemPaperUsing(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndIsSystemPaperUsing(result);
            return new object[] {
                        retVal};
        }
        
        /// <summary>
        /// Raises isSystemPaperUsingCompleted only when it has subscribers. The args carry Error
        /// instead of a result when the End call threw.
        /// </summary>
        private void OnIsSystemPaperUsingCompleted(object state) {
            if ((this.isSystemPaperUsingCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.isSystemPaperUsingCompleted(this, new IsSystemPaperUsingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void IsSystemPaperUsingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string typeName) {
            this.IsSystemPaperUsingAsync(userCode, typeName, null);
        }
        
        /// <summary>
        /// Event-based form of IsSystemPaperUsing. Delegates are cached on first use, as in the
        /// other operations.
        /// </summary>
        public void IsSystemPaperUsingAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string typeName, object userState) {
            if ((this.onBeginIsSystemPaperUsingDelegate == null)) {
                this.onBeginIsSystemPaperUsingDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginIsSystemPaperUsing);
            }
            if ((this.onEndIsSystemPaperUsingDelegate == null)) {
                this.onEndIsSystemPaperUsingDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndIsSystemPaperUsing);
            }
            if ((this.onIsSystemPaperUsingCompletedDelegate == null)) {
                this.onIsSystemPaperUsingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsSystemPaperUsingCompleted);
            }
            // Order userCode then typeName, matching OnBeginIsSystemPaperUsing.
            base.InvokeAsync(this.onBeginIsSystemPaperUsingDelegate, new object[] {
                        userCode,
                        typeName}, this.onEndIsSystemPaperUsingDelegate, this.onIsSystemPaperUsingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a delTypes string and a newDatas list in one request, so the deletions and
        /// additions travel together. Returns the service's NMessagge.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge SaveSystemPaperType(Belvotra.Quotation.ServiceReference.UserCode userCode, string delTypes, System.Collections.Generic.List<string> newDatas) {
            return base.Channel.SaveSystemPaperType(userCode, delTypes, newDatas);
        }
        
        /// <summary>
        /// Begin half for SaveSystemPaperType. newDatas is serialized by the channel as part of
        /// this request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveSystemPaperType(Belvotra.Quotation.ServiceReference.UserCode userCode, string delTypes, System.Collections.Generic.List<string> newDatas, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSystemPaperType(userCode, delTypes, newDatas, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndSaveSystemPaperType(System.IAsyncResult result) {
            return base.Channel.EndSaveSystemPaperType(result);
        }
        
        /// <summary>
        /// inValues[2] is cast to List&lt;string&gt;, so the slot must hold exactly that type or
        /// null. SaveSystemPaperTypeAsync guarantees this through its parameter type.
        /// </summary>
        private System.IAsyncResult OnBeginSaveSystemPaperType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string delTypes = ((string)(inValues[1]));
            System.Collections.Generic.List<string> newDatas = ((System.Collections.Generic.List<string>)(inValues[2]));
            return this.BeginSaveSystemPaperType(userCode, delTypes, newDatas, callback, asyncState);
        }
        
        /// <summary>
        /// Return-only operation, so Results has one element.
        /// </summary>
        private object[] OnEndSaveSystemPaperType(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndSaveSystemPaperType(result);
            return new object[] {
                        retVal};
        }
        
        /// <summary>
        /// Typed completion for SaveSystemPaperType. Results are dropped when no handler is
        /// attached.
        /// </summary>
        private void OnSaveSystemPaperTypeCompleted(object state) {
            if ((this.saveSystemPaperTypeCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.saveSystemPaperTypeCompleted(this, new SaveSystemPaperTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SaveSystemPaperTypeAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string delTypes, System.Collections.Generic.List<string> newDatas) {
            this.SaveSystemPaperTypeAsync(userCode, delTypes, newDatas, null);
        }
        
        /// <summary>
        /// Non-blocking SaveSystemPaperType. The caller should not change newDatas until the
        /// completed event fires, because the list is only read when the begin delegate runs.
        /// </summary>
        public void SaveSystemPaperTypeAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string delTypes, System.Collections.Generic.List<string> newDatas, object userState) {
            if ((this.onBeginSaveSystemPaperTypeDelegate == null)) {
                this.onBeginSaveSystemPaperTypeDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginSaveSystemPaperType);
            }
            if ((this.onEndSaveSystemPaperTypeDelegate == null)) {
                this.onEndSaveSystemPaperTypeDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndSaveSystemPaperType);
            }
            if ((this.onSaveSystemPaperTypeCompletedDelegate == null)) {
                this.onSaveSystemPaperTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveSystemPaperTypeCompleted);
            }
            // Packs {userCode, delTypes, newDatas} to match the unpack indices 0 to 2.
            base.InvokeAsync(this.onBeginSaveSystemPaperTypeDelegate, new object[] {
                        userCode,
                        delTypes,
                        newDatas}, this.onEndSaveSystemPaperTypeDelegate, this.onSaveSystemPaperTypeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike AddOrModifyPaperD, the record comes before isNew here, and no serial number is
        /// returned, only the NMessagge.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge AddOrModifyPrintLossEx(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Print_LossEx one, bool isNew) {
            return base.Channel.AddOrModifyPrintLossEx(userCode, one, isNew);
        }
        
        /// <summary>
        /// Begin half for AddOrModifyPrintLossEx. It takes the same argument order as the blocking
        /// form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyPrintLossEx(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Print_LossEx one, bool isNew, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddOrModifyPrintLossEx(userCode, one, isNew, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddOrModifyPrintLossEx(System.IAsyncResult result) {
            return base.Channel.EndAddOrModifyPrintLossEx(result);
        }
        
        /// <summary>
        /// Here isNew sits at index 2 and the record at index 1, the reverse of the paper and
        /// accessory detail operations. Code copied between these handlers must keep each
        /// operation's own positions.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyPrintLossEx(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Print_LossEx one = ((Belvotra.Quotation.ServiceReference.Quot_Print_LossEx)(inValues[1]));
            bool isNew = ((bool)(inValues[2]));
            return this.BeginAddOrModifyPrintLossEx(userCode, one, isNew, callback, asyncState);
        }
        
        /// <summary>
        /// Return-only operation: {retVal}.
        /// </summary>
        private object[] OnEndAddOrModifyPrintLossEx(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddOrModifyPrintLossEx(result);
            return new object[] {
                        retVal};
        }
        
        /// <summary>
        /// Raises addOrModifyPrintLossExCompleted with typed args when anyone listens.
        /// </summary>
        private void OnAddOrModifyPrintLossExCompleted(object state) {
            if ((this.addOrModifyPrintLossExCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.addOrModifyPrintLossExCompleted(this, new AddOrModifyPrintLossExCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddOrModifyPrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Print_LossEx one, bool isNew) {
            this.AddOrModifyPrintLossExAsync(userCode, one, isNew, null);
        }
        
        /// <summary>
        /// Event-based add or modify for a print-loss record, with the same lazy delegate caching
        /// as the other operations.
        /// </summary>
        public void AddOrModifyPrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Print_LossEx one, bool isNew, object userState) {
            if ((this.onBeginAddOrModifyPrintLossExDelegate == null)) {
                this.onBeginAddOrModifyPrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginAddOrModifyPrintLossEx);
            }
            if ((this.onEndAddOrModifyPrintLossExDelegate == null)) {
                this.onEndAddOrModifyPrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndAddOrModifyPrintLossEx);
            }
            if ((this.onAddOrModifyPrintLossExCompletedDelegate == null)) {
                this.onAddOrModifyPrintLossExCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrModifyPrintLossExCompleted);
            }
            // Order {userCode, one, isNew}, matching OnBeginAddOrModifyPrintLossEx.
            base.InvokeAsync(this.onBeginAddOrModifyPrintLossExDelegate, new object[] {
                        userCode,
                        one,
                        isNew}, this.onEndAddOrModifyPrintLossExDelegate, this.onAddOrModifyPrintLossExCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Fetches a Quot_Print_LossEx for the given count value. The service's status comes back
        /// through msg, separately from the returned record.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.Quot_Print_LossEx GetPrintLossEx(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            return base.Channel.GetPrintLossEx(out msg, userCode, count);
        }
        
        /// <summary>
        /// Begin half of GetPrintLossEx. Only the inputs go here, because msg is an output of End.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPrintLossEx(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrintLossEx(userCode, count, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.Quot_Print_LossEx EndGetPrintLossEx(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetPrintLossEx(out msg, result);
        }
        
        /// <summary>
        /// Two slots, {userCode, count}, as packed by GetPrintLossExAsync. A null at index 1 passes
        /// the reference-type cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrintLossEx(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            return this.BeginGetPrintLossEx(userCode, count, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the message and the record for the completed event.
        /// </summary>
        private object[] OnEndGetPrintLossEx(System.IAsyncResult result) {
            // default(NMessagge) is a starting value for the out argument, and EndGetPrintLossEx
            // replaces it when it returns normally.
            Belvotra.Quotation.ServiceReference.NMessagge msg_local = base.GetDefaultValueForInitialization<Belvotra.Quotation.ServiceReference.NMessagge>();
            Belvotra.Quotation.ServiceReference.Quot_Print_LossEx retVal = this.EndGetPrintLossEx(out msg_local, result);
            // The message goes at index 0 and the record at index 1. In this array the out value
            // always precedes the return value, even though the record is the method's main
            // result.
            return new object[] {
                        msg_local,
                        retVal};
        }
        
        /// <summary>
        /// Typed completion for GetPrintLossEx. Skipped when no handler is attached.
        /// </summary>
        private void OnGetPrintLossExCompleted(object state) {
            if ((this.getPrintLossExCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.getPrintLossExCompleted(this, new GetPrintLossExCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            this.GetPrintLossExAsync(userCode, count, null);
        }
        
        /// <summary>
        /// Non-blocking fetch of a print-loss record. Both the record and its message arrive
        /// through the completed event.
        /// </summary>
        public void GetPrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, object userState) {
            if ((this.onBeginGetPrintLossExDelegate == null)) {
                this.onBeginGetPrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetPrintLossEx);
            }
            if ((this.onEndGetPrintLossExDelegate == null)) {
                this.onEndGetPrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetPrintLossEx);
            }
            if ((this.onGetPrintLossExCompletedDelegate == null)) {
                this.onGetPrintLossExCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrintLossExCompleted);
            }
            // Order userCode then count, matching OnBeginGetPrintLossEx.
            base.InvokeAsync(this.onBeginGetPrintLossExDelegate, new object[] {
                        userCode,
                        count}, this.onEndGetPrintLossExDelegate, this.onGetPrintLossExCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the same userCode and count pair used by GetPrintLossEx and returns only an
        /// NMessagge.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge DeletePrintLossEx(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            return base.Channel.DeletePrintLossEx(userCode, count);
        }
        
        /// <summary>
        /// Begin half for DeletePrintLossEx.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeletePrintLossEx(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletePrintLossEx(userCode, count, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndDeletePrintLossEx(System.IAsyncResult result) {
            return base.Channel.EndDeletePrintLossEx(result);
        }
        
        /// <summary>
        /// Same two-slot layout as OnBeginGetPrintLossEx.
        /// </summary>
        private System.IAsyncResult OnBeginDeletePrintLossEx(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            return this.BeginDeletePrintLossEx(userCode, count, callback, asyncState);
        }
        
        /// <summary>
        /// Return-only operation, so the array holds one element.
        /// </summary>
        private object[] OnEndDeletePrintLossEx(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndDeletePrintLossEx(result);
            return new object[] {
                        retVal};
        }
        
        /// <summary>
        /// Raises deletePrintLossExCompleted with typed args when subscribed.
        /// </summary>
        private void OnDeletePrintLossExCompleted(object state) {
            if ((this.deletePrintLossExCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.deletePrintLossExCompleted(this, new DeletePrintLossExCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DeletePrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            this.DeletePrintLossExAsync(userCode, count, null);
        }
        
        /// <summary>
        /// Event-based delete, with the delegates cached once per client instance.
        /// </summary>
        public void DeletePrintLossExAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, object userState) {
            if ((this.onBeginDeletePrintLossExDelegate == null)) {
                this.onBeginDeletePrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginDeletePrintLossEx);
            }
            if ((this.onEndDeletePrintLossExDelegate == null)) {
                this.onEndDeletePrintLossExDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndDeletePrintLossEx);
            }
            if ((this.onDeletePrintLossExCompletedDelegate == null)) {
                this.onDeletePrintLossExCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeletePrintLossExCompleted);
            }
            // Packs {userCode, count} for OnBeginDeletePrintLossEx.
            base.InvokeAsync(this.onBeginDeletePrintLossExDelegate, new object[] {
                        userCode,
                        count}, this.onEndDeletePrintLossExDelegate, this.onDeletePrintLossExCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns one Quot_Accessory_M for the operate ID, with the service's status in msg.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.Quot_Accessory_M GetUserAccessoryM(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetUserAccessoryM(out msg, userCode, operateID);
        }
        
        /// <summary>
        /// Begin half of GetUserAccessoryM. It takes the same inputs as the blocking form, without
        /// msg.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserAccessoryM(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserAccessoryM(userCode, operateID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.Quot_Accessory_M EndGetUserAccessoryM(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetUserAccessoryM(out msg, result);
        }
        
        /// <summary>
        /// Reads userCode and operateID from slots 0 and 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserAccessoryM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetUserAccessoryM(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// Flattens the message and the record into the array carried to the completed handler.
        /// </summary>
        private object[] OnEndGetUserAccessoryM(System.IAsyncResult result) {
            // A default-initialized local that the End call's out argument overwrites.
            Belvotra.Quotation.ServiceReference.NMessagge msg_local = base.GetDefaultValueForInitialization<Belvotra.Quotation.ServiceReference.NMessagge>();
            Belvotra.Quotation.ServiceReference.Quot_Accessory_M retVal = this.EndGetUserAccessoryM(out msg_local, result);
            // Order {msg, record}, the same out-first layout used by GetPrintLossEx.
            return new object[] {
                        msg_local,
                        retVal};
        }
        
        /// <summary>
        /// Typed completion for GetUserAccessoryM.
        /// </summary>
        private void OnGetUserAccessoryMCompleted(object state) {
            if ((this.getUserAccessoryMCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.getUserAccessoryMCompleted(this, new GetUserAccessoryMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetUserAccessoryMAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetUserAccessoryMAsync(userCode, operateID, null);
        }
        
        /// <summary>
        /// Non-blocking fetch of the accessory header.
        /// </summary>
        public void GetUserAccessoryMAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetUserAccessoryMDelegate == null)) {
                this.onBeginGetUserAccessoryMDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetUserAccessoryM);
            }
            if ((this.onEndGetUserAccessoryMDelegate == null)) {
                this.onEndGetUserAccessoryMDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetUserAccessoryM);
            }
            if ((this.onGetUserAccessoryMCompletedDelegate == null)) {
                this.onGetUserAccessoryMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAccessoryMCompleted);
            }
            // Order userCode then operateID.
            base.InvokeAsync(this.onBeginGetUserAccessoryMDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetUserAccessoryMDelegate, this.onGetUserAccessoryMCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the detail records for the operate ID as a list, with the status in msg. The
        /// same inputs as GetUserAccessoryM retrieve the details instead of the header.
        /// </summary>
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Accessory_D> GetUserAccessoryDetail(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            return base.Channel.GetUserAccessoryDetail(out msg, userCode, operateID);
        }
        
        /// <summary>
        /// Begin half for GetUserAccessoryDetail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserAccessoryDetail(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserAccessoryDetail(userCode, operateID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Accessory_D> EndGetUserAccessoryDetail(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetUserAccessoryDetail(out msg, result);
        }
        
        /// <summary>
        /// Two-slot unpack, identical in layout to OnBeginGetUserAccessoryM.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserAccessoryDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            string operateID = ((string)(inValues[1]));
            return this.BeginGetUserAccessoryDetail(userCode, operateID, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the message and the list for the completed event.
        /// </summary>
        private object[] OnEndGetUserAccessoryDetail(System.IAsyncResult result) {
            // A placeholder value for the out argument until EndGetUserAccessoryDetail assigns it.
            Belvotra.Quotation.ServiceReference.NMessagge msg_local = base.GetDefaultValueForInitialization<Belvotra.Quotation.ServiceReference.NMessagge>();
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Accessory_D> retVal = this.EndGetUserAccessoryDetail(out msg_local, result);
            // The message goes at index 0 and the list at index 1.
            return new object[] {
                        msg_local,
                        retVal};
        }
        
        /// <summary>
        /// Typed completion for GetUserAccessoryDetail. Dropped when unsubscribed.
        /// </summary>
        private void OnGetUserAccessoryDetailCompleted(object state) {
            if ((this.getUserAccessoryDetailCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.getUserAccessoryDetailCompleted(this, new GetUserAccessoryDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetUserAccessoryDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID) {
            this.GetUserAccessoryDetailAsync(userCode, operateID, null);
        }
        
        /// <summary>
        /// Non-blocking fetch of the accessory details.
        /// </summary>
        public void GetUserAccessoryDetailAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetUserAccessoryDetailDelegate == null)) {
                this.onBeginGetUserAccessoryDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetUserAccessoryDetail);
            }
            if ((this.onEndGetUserAccessoryDetailDelegate == null)) {
                this.onEndGetUserAccessoryDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetUserAccessoryDetail);
            }
            if ((this.onGetUserAccessoryDetailCompletedDelegate == null)) {
                this.onGetUserAccessoryDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAccessoryDetailCompleted);
            }
            // Order userCode then operateID.
            base.InvokeAsync(this.onBeginGetUserAccessoryDetailDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetUserAccessoryDetailDelegate, this.onGetUserAccessoryDetailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Mirrors AddOrModifyPaperD for accessory rows: isNew precedes d, and the service's serial
        /// number comes back through serialNo.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.NMessagge AddOrModifyAccessoryD(out int serialNo, Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Accessory_D d) {
            return base.Channel.AddOrModifyAccessoryD(out serialNo, userCode, isNew, d);
        }
        
        /// <summary>
        /// Begin half for AddOrModifyAccessoryD, with the same argument order as the blocking call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrModifyAccessoryD(Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Accessory_D d, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddOrModifyAccessoryD(userCode, isNew, d, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddOrModifyAccessoryD(out int serialNo, System.IAsyncResult result) {
            return base.Channel.EndAddOrModifyAccessoryD(out serialNo, result);
        }
        
        /// <summary>
        /// Layout {userCode, isNew, d}, with the boxed bool at index 1 as in the paper detail
        /// handler.
        /// </summary>
        private System.IAsyncResult OnBeginAddOrModifyAccessoryD(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            bool isNew = ((bool)(inValues[1]));
            Belvotra.Quotation.ServiceReference.Quot_Accessory_D d = ((Belvotra.Quotation.ServiceReference.Quot_Accessory_D)(inValues[2]));
            return this.BeginAddOrModifyAccessoryD(userCode, isNew, d, callback, asyncState);
        }
        
        /// <summary>
        /// Serial number and message are gathered for the completed handler.
        /// </summary>
        private object[] OnEndAddOrModifyAccessoryD(System.IAsyncResult result) {
            // default(int), which is 0, serves only as the initial value before End assigns the
            // actual serial number.
            int serialNo_local = base.GetDefaultValueForInitialization<int>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddOrModifyAccessoryD(out serialNo_local, result);
            // The serial number goes at index 0 and the message at index 1. For example, serial
            // number 5 with message m becomes {5, m}.
            return new object[] {
                        serialNo_local,
                        retVal};
        }
        
        /// <summary>
        /// Raises addOrModifyAccessoryDCompleted with typed args. Nothing happens when no handler
        /// is attached.
        /// </summary>
        private void OnAddOrModifyAccessoryDCompleted(object state) {
            if ((this.addOrModifyAccessoryDCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.addOrModifyAccessoryDCompleted(this, new AddOrModifyAccessoryDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the userState overload with null, so the completed args for this call carry
        /// a null UserState.
        /// </summary>
        public void AddOrModifyAccessoryDAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, bool isNew, Belvotra.Quotation.ServiceReference.Quot_Accessory_D d) {
            this.AddOrModifyAccessoryDAsync(userCode, isNew, d, null);
        }
    }
}
