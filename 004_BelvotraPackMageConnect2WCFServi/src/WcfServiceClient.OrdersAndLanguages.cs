/*
 * A client proxy for a set of remote service operations: user tracking, sales promotions, orders,
 * paid boxes, charge-box usage, and multi-language texts with their sorting, copying and backups.
 * Each operation is reachable in three ways that end in the same channel call. The synchronous
 * method blocks on base.Channel. The Begin/End pair follows the IAsyncResult pattern. The
 * event-based Async method hands private OnBegin/OnEnd/OnCompleted adapters to
 * ClientBase.InvokeAsync, and these raise the operation's Completed event. Every operation returns
 * an NMessagge, and any extra results come back through out parameters, which the async path
 * carries inside the object array delivered as e.Results.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    
    /// <remarks/>
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        
        /// <summary>
        /// ClientBase.InvokeAsync calls this end adapter once the begun call has finished. It calls
        /// EndGetUseTrackByUserID to collect the out array and the NMessagge, then packs both into
        /// the object array that later becomes e.Results.
        /// </summary>
        private object[] OnEndGetUseTrackByUserID(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns default(T), which is null for this array
            // type. It only satisfies definite assignment, because the End call either overwrites
            // data or throws.
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[] data = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[]>();
            // A service fault or communication failure is raised here. InvokeAsync catches it and
            // reports it as e.Error instead of letting it reach the caller of the Async method.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetUseTrackByUserID(out data, result);
            // The order is data first, then result1. InvokeAsync passes this array unchanged as
            // e.Results, so any code that reads it by position depends on this order.
            return new object[] {
                    data,
                    result1};
        }
        
        /// <summary>
        /// This runs through the SendOrPostCallback that InvokeAsync posts when the call completes.
        /// The post goes to the synchronization context captured when the call started, such as a
        /// UI thread, if there was one.
        /// </summary>
        private void OnGetUseTrackByUserIDCompleted(object state) {
            // With no subscriber, the results and any error are discarded here, and nothing is
            // rethrown to the code that started the call.
            if ((this.GetUseTrackByUserIDCompleted != null)) {
                // The cast holds because this callback is registered only with InvokeAsync, which
                // supplies its own completed-event arguments as the state object.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the
                // operation-specific args type, with this client as the sender.
                this.GetUseTrackByUserIDCompleted(this, new GetUseTrackByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUseTrackByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID) {
            // This convenience overload passes a null userState. Completions of overlapping calls
            // then cannot be told apart by e.UserState.
            this.GetUseTrackByUserIDAsync(userCode, targetUserID, null);
        }
        
        /// <remarks/>
        public void GetUseTrackByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, object userState) {
            // The three adapter delegates are created on first use and stored in instance fields,
            // so later calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginGetUseTrackByUserIDDelegate == null)) {
                this.onBeginGetUseTrackByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetUseTrackByUserID);
            }
            if ((this.onEndGetUseTrackByUserIDDelegate == null)) {
                this.onEndGetUseTrackByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetUseTrackByUserID);
            }
            // The completion callback is a SendOrPostCallback rather than a plain delegate because
            // InvokeAsync posts it through the captured synchronization context.
            if ((this.onGetUseTrackByUserIDCompletedDelegate == null)) {
                this.onGetUseTrackByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUseTrackByUserIDCompleted);
            }
            // InvokeAsync passes this array to the begin delegate as inValues and returns
            // immediately. The outcome arrives later through GetUseTrackByUserIDCompleted, with
            // userState handed back as e.UserState.
            base.InvokeAsync(this.onBeginGetUseTrackByUserIDDelegate, new object[] {
                        userCode,
                        targetUserID}, this.onEndGetUseTrackByUserIDDelegate, this.onGetUseTrackByUserIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetSalesPromotions(out Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            // This synchronous call blocks until the channel returns a reply or throws. data is
            // filled from the reply, and the NMessagge comes back as the return value.
            return base.Channel.GetSalesPromotions(out data, userCode);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSalesPromotions(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // The begin half returns at once. callback runs when the reply arrives, and asyncState
            // is exposed as the result's AsyncState. The returned IAsyncResult must be passed to
            // EndGetSalesPromotions to obtain data.
            return base.Channel.BeginGetSalesPromotions(userCode, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetSalesPromotions(out Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[] data, System.IAsyncResult result) {
            // The end half blocks if the call has not finished yet and rethrows any fault. data is
            // only assigned once this returns normally.
            return base.Channel.EndGetSalesPromotions(out data, result);
        }
        
        /// <summary>
        /// This begin adapter is used only through GetSalesPromotionsAsync, which packs a
        /// one-element array, so inValues[0] is the userCode.
        /// </summary>
        private System.IAsyncResult OnBeginGetSalesPromotions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A null userCode passes through this cast unchanged, because casting a null reference
            // does not throw.
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // callback and asyncState come from InvokeAsync and are forwarded untouched. That is
            // how ClientBase learns the call has finished and calls the end adapter.
            return this.BeginGetSalesPromotions(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter mirrors OnEndGetUseTrackByUserID. It turns the out array and the
        /// NMessagge into the positional results array.
        /// </summary>
        private object[] OnEndGetSalesPromotions(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[] data = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[]>();
            // Calling the public End method, rather than the channel directly, keeps the async
            // path identical to a manual Begin/End pair.
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetSalesPromotions(out data, result);
            // The result holds two entries, data then result1, and becomes e.Results for
            // GetSalesPromotionsCompleted.
            return new object[] {
                    data,
                    result1};
        }
        
        /// <summary>
        /// This completion dispatcher for GetSalesPromotions runs on the context captured by
        /// InvokeAsync.
        /// </summary>
        private void OnGetSalesPromotionsCompleted(object state) {
            // Without handlers, any error from the call is silently dropped.
            if ((this.GetSalesPromotionsCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Both the error and the cancelled flag are forwarded, so subscribers must check
                // them before reading results.
                this.GetSalesPromotionsCompleted(this, new GetSalesPromotionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSalesPromotionsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            // This overload has no user state, so e.UserState will be null in the completed event.
            this.GetSalesPromotionsAsync(userCode, null);
        }
        
        /// <remarks/>
        public void GetSalesPromotionsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            // The delegates are created lazily once per client instance and reused for every later
            // GetSalesPromotionsAsync call.
            if ((this.onBeginGetSalesPromotionsDelegate == null)) {
                this.onBeginGetSalesPromotionsDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetSalesPromotions);
            }
            if ((this.onEndGetSalesPromotionsDelegate == null)) {
                this.onEndGetSalesPromotionsDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetSalesPromotions);
            }
            if ((this.onGetSalesPromotionsCompletedDelegate == null)) {
                this.onGetSalesPromotionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSalesPromotionsCompleted);
            }
            // The single-element array { userCode } must match what OnBeginGetSalesPromotions
            // reads at index 0.
            base.InvokeAsync(this.onBeginGetSalesPromotionsDelegate, new object[] {
                        userCode}, this.onEndGetSalesPromotionsDelegate, this.onGetSalesPromotionsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetOrdersListByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID) {
            // This synchronous call sends userCode and targetUserID together in one request. data
            // receives the orders array from the reply.
            return base.Channel.GetOrdersListByUserID(out data, userCode, targetUserID);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOrdersListByUserID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState) {
            // This starts the call without blocking. The matching EndGetOrdersListByUserID must
            // receive this same IAsyncResult.
            return base.Channel.BeginGetOrdersListByUserID(userCode, targetUserID, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetOrdersListByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[] data, System.IAsyncResult result) {
            // The end half yields the orders array through data and returns the NMessagge. Faults
            // are rethrown here.
            return base.Channel.EndGetOrdersListByUserID(out data, result);
        }
        
        /// <summary>
        /// inValues follows the order packed in GetOrdersListByUserIDAsync: index 0 is userCode and
        /// index 1 is targetUserID.
        /// </summary>
        private System.IAsyncResult OnBeginGetOrdersListByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // If the packing order changed, this cast would fail with InvalidCastException,
            // because index 1 must hold a string or null.
            string targetUserID = ((string)(inValues[1]));
            return this.BeginGetOrdersListByUserID(userCode, targetUserID, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter collects the orders array and the status message into a results array.
        /// </summary>
        private object[] OnEndGetOrdersListByUserID(System.IAsyncResult result) {
            // The placeholder is null, and EndGetOrdersListByUserID always replaces it when it
            // returns normally.
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[] data = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[]>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetOrdersListByUserID(out data, result);
            // The positional layout is data at 0 and result1 at 1, and it is passed on as
            // e.Results.
            return new object[] {
                    data,
                    result1};
        }
        
        /// <summary>
        /// This raises GetOrdersListByUserIDCompleted on the captured context when a handler is
        /// attached.
        /// </summary>
        private void OnGetOrdersListByUserIDCompleted(object state) {
            if ((this.GetOrdersListByUserIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // InvokeAsyncCompletedEventArgs is re-wrapped into
                // GetOrdersListByUserIDCompletedEventArgs without any change to its values.
                this.GetOrdersListByUserIDCompleted(this, new GetOrdersListByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetOrdersListByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID) {
            // This forwards to the full overload with a null userState.
            this.GetOrdersListByUserIDAsync(userCode, targetUserID, null);
        }
        
        /// <remarks/>
        public void GetOrdersListByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, object userState) {
            // The adapter delegates are built on first use. The fields persist for the life of
            // this client.
            if ((this.onBeginGetOrdersListByUserIDDelegate == null)) {
                this.onBeginGetOrdersListByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetOrdersListByUserID);
            }
            if ((this.onEndGetOrdersListByUserIDDelegate == null)) {
                this.onEndGetOrdersListByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetOrdersListByUserID);
            }
            if ((this.onGetOrdersListByUserIDCompletedDelegate == null)) {
                this.onGetOrdersListByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOrdersListByUserIDCompleted);
            }
            // userCode and targetUserID are boxed into the array in this order.
            // OnBeginGetOrdersListByUserID unpacks them by the same indexes.
            base.InvokeAsync(this.onBeginGetOrdersListByUserIDDelegate, new object[] {
                        userCode,
                        targetUserID}, this.onEndGetOrdersListByUserIDDelegate, this.onGetOrdersListByUserIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetPayedBoxesByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, int skipNum, int takeNum) {
            // This is the only call here with two out values, data and totalCount. skipNum and
            // takeNum are sent as given, without validation on this side. For example, (uc, "u1",
            // 20, 10) sends 20 and 10 in the request.
            return base.Channel.GetPayedBoxesByUserID(out data, out totalCount, userCode, targetUserID, skipNum, takeNum);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPayedBoxesByUserID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, int skipNum, int takeNum, System.AsyncCallback callback, object asyncState) {
            // The begin half takes the paging inputs. The out values, including totalCount, arrive
            // only through EndGetPayedBoxesByUserID.
            return base.Channel.BeginGetPayedBoxesByUserID(userCode, targetUserID, skipNum, takeNum, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetPayedBoxesByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, System.IAsyncResult result) {
            // The end half fills both data and totalCount before returning the NMessagge, or
            // throws and leaves the caller's variables unassigned.
            return base.Channel.EndGetPayedBoxesByUserID(out data, out totalCount, result);
        }
        
        /// <summary>
        /// This adapter reads a four-element array in the order userCode, targetUserID, skipNum,
        /// takeNum.
        /// </summary>
        private System.IAsyncResult OnBeginGetPayedBoxesByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string targetUserID = ((string)(inValues[1]));
            // skipNum and takeNum were boxed ints, and unboxing requires the exact type int. With
            // the example call, inValues[2] unboxes to 20 and inValues[3] to 10.
            int skipNum = ((int)(inValues[2]));
            int takeNum = ((int)(inValues[3]));
            return this.BeginGetPayedBoxesByUserID(userCode, targetUserID, skipNum, takeNum, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter collects three values: the paid boxes, the total count, and the status
        /// message.
        /// </summary>
        private object[] OnEndGetPayedBoxesByUserID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[] data = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[]>();
            // totalCount starts as 0 only to satisfy the compiler. The End call sets the real
            // value.
            int totalCount = this.GetDefaultValueForInitialization<int>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetPayedBoxesByUserID(out data, out totalCount, result);
            // The results hold data at 0, totalCount boxed at 1, and result1 at 2. Readers of
            // e.Results must unbox index 1 as int.
            return new object[] {
                    data,
                    totalCount,
                    result1};
        }
        
        /// <summary>
        /// This completion dispatcher is for the paged paid-boxes query.
        /// </summary>
        private void OnGetPayedBoxesByUserIDCompleted(object state) {
            if ((this.GetPayedBoxesByUserIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // The three-element Results array is handed on unchanged inside
                // GetPayedBoxesByUserIDCompletedEventArgs.
                this.GetPayedBoxesByUserIDCompleted(this, new GetPayedBoxesByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPayedBoxesByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, int skipNum, int takeNum) {
            // This overload carries a null userState. With several pages requested at once,
            // passing a state such as the skip value is the only way to match each completion to
            // its request.
            this.GetPayedBoxesByUserIDAsync(userCode, targetUserID, skipNum, takeNum, null);
        }
        
        /// <remarks/>
        public void GetPayedBoxesByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, int skipNum, int takeNum, object userState) {
            // The adapters are created once and reused for every paged request from this client.
            if ((this.onBeginGetPayedBoxesByUserIDDelegate == null)) {
                this.onBeginGetPayedBoxesByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetPayedBoxesByUserID);
            }
            if ((this.onEndGetPayedBoxesByUserIDDelegate == null)) {
                this.onEndGetPayedBoxesByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetPayedBoxesByUserID);
            }
            if ((this.onGetPayedBoxesByUserIDCompletedDelegate == null)) {
                this.onGetPayedBoxesByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPayedBoxesByUserIDCompleted);
            }
            // The ints skipNum and takeNum are boxed here. Their position in the array must stay
            // aligned with indexes 2 and 3 in OnBeginGetPayedBoxesByUserID.
            base.InvokeAsync(this.onBeginGetPayedBoxesByUserIDDelegate, new object[] {
                        userCode,
                        targetUserID,
                        skipNum,
                        takeNum}, this.onEndGetPayedBoxesByUserIDDelegate, this.onGetPayedBoxesByUserIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetChargeBoxUseByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[] data, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID) {
            // This synchronous call returns the charge-box usage rows through data and the status
            // as the return value.
            return base.Channel.GetChargeBoxUseByUserID(out data, userCode, targetUserID);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetChargeBoxUseByUserID(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, System.AsyncCallback callback, object asyncState) {
            // This starts the charge-box usage request. Pair it with EndGetChargeBoxUseByUserID on
            // the returned IAsyncResult.
            return base.Channel.BeginGetChargeBoxUseByUserID(userCode, targetUserID, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetChargeBoxUseByUserID(out Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[] data, System.IAsyncResult result) {
            // The end half rethrows any fault. data is valid only after a normal return.
            return base.Channel.EndGetChargeBoxUseByUserID(out data, result);
        }
        
        /// <summary>
        /// This adapter reads a two-element array: index 0 is userCode and index 1 is targetUserID.
        /// </summary>
        private System.IAsyncResult OnBeginGetChargeBoxUseByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string targetUserID = ((string)(inValues[1]));
            // callback and asyncState are passed through so ClientBase can call
            // OnEndGetChargeBoxUseByUserID when the reply arrives.
            return this.BeginGetChargeBoxUseByUserID(userCode, targetUserID, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter packs the usage array and the NMessagge for the completed event.
        /// </summary>
        private object[] OnEndGetChargeBoxUseByUserID(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[] data = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[]>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetChargeBoxUseByUserID(out data, result);
            // The order is data then result1, the same layout as the other single-array queries in
            // this class.
            return new object[] {
                    data,
                    result1};
        }
        
        /// <summary>
        /// The usage results are raised on the captured context, and are dropped when no handler is
        /// attached.
        /// </summary>
        private void OnGetChargeBoxUseByUserIDCompleted(object state) {
            if ((this.GetChargeBoxUseByUserIDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Error and Cancelled travel with the results, so a failed call still raises the
                // event, with Error set.
                this.GetChargeBoxUseByUserIDCompleted(this, new GetChargeBoxUseByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetChargeBoxUseByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID) {
            // This delegates to the overload that accepts userState, passing null.
            this.GetChargeBoxUseByUserIDAsync(userCode, targetUserID, null);
        }
        
        /// <remarks/>
        public void GetChargeBoxUseByUserIDAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetUserID, object userState) {
            // The lazily built delegates are cached per client instance.
            if ((this.onBeginGetChargeBoxUseByUserIDDelegate == null)) {
                this.onBeginGetChargeBoxUseByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetChargeBoxUseByUserID);
            }
            if ((this.onEndGetChargeBoxUseByUserIDDelegate == null)) {
                this.onEndGetChargeBoxUseByUserIDDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetChargeBoxUseByUserID);
            }
            if ((this.onGetChargeBoxUseByUserIDCompletedDelegate == null)) {
                this.onGetChargeBoxUseByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChargeBoxUseByUserIDCompleted);
            }
            // The arguments are packed as { userCode, targetUserID } to match the adapter's
            // indexes.
            base.InvokeAsync(this.onBeginGetChargeBoxUseByUserIDDelegate, new object[] {
                        userCode,
                        targetUserID}, this.onEndGetChargeBoxUseByUserIDDelegate, this.onGetChargeBoxUseByUserIDCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetMultiLangListAndM(out Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[] lanList, out Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[] lanM, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            // One request returns two arrays through lanList and lanM, and the NMessagge is the
            // return value.
            return base.Channel.GetMultiLangListAndM(out lanList, out lanM, userCode);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMultiLangListAndM(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // The begin half takes only userCode. Both arrays are delivered by
            // EndGetMultiLangListAndM.
            return base.Channel.BeginGetMultiLangListAndM(userCode, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetMultiLangListAndM(out Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[] lanList, out Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[] lanM, System.IAsyncResult result) {
            // The end half assigns both out arrays, or throws before either is usable.
            return base.Channel.EndGetMultiLangListAndM(out lanList, out lanM, result);
        }
        
        /// <summary>
        /// The input array holds one element, userCode, at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetMultiLangListAndM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetMultiLangListAndM(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter gathers two out arrays plus the status.
        /// </summary>
        private object[] OnEndGetMultiLangListAndM(System.IAsyncResult result) {
            // Both placeholders start as null. EndGetMultiLangListAndM overwrites each of them.
            Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[] lanList = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[]>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[] lanM = this.GetDefaultValueForInitialization<Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[]>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetMultiLangListAndM(out lanList, out lanM, result);
            // The results are three entries: lanList at 0, lanM at 1, result1 at 2. Swapping the
            // first two would pass one array type where the other is expected.
            return new object[] {
                    lanList,
                    lanM,
                    result1};
        }
        
        /// <summary>
        /// This raises GetMultiLangListAndMCompleted with the three-entry results on the captured
        /// context.
        /// </summary>
        private void OnGetMultiLangListAndMCompleted(object state) {
            if ((this.GetMultiLangListAndMCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // The args object receives the raw Results array unchanged.
                this.GetMultiLangListAndMCompleted(this, new GetMultiLangListAndMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetMultiLangListAndMAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            // This overload has no user state.
            this.GetMultiLangListAndMAsync(userCode, null);
        }
        
        /// <remarks/>
        public void GetMultiLangListAndMAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            // The delegates are created once per instance.
            if ((this.onBeginGetMultiLangListAndMDelegate == null)) {
                this.onBeginGetMultiLangListAndMDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetMultiLangListAndM);
            }
            if ((this.onEndGetMultiLangListAndMDelegate == null)) {
                this.onEndGetMultiLangListAndMDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetMultiLangListAndM);
            }
            if ((this.onGetMultiLangListAndMCompletedDelegate == null)) {
                this.onGetMultiLangListAndMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMultiLangListAndMCompleted);
            }
            // Only userCode is sent. The language lists come back through the completed event.
            base.InvokeAsync(this.onBeginGetMultiLangListAndMDelegate, new object[] {
                        userCode}, this.onEndGetMultiLangListAndMDelegate, this.onGetMultiLangListAndMCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SaveMultiLangM(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isNew, Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M one) {
            // This synchronous save passes isNew and the single Multi_Language_M record. The only
            // output is the NMessagge.
            return base.Channel.SaveMultiLangM(userCode, isNew, one);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveMultiLangM(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isNew, Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M one, System.AsyncCallback callback, object asyncState) {
            // The begin half of the save has no out values, so EndSaveMultiLangM returns only the
            // status.
            return base.Channel.BeginSaveMultiLangM(userCode, isNew, one, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSaveMultiLangM(System.IAsyncResult result) {
            // The end half returns the NMessagge or rethrows a fault raised by the save.
            return base.Channel.EndSaveMultiLangM(result);
        }
        
        /// <summary>
        /// This adapter reads three inputs in the order userCode, isNew, one.
        /// </summary>
        private System.IAsyncResult OnBeginSaveMultiLangM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // isNew was boxed as bool in SaveMultiLangMAsync, and unboxing requires exactly bool
            // at index 1.
            bool isNew = ((bool)(inValues[1]));
            // The record object is passed by reference through the array. It is serialized when
            // the channel sends the request.
            Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M one = ((Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M)(inValues[2]));
            return this.BeginSaveMultiLangM(userCode, isNew, one, callback, asyncState);
        }
        
        /// <summary>
        /// The save has no out parameters, so the results array holds just the NMessagge.
        /// </summary>
        private object[] OnEndSaveMultiLangM(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndSaveMultiLangM(result);
            // The single entry result1 at index 0 is all that the completed-event args receive as
            // Results.
            return new object[] {
                    result1};
        }
        
        /// <summary>
        /// This raises SaveMultiLangMCompleted on the captured context.
        /// </summary>
        private void OnSaveMultiLangMCompleted(object state) {
            if ((this.SaveMultiLangMCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Subscribers learn of a failed save only through Error, because nothing is thrown
                // from here.
                this.SaveMultiLangMCompleted(this, new SaveMultiLangMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveMultiLangMAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isNew, Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M one) {
            // This convenience overload sets userState to null.
            this.SaveMultiLangMAsync(userCode, isNew, one, null);
        }
        
        /// <remarks/>
        public void SaveMultiLangMAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, bool isNew, Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M one, object userState) {
            // The delegate fields are filled on first use and reused afterwards.
            if ((this.onBeginSaveMultiLangMDelegate == null)) {
                this.onBeginSaveMultiLangMDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSaveMultiLangM);
            }
            if ((this.onEndSaveMultiLangMDelegate == null)) {
                this.onEndSaveMultiLangMDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSaveMultiLangM);
            }
            if ((this.onSaveMultiLangMCompletedDelegate == null)) {
                this.onSaveMultiLangMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveMultiLangMCompleted);
            }
            // The array order { userCode, isNew, one } must match the indexes read in
            // OnBeginSaveMultiLangM.
            base.InvokeAsync(this.onBeginSaveMultiLangMDelegate, new object[] {
                        userCode,
                        isNew,
                        one}, this.onEndSaveMultiLangMDelegate, this.onSaveMultiLangMCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge SaveMultiLangMsSort(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic) {
            // The whole sortDic mapping of string keys to int values is sent in one request. Only
            // the status comes back.
            return base.Channel.SaveMultiLangMsSort(userCode, sortDic);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveMultiLangMsSort(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic, System.AsyncCallback callback, object asyncState) {
            // The begin half sends the dictionary as it stands when the channel serializes the
            // request.
            return base.Channel.BeginSaveMultiLangMsSort(userCode, sortDic, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndSaveMultiLangMsSort(System.IAsyncResult result) {
            // The end half returns the save status or rethrows a fault.
            return base.Channel.EndSaveMultiLangMsSort(result);
        }
        
        /// <summary>
        /// This adapter reads index 0 as userCode and index 1 as the sort dictionary.
        /// </summary>
        private System.IAsyncResult OnBeginSaveMultiLangMsSort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            // The cast requires exactly Dictionary<string, int>. A null entry passes through as
            // null.
            System.Collections.Generic.Dictionary<string, int> sortDic = ((System.Collections.Generic.Dictionary<string, int>)(inValues[1]));
            return this.BeginSaveMultiLangMsSort(userCode, sortDic, callback, asyncState);
        }
        
        /// <summary>
        /// The results array is a single element, result1.
        /// </summary>
        private object[] OnEndSaveMultiLangMsSort(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndSaveMultiLangMsSort(result);
            return new object[] {
                    result1};
        }
        
        /// <summary>
        /// This raises SaveMultiLangMsSortCompleted when a handler is attached.
        /// </summary>
        private void OnSaveMultiLangMsSortCompleted(object state) {
            if ((this.SaveMultiLangMsSortCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // The status and any error are forwarded unchanged.
                this.SaveMultiLangMsSortCompleted(this, new SaveMultiLangMsSortCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveMultiLangMsSortAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic) {
            // This overload uses a null userState.
            this.SaveMultiLangMsSortAsync(userCode, sortDic, null);
        }
        
        /// <remarks/>
        public void SaveMultiLangMsSortAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.Collections.Generic.Dictionary<string, int> sortDic, object userState) {
            // The delegates are created lazily and kept for reuse.
            if ((this.onBeginSaveMultiLangMsSortDelegate == null)) {
                this.onBeginSaveMultiLangMsSortDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginSaveMultiLangMsSort);
            }
            if ((this.onEndSaveMultiLangMsSortDelegate == null)) {
                this.onEndSaveMultiLangMsSortDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndSaveMultiLangMsSort);
            }
            if ((this.onSaveMultiLangMsSortCompletedDelegate == null)) {
                this.onSaveMultiLangMsSortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveMultiLangMsSortCompleted);
            }
            // The packed order { userCode, sortDic } is read back by index in
            // OnBeginSaveMultiLangMsSort.
            base.InvokeAsync(this.onBeginSaveMultiLangMsSortDelegate, new object[] {
                        userCode,
                        sortDic}, this.onEndSaveMultiLangMsSortDelegate, this.onSaveMultiLangMsSortCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge CopyLangFromAnother(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string originLang, string targetLang, string c3, int copyOption) {
            // This synchronous call sends originLang, targetLang, c3 and copyOption unchanged, and
            // returns only the NMessagge.
            return base.Channel.CopyLangFromAnother(userCode, originLang, targetLang, c3, copyOption);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCopyLangFromAnother(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string originLang, string targetLang, string c3, int copyOption, System.AsyncCallback callback, object asyncState) {
            // The begin half carries all five inputs, and the call completes through
            // EndCopyLangFromAnother.
            return base.Channel.BeginCopyLangFromAnother(userCode, originLang, targetLang, c3, copyOption, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndCopyLangFromAnother(System.IAsyncResult result) {
            // The end half returns the status or rethrows a fault from the copy.
            return base.Channel.EndCopyLangFromAnother(result);
        }
        
        /// <summary>
        /// This adapter reads five inputs in the order userCode, originLang, targetLang, c3,
        /// copyOption.
        /// </summary>
        private System.IAsyncResult OnBeginCopyLangFromAnother(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string originLang = ((string)(inValues[1]));
            string targetLang = ((string)(inValues[2]));
            string c3 = ((string)(inValues[3]));
            // copyOption is unboxed from index 4 and must have been boxed as int. For example,
            // (uc, "a", "b", "x", 1) yields inValues[4] equal to 1.
            int copyOption = ((int)(inValues[4]));
            return this.BeginCopyLangFromAnother(userCode, originLang, targetLang, c3, copyOption, callback, asyncState);
        }
        
        /// <summary>
        /// The copy has no out values, so only result1 is packed.
        /// </summary>
        private object[] OnEndCopyLangFromAnother(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndCopyLangFromAnother(result);
            return new object[] {
                    result1};
        }
        
        /// <summary>
        /// This raises CopyLangFromAnotherCompleted on the captured context.
        /// </summary>
        private void OnCopyLangFromAnotherCompleted(object state) {
            if ((this.CopyLangFromAnotherCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // Error and Cancelled are passed through so subscribers can tell a failed copy
                // from a finished one.
                this.CopyLangFromAnotherCompleted(this, new CopyLangFromAnotherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CopyLangFromAnotherAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string originLang, string targetLang, string c3, int copyOption) {
            // This forwards with a null userState.
            this.CopyLangFromAnotherAsync(userCode, originLang, targetLang, c3, copyOption, null);
        }
        
        /// <remarks/>
        public void CopyLangFromAnotherAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string originLang, string targetLang, string c3, int copyOption, object userState) {
            // The three adapter delegates are created once per client instance.
            if ((this.onBeginCopyLangFromAnotherDelegate == null)) {
                this.onBeginCopyLangFromAnotherDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginCopyLangFromAnother);
            }
            if ((this.onEndCopyLangFromAnotherDelegate == null)) {
                this.onEndCopyLangFromAnotherDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndCopyLangFromAnother);
            }
            if ((this.onCopyLangFromAnotherCompletedDelegate == null)) {
                this.onCopyLangFromAnotherCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyLangFromAnotherCompleted);
            }
            // The five arguments are boxed in the exact order that OnBeginCopyLangFromAnother
            // reads them by index.
            base.InvokeAsync(this.onBeginCopyLangFromAnotherDelegate, new object[] {
                        userCode,
                        originLang,
                        targetLang,
                        c3,
                        copyOption}, this.onEndCopyLangFromAnotherDelegate, this.onCopyLangFromAnotherCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge GetLangBackupList(out System.Collections.Generic.Dictionary<System.DateTime, int> bakList, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName) {
            // This synchronous call returns bakList, a dictionary keyed by DateTime with int
            // values, for the language named by langChineseName.
            return base.Channel.GetLangBackupList(out bakList, userCode, langChineseName);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLangBackupList(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, System.AsyncCallback callback, object asyncState) {
            // The begin half sends userCode and langChineseName. bakList comes only from
            // EndGetLangBackupList.
            return base.Channel.BeginGetLangBackupList(userCode, langChineseName, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge EndGetLangBackupList(out System.Collections.Generic.Dictionary<System.DateTime, int> bakList, System.IAsyncResult result) {
            // The end half assigns bakList, or rethrows a fault before it is usable.
            return base.Channel.EndGetLangBackupList(out bakList, result);
        }
        
        /// <summary>
        /// This adapter reads index 0 as userCode and index 1 as langChineseName.
        /// </summary>
        private System.IAsyncResult OnBeginGetLangBackupList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string langChineseName = ((string)(inValues[1]));
            return this.BeginGetLangBackupList(userCode, langChineseName, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter packs the backup dictionary and the status.
        /// </summary>
        private object[] OnEndGetLangBackupList(System.IAsyncResult result) {
            // The placeholder is null for the dictionary type, and the End call replaces it.
            System.Collections.Generic.Dictionary<System.DateTime, int> bakList = this.GetDefaultValueForInitialization<System.Collections.Generic.Dictionary<System.DateTime, int>>();
            Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge result1 = this.EndGetLangBackupList(out bakList, result);
            // The order is bakList at 0 and result1 at 1, and this array becomes e.Results.
            return new object[] {
                    bakList,
                    result1};
        }
        
        /// <summary>
        /// This raises GetLangBackupListCompleted on the captured context.
        /// </summary>
        private void OnGetLangBackupListCompleted(object state) {
            if ((this.GetLangBackupListCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // The raw results, error, cancelled flag and user state are wrapped unchanged.
                this.GetLangBackupListCompleted(this, new GetLangBackupListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLangBackupListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName) {
            // This overload carries a null userState.
            this.GetLangBackupListAsync(userCode, langChineseName, null);
        }
        
        /// <remarks/>
        public void GetLangBackupListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string langChineseName, object userState) {
            // The delegates are built on first use and cached in the instance fields.
            if ((this.onBeginGetLangBackupListDelegate == null)) {
                this.onBeginGetLangBackupListDelegate = new System.ServiceModel.ClientBase<IWcfService>.BeginOperationDelegate(this.OnBeginGetLangBackupList);
            }
            if ((this.onEndGetLangBackupListDelegate == null)) {
                this.onEndGetLangBackupListDelegate = new System.ServiceModel.ClientBase<IWcfService>.EndOperationDelegate(this.OnEndGetLangBackupList);
            }
            if ((this.onGetLangBackupListCompletedDelegate == null)) {
                this.onGetLangBackupListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLangBackupListCompleted);
            }
            // The arguments are packed as { userCode, langChineseName }, matching
            // OnBeginGetLangBackupList.
            base.InvokeAsync(this.onBeginGetLangBackupListDelegate, new object[] {
                        userCode,
                        langChineseName}, this.onEndGetLangBackupListDelegate, this.onGetLangBackupListCompletedDelegate, userState);
        }
    }
}
