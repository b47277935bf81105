/*
 * Client-side proxy for a WCF service contract covering box information, overdue boxes, box
 * materials, material levels and a StepAndRepeat action. Each operation comes in three forms: a
 * blocking call and a Begin/End pair, both passing straight to base.Channel, and an event-based
 * XxxAsync method. XxxAsync hands ClientBase.InvokeAsync three delegates: OnBeginXxx unpacks the
 * argument array and calls the interface's Begin method; OnEndXxx calls End and packs any out or
 * ref value plus the return value into an object array; OnXxxCompleted turns that array into the
 * matching XxxCompleted event. The delegate fields are per-client state, built on each operation's
 * first async call and reused after that.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// 实现 IWcfService.EndGetBoxInfo。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Info[] EndGetBoxInfo(out System.DateTime serverTime, System.IAsyncResult result) {
            
            // serverTime is an out parameter filled from the service reply when the call
            // completes. Under the Begin/End pattern, result must be the IAsyncResult returned by
            // the matching Begin call.
            return base.Channel.EndGetBoxInfo(out serverTime, result);
        }
        
        /// <summary>
        /// Begin delegate that InvokeAsync calls. inValues is the array built in GetBoxInfoAsync,
        /// so index 0 holds the UserCode, and an object of another type there would make this cast
        /// throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // The IWcfService cast resolves to this class's BeginGetBoxInfo implementation.
            // callback and asyncState are ClientBase's own and are passed through untouched so it
            // can match the completion to this request.
            return ((IWcfService)(this)).BeginGetBoxInfo(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate, run by ClientBase once the reply is in. A fault thrown by EndGetBoxInfo
        /// leaves this method, and ClientBase reports it through the completed event's Error
        /// instead of to the caller of GetBoxInfoAsync.
        /// </summary>
        private object[] OnEndGetBoxInfo(System.IAsyncResult result) {
            System.DateTime serverTime;
            Box_Info[] retVal = ((IWcfService)(this)).EndGetBoxInfo(out serverTime, result);
            // The order matters: out value first, return value last, as in {serverTime,
            // Box_Info[]}. This array becomes e.Results in OnGetBoxInfoCompleted and is handed to
            // GetBoxInfoCompletedEventArgs in that order.
            return new object[] {
                    serverTime,
                    retVal};
        }
        
        /// <summary>
        /// Completion callback, passed to InvokeAsync as a SendOrPostCallback. ClientBase posts it
        /// through the synchronization context captured when GetBoxInfoAsync was called, such as a
        /// UI thread, so handlers of GetBoxInfoCompleted run there.
        /// </summary>
        private void OnGetBoxInfoCompleted(object state) {
            // With no subscriber, the results and any error are dropped at this point and nothing
            // else sees them.
            if ((this.GetBoxInfoCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that ClientBase built, holding
                // Results, Error, Cancelled and the caller's UserState.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // The four values are copied into the typed args class so handlers read the box
                // list without casting the object array. When the End call threw, Error is set and
                // no results array was produced.
                this.GetBoxInfoCompleted(this, new GetBoxInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state, so handlers cannot tell concurrent GetBoxInfo calls apart by
        /// UserState.
        /// </summary>
        public void GetBoxInfoAsync(UserCode userCode) {
            this.GetBoxInfoAsync(userCode, null);
        }
        
        /// <summary>
        /// Returns at once; the outcome arrives only through GetBoxInfoCompleted. userState comes
        /// back unchanged in the event args and is how a handler matches a result to its request.
        /// </summary>
        public void GetBoxInfoAsync(UserCode userCode, object userState) {
            // Each of the three delegates is created on first use and kept in a field, so later
            // calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginGetBoxInfoDelegate == null)) {
                this.onBeginGetBoxInfoDelegate = new BeginOperationDelegate(this.OnBeginGetBoxInfo);
            }
            if ((this.onEndGetBoxInfoDelegate == null)) {
                this.onEndGetBoxInfoDelegate = new EndOperationDelegate(this.OnEndGetBoxInfo);
            }
            if ((this.onGetBoxInfoCompletedDelegate == null)) {
                this.onGetBoxInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxInfoCompleted);
            }
            // This array fixes the positions that OnBeginGetBoxInfo reads, with userCode at index
            // 0. A new parameter must be added here and in the unpacking method at the same index.
            base.InvokeAsync(this.onBeginGetBoxInfoDelegate, new object[] {
                        userCode}, this.onEndGetBoxInfoDelegate, this.onGetBoxInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.GetBoxInfo2。
        /// </summary>
        public Box_Info[] GetBoxInfo2(UserCode userCode) {
            // Blocking call. It returns when the reply arrives and throws whatever the channel
            // throws, such as a fault or a timeout.
            return base.Channel.GetBoxInfo2(userCode);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginGetBoxInfo2。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxInfo2(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // Direct pass-through to the channel. The event-based path reaches it through
            // OnBeginGetBoxInfo2 below, with ClientBase's callback and state.
            return base.Channel.BeginGetBoxInfo2(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndGetBoxInfo2。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Info[] EndGetBoxInfo2(System.IAsyncResult result) {
            // Must receive the IAsyncResult from BeginGetBoxInfo2; a fault from the service is
            // raised here rather than at Begin.
            return base.Channel.EndGetBoxInfo2(result);
        }
        
        /// <summary>
        /// inValues[0] is the UserCode packed by GetBoxInfo2Async, the only argument this operation
        /// takes.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxInfo2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return ((IWcfService)(this)).BeginGetBoxInfo2(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// GetBoxInfo2 has no out parameters, so the array holds only the return value at index 0,
        /// unlike the two-entry {serverTime, list} array for GetBoxInfo.
        /// </summary>
        private object[] OnEndGetBoxInfo2(System.IAsyncResult result) {
            Box_Info[] retVal = ((IWcfService)(this)).EndGetBoxInfo2(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Same dispatch as OnGetBoxInfoCompleted, but GetBoxInfo2CompletedEventArgs receives the
        /// one-element Results array.
        /// </summary>
        private void OnGetBoxInfo2Completed(object state) {
            if ((this.GetBoxInfo2Completed != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxInfo2Completed(this, new GetBoxInfo2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state, which handlers then see as UserState.
        /// </summary>
        public void GetBoxInfo2Async(UserCode userCode) {
            this.GetBoxInfo2Async(userCode, null);
        }
        
        /// <summary>
        /// Uses its own three delegate fields, separate from GetBoxInfoAsync's, so the callbacks of
        /// the two operations never mix.
        /// </summary>
        public void GetBoxInfo2Async(UserCode userCode, object userState) {
            if ((this.onBeginGetBoxInfo2Delegate == null)) {
                this.onBeginGetBoxInfo2Delegate = new BeginOperationDelegate(this.OnBeginGetBoxInfo2);
            }
            if ((this.onEndGetBoxInfo2Delegate == null)) {
                this.onEndGetBoxInfo2Delegate = new EndOperationDelegate(this.OnEndGetBoxInfo2);
            }
            if ((this.onGetBoxInfo2CompletedDelegate == null)) {
                this.onGetBoxInfo2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxInfo2Completed);
            }
            // userCode goes at index 0, where OnBeginGetBoxInfo2 reads it.
            base.InvokeAsync(this.onBeginGetBoxInfo2Delegate, new object[] {
                        userCode}, this.onEndGetBoxInfo2Delegate, this.onGetBoxInfo2CompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.GetBoxOverdue。
        /// </summary>
        public string[] GetBoxOverdue(UserCode userCode) {
            // Returns the service's string array exactly as the channel delivers it; this client
            // adds no filtering or null handling.
            return base.Channel.GetBoxOverdue(userCode);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginGetBoxOverdue。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxOverdue(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // Starts the overdue query on the channel. Completion is signalled through callback,
            // and EndGetBoxOverdue collects the array.
            return base.Channel.BeginGetBoxOverdue(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndGetBoxOverdue。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetBoxOverdue(System.IAsyncResult result) {
            return base.Channel.EndGetBoxOverdue(result);
        }
        
        /// <summary>
        /// Reads the single UserCode that GetBoxOverdueAsync put at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxOverdue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return ((IWcfService)(this)).BeginGetBoxOverdue(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetBoxOverdue(System.IAsyncResult result) {
            // The string array is wrapped as the only element of Results, so it sits at index 0.
            string[] retVal = ((IWcfService)(this)).EndGetBoxOverdue(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// No subscriber means the overdue list and any error are discarded here.
        /// </summary>
        private void OnGetBoxOverdueCompleted(object state) {
            if ((this.GetBoxOverdueCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                // GetBoxOverdueCompletedEventArgs takes the raw Results array along with Error,
                // Cancelled and UserState.
                this.GetBoxOverdueCompleted(this, new GetBoxOverdueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxOverdueAsync(UserCode userCode) {
            this.GetBoxOverdueAsync(userCode, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other operations, with fields specific to GetBoxOverdue.
        /// </summary>
        public void GetBoxOverdueAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetBoxOverdueDelegate == null)) {
                this.onBeginGetBoxOverdueDelegate = new BeginOperationDelegate(this.OnBeginGetBoxOverdue);
            }
            if ((this.onEndGetBoxOverdueDelegate == null)) {
                this.onEndGetBoxOverdueDelegate = new EndOperationDelegate(this.OnEndGetBoxOverdue);
            }
            if ((this.onGetBoxOverdueCompletedDelegate == null)) {
                this.onGetBoxOverdueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxOverdueCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxOverdueDelegate, new object[] {
                        userCode}, this.onEndGetBoxOverdueDelegate, this.onGetBoxOverdueCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.GetBoxMaterial。
        /// </summary>
        public Box_Material[] GetBoxMaterial(out int maxMaterialNum, UserCode userCode) {
            // maxMaterialNum is an out value returned alongside the material list. The caller's
            // variable is assigned when the call returns, and an exception leaves it unusable.
            return base.Channel.GetBoxMaterial(out maxMaterialNum, userCode);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginGetBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxMaterial(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes only userCode because maxMaterialNum is output-only; it appears
            // again as an out parameter on EndGetBoxMaterial.
            return base.Channel.BeginGetBoxMaterial(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndGetBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Material[] EndGetBoxMaterial(out int maxMaterialNum, System.IAsyncResult result) {
            // Both the material array and maxMaterialNum come from the same reply, so they
            // describe the same response.
            return base.Channel.EndGetBoxMaterial(out maxMaterialNum, result);
        }
        
        /// <summary>
        /// Only userCode is needed to start the call; the output count is collected in
        /// OnEndGetBoxMaterial.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxMaterial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return ((IWcfService)(this)).BeginGetBoxMaterial(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetBoxMaterial(System.IAsyncResult result) {
            // End assigns this out local, so it needs no initial value, unlike the ref lvID
            // further down.
            int maxMaterialNum;
            Box_Material[] retVal = ((IWcfService)(this)).EndGetBoxMaterial(out maxMaterialNum, result);
            // Out value at index 0, return value at index 1. For example, a reply reporting 20
            // yields {20, materials}, and GetBoxMaterialCompletedEventArgs receives that
            // two-element array.
            return new object[] {
                    maxMaterialNum,
                    retVal};
        }
        
        /// <summary>
        /// Raised through the synchronization context captured by InvokeAsync; skipped entirely
        /// when nobody subscribed.
        /// </summary>
        private void OnGetBoxMaterialCompleted(object state) {
            if ((this.GetBoxMaterialCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxMaterialCompleted(this, new GetBoxMaterialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxMaterialAsync(UserCode userCode) {
            this.GetBoxMaterialAsync(userCode, null);
        }
        
        /// <summary>
        /// userState is returned untouched in GetBoxMaterialCompletedEventArgs so a handler can
        /// tell which request finished.
        /// </summary>
        public void GetBoxMaterialAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetBoxMaterialDelegate == null)) {
                this.onBeginGetBoxMaterialDelegate = new BeginOperationDelegate(this.OnBeginGetBoxMaterial);
            }
            if ((this.onEndGetBoxMaterialDelegate == null)) {
                this.onEndGetBoxMaterialDelegate = new EndOperationDelegate(this.OnEndGetBoxMaterial);
            }
            if ((this.onGetBoxMaterialCompletedDelegate == null)) {
                this.onGetBoxMaterialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxMaterialCompleted);
            }
            // userCode is the only input. maxMaterialNum is not passed because it only flows back
            // from the service.
            base.InvokeAsync(this.onBeginGetBoxMaterialDelegate, new object[] {
                        userCode}, this.onEndGetBoxMaterialDelegate, this.onGetBoxMaterialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.GetBoxMaterialLevel。
        /// </summary>
        public Box_Material_Level[] GetBoxMaterialLevel(UserCode userCode) {
            // Returns the level list as the channel delivers it, with no caching between calls;
            // each call goes to the service again.
            return base.Channel.GetBoxMaterialLevel(userCode);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginGetBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxMaterialLevel(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            // Begin half of the level query, called directly or through
            // OnBeginGetBoxMaterialLevel.
            return base.Channel.BeginGetBoxMaterialLevel(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndGetBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Material_Level[] EndGetBoxMaterialLevel(System.IAsyncResult result) {
            return base.Channel.EndGetBoxMaterialLevel(result);
        }
        
        /// <summary>
        /// inValues[0] is the UserCode packed by GetBoxMaterialLevelAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxMaterialLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return ((IWcfService)(this)).BeginGetBoxMaterialLevel(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetBoxMaterialLevel(System.IAsyncResult result) {
            // A single return value and no out parameters, so Results is the one-element
            // {Box_Material_Level[]} array.
            Box_Material_Level[] retVal = ((IWcfService)(this)).EndGetBoxMaterialLevel(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Event dispatch for the level query; with no subscriber the result is lost.
        /// </summary>
        private void OnGetBoxMaterialLevelCompleted(object state) {
            if ((this.GetBoxMaterialLevelCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxMaterialLevelCompleted(this, new GetBoxMaterialLevelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxMaterialLevelAsync(UserCode userCode) {
            this.GetBoxMaterialLevelAsync(userCode, null);
        }
        
        /// <summary>
        /// The delegate fields are created once per client and then reused for every later
        /// GetBoxMaterialLevelAsync call.
        /// </summary>
        public void GetBoxMaterialLevelAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetBoxMaterialLevelDelegate == null)) {
                this.onBeginGetBoxMaterialLevelDelegate = new BeginOperationDelegate(this.OnBeginGetBoxMaterialLevel);
            }
            if ((this.onEndGetBoxMaterialLevelDelegate == null)) {
                this.onEndGetBoxMaterialLevelDelegate = new EndOperationDelegate(this.OnEndGetBoxMaterialLevel);
            }
            if ((this.onGetBoxMaterialLevelCompletedDelegate == null)) {
                this.onGetBoxMaterialLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxMaterialLevelCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxMaterialLevelDelegate, new object[] {
                        userCode}, this.onEndGetBoxMaterialLevelDelegate, this.onGetBoxMaterialLevelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.GetBoxMaterialLevelD。
        /// </summary>
        public Box_Material_Level_D[] GetBoxMaterialLevelD(UserCode userCode) {
            // Same shape as GetBoxMaterialLevel but returns Box_Material_Level_D entries, the type
            // that SetAndAddBoxMaterialLevel takes as its bmld argument.
            return base.Channel.GetBoxMaterialLevelD(userCode);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginGetBoxMaterialLevelD。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxMaterialLevelD(UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxMaterialLevelD(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndGetBoxMaterialLevelD。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Box_Material_Level_D[] EndGetBoxMaterialLevelD(System.IAsyncResult result) {
            return base.Channel.EndGetBoxMaterialLevelD(result);
        }
        
        /// <summary>
        /// Unpacks the single UserCode argument from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetBoxMaterialLevelD(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            return ((IWcfService)(this)).BeginGetBoxMaterialLevelD(userCode, callback, asyncState);
        }
        
        private object[] OnEndGetBoxMaterialLevelD(System.IAsyncResult result) {
            // The detail array becomes Results[0] for GetBoxMaterialLevelDCompletedEventArgs.
            Box_Material_Level_D[] retVal = ((IWcfService)(this)).EndGetBoxMaterialLevelD(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches to GetBoxMaterialLevelDCompleted only when a handler is attached.
        /// </summary>
        private void OnGetBoxMaterialLevelDCompleted(object state) {
            if ((this.GetBoxMaterialLevelDCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxMaterialLevelDCompleted(this, new GetBoxMaterialLevelDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxMaterialLevelDAsync(UserCode userCode) {
            this.GetBoxMaterialLevelDAsync(userCode, null);
        }
        
        /// <summary>
        /// Separate delegate fields keep this operation's completions apart from
        /// GetBoxMaterialLevel's.
        /// </summary>
        public void GetBoxMaterialLevelDAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetBoxMaterialLevelDDelegate == null)) {
                this.onBeginGetBoxMaterialLevelDDelegate = new BeginOperationDelegate(this.OnBeginGetBoxMaterialLevelD);
            }
            if ((this.onEndGetBoxMaterialLevelDDelegate == null)) {
                this.onEndGetBoxMaterialLevelDDelegate = new EndOperationDelegate(this.OnEndGetBoxMaterialLevelD);
            }
            if ((this.onGetBoxMaterialLevelDCompletedDelegate == null)) {
                this.onGetBoxMaterialLevelDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxMaterialLevelDCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxMaterialLevelDDelegate, new object[] {
                        userCode}, this.onEndGetBoxMaterialLevelDDelegate, this.onGetBoxMaterialLevelDCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.SetAndAddBoxMaterial。
        /// </summary>
        public bool SetAndAddBoxMaterial(UserCode userCode, Box_Material bm) {
            // Sends bm together with userCode and returns the service's bool unchanged; this
            // client places no meaning on true or false.
            return base.Channel.SetAndAddBoxMaterial(userCode, bm);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginSetAndAddBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAndAddBoxMaterial(UserCode userCode, Box_Material bm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAndAddBoxMaterial(userCode, bm, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndSetAndAddBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetAndAddBoxMaterial(System.IAsyncResult result) {
            return base.Channel.EndSetAndAddBoxMaterial(result);
        }
        
        /// <summary>
        /// Two arguments: userCode at index 0 and bm at index 1, in the order
        /// SetAndAddBoxMaterialAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginSetAndAddBoxMaterial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Box_Material bm = ((Box_Material)(inValues[1]));
            return ((IWcfService)(this)).BeginSetAndAddBoxMaterial(userCode, bm, callback, asyncState);
        }
        
        private object[] OnEndSetAndAddBoxMaterial(System.IAsyncResult result) {
            // The bool result is boxed into a one-element Results array.
            bool retVal = ((IWcfService)(this)).EndSetAndAddBoxMaterial(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers get the bool through SetAndAddBoxMaterialCompletedEventArgs, or Error when the
        /// call failed.
        /// </summary>
        private void OnSetAndAddBoxMaterialCompleted(object state) {
            if ((this.SetAndAddBoxMaterialCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAndAddBoxMaterialCompleted(this, new SetAndAddBoxMaterialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetAndAddBoxMaterialAsync(UserCode userCode, Box_Material bm) {
            this.SetAndAddBoxMaterialAsync(userCode, bm, null);
        }
        
        /// <summary>
        /// bm is carried in the argument array until OnBeginSetAndAddBoxMaterial runs, so the same
        /// object reference is what gets sent.
        /// </summary>
        public void SetAndAddBoxMaterialAsync(UserCode userCode, Box_Material bm, object userState) {
            if ((this.onBeginSetAndAddBoxMaterialDelegate == null)) {
                this.onBeginSetAndAddBoxMaterialDelegate = new BeginOperationDelegate(this.OnBeginSetAndAddBoxMaterial);
            }
            if ((this.onEndSetAndAddBoxMaterialDelegate == null)) {
                this.onEndSetAndAddBoxMaterialDelegate = new EndOperationDelegate(this.OnEndSetAndAddBoxMaterial);
            }
            if ((this.onSetAndAddBoxMaterialCompletedDelegate == null)) {
                this.onSetAndAddBoxMaterialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAndAddBoxMaterialCompleted);
            }
            // The order {userCode, bm} must match the reads in OnBeginSetAndAddBoxMaterial.
            // Swapping them would compile but fail the casts at run time.
            base.InvokeAsync(this.onBeginSetAndAddBoxMaterialDelegate, new object[] {
                        userCode,
                        bm}, this.onEndSetAndAddBoxMaterialDelegate, this.onSetAndAddBoxMaterialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.DeleteBoxMaterial。
        /// </summary>
        public bool DeleteBoxMaterial(UserCode userCode, Box_Material bm) {
            // Same arguments as SetAndAddBoxMaterial, with bm identifying what is to be deleted.
            // The bool comes straight from the service.
            return base.Channel.DeleteBoxMaterial(userCode, bm);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginDeleteBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteBoxMaterial(UserCode userCode, Box_Material bm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteBoxMaterial(userCode, bm, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndDeleteBoxMaterial。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteBoxMaterial(System.IAsyncResult result) {
            return base.Channel.EndDeleteBoxMaterial(result);
        }
        
        /// <summary>
        /// Same two-slot layout as for SetAndAddBoxMaterial: UserCode at 0 and Box_Material at 1.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteBoxMaterial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Box_Material bm = ((Box_Material)(inValues[1]));
            return ((IWcfService)(this)).BeginDeleteBoxMaterial(userCode, bm, callback, asyncState);
        }
        
        private object[] OnEndDeleteBoxMaterial(System.IAsyncResult result) {
            // Results is {bool}, the service's answer to the delete.
            bool retVal = ((IWcfService)(this)).EndDeleteBoxMaterial(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no DeleteBoxMaterialCompleted handler, the outcome and any fault go unnoticed.
        /// </summary>
        private void OnDeleteBoxMaterialCompleted(object state) {
            if ((this.DeleteBoxMaterialCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteBoxMaterialCompleted(this, new DeleteBoxMaterialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteBoxMaterialAsync(UserCode userCode, Box_Material bm) {
            this.DeleteBoxMaterialAsync(userCode, bm, null);
        }
        
        /// <summary>
        /// Lazily builds its own delegate trio on first use, like every other XxxAsync method here.
        /// </summary>
        public void DeleteBoxMaterialAsync(UserCode userCode, Box_Material bm, object userState) {
            if ((this.onBeginDeleteBoxMaterialDelegate == null)) {
                this.onBeginDeleteBoxMaterialDelegate = new BeginOperationDelegate(this.OnBeginDeleteBoxMaterial);
            }
            if ((this.onEndDeleteBoxMaterialDelegate == null)) {
                this.onEndDeleteBoxMaterialDelegate = new EndOperationDelegate(this.OnEndDeleteBoxMaterial);
            }
            if ((this.onDeleteBoxMaterialCompletedDelegate == null)) {
                this.onDeleteBoxMaterialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBoxMaterialCompleted);
            }
            // Argument order here must stay in step with OnBeginDeleteBoxMaterial.
            base.InvokeAsync(this.onBeginDeleteBoxMaterialDelegate, new object[] {
                        userCode,
                        bm}, this.onEndDeleteBoxMaterialDelegate, this.onDeleteBoxMaterialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.SetAndAddBoxMaterialLevel。
        /// </summary>
        public bool SetAndAddBoxMaterialLevel(UserCode userCode, Box_Material_Level_D[] bmld, string lName, ref int lvID) {
            // lvID is ref: its current value is sent to the service, and the caller's variable
            // holds the value that comes back once the call returns.
            return base.Channel.SetAndAddBoxMaterialLevel(userCode, bmld, lName, ref lvID);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginSetAndAddBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAndAddBoxMaterialLevel(UserCode userCode, Box_Material_Level_D[] bmld, string lName, ref int lvID, System.AsyncCallback callback, object asyncState) {
            // lvID is ref here too, but the value that counts on return comes back through the ref
            // lvID of EndSetAndAddBoxMaterialLevel.
            return base.Channel.BeginSetAndAddBoxMaterialLevel(userCode, bmld, lName, ref lvID, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndSetAndAddBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetAndAddBoxMaterialLevel(ref int lvID, System.IAsyncResult result) {
            // The caller passes a variable, and End writes the level ID from the reply into it.
            return base.Channel.EndSetAndAddBoxMaterialLevel(ref lvID, result);
        }
        
        /// <summary>
        /// Unpacks four arguments in the order SetAndAddBoxMaterialLevelAsync packed them:
        /// userCode, bmld, lName and lvID.
        /// </summary>
        private System.IAsyncResult OnBeginSetAndAddBoxMaterialLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            Box_Material_Level_D[] bmld = ((Box_Material_Level_D[])(inValues[1]));
            string lName = ((string)(inValues[2]));
            // inValues[3] holds a boxed int, so the unboxing cast succeeds. For example, lvID 5
            // becomes a local 5 passed by ref to Begin, and changes made to this local are not
            // copied back into inValues.
            int lvID = ((int)(inValues[3]));
            return ((IWcfService)(this)).BeginSetAndAddBoxMaterialLevel(userCode, bmld, lName, ref lvID, callback, asyncState);
        }
        
        private object[] OnEndSetAndAddBoxMaterialLevel(System.IAsyncResult result) {
            // A ref argument must be definitely assigned before the call, hence the 0. The value
            // End leaves in this local is what goes into Results.
            int lvID = 0;
            bool retVal = ((IWcfService)(this)).EndSetAndAddBoxMaterialLevel(ref lvID, result);
            // Ref value first, return value second, like the out-first layout of GetBoxMaterial.
            // For example, an ID of 12 with success gives {12, true}.
            return new object[] {
                    lvID,
                    retVal};
        }
        
        /// <summary>
        /// SetAndAddBoxMaterialLevelCompletedEventArgs gets both the level ID and the bool through
        /// the same Results array.
        /// </summary>
        private void OnSetAndAddBoxMaterialLevelCompleted(object state) {
            if ((this.SetAndAddBoxMaterialLevelCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAndAddBoxMaterialLevelCompleted(this, new SetAndAddBoxMaterialLevelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// lvID is taken by value because an event-based call cannot write back into the caller's
        /// variable; the returned ID is available only in the completed event.
        /// </summary>
        public void SetAndAddBoxMaterialLevelAsync(UserCode userCode, Box_Material_Level_D[] bmld, string lName, int lvID) {
            this.SetAndAddBoxMaterialLevelAsync(userCode, bmld, lName, lvID, null);
        }
        
        /// <summary>
        /// Callers read the resulting level ID from the completed event, not from the lvID they
        /// passed in.
        /// </summary>
        public void SetAndAddBoxMaterialLevelAsync(UserCode userCode, Box_Material_Level_D[] bmld, string lName, int lvID, object userState) {
            if ((this.onBeginSetAndAddBoxMaterialLevelDelegate == null)) {
                this.onBeginSetAndAddBoxMaterialLevelDelegate = new BeginOperationDelegate(this.OnBeginSetAndAddBoxMaterialLevel);
            }
            if ((this.onEndSetAndAddBoxMaterialLevelDelegate == null)) {
                this.onEndSetAndAddBoxMaterialLevelDelegate = new EndOperationDelegate(this.OnEndSetAndAddBoxMaterialLevel);
            }
            if ((this.onSetAndAddBoxMaterialLevelCompletedDelegate == null)) {
                this.onSetAndAddBoxMaterialLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAndAddBoxMaterialLevelCompleted);
            }
            // Four slots whose order OnBeginSetAndAddBoxMaterialLevel relies on. lvID is boxed as
            // an int here, which is what its unboxing cast expects.
            base.InvokeAsync(this.onBeginSetAndAddBoxMaterialLevelDelegate, new object[] {
                        userCode,
                        bmld,
                        lName,
                        lvID}, this.onEndSetAndAddBoxMaterialLevelDelegate, this.onSetAndAddBoxMaterialLevelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.DeleteBoxMaterialLevel。
        /// </summary>
        public bool DeleteBoxMaterialLevel(UserCode userCode, int LevelID) {
            // LevelID is sent as given; no local range check is made, so 0 or negative values
            // reach the service unchanged.
            return base.Channel.DeleteBoxMaterialLevel(userCode, LevelID);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginDeleteBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteBoxMaterialLevel(UserCode userCode, int LevelID, System.AsyncCallback callback, object asyncState) {
            // Starts the delete on the channel; the bool arrives through
            // EndDeleteBoxMaterialLevel.
            return base.Channel.BeginDeleteBoxMaterialLevel(userCode, LevelID, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndDeleteBoxMaterialLevel。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteBoxMaterialLevel(System.IAsyncResult result) {
            return base.Channel.EndDeleteBoxMaterialLevel(result);
        }
        
        private System.IAsyncResult OnBeginDeleteBoxMaterialLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            // inValues[1] is the boxed int from DeleteBoxMaterialLevelAsync, so this unboxing cast
            // matches.
            int LevelID = ((int)(inValues[1]));
            return ((IWcfService)(this)).BeginDeleteBoxMaterialLevel(userCode, LevelID, callback, asyncState);
        }
        
        private object[] OnEndDeleteBoxMaterialLevel(System.IAsyncResult result) {
            // Results is {bool}; no ID is returned for a delete.
            bool retVal = ((IWcfService)(this)).EndDeleteBoxMaterialLevel(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches DeleteBoxMaterialLevelCompleted only when a handler is attached.
        /// </summary>
        private void OnDeleteBoxMaterialLevelCompleted(object state) {
            if ((this.DeleteBoxMaterialLevelCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteBoxMaterialLevelCompleted(this, new DeleteBoxMaterialLevelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteBoxMaterialLevelAsync(UserCode userCode, int LevelID) {
            this.DeleteBoxMaterialLevelAsync(userCode, LevelID, null);
        }
        
        public void DeleteBoxMaterialLevelAsync(UserCode userCode, int LevelID, object userState) {
            if ((this.onBeginDeleteBoxMaterialLevelDelegate == null)) {
                this.onBeginDeleteBoxMaterialLevelDelegate = new BeginOperationDelegate(this.OnBeginDeleteBoxMaterialLevel);
            }
            if ((this.onEndDeleteBoxMaterialLevelDelegate == null)) {
                this.onEndDeleteBoxMaterialLevelDelegate = new EndOperationDelegate(this.OnEndDeleteBoxMaterialLevel);
            }
            if ((this.onDeleteBoxMaterialLevelCompletedDelegate == null)) {
                this.onDeleteBoxMaterialLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBoxMaterialLevelCompleted);
            }
            // {userCode, LevelID} must line up with the index reads in
            // OnBeginDeleteBoxMaterialLevel.
            base.InvokeAsync(this.onBeginDeleteBoxMaterialLevelDelegate, new object[] {
                        userCode,
                        LevelID}, this.onEndDeleteBoxMaterialLevelDelegate, this.onDeleteBoxMaterialLevelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// 实现 IWcfService.StepAndRepeat。
        /// </summary>
        public void StepAndRepeat(UserCode userCode, string boxNo, string actName) {
            // No return value: the call returns when the channel call returns, and a failure shows
            // up only as an exception.
            base.Channel.StepAndRepeat(userCode, boxNo, actName);
        }
        
        /// <summary>
        /// 实现 IWcfService.BeginStepAndRepeat。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginStepAndRepeat(UserCode userCode, string boxNo, string actName, System.AsyncCallback callback, object asyncState) {
            // boxNo and actName are passed as plain strings; nothing here checks them for null or
            // empty values.
            return base.Channel.BeginStepAndRepeat(userCode, boxNo, actName, callback, asyncState);
        }
        
        /// <summary>
        /// 实现 IWcfService.EndStepAndRepeat。
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndStepAndRepeat(System.IAsyncResult result) {
            // Called even though there is nothing to return, so a fault from the service is still
            // raised to the caller.
            base.Channel.EndStepAndRepeat(result);
        }
        
        /// <summary>
        /// Three arguments: userCode, boxNo and actName at indexes 0, 1 and 2.
        /// </summary>
        private System.IAsyncResult OnBeginStepAndRepeat(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserCode userCode = ((UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            string actName = ((string)(inValues[2]));
            return ((IWcfService)(this)).BeginStepAndRepeat(userCode, boxNo, actName, callback, asyncState);
        }
        
        /// <summary>
        /// End is still called so that a fault from the service is raised here and reaches the
        /// completed event's Error. With no results to report, null is returned instead of an
        /// array.
        /// </summary>
        private object[] OnEndStepAndRepeat(System.IAsyncResult result) {
            ((IWcfService)(this)).EndStepAndRepeat(result);
            return null;
        }
        
        /// <summary>
        /// Uses plain AsyncCompletedEventArgs because there are no Results to expose; handlers see
        /// only Error, Cancelled and UserState.
        /// </summary>
        private void OnStepAndRepeatCompleted(object state) {
            if ((this.StepAndRepeatCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.StepAndRepeatCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state, so handlers of StepAndRepeatCompleted get a null
        /// UserState for calls made through this overload.
        /// </summary>
        public void StepAndRepeatAsync(UserCode userCode, string boxNo, string actName) {
            this.StepAndRepeatAsync(userCode, boxNo, actName, null);
        }
    }
}
