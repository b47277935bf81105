/*
 * Client-side calls for the IWcfService contract: string-returning queries that take a UserCode
 * (most also take a box number string), plus calls that send log entries, upload and fetch byte
 * arrays, and pass a target ID. Each operation is offered in up to three forms that reach the same
 * channel method: a blocking call, a Begin/End pair on IAsyncResult, and an event-based XxxAsync
 * method. The event form goes through ClientBase.InvokeAsync. InvokeAsync calls a private
 * OnBeginXxx adapter with a positional object array, then calls OnEndXxx to turn the reply into a
 * result array, then posts OnXxxCompleted, which raises the public XxxCompleted event.
 */
namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<IWcfService>, IWcfService {
        /// <summary>
        /// Completes a call started by BeginGetRightEditbox and must receive the IAsyncResult that
        /// Begin returned. It waits if the reply has not arrived yet and rethrows any fault or
        /// communication error from the call. EditorBrowsable Advanced hides it from default
        /// IntelliSense, which steers callers toward the blocking or event form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightEditbox(System.IAsyncResult result) {
            return base.Channel.EndGetRightEditbox(result);
        }
        
        /// <summary>
        /// Begin adapter handed to InvokeAsync. It unpacks the object array built in
        /// GetRightEditboxAsync by position: index 0 is the UserCode and index 1 is the box number.
        /// Both places must keep that order. If the array were reordered, the UserCode cast would
        /// throw InvalidCastException on a string, while null elements pass either cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightEditbox(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetRightEditbox(userCode, boxNo, callback, asyncState);
        }

        /// <summary>
        /// End adapter. InvokeAsync calls it after the Begin call completes, and the returned array
        /// becomes the Results of the completion args, with the reply string at index 0. If
        /// EndGetRightEditbox throws here, the exception does not reach the caller of
        /// GetRightEditboxAsync. InvokeAsync stores it as Error on the completion args instead.
        /// </summary>
        private object[] OnEndGetRightEditbox(System.IAsyncResult result) {
            string retVal = this.EndGetRightEditbox(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts to the synchronization context
        /// captured when the call began, so in a UI app the handler runs on the thread that started
        /// the call. If nothing subscribes to the event, the reply and any error are dropped
        /// without notice.
        /// </summary>
        private void OnGetRightEditboxCompleted(object state) {
            if ((this.GetRightEditboxCompleted != null)) {
                // The state passed in is the InvokeAsyncCompletedEventArgs that InvokeAsync built.
                // Results, Error, Cancelled and UserState are copied from it into the typed args
                // unchanged.
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightEditboxCompleted(this, new GetRightEditboxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null user state, so a handler cannot tell overlapping calls apart through
        /// UserState.
        /// </summary>
        public void GetRightEditboxAsync(UserCode userCode, string boxNo) {
            this.GetRightEditboxAsync(userCode, boxNo, null);
        }

        /// <summary>
        /// Returns at once and delivers the reply later through GetRightEditboxCompleted. The
        /// userState comes back unchanged as UserState on the event args, which lets a handler
        /// match each reply to its request when several calls are in flight.
        /// </summary>
        public void GetRightEditboxAsync(UserCode userCode, string boxNo, object userState) {
            // The three delegates are built on first use and kept in fields, so later calls reuse
            // the same instances instead of allocating new ones each time.
            if ((this.onBeginGetRightEditboxDelegate == null)) {
                this.onBeginGetRightEditboxDelegate = new BeginOperationDelegate(this.OnBeginGetRightEditbox);
            }
            if ((this.onEndGetRightEditboxDelegate == null)) {
                this.onEndGetRightEditboxDelegate = new EndOperationDelegate(this.OnEndGetRightEditbox);
            }
            if ((this.onGetRightEditboxCompletedDelegate == null)) {
                this.onGetRightEditboxCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightEditboxCompleted);
            }
            // The order of values in this array defines the indexes that OnBeginGetRightEditbox
            // reads. Adding or moving an argument means changing both places together.
            base.InvokeAsync(this.onBeginGetRightEditboxDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetRightEditboxDelegate, this.onGetRightEditboxCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call on the channel. It waits for the reply string and throws on a fault or
        /// communication failure instead of returning a value.
        /// </summary>
        public string GetRightManualLayout(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetRightManualLayout(userCode, boxNo);
        }
        
        /// <summary>
        /// Starts the call without blocking. The callback fires when the reply arrives, possibly on
        /// a worker thread rather than the caller's context, and asyncState is returned as
        /// IAsyncResult.AsyncState. Each Begin needs exactly one matching EndGetRightManualLayout
        /// to collect the reply or the error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightManualLayout(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightManualLayout(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult from BeginGetRightManualLayout or from its callback. A result from
        /// a different operation does not belong here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightManualLayout(System.IAsyncResult result) {
            return base.Channel.EndGetRightManualLayout(result);
        }
        
        /// <summary>
        /// Uses the same positional contract as the other two-argument adapters: index 0 is the
        /// UserCode and index 1 is boxNo, matching the array built in GetRightManualLayoutAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightManualLayout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetRightManualLayout(userCode, boxNo, callback, asyncState);
        }

        /// <summary>
        /// Even when the reply string is null, this still returns a one-element array holding null
        /// at index 0, not a null array.
        /// </summary>
        private object[] OnEndGetRightManualLayout(System.IAsyncResult result) {
            string retVal = this.EndGetRightManualLayout(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Uses GetRightManualLayoutCompletedEventArgs, so subscribers receive the reply through a
        /// type built from e.Results rather than from the raw object array.
        /// </summary>
        private void OnGetRightManualLayoutCompleted(object state) {
            if ((this.GetRightManualLayoutCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightManualLayoutCompleted(this, new GetRightManualLayoutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetRightManualLayoutAsync(UserCode userCode, string boxNo) {
            this.GetRightManualLayoutAsync(userCode, boxNo, null);
        }

        /// <summary>
        /// Lazily caches the three adapters, then hands them to InvokeAsync along with the
        /// two-value argument array.
        /// </summary>
        public void GetRightManualLayoutAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginGetRightManualLayoutDelegate == null)) {
                this.onBeginGetRightManualLayoutDelegate = new BeginOperationDelegate(this.OnBeginGetRightManualLayout);
            }
            if ((this.onEndGetRightManualLayoutDelegate == null)) {
                this.onEndGetRightManualLayoutDelegate = new EndOperationDelegate(this.OnEndGetRightManualLayout);
            }
            if ((this.onGetRightManualLayoutCompletedDelegate == null)) {
                this.onGetRightManualLayoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightManualLayoutCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightManualLayoutDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetRightManualLayoutDelegate, this.onGetRightManualLayoutCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends only the UserCode; no box number is part of this request. The call blocks until
        /// the reply string arrives.
        /// </summary>
        public string GetRightDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetRightDesign(userCode);
        }
        
        /// <summary>
        /// Non-blocking start of the design query. Collect its outcome with EndGetRightDesign.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightDesign(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightDesign(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string reply, or rethrows the error raised by the call started with
        /// BeginGetRightDesign.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightDesign(System.IAsyncResult result) {
            return base.Channel.EndGetRightDesign(result);
        }
        
        /// <summary>
        /// Reads only index 0, because GetRightDesignAsync builds a one-element array.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightDesign(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetRightDesign(userCode, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single string reply so that it becomes e.Results[0] for
        /// GetRightDesignCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetRightDesign(System.IAsyncResult result) {
            string retVal = this.EndGetRightDesign(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetRightDesignCompleted on the captured context. Cancellation and error flags
        /// pass through to the typed args untouched.
        /// </summary>
        private void OnGetRightDesignCompleted(object state) {
            if ((this.GetRightDesignCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightDesignCompleted(this, new GetRightDesignCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetRightDesignAsync(UserCode userCode) {
            this.GetRightDesignAsync(userCode, null);
        }

        /// <summary>
        /// The argument array built below holds only the UserCode, matching the single index that
        /// OnBeginGetRightDesign reads.
        /// </summary>
        public void GetRightDesignAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetRightDesignDelegate == null)) {
                this.onBeginGetRightDesignDelegate = new BeginOperationDelegate(this.OnBeginGetRightDesign);
            }
            if ((this.onEndGetRightDesignDelegate == null)) {
                this.onEndGetRightDesignDelegate = new EndOperationDelegate(this.OnEndGetRightDesign);
            }
            if ((this.onGetRightDesignCompletedDelegate == null)) {
                this.onGetRightDesignCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightDesignCompleted);
            }
            // InvokeAsync drives the sequence: the Begin adapter, then the End adapter once the
            // reply arrives, then the completion callback posted to the captured context.
            base.InvokeAsync(this.onBeginGetRightDesignDelegate, new object[] {
                        userCode}, this.onEndGetRightDesignDelegate, this.onGetRightDesignCompletedDelegate, userState);
        }
        
        /// <summary>
        /// A separate channel operation with the same parameters and return type as
        /// GetRightEditbox. This client keeps its delegates, event and args type separate from that
        /// operation.
        /// </summary>
        public string GetRightEditboxNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetRightEditboxNew(userCode, boxNo);
        }
        
        /// <summary>
        /// Non-blocking start. The IAsyncResult it returns must go to EndGetRightEditboxNew and not
        /// to EndGetRightEditbox.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightEditboxNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightEditboxNew(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply for the matching BeginGetRightEditboxNew is in, then returns it
        /// or throws its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightEditboxNew(System.IAsyncResult result) {
            return base.Channel.EndGetRightEditboxNew(result);
        }
        
        /// <summary>
        /// Reads index 0 as the UserCode and index 1 as boxNo, matching the array built in
        /// GetRightEditboxNewAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightEditboxNew(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetRightEditboxNew(userCode, boxNo, callback, asyncState);
        }

        /// <summary>
        /// The one-element array becomes Results for GetRightEditboxNewCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetRightEditboxNew(System.IAsyncResult result) {
            string retVal = this.EndGetRightEditboxNew(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// If GetRightEditboxNewCompleted has no subscriber, the reply is discarded.
        /// </summary>
        private void OnGetRightEditboxNewCompleted(object state) {
            if ((this.GetRightEditboxNewCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightEditboxNewCompleted(this, new GetRightEditboxNewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRightEditboxNewAsync(UserCode userCode, string boxNo) {
            this.GetRightEditboxNewAsync(userCode, boxNo, null);
        }

        /// <summary>
        /// The first call creates and stores the three adapters, and every later call reuses them.
        /// The userState value is returned unchanged on the event args.
        /// </summary>
        public void GetRightEditboxNewAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginGetRightEditboxNewDelegate == null)) {
                this.onBeginGetRightEditboxNewDelegate = new BeginOperationDelegate(this.OnBeginGetRightEditboxNew);
            }
            if ((this.onEndGetRightEditboxNewDelegate == null)) {
                this.onEndGetRightEditboxNewDelegate = new EndOperationDelegate(this.OnEndGetRightEditboxNew);
            }
            if ((this.onGetRightEditboxNewCompletedDelegate == null)) {
                this.onGetRightEditboxNewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightEditboxNewCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightEditboxNewDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetRightEditboxNewDelegate, this.onGetRightEditboxNewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking manual-layout query on the separate ...New operation. It takes the same inputs
        /// as GetRightManualLayout.
        /// </summary>
        public string GetRightManualLayoutNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetRightManualLayoutNew(userCode, boxNo);
        }
        
        /// <summary>
        /// Starts the call and returns an IAsyncResult meant only for EndGetRightManualLayoutNew.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightManualLayoutNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightManualLayoutNew(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for and returns the reply string, or throws the error raised by the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightManualLayoutNew(System.IAsyncResult result) {
            return base.Channel.EndGetRightManualLayoutNew(result);
        }
        
        /// <summary>
        /// The positional unpacking must match the two-value array built in
        /// GetRightManualLayoutNewAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightManualLayoutNew(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetRightManualLayoutNew(userCode, boxNo, callback, asyncState);
        }

        /// <summary>
        /// Puts the single reply string at index 0 of the result array.
        /// </summary>
        private object[] OnEndGetRightManualLayoutNew(System.IAsyncResult result) {
            string retVal = this.EndGetRightManualLayoutNew(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Builds GetRightManualLayoutNewCompletedEventArgs from the InvokeAsync args and raises
        /// the event on the captured context.
        /// </summary>
        private void OnGetRightManualLayoutNewCompleted(object state) {
            if ((this.GetRightManualLayoutNewCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightManualLayoutNewCompleted(this, new GetRightManualLayoutNewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRightManualLayoutNewAsync(UserCode userCode, string boxNo) {
            this.GetRightManualLayoutNewAsync(userCode, boxNo, null);
        }

        /// <summary>
        /// Caches the adapters on first use, then starts the call through InvokeAsync. Completion
        /// arrives as GetRightManualLayoutNewCompleted.
        /// </summary>
        public void GetRightManualLayoutNewAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginGetRightManualLayoutNewDelegate == null)) {
                this.onBeginGetRightManualLayoutNewDelegate = new BeginOperationDelegate(this.OnBeginGetRightManualLayoutNew);
            }
            if ((this.onEndGetRightManualLayoutNewDelegate == null)) {
                this.onEndGetRightManualLayoutNewDelegate = new EndOperationDelegate(this.OnEndGetRightManualLayoutNew);
            }
            if ((this.onGetRightManualLayoutNewCompletedDelegate == null)) {
                this.onGetRightManualLayoutNewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightManualLayoutNewCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightManualLayoutNewDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetRightManualLayoutNewDelegate, this.onGetRightManualLayoutNewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Like GetRightDesign, it sends only the UserCode, but it goes to the separate ...New
        /// operation on the channel.
        /// </summary>
        public string GetRightDesignNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetRightDesignNew(userCode);
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndGetRightDesignNew.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightDesignNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightDesignNew(userCode, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reply string, or throws if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightDesignNew(System.IAsyncResult result) {
            return base.Channel.EndGetRightDesignNew(result);
        }
        
        /// <summary>
        /// Reads only index 0, because the array built in GetRightDesignNewAsync has one element.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightDesignNew(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetRightDesignNew(userCode, callback, asyncState);
        }

        /// <summary>
        /// A null reply still yields a one-element array.
        /// </summary>
        private object[] OnEndGetRightDesignNew(System.IAsyncResult result) {
            string retVal = this.EndGetRightDesignNew(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetRightDesignNewCompleted with the reply, error, cancel flag and user state
        /// taken from the InvokeAsync args.
        /// </summary>
        private void OnGetRightDesignNewCompleted(object state) {
            if ((this.GetRightDesignNewCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightDesignNewCompleted(this, new GetRightDesignNewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRightDesignNewAsync(UserCode userCode) {
            this.GetRightDesignNewAsync(userCode, null);
        }

        /// <summary>
        /// Stores the adapters in fields on first use, then starts the call with the UserCode as
        /// the only argument.
        /// </summary>
        public void GetRightDesignNewAsync(UserCode userCode, object userState) {
            if ((this.onBeginGetRightDesignNewDelegate == null)) {
                this.onBeginGetRightDesignNewDelegate = new BeginOperationDelegate(this.OnBeginGetRightDesignNew);
            }
            if ((this.onEndGetRightDesignNewDelegate == null)) {
                this.onEndGetRightDesignNewDelegate = new EndOperationDelegate(this.OnEndGetRightDesignNew);
            }
            if ((this.onGetRightDesignNewCompletedDelegate == null)) {
                this.onGetRightDesignNewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightDesignNewCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightDesignNewDelegate, new object[] {
                        userCode}, this.onEndGetRightDesignNewDelegate, this.onGetRightDesignNewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking query that sends a UserCode and a box number and returns the service's reply
        /// string.
        /// </summary>
        public string GetRightTextureNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetRightTextureNew(userCode, boxNo);
        }
        
        /// <summary>
        /// Starts the call without blocking. Collect the reply with EndGetRightTextureNew using the
        /// same IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRightTextureNew(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRightTextureNew(userCode, boxNo, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply is in, then returns it or rethrows the call's error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetRightTextureNew(System.IAsyncResult result) {
            return base.Channel.EndGetRightTextureNew(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 is boxNo, in the order GetRightTextureNewAsync
        /// builds them.
        /// </summary>
        private System.IAsyncResult OnBeginGetRightTextureNew(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetRightTextureNew(userCode, boxNo, callback, asyncState);
        }

        /// <summary>
        /// Wraps the reply string as the single element of the result array.
        /// </summary>
        private object[] OnEndGetRightTextureNew(System.IAsyncResult result) {
            string retVal = this.EndGetRightTextureNew(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// With no subscriber the reply is lost. Otherwise the handler gets
        /// GetRightTextureNewCompletedEventArgs built from the posted state.
        /// </summary>
        private void OnGetRightTextureNewCompleted(object state) {
            if ((this.GetRightTextureNewCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRightTextureNewCompleted(this, new GetRightTextureNewCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRightTextureNewAsync(UserCode userCode, string boxNo) {
            this.GetRightTextureNewAsync(userCode, boxNo, null);
        }

        /// <summary>
        /// Same lazy delegate caching as the other event-based calls. The reply comes back through
        /// GetRightTextureNewCompleted.
        /// </summary>
        public void GetRightTextureNewAsync(UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginGetRightTextureNewDelegate == null)) {
                this.onBeginGetRightTextureNewDelegate = new BeginOperationDelegate(this.OnBeginGetRightTextureNew);
            }
            if ((this.onEndGetRightTextureNewDelegate == null)) {
                this.onEndGetRightTextureNewDelegate = new EndOperationDelegate(this.OnEndGetRightTextureNew);
            }
            if ((this.onGetRightTextureNewCompletedDelegate == null)) {
                this.onGetRightTextureNewCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRightTextureNewCompleted);
            }
            base.InvokeAsync(this.onBeginGetRightTextureNewDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetRightTextureNewDelegate, this.onGetRightTextureNewCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a UserCode and three strings and gets no value back. On this blocking path a
        /// thrown exception is the only sign that the call failed.
        /// </summary>
        public void OperateLogDataIn(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string eventCode, string actName, string remark) {
            base.Channel.OperateLogDataIn(userCode, eventCode, actName, remark);
        }
        
        /// <summary>
        /// Starts the log call without blocking. EndOperateLogDataIn must still be called to
        /// observe any error, even though no value comes back.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOperateLogDataIn(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string eventCode, string actName, string remark, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOperateLogDataIn(userCode, eventCode, actName, remark, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing on success. It exists so the caller can wait for the call to finish and
        /// see its error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndOperateLogDataIn(System.IAsyncResult result) {
            base.Channel.EndOperateLogDataIn(result);
        }
        
        /// <summary>
        /// Four-element contract: index 0 is the UserCode, then eventCode, actName and remark at
        /// indexes 1 to 3, matching the array in OperateLogDataInAsync. The string casts accept
        /// null elements.
        /// </summary>
        private System.IAsyncResult OnBeginOperateLogDataIn(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string eventCode = ((string)(inValues[1]));
            string actName = ((string)(inValues[2]));
            string remark = ((string)(inValues[3]));
            return this.BeginOperateLogDataIn(userCode, eventCode, actName, remark, callback, asyncState);
        }

        /// <summary>
        /// Returns null instead of an array because the operation has no result. The completion
        /// args therefore carry no Results.
        /// </summary>
        private object[] OnEndOperateLogDataIn(System.IAsyncResult result) {
            this.EndOperateLogDataIn(result);
            return null;
        }

        /// <summary>
        /// Raises the event with a plain AsyncCompletedEventArgs because there is nothing to wrap.
        /// Handlers learn whether the call failed from Error and Cancelled.
        /// </summary>
        private void OnOperateLogDataInCompleted(object state) {
            if ((this.OperateLogDataInCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.OperateLogDataInCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards the four values with a null user state.
        /// </summary>
        public void OperateLogDataInAsync(UserCode userCode, string eventCode, string actName, string remark) {
            this.OperateLogDataInAsync(userCode, eventCode, actName, remark, null);
        }

        /// <summary>
        /// Fire-and-notify logging. The method returns at once, and OperateLogDataInCompleted later
        /// reports only success, failure or cancellation.
        /// </summary>
        public void OperateLogDataInAsync(UserCode userCode, string eventCode, string actName, string remark, object userState) {
            if ((this.onBeginOperateLogDataInDelegate == null)) {
                this.onBeginOperateLogDataInDelegate = new BeginOperationDelegate(this.OnBeginOperateLogDataIn);
            }
            if ((this.onEndOperateLogDataInDelegate == null)) {
                this.onEndOperateLogDataInDelegate = new EndOperationDelegate(this.OnEndOperateLogDataIn);
            }
            if ((this.onOperateLogDataInCompletedDelegate == null)) {
                this.onOperateLogDataInCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOperateLogDataInCompleted);
            }
            // The order here (UserCode, eventCode, actName, remark) must match the indexes read in
            // OnBeginOperateLogDataIn.
            base.InvokeAsync(this.onBeginOperateLogDataInDelegate, new object[] {
                        userCode,
                        eventCode,
                        actName,
                        remark}, this.onEndOperateLogDataInDelegate, this.onOperateLogDataInCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same as OperateLogDataIn with a fifth string, version, appended. It returns no value,
        /// and failures surface as exceptions.
        /// </summary>
        public void OperateLogDataIn2(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string eventCode, string actName, string remark, string version) {
            base.Channel.OperateLogDataIn2(userCode, eventCode, actName, remark, version);
        }
        
        /// <summary>
        /// Non-blocking start of the five-argument log call. Pair it with EndOperateLogDataIn2.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOperateLogDataIn2(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string eventCode, string actName, string remark, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOperateLogDataIn2(userCode, eventCode, actName, remark, version, callback, asyncState);
        }
        
        /// <summary>
        /// Call this to finish the operation and to rethrow any fault. It returns nothing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndOperateLogDataIn2(System.IAsyncResult result) {
            base.Channel.EndOperateLogDataIn2(result);
        }
        
        /// <summary>
        /// Five-element contract: UserCode at index 0, then eventCode, actName, remark and version
        /// at indexes 1 to 4.
        /// </summary>
        private System.IAsyncResult OnBeginOperateLogDataIn2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string eventCode = ((string)(inValues[1]));
            string actName = ((string)(inValues[2]));
            string remark = ((string)(inValues[3]));
            string version = ((string)(inValues[4]));
            return this.BeginOperateLogDataIn2(userCode, eventCode, actName, remark, version, callback, asyncState);
        }

        /// <summary>
        /// Returns null because there is no reply value to pass on.
        /// </summary>
        private object[] OnEndOperateLogDataIn2(System.IAsyncResult result) {
            this.EndOperateLogDataIn2(result);
            return null;
        }

        /// <summary>
        /// Reports completion with AsyncCompletedEventArgs and no result payload, like
        /// OperateLogDataInCompleted.
        /// </summary>
        private void OnOperateLogDataIn2Completed(object state) {
            if ((this.OperateLogDataIn2Completed != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.OperateLogDataIn2Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OperateLogDataIn2Async(UserCode userCode, string eventCode, string actName, string remark, string version) {
            this.OperateLogDataIn2Async(userCode, eventCode, actName, remark, version, null);
        }

        /// <summary>
        /// Caches the adapters on first use, then starts the call. The version string is the last
        /// element of the argument array.
        /// </summary>
        public void OperateLogDataIn2Async(UserCode userCode, string eventCode, string actName, string remark, string version, object userState) {
            if ((this.onBeginOperateLogDataIn2Delegate == null)) {
                this.onBeginOperateLogDataIn2Delegate = new BeginOperationDelegate(this.OnBeginOperateLogDataIn2);
            }
            if ((this.onEndOperateLogDataIn2Delegate == null)) {
                this.onEndOperateLogDataIn2Delegate = new EndOperationDelegate(this.OnEndOperateLogDataIn2);
            }
            if ((this.onOperateLogDataIn2CompletedDelegate == null)) {
                this.onOperateLogDataIn2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOperateLogDataIn2Completed);
            }
            base.InvokeAsync(this.onBeginOperateLogDataIn2Delegate, new object[] {
                        userCode,
                        eventCode,
                        actName,
                        remark,
                        version}, this.onEndOperateLogDataIn2Delegate, this.onOperateLogDataIn2CompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a UserCode and a byte array. This client does no encoding or size check on the
        /// array before handing it to the channel.
        /// </summary>
        public void UpLoadError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, byte[] error) {
            base.Channel.UpLoadError(userCode, error);
        }
        
        /// <summary>
        /// Non-blocking upload. EndUpLoadError must be called with the returned IAsyncResult to
        /// observe errors.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpLoadError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, byte[] error, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpLoadError(userCode, error, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the upload and rethrows any failure. No value is returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpLoadError(System.IAsyncResult result) {
            base.Channel.EndUpLoadError(result);
        }
        
        /// <summary>
        /// Index 1 is cast to byte[]. A null element passes the cast, but any other type throws
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginUpLoadError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            byte[] error = ((byte[])(inValues[1]));
            return this.BeginUpLoadError(userCode, error, callback, asyncState);
        }

        /// <summary>
        /// Returns null because the upload has no result.
        /// </summary>
        private object[] OnEndUpLoadError(System.IAsyncResult result) {
            this.EndUpLoadError(result);
            return null;
        }

        /// <summary>
        /// Raises UpLoadErrorCompleted with only error, cancel flag and user state.
        /// </summary>
        private void OnUpLoadErrorCompleted(object state) {
            if ((this.UpLoadErrorCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpLoadErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void UpLoadErrorAsync(UserCode userCode, byte[] error) {
            this.UpLoadErrorAsync(userCode, error, null);
        }

        /// <summary>
        /// The array reference is placed into the argument list here, and the channel receives it
        /// when InvokeAsync runs the Begin adapter.
        /// </summary>
        public void UpLoadErrorAsync(UserCode userCode, byte[] error, object userState) {
            if ((this.onBeginUpLoadErrorDelegate == null)) {
                this.onBeginUpLoadErrorDelegate = new BeginOperationDelegate(this.OnBeginUpLoadError);
            }
            if ((this.onEndUpLoadErrorDelegate == null)) {
                this.onEndUpLoadErrorDelegate = new EndOperationDelegate(this.OnEndUpLoadError);
            }
            if ((this.onUpLoadErrorCompletedDelegate == null)) {
                this.onUpLoadErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpLoadErrorCompleted);
            }
            base.InvokeAsync(this.onBeginUpLoadErrorDelegate, new object[] {
                        userCode,
                        error}, this.onEndUpLoadErrorDelegate, this.onUpLoadErrorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a UserCode and the ph string and returns the byte array from the service. The call
        /// blocks until the reply arrives.
        /// </summary>
        public byte[] DownError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string ph) {
            return base.Channel.DownError(userCode, ph);
        }
        
        /// <summary>
        /// Starts the fetch without blocking. The byte array comes back from EndDownError.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string ph, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownError(userCode, ph, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the byte array for the call that BeginDownError started, or throws that call's
        /// error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndDownError(System.IAsyncResult result) {
            return base.Channel.EndDownError(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 is ph, matching the array in DownErrorAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDownError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string ph = ((string)(inValues[1]));
            return this.BeginDownError(userCode, ph, callback, asyncState);
        }

        /// <summary>
        /// The byte array reply, possibly null, becomes the single element of the result array.
        /// </summary>
        private object[] OnEndDownError(System.IAsyncResult result) {
            byte[] retVal = this.EndDownError(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Hands the results to DownErrorCompletedEventArgs, so subscribers get the byte array
        /// through the typed args.
        /// </summary>
        private void OnDownErrorCompleted(object state) {
            if ((this.DownErrorCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownErrorCompleted(this, new DownErrorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DownErrorAsync(UserCode userCode, string ph) {
            this.DownErrorAsync(userCode, ph, null);
        }

        /// <summary>
        /// Builds and caches the adapters on first use. The byte array arrives later through
        /// DownErrorCompleted.
        /// </summary>
        public void DownErrorAsync(UserCode userCode, string ph, object userState) {
            if ((this.onBeginDownErrorDelegate == null)) {
                this.onBeginDownErrorDelegate = new BeginOperationDelegate(this.OnBeginDownError);
            }
            if ((this.onEndDownErrorDelegate == null)) {
                this.onEndDownErrorDelegate = new EndOperationDelegate(this.OnEndDownError);
            }
            if ((this.onDownErrorCompletedDelegate == null)) {
                this.onDownErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownErrorCompleted);
            }
            base.InvokeAsync(this.onBeginDownErrorDelegate, new object[] {
                        userCode,
                        ph}, this.onEndDownErrorDelegate, this.onDownErrorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a UserCode and targetID and gets no value back. The call blocks until the service
        /// responds or an error is thrown.
        /// </summary>
        public void ToGetError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetID) {
            base.Channel.ToGetError(userCode, targetID);
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndToGetError.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginToGetError(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string targetID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToGetError(userCode, targetID, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and rethrows any fault. No value is returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndToGetError(System.IAsyncResult result) {
            base.Channel.EndToGetError(result);
        }
        
        /// <summary>
        /// Index 0 is the UserCode and index 1 is targetID.
        /// </summary>
        private System.IAsyncResult OnBeginToGetError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string targetID = ((string)(inValues[1]));
            return this.BeginToGetError(userCode, targetID, callback, asyncState);
        }

        /// <summary>
        /// Returns null because the operation yields no result.
        /// </summary>
        private object[] OnEndToGetError(System.IAsyncResult result) {
            this.EndToGetError(result);
            return null;
        }

        /// <summary>
        /// Raises ToGetErrorCompleted with AsyncCompletedEventArgs. Error is set when the call
        /// failed.
        /// </summary>
        private void OnToGetErrorCompleted(object state) {
            if ((this.ToGetErrorCompleted != null)) {
                System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.ToGetErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards to the overload that takes a userState, passing null.
        /// </summary>
        public void ToGetErrorAsync(UserCode userCode, string targetID) {
            this.ToGetErrorAsync(userCode, targetID, null);
        }
    }
}
