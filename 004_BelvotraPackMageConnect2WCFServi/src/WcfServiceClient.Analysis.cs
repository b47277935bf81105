/*
 * Wraps remote analysis queries on the IWcfService contract so each can be called three ways:
 * blocking, through a Begin/End pair, or through an Async method that later raises a Completed
 * event. The blocking and Begin/End members pass their arguments straight to the channel that
 * ClientBase supplies. Each Async method packs its arguments into an object array, and
 * ClientBase.InvokeAsync hands that array to a private OnBegin helper, which unpacks it by
 * position and calls the matching Begin method. The OnEnd helper then calls the End method and
 * packs the return value, plus any out values, into a new array, which an OnCompleted helper wraps
 * in typed event args before raising the event. Across calls the only shared state is a set of
 * per-operation delegate fields, created on first use and reused afterwards.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    using System;
    
    
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Completion callback given to InvokeAsync as a SendOrPostCallback. Its state argument is
        /// the ClientBase.InvokeAsyncCompletedEventArgs built once the end step has run, holding
        /// the packed result array, any exception, the cancel flag and the caller's userState.
        /// </summary>
        private void OnGetRegAnalyseDataCompleted(object state) {
            // With no handler subscribed, the result is silently dropped. That includes any error
            // recorded in e.Error, so a failed call with no listener raises nothing anywhere.
            if ((this.GetRegAnalyseDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are passed through unchanged, so the
                // typed args receive the Results array in exactly the positions the end helper
                // produced.
                this.GetRegAnalyseDataCompleted(this, new GetRegAnalyseDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRegAnalyseDataAsync(UserCode userCode, string sql) {
            // Passing null as userState means every call made through this overload reports a null
            // UserState in its Completed event, so handlers can't tell overlapping calls apart by
            // that field.
            this.GetRegAnalyseDataAsync(userCode, sql, null);
        }
        
        /// <remarks/>
        public void GetRegAnalyseDataAsync(UserCode userCode, string sql, object userState) {
            // Each delegate field is assigned only while still null. The first Async call on this
            // client instance builds the delegate, and every later call reuses that same instance
            // instead of allocating a new one.
            if ((this.onBeginGetRegAnalyseDataDelegate == null)) {
                this.onBeginGetRegAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetRegAnalyseData);
            }
            if ((this.onEndGetRegAnalyseDataDelegate == null)) {
                this.onEndGetRegAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetRegAnalyseData);
            }
            // The completion delegate is a SendOrPostCallback because InvokeAsync posts it through
            // the synchronization context current when the call starts. A call started on a UI
            // thread therefore raises its Completed event back on that thread.
            if ((this.onGetRegAnalyseDataCompletedDelegate == null)) {
                this.onGetRegAnalyseDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRegAnalyseDataCompleted);
            }
            // InvokeAsync returns at once. The argument array goes to the begin delegate, the
            // array returned by the end delegate becomes e.Results, and the completion delegate
            // runs last with the userState attached.
            this.InvokeAsync(this.onBeginGetRegAnalyseDataDelegate, new object[] {
                        userCode,
                        sql}, this.onEndGetRegAnalyseDataDelegate, this.onGetRegAnalyseDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public RegAnalyseData[] GetPayAnalyseData(UserCode userCode) {
            // Blocking form that waits on the channel proxy for the reply. A fault or
            // communication failure surfaces here as an exception, not through the Completed
            // event.
            return base.Channel.GetPayAnalyseData(userCode);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPayAnalyseData(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState pass through untouched. The returned IAsyncResult must
            // later be given to EndGetPayAnalyseData to obtain the data or the error.
            return base.Channel.BeginGetPayAnalyseData(userCode, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RegAnalyseData[] EndGetPayAnalyseData(System.IAsyncResult result) {
            // Any exception from the remote call is thrown from this End call, not from Begin.
            // When InvokeAsync drives the call, ClientBase catches that exception and reports it
            // as e.Error instead.
            return base.Channel.EndGetPayAnalyseData(result);
        }
        
        private System.IAsyncResult OnBeginGetPayAnalyseData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 matches the one-element array built in GetPayAnalyseDataAsync. The cast is a
            // hard cast, so an element of another type throws InvalidCastException, while null
            // passes through as a null UserCode.
            UserCode userCode = ((UserCode)(inValues[0]));
            return this.BeginGetPayAnalyseData(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetPayAnalyseData(System.IAsyncResult result) {
            RegAnalyseData[] retVal = this.EndGetPayAnalyseData(result);
            // Even a single return value is wrapped in a one-element array, because every end
            // delegate must return object[]. Here retVal sits at index 0 of the later e.Results.
            return new object[] {
                    retVal};
        }

        private void OnGetPayAnalyseDataCompleted(object state) {
            // This follows the same pattern as the other completion helpers: with no subscriber
            // the outcome, success or error, is discarded.
            if ((this.GetPayAnalyseDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPayAnalyseDataCompleted(this, new GetPayAnalyseDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetPayAnalyseDataAsync(UserCode userCode) {
            // Forwards with a null userState, so the Completed event for calls made this way
            // carries no caller tag.
            this.GetPayAnalyseDataAsync(userCode, null);
        }

        /// <remarks/>
        public void GetPayAnalyseDataAsync(UserCode userCode, object userState) {
            // Lazy creation runs without locking. The delegates only wrap instance methods, so
            // whichever instance ends up stored behaves the same.
            if ((this.onBeginGetPayAnalyseDataDelegate == null)) {
                this.onBeginGetPayAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetPayAnalyseData);
            }
            if ((this.onEndGetPayAnalyseDataDelegate == null)) {
                this.onEndGetPayAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetPayAnalyseData);
            }
            if ((this.onGetPayAnalyseDataCompletedDelegate == null)) {
                this.onGetPayAnalyseDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPayAnalyseDataCompleted);
            }
            // The array holds just userCode, which OnBeginGetPayAnalyseData reads back from index
            // 0. The array's length and order must stay in step with that helper.
            this.InvokeAsync(this.onBeginGetPayAnalyseDataDelegate, new object[] {
                        userCode}, this.onEndGetPayAnalyseDataDelegate, this.onGetPayAnalyseDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public RegAnalyseData[] GetRreqAnalyseDataByRegion(UserCode userCode, string sql, System.Nullable<System.DateTime> dt) {
            // dt is nullable, so a caller can send null, which stays distinct from
            // DateTime.MinValue all the way to the service.
            return base.Channel.GetRreqAnalyseDataByRegion(userCode, sql, dt);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRreqAnalyseDataByRegion(UserCode userCode, string sql, System.Nullable<System.DateTime> dt, System.AsyncCallback callback, object asyncState) {
            // All three arguments plus the callback state go to the channel unchanged. Nothing is
            // checked on the client side, including the sql text.
            return base.Channel.BeginGetRreqAnalyseDataByRegion(userCode, sql, dt, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RegAnalyseData[] EndGetRreqAnalyseDataByRegion(System.IAsyncResult result) {
            // This returns the same RegAnalyseData array type as the pay and custom queries, so
            // one result handler can process any of them.
            return base.Channel.EndGetRreqAnalyseDataByRegion(result);
        }
        
        private System.IAsyncResult OnBeginGetRreqAnalyseDataByRegion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Positions 0 to 2 mirror the array built in GetRreqAnalyseDataByRegionAsync:
            // userCode, sql, then dt.
            UserCode userCode = ((UserCode)(inValues[0]));
            string sql = ((string)(inValues[1]));
            // Casting a boxed element to Nullable<DateTime> accepts both a boxed DateTime and
            // null. A null element becomes a nullable with no value rather than throwing, unlike
            // the plain DateTime casts used by the box-use helpers.
            System.Nullable<System.DateTime> dt = ((System.Nullable<System.DateTime>)(inValues[2]));
            return this.BeginGetRreqAnalyseDataByRegion(userCode, sql, dt, callback, asyncState);
        }
        
        private object[] OnEndGetRreqAnalyseDataByRegion(System.IAsyncResult result) {
            // The End call rethrows any remote failure. Under InvokeAsync that exception is
            // captured and shows up as e.Error instead of escaping this method.
            RegAnalyseData[] retVal = this.EndGetRreqAnalyseDataByRegion(result);
            return new object[] {
                    retVal};
        }

        private void OnGetRreqAnalyseDataByRegionCompleted(object state) {
            // If the event has no handlers, the region query's result or error is lost.
            if ((this.GetRreqAnalyseDataByRegionCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRreqAnalyseDataByRegionCompleted(this, new GetRreqAnalyseDataByRegionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetRreqAnalyseDataByRegionAsync(UserCode userCode, string sql, System.Nullable<System.DateTime> dt) {
            // The four-argument overload is the one that caches delegates and starts the call.
            // This one only adds a null userState.
            this.GetRreqAnalyseDataByRegionAsync(userCode, sql, dt, null);
        }

        /// <remarks/>
        public void GetRreqAnalyseDataByRegionAsync(UserCode userCode, string sql, System.Nullable<System.DateTime> dt, object userState) {
            // Each of the three delegate fields is set at most once per client instance; later
            // calls reuse it.
            if ((this.onBeginGetRreqAnalyseDataByRegionDelegate == null)) {
                this.onBeginGetRreqAnalyseDataByRegionDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetRreqAnalyseDataByRegion);
            }
            if ((this.onEndGetRreqAnalyseDataByRegionDelegate == null)) {
                this.onEndGetRreqAnalyseDataByRegionDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetRreqAnalyseDataByRegion);
            }
            if ((this.onGetRreqAnalyseDataByRegionCompletedDelegate == null)) {
                this.onGetRreqAnalyseDataByRegionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRreqAnalyseDataByRegionCompleted);
            }
            // The boxed dt keeps its null-or-value state through the array, which is why the
            // matching helper unboxes it as Nullable<DateTime>.
            this.InvokeAsync(this.onBeginGetRreqAnalyseDataByRegionDelegate, new object[] {
                        userCode,
                        sql,
                        dt}, this.onEndGetRreqAnalyseDataByRegionDelegate, this.onGetRreqAnalyseDataByRegionCompletedDelegate, userState);
        }

        /// <remarks/>
        public RegAnalyseData[] GetCustomAnalyseData(UserCode userCode, string dtFrom, string dtTo, bool regOrUse) {
            // The date bounds travel as strings. This client neither parses nor validates them, so
            // their format is whatever the service accepts.
            return base.Channel.GetCustomAnalyseData(userCode, dtFrom, dtTo, regOrUse);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCustomAnalyseData(UserCode userCode, string dtFrom, string dtTo, bool regOrUse, System.AsyncCallback callback, object asyncState) {
            // regOrUse is a plain bool passed through, together with the callback and state, to
            // the channel's Begin call.
            return base.Channel.BeginGetCustomAnalyseData(userCode, dtFrom, dtTo, regOrUse, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RegAnalyseData[] EndGetCustomAnalyseData(System.IAsyncResult result) {
            // The End call blocks until the reply is complete if the operation has not yet
            // finished.
            return base.Channel.EndGetCustomAnalyseData(result);
        }
        
        private System.IAsyncResult OnBeginGetCustomAnalyseData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indices 0 to 3 must match the four-element array built in GetCustomAnalyseDataAsync.
            UserCode userCode = ((UserCode)(inValues[0]));
            string dtFrom = ((string)(inValues[1]));
            string dtTo = ((string)(inValues[2]));
            // Unboxing to bool needs a boxed bool in slot 3. A null element throws
            // NullReferenceException, and any other type throws InvalidCastException.
            bool regOrUse = ((bool)(inValues[3]));
            return this.BeginGetCustomAnalyseData(userCode, dtFrom, dtTo, regOrUse, callback, asyncState);
        }
        
        private object[] OnEndGetCustomAnalyseData(System.IAsyncResult result) {
            // A single return value means the packed array has length 1 with retVal at index 0.
            RegAnalyseData[] retVal = this.EndGetCustomAnalyseData(result);
            return new object[] {
                    retVal};
        }

        private void OnGetCustomAnalyseDataCompleted(object state) {
            // The cast always holds for callbacks posted by InvokeAsync, because that is the only
            // object ClientBase supplies as state.
            if ((this.GetCustomAnalyseDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomAnalyseDataCompleted(this, new GetCustomAnalyseDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetCustomAnalyseDataAsync(UserCode userCode, string dtFrom, string dtTo, bool regOrUse) {
            // Forwards with a null userState.
            this.GetCustomAnalyseDataAsync(userCode, dtFrom, dtTo, regOrUse, null);
        }

        /// <remarks/>
        public void GetCustomAnalyseDataAsync(UserCode userCode, string dtFrom, string dtTo, bool regOrUse, object userState) {
            // Delegates are created on the first call only and then reused for every later
            // custom-analysis request on this client.
            if ((this.onBeginGetCustomAnalyseDataDelegate == null)) {
                this.onBeginGetCustomAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetCustomAnalyseData);
            }
            if ((this.onEndGetCustomAnalyseDataDelegate == null)) {
                this.onEndGetCustomAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetCustomAnalyseData);
            }
            if ((this.onGetCustomAnalyseDataCompletedDelegate == null)) {
                this.onGetCustomAnalyseDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomAnalyseDataCompleted);
            }
            // Four values are boxed in this order: userCode, dtFrom, dtTo, regOrUse.
            // OnBeginGetCustomAnalyseData depends on that order.
            this.InvokeAsync(this.onBeginGetCustomAnalyseDataDelegate, new object[] {
                        userCode,
                        dtFrom,
                        dtTo,
                        regOrUse}, this.onEndGetCustomAnalyseDataDelegate, this.onGetCustomAnalyseDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public RegAnalyseData[] GetCustomPayData(UserCode userCode, string dtFrom, string dtTo) {
            // This takes the same string date bounds as GetCustomAnalyseData but has no regOrUse
            // flag. It still returns RegAnalyseData rows.
            return base.Channel.GetCustomPayData(userCode, dtFrom, dtTo);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCustomPayData(UserCode userCode, string dtFrom, string dtTo, System.AsyncCallback callback, object asyncState) {
            // The Begin call passes the two string bounds and callback state straight to the
            // channel.
            return base.Channel.BeginGetCustomPayData(userCode, dtFrom, dtTo, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RegAnalyseData[] EndGetCustomPayData(System.IAsyncResult result) {
            // Remote errors surface here, or in e.Error when InvokeAsync is driving the call.
            return base.Channel.EndGetCustomPayData(result);
        }
        
        private System.IAsyncResult OnBeginGetCustomPayData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slots 0 to 2 match the three-element array built in GetCustomPayDataAsync. String
            // casts let null elements through as null.
            UserCode userCode = ((UserCode)(inValues[0]));
            string dtFrom = ((string)(inValues[1]));
            string dtTo = ((string)(inValues[2]));
            return this.BeginGetCustomPayData(userCode, dtFrom, dtTo, callback, asyncState);
        }
        
        private object[] OnEndGetCustomPayData(System.IAsyncResult result) {
            RegAnalyseData[] retVal = this.EndGetCustomPayData(result);
            // The result is packed into a one-element array for InvokeAsync.
            return new object[] {
                    retVal};
        }

        private void OnGetCustomPayDataCompleted(object state) {
            // No subscriber means the pay result is discarded.
            if ((this.GetCustomPayDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomPayDataCompleted(this, new GetCustomPayDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetCustomPayDataAsync(UserCode userCode, string dtFrom, string dtTo) {
            // Forwards with a null userState.
            this.GetCustomPayDataAsync(userCode, dtFrom, dtTo, null);
        }

        /// <remarks/>
        public void GetCustomPayDataAsync(UserCode userCode, string dtFrom, string dtTo, object userState) {
            // The delegate fields are shared by every GetCustomPayDataAsync call on this instance,
            // and each is built once.
            if ((this.onBeginGetCustomPayDataDelegate == null)) {
                this.onBeginGetCustomPayDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetCustomPayData);
            }
            if ((this.onEndGetCustomPayDataDelegate == null)) {
                this.onEndGetCustomPayDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetCustomPayData);
            }
            if ((this.onGetCustomPayDataCompletedDelegate == null)) {
                this.onGetCustomPayDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomPayDataCompleted);
            }
            // The argument order here defines the indices read back in OnBeginGetCustomPayData.
            this.InvokeAsync(this.onBeginGetCustomPayDataDelegate, new object[] {
                        userCode,
                        dtFrom,
                        dtTo}, this.onEndGetCustomPayDataDelegate, this.onGetCustomPayDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public FreqAnaData[] GetFreqAnalyseData(out int totalCount, UserCode userCode, int skipNum, int takeNum) {
            // totalCount is filled from the reply alongside the returned page. skipNum and takeNum
            // are sent unchanged, so this client applies no paging limits; for example, skip 20
            // and take 10 simply reach the service as 20 and 10.
            return base.Channel.GetFreqAnalyseData(out totalCount, userCode, skipNum, takeNum);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreqAnalyseData(UserCode userCode, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            // The Begin form has no out parameter. totalCount only becomes available when
            // EndGetFreqAnalyseData is called.
            return base.Channel.BeginGetFreqAnalyseData(userCode, skipNum, takeNum, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FreqAnaData[] EndGetFreqAnalyseData(out int totalCount, System.IAsyncResult result) {
            // This returns both the page array and, through out, the total count that came with
            // the same reply.
            return base.Channel.EndGetFreqAnalyseData(out totalCount, result);
        }
        
        private System.IAsyncResult OnBeginGetFreqAnalyseData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // Unboxing to int needs boxed ints in slots 1 and 2. Null or another numeric type such
            // as a boxed long throws instead of converting.
            int skipNum = ((int)(inValues[1]));
            int takeNum = ((int)(inValues[2]));
            return this.BeginGetFreqAnalyseData(userCode, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetFreqAnalyseData(System.IAsyncResult result) {
            // GetDefaultValueForInitialization<int>() yields default(int), which is 0. The
            // variable holds that value until the End call overwrites it through out.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            FreqAnaData[] retVal = this.EndGetFreqAnalyseData(out totalCount, result);
            // The layout is totalCount at index 0 and the page array at index 1, with the out
            // value ahead of the return value. The completed-event args receive this array as
            // Results.
            return new object[] {
                    totalCount,
                    retVal};
        }

        private void OnGetFreqAnalyseDataCompleted(object state) {
            // With no handler, both the count and the page are dropped.
            if ((this.GetFreqAnalyseDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFreqAnalyseDataCompleted(this, new GetFreqAnalyseDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetFreqAnalyseDataAsync(UserCode userCode, int skipNum, int takeNum) {
            // Forwards with a null userState.
            this.GetFreqAnalyseDataAsync(userCode, skipNum, takeNum, null);
        }

        /// <remarks/>
        public void GetFreqAnalyseDataAsync(UserCode userCode, int skipNum, int takeNum, object userState) {
            // These delegates are cached per instance in the same way as those of the other
            // operations.
            if ((this.onBeginGetFreqAnalyseDataDelegate == null)) {
                this.onBeginGetFreqAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFreqAnalyseData);
            }
            if ((this.onEndGetFreqAnalyseDataDelegate == null)) {
                this.onEndGetFreqAnalyseDataDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFreqAnalyseData);
            }
            if ((this.onGetFreqAnalyseDataCompletedDelegate == null)) {
                this.onGetFreqAnalyseDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreqAnalyseDataCompleted);
            }
            // skipNum and takeNum are boxed here and unboxed at indices 1 and 2 by
            // OnBeginGetFreqAnalyseData, so the two methods must stay in step.
            this.InvokeAsync(this.onBeginGetFreqAnalyseDataDelegate, new object[] {
                        userCode,
                        skipNum,
                        takeNum}, this.onEndGetFreqAnalyseDataDelegate, this.onGetFreqAnalyseDataCompletedDelegate, userState);
        }

        /// <remarks/>
        public FreqAnaData[] GetFreqAnalyseDataByTime(out int totalCount, UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum) {
            // This is the time-bounded variant of the frequency query. Either bound may be null,
            // and the out totalCount comes back from the same reply as the page.
            return base.Channel.GetFreqAnalyseDataByTime(out totalCount, userCode, dateFrom, dateTo, skipNum, takeNum);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFreqAnalyseDataByTime(UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            // Both nullable bounds, the paging pair, and the callback state are passed through
            // unchanged.
            return base.Channel.BeginGetFreqAnalyseDataByTime(userCode, dateFrom, dateTo, skipNum, takeNum, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FreqAnaData[] EndGetFreqAnalyseDataByTime(out int totalCount, System.IAsyncResult result) {
            // totalCount is assigned only by this End call.
            return base.Channel.EndGetFreqAnalyseDataByTime(out totalCount, result);
        }
        
        private System.IAsyncResult OnBeginGetFreqAnalyseDataByTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // The nullable casts at indices 1 and 2 turn null elements into bounds with no value
            // instead of throwing.
            System.Nullable<System.DateTime> dateFrom = ((System.Nullable<System.DateTime>)(inValues[1]));
            System.Nullable<System.DateTime> dateTo = ((System.Nullable<System.DateTime>)(inValues[2]));
            // The int unboxing at indices 3 and 4 requires non-null boxed ints.
            int skipNum = ((int)(inValues[3]));
            int takeNum = ((int)(inValues[4]));
            return this.BeginGetFreqAnalyseDataByTime(userCode, dateFrom, dateTo, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetFreqAnalyseDataByTime(System.IAsyncResult result) {
            // This starts at 0 and is replaced by the service's count once the End call returns.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            FreqAnaData[] retVal = this.EndGetFreqAnalyseDataByTime(out totalCount, result);
            // The packed layout is totalCount then page array, matching the position rule used by
            // GetFreqAnalyseData.
            return new object[] {
                    totalCount,
                    retVal};
        }

        private void OnGetFreqAnalyseDataByTimeCompleted(object state) {
            // An unhandled completion drops the result and any error.
            if ((this.GetFreqAnalyseDataByTimeCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFreqAnalyseDataByTimeCompleted(this, new GetFreqAnalyseDataByTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetFreqAnalyseDataByTimeAsync(UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum) {
            // Forwards with a null userState.
            this.GetFreqAnalyseDataByTimeAsync(userCode, dateFrom, dateTo, skipNum, takeNum, null);
        }

        /// <remarks/>
        public void GetFreqAnalyseDataByTimeAsync(UserCode userCode, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, int skipNum, int takeNum, object userState) {
            // Delegates are built on the first call for this operation, then reused.
            if ((this.onBeginGetFreqAnalyseDataByTimeDelegate == null)) {
                this.onBeginGetFreqAnalyseDataByTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetFreqAnalyseDataByTime);
            }
            if ((this.onEndGetFreqAnalyseDataByTimeDelegate == null)) {
                this.onEndGetFreqAnalyseDataByTimeDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetFreqAnalyseDataByTime);
            }
            if ((this.onGetFreqAnalyseDataByTimeCompletedDelegate == null)) {
                this.onGetFreqAnalyseDataByTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFreqAnalyseDataByTimeCompleted);
            }
            // This five-element array must keep the order userCode, dateFrom, dateTo, skipNum,
            // takeNum, because that is the order the begin helper reads.
            this.InvokeAsync(this.onBeginGetFreqAnalyseDataByTimeDelegate, new object[] {
                        userCode,
                        dateFrom,
                        dateTo,
                        skipNum,
                        takeNum}, this.onEndGetFreqAnalyseDataByTimeDelegate, this.onGetFreqAnalyseDataByTimeCompletedDelegate, userState);
        }

        /// <remarks/>
        public F_Get_LoadBoxData_ByUserResult[] GetBoxUseDataByUser(UserCode userCode, System.DateTime lmtTime, string id) {
            // lmtTime is a plain DateTime, so unlike the nullable bounds above a value must always
            // be supplied.
            return base.Channel.GetBoxUseDataByUser(userCode, lmtTime, id);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxUseDataByUser(UserCode userCode, System.DateTime lmtTime, string id, System.AsyncCallback callback, object asyncState) {
            // The Begin call passes lmtTime, id and the callback state to the channel unchanged.
            return base.Channel.BeginGetBoxUseDataByUser(userCode, lmtTime, id, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public F_Get_LoadBoxData_ByUserResult[] EndGetBoxUseDataByUser(System.IAsyncResult result) {
            // This returns per-user box rows, or throws the remote failure.
            return base.Channel.EndGetBoxUseDataByUser(result);
        }
        
        private System.IAsyncResult OnBeginGetBoxUseDataByUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // Unboxing to plain DateTime throws NullReferenceException on a null element rather
            // than yielding an empty date. The array built by the Async method always holds a
            // boxed value here.
            System.DateTime lmtTime = ((System.DateTime)(inValues[1]));
            string id = ((string)(inValues[2]));
            return this.BeginGetBoxUseDataByUser(userCode, lmtTime, id, callback, asyncState);
        }
        
        private object[] OnEndGetBoxUseDataByUser(System.IAsyncResult result) {
            // The result is wrapped as the single element of the Results array.
            F_Get_LoadBoxData_ByUserResult[] retVal = this.EndGetBoxUseDataByUser(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBoxUseDataByUserCompleted(object state) {
            // Without a subscriber the box-use result is discarded.
            if ((this.GetBoxUseDataByUserCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxUseDataByUserCompleted(this, new GetBoxUseDataByUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetBoxUseDataByUserAsync(UserCode userCode, System.DateTime lmtTime, string id) {
            // Forwards with a null userState.
            this.GetBoxUseDataByUserAsync(userCode, lmtTime, id, null);
        }

        /// <remarks/>
        public void GetBoxUseDataByUserAsync(UserCode userCode, System.DateTime lmtTime, string id, object userState) {
            // These delegates are created once per client instance and reused.
            if ((this.onBeginGetBoxUseDataByUserDelegate == null)) {
                this.onBeginGetBoxUseDataByUserDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxUseDataByUser);
            }
            if ((this.onEndGetBoxUseDataByUserDelegate == null)) {
                this.onEndGetBoxUseDataByUserDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxUseDataByUser);
            }
            if ((this.onGetBoxUseDataByUserCompletedDelegate == null)) {
                this.onGetBoxUseDataByUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxUseDataByUserCompleted);
            }
            // The argument order is userCode, lmtTime, id, matching the unpacking in
            // OnBeginGetBoxUseDataByUser.
            this.InvokeAsync(this.onBeginGetBoxUseDataByUserDelegate, new object[] {
                        userCode,
                        lmtTime,
                        id}, this.onEndGetBoxUseDataByUserDelegate, this.onGetBoxUseDataByUserCompletedDelegate, userState);
        }

        /// <remarks/>
        public F_Get_LoadBox_AnaDataResult[] GetBoxUseDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list) {
            // list is a string array sent as given. This client checks neither a null nor an empty
            // array.
            return base.Channel.GetBoxUseDataByBoxID(userCode, lmtTime, list);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxUseDataByBoxID(UserCode userCode, System.DateTime lmtTime, string[] list, System.AsyncCallback callback, object asyncState) {
            // The array reference, lmtTime and the callback state are passed straight to the
            // channel.
            return base.Channel.BeginGetBoxUseDataByBoxID(userCode, lmtTime, list, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public F_Get_LoadBox_AnaDataResult[] EndGetBoxUseDataByBoxID(System.IAsyncResult result) {
            // This returns F_Get_LoadBox_AnaDataResult rows, the same element type
            // GetAllBoxAnaData returns.
            return base.Channel.EndGetBoxUseDataByBoxID(result);
        }
        
        private System.IAsyncResult OnBeginGetBoxUseDataByBoxID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.DateTime lmtTime = ((System.DateTime)(inValues[1]));
            // The cast to string[] accepts null. Any other element type throws
            // InvalidCastException.
            string[] list = ((string[])(inValues[2]));
            return this.BeginGetBoxUseDataByBoxID(userCode, lmtTime, list, callback, asyncState);
        }
        
        private object[] OnEndGetBoxUseDataByBoxID(System.IAsyncResult result) {
            // The result is packed as a one-element array for InvokeAsync.
            F_Get_LoadBox_AnaDataResult[] retVal = this.EndGetBoxUseDataByBoxID(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBoxUseDataByBoxIDCompleted(object state) {
            // Without a subscriber the result is dropped.
            if ((this.GetBoxUseDataByBoxIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxUseDataByBoxIDCompleted(this, new GetBoxUseDataByBoxIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetBoxUseDataByBoxIDAsync(UserCode userCode, System.DateTime lmtTime, string[] list) {
            // Forwards with a null userState.
            this.GetBoxUseDataByBoxIDAsync(userCode, lmtTime, list, null);
        }

        /// <remarks/>
        public void GetBoxUseDataByBoxIDAsync(UserCode userCode, System.DateTime lmtTime, string[] list, object userState) {
            // The delegate fields are lazily created and then shared by every call of this
            // operation.
            if ((this.onBeginGetBoxUseDataByBoxIDDelegate == null)) {
                this.onBeginGetBoxUseDataByBoxIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxUseDataByBoxID);
            }
            if ((this.onEndGetBoxUseDataByBoxIDDelegate == null)) {
                this.onEndGetBoxUseDataByBoxIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetBoxUseDataByBoxID);
            }
            if ((this.onGetBoxUseDataByBoxIDCompletedDelegate == null)) {
                this.onGetBoxUseDataByBoxIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxUseDataByBoxIDCompleted);
            }
            // list is stored by reference in the argument array, so changing the caller's array
            // before the begin step runs would change what is sent.
            this.InvokeAsync(this.onBeginGetBoxUseDataByBoxIDDelegate, new object[] {
                        userCode,
                        lmtTime,
                        list}, this.onEndGetBoxUseDataByBoxIDDelegate, this.onGetBoxUseDataByBoxIDCompletedDelegate, userState);
        }

        /// <remarks/>
        public F_Get_LoadBox_AnaDataResult[] GetAllBoxAnaData(out int totalCount, out System.DateTime lmtTimeOut, UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum) {
            // Two values come back through out: totalCount, and lmtTimeOut, a DateTime from the
            // reply that is separate from the lmtTime sent in.
            return base.Channel.GetAllBoxAnaData(out totalCount, out lmtTimeOut, userCode, lmtTime, skipNum, takeNum);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllBoxAnaData(UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            // The Begin form omits both out values. They are returned only by EndGetAllBoxAnaData.
            return base.Channel.BeginGetAllBoxAnaData(userCode, lmtTime, skipNum, takeNum, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public F_Get_LoadBox_AnaDataResult[] EndGetAllBoxAnaData(out int totalCount, out System.DateTime lmtTimeOut, System.IAsyncResult result) {
            // totalCount and lmtTimeOut are assigned from the same reply as the returned rows.
            return base.Channel.EndGetAllBoxAnaData(out totalCount, out lmtTimeOut, result);
        }
        
        private System.IAsyncResult OnBeginGetAllBoxAnaData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            System.DateTime lmtTime = ((System.DateTime)(inValues[1]));
            // Slots 2 and 3 must hold boxed ints, and slot 1 a boxed DateTime. Null in any of them
            // throws NullReferenceException.
            int skipNum = ((int)(inValues[2]));
            int takeNum = ((int)(inValues[3]));
            return this.BeginGetAllBoxAnaData(userCode, lmtTime, skipNum, takeNum, callback, asyncState);
        }
        
        private object[] OnEndGetAllBoxAnaData(System.IAsyncResult result) {
            // Both out targets start at their type defaults, 0 and DateTime.MinValue, until the
            // End call fills them.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            System.DateTime lmtTimeOut = this.GetDefaultValueForInitialization<System.DateTime>();
            F_Get_LoadBox_AnaDataResult[] retVal = this.EndGetAllBoxAnaData(out totalCount, out lmtTimeOut, result);
            // The layout is totalCount, lmtTimeOut, then rows: out values in declaration order
            // with the return value last. For example, 57 total rows with 10 returned packs as
            // [57, lmtTimeOut, array of 10].
            return new object[] {
                    totalCount,
                    lmtTimeOut,
                    retVal};
        }

        private void OnGetAllBoxAnaDataCompleted(object state) {
            // If no handler is attached, the rows, count, time and any error are all discarded.
            if ((this.GetAllBoxAnaDataCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllBoxAnaDataCompleted(this, new GetAllBoxAnaDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetAllBoxAnaDataAsync(UserCode userCode, System.DateTime lmtTime, int skipNum, int takeNum) {
            // Forwards the query with a null userState, so the Completed event carries no caller
            // tag.
            this.GetAllBoxAnaDataAsync(userCode, lmtTime, skipNum, takeNum, null);
        }
    }
}
