namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient : System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>, Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService {
        /// <summary>
        /// EditorBrowsable Advanced hides the Begin/End pair from IntelliSense under default
        /// settings, though both stay public. End must get the IAsyncResult returned by the
        /// matching Begin on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetSortSolution(System.IAsyncResult result) {
            return base.Channel.EndGetSortSolution(result);
        }

        /// <summary>
        /// Unpacks the array that GetSortSolutionAsync builds, so indexes 0 to 2 must follow the
        /// order that method packs them in. boxNo and input are both strings, so swapping them
        /// raises no InvalidCastException and silently sends the wrong values.
        /// </summary>
        private System.IAsyncResult OnBeginGetSortSolution(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            string input = ((string)(inValues[2]));
            return this.BeginGetSortSolution(userCode, boxNo, input, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single return value in a one-element array. The completed event receives this
        /// array as Results, and index 0 is the only slot.
        /// </summary>
        private object[] OnEndGetSortSolution(System.IAsyncResult result) {
            string retVal = this.EndGetSortSolution(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// InvokeAsync posts this through the synchronization context current when
        /// GetSortSolutionAsync was called. In WinForms or WPF that is the UI thread, so handlers
        /// may touch controls. If no handler is attached, the result and any error are dropped.
        /// </summary>
        private void OnGetSortSolutionCompleted(object state) {
            if ((this.GetSortSolutionCompleted != null)) {
                // The state is always the InvokeAsyncCompletedEventArgs built by ClientBase. Error
                // and Cancelled are copied as they are, so a failed call still raises the event.
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSortSolutionCompleted(this, new GetSortSolutionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState. Every call raises the same GetSortSolutionCompleted event, so
        /// calls made through this overload cannot be told apart in the handler.
        /// </summary>
        public void GetSortSolutionAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string input) {
            this.GetSortSolutionAsync(userCode, boxNo, input, null);
        }

        /// <summary>
        /// userState travels untouched to the completed event's UserState. It lets a handler match
        /// a result to the call that started it when several calls are outstanding.
        /// </summary>
        public void GetSortSolutionAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string input, object userState) {
            // The three delegates are created on first use and kept for every later call on this
            // client. Repeat calls then allocate only the argument array.
            if ((this.onBeginGetSortSolutionDelegate == null)) {
                this.onBeginGetSortSolutionDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetSortSolution);
            }
            if ((this.onEndGetSortSolutionDelegate == null)) {
                this.onEndGetSortSolutionDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetSortSolution);
            }
            if ((this.onGetSortSolutionCompletedDelegate == null)) {
                this.onGetSortSolutionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSortSolutionCompleted);
            }
            // The element order here is the order OnBeginGetSortSolution reads by index, and the
            // two must change together.
            base.InvokeAsync(this.onBeginGetSortSolutionDelegate, new object[] {
                        userCode,
                        boxNo,
                        input}, this.onEndGetSortSolutionDelegate, this.onGetSortSolutionCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks the calling thread until the reply arrives. A fault, timeout or communication
        /// failure surfaces here as an exception, not as a return value.
        /// </summary>
        public double[] GetSortParams(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt) {
            return base.Channel.GetSortParams(userCode, boxNo, l, r, t, b, maxPt, minPt);
        }

        /// <summary>
        /// Returns at once. callback runs when the reply arrives, and EndGetSortParams must then be
        /// called to collect the double array or the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSortParams(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSortParams(userCode, boxNo, l, r, t, b, maxPt, minPt, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public double[] EndGetSortParams(System.IAsyncResult result) {
            return base.Channel.EndGetSortParams(result);
        }

        /// <summary>
        /// Indexes 0 to 7 must match the packing order in GetSortParamsAsync. l, r, t and b are all
        /// int, and maxPt and minPt are both PointF, so a swap inside either group passes the casts
        /// without error.
        /// </summary>
        private System.IAsyncResult OnBeginGetSortParams(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            // Unboxing needs the boxed value to be exactly int. A long or short placed at this
            // index would throw InvalidCastException, although the packing method only ever stores
            // its int parameters here.
            int l = ((int)(inValues[2]));
            int r = ((int)(inValues[3]));
            int t = ((int)(inValues[4]));
            int b = ((int)(inValues[5]));
            // PointF is a struct, so unboxing yields a copy. Changing maxPt here does not touch
            // the caller's value.
            System.Drawing.PointF maxPt = ((System.Drawing.PointF)(inValues[6]));
            System.Drawing.PointF minPt = ((System.Drawing.PointF)(inValues[7]));
            return this.BeginGetSortParams(userCode, boxNo, l, r, t, b, maxPt, minPt, callback, asyncState);
        }

        /// <summary>
        /// The double array is returned by reference inside a one-element array. A null array from
        /// the service stays null.
        /// </summary>
        private object[] OnEndGetSortParams(System.IAsyncResult result) {
            double[] retVal = this.EndGetSortParams(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the context captured when GetSortParamsAsync was called. A handler should check
        /// Error before using the result, since the event is raised for failed calls too.
        /// </summary>
        private void OnGetSortParamsCompleted(object state) {
            if ((this.GetSortParamsCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSortParamsCompleted(this, new GetSortParamsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState, so results from several calls cannot be told apart in
        /// the shared event.
        /// </summary>
        public void GetSortParamsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt) {
            this.GetSortParamsAsync(userCode, boxNo, l, r, t, b, maxPt, minPt, null);
        }

        public void GetSortParamsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, int l, int r, int t, int b, System.Drawing.PointF maxPt, System.Drawing.PointF minPt, object userState) {
            if ((this.onBeginGetSortParamsDelegate == null)) {
                this.onBeginGetSortParamsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetSortParams);
            }
            if ((this.onEndGetSortParamsDelegate == null)) {
                this.onEndGetSortParamsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetSortParams);
            }
            if ((this.onGetSortParamsCompletedDelegate == null)) {
                this.onGetSortParamsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSortParamsCompleted);
            }
            // Packs eight values at indexes 0 to 7. OnBeginGetSortParams unpacks them by the same
            // positions, so adding or reordering a parameter needs both edited.
            base.InvokeAsync(this.onBeginGetSortParamsDelegate, new object[] {
                        userCode,
                        boxNo,
                        l,
                        r,
                        t,
                        b,
                        maxPt,
                        minPt}, this.onEndGetSortParamsDelegate, this.onGetSortParamsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call. The PName_Language array is whatever the service sends, including null or
        /// empty, and nothing here checks it.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] GetPNameLanguage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            return base.Channel.GetPNameLanguage(userCode, boxNo);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPNameLanguage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPNameLanguage(userCode, boxNo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] EndGetPNameLanguage(System.IAsyncResult result) {
            return base.Channel.EndGetPNameLanguage(result);
        }

        /// <summary>
        /// boxNo at index 1 must match the packing in GetPNameLanguageAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetPNameLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            return this.BeginGetPNameLanguage(userCode, boxNo, callback, asyncState);
        }

        private object[] OnEndGetPNameLanguage(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] retVal = this.EndGetPNameLanguage(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// With no subscriber attached, the reply and any exception it carried are discarded.
        /// </summary>
        private void OnGetPNameLanguageCompleted(object state) {
            if ((this.GetPNameLanguageCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPNameLanguageCompleted(this, new GetPNameLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPNameLanguageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo) {
            this.GetPNameLanguageAsync(userCode, boxNo, null);
        }

        public void GetPNameLanguageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, object userState) {
            if ((this.onBeginGetPNameLanguageDelegate == null)) {
                this.onBeginGetPNameLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetPNameLanguage);
            }
            if ((this.onEndGetPNameLanguageDelegate == null)) {
                this.onEndGetPNameLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetPNameLanguage);
            }
            if ((this.onGetPNameLanguageCompletedDelegate == null)) {
                this.onGetPNameLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPNameLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginGetPNameLanguageDelegate, new object[] {
                        userCode,
                        boxNo}, this.onEndGetPNameLanguageDelegate, this.onGetPNameLanguageCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes only userCode, unlike GetPNameLanguage, which also takes a boxNo. Both return
        /// PName_Language arrays.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] GetDefaultPNameLanguage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetDefaultPNameLanguage(userCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDefaultPNameLanguage(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDefaultPNameLanguage(userCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] EndGetDefaultPNameLanguage(System.IAsyncResult result) {
            return base.Channel.EndGetDefaultPNameLanguage(result);
        }

        /// <summary>
        /// Only index 0 is used, because GetDefaultPNameLanguageAsync packs a single value.
        /// </summary>
        private System.IAsyncResult OnBeginGetDefaultPNameLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetDefaultPNameLanguage(userCode, callback, asyncState);
        }

        private object[] OnEndGetDefaultPNameLanguage(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] retVal = this.EndGetDefaultPNameLanguage(result);
            return new object[] {
                    retVal};
        }

        private void OnGetDefaultPNameLanguageCompleted(object state) {
            if ((this.GetDefaultPNameLanguageCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDefaultPNameLanguageCompleted(this, new GetDefaultPNameLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDefaultPNameLanguageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetDefaultPNameLanguageAsync(userCode, null);
        }

        public void GetDefaultPNameLanguageAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetDefaultPNameLanguageDelegate == null)) {
                this.onBeginGetDefaultPNameLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetDefaultPNameLanguage);
            }
            if ((this.onEndGetDefaultPNameLanguageDelegate == null)) {
                this.onEndGetDefaultPNameLanguageDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetDefaultPNameLanguage);
            }
            if ((this.onGetDefaultPNameLanguageCompletedDelegate == null)) {
                this.onGetDefaultPNameLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDefaultPNameLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginGetDefaultPNameLanguageDelegate, new object[] {
                        userCode}, this.onEndGetDefaultPNameLanguageDelegate, this.onGetDefaultPNameLanguageCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call. The int array comes back exactly as the service serialised it.
        /// </summary>
        public int[] GetHeaderKeys(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string occupyDesc) {
            return base.Channel.GetHeaderKeys(userCode, boxNo, occupyDesc);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHeaderKeys(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string occupyDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHeaderKeys(userCode, boxNo, occupyDesc, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int[] EndGetHeaderKeys(System.IAsyncResult result) {
            return base.Channel.EndGetHeaderKeys(result);
        }

        /// <summary>
        /// boxNo and occupyDesc are both strings, so an index mix-up between them is not caught by
        /// the casts.
        /// </summary>
        private System.IAsyncResult OnBeginGetHeaderKeys(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            string occupyDesc = ((string)(inValues[2]));
            return this.BeginGetHeaderKeys(userCode, boxNo, occupyDesc, callback, asyncState);
        }

        private object[] OnEndGetHeaderKeys(System.IAsyncResult result) {
            int[] retVal = this.EndGetHeaderKeys(result);
            return new object[] {
                    retVal};
        }

        private void OnGetHeaderKeysCompleted(object state) {
            if ((this.GetHeaderKeysCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHeaderKeysCompleted(this, new GetHeaderKeysCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetHeaderKeysAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string occupyDesc) {
            this.GetHeaderKeysAsync(userCode, boxNo, occupyDesc, null);
        }

        public void GetHeaderKeysAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, string occupyDesc, object userState) {
            if ((this.onBeginGetHeaderKeysDelegate == null)) {
                this.onBeginGetHeaderKeysDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetHeaderKeys);
            }
            if ((this.onEndGetHeaderKeysDelegate == null)) {
                this.onEndGetHeaderKeysDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetHeaderKeys);
            }
            if ((this.onGetHeaderKeysCompletedDelegate == null)) {
                this.onGetHeaderKeysCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHeaderKeysCompleted);
            }
            base.InvokeAsync(this.onBeginGetHeaderKeysDelegate, new object[] {
                        userCode,
                        boxNo,
                        occupyDesc}, this.onEndGetHeaderKeysDelegate, this.onGetHeaderKeysCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the long array as given. A null or empty array is passed through, and the service
        /// decides how to handle it.
        /// </summary>
        public string BuildHeaderDetail(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, long[] input) {
            return base.Channel.BuildHeaderDetail(userCode, boxNo, input);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBuildHeaderDetail(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, long[] input, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildHeaderDetail(userCode, boxNo, input, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndBuildHeaderDetail(System.IAsyncResult result) {
            return base.Channel.EndBuildHeaderDetail(result);
        }

        /// <summary>
        /// The array reference is passed on as is. A null input stays null rather than becoming an
        /// empty array.
        /// </summary>
        private System.IAsyncResult OnBeginBuildHeaderDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            string boxNo = ((string)(inValues[1]));
            long[] input = ((long[])(inValues[2]));
            return this.BeginBuildHeaderDetail(userCode, boxNo, input, callback, asyncState);
        }

        /// <summary>
        /// The string result sits at Results index 0 for BuildHeaderDetailCompletedEventArgs.
        /// </summary>
        private object[] OnEndBuildHeaderDetail(System.IAsyncResult result) {
            string retVal = this.EndBuildHeaderDetail(result);
            return new object[] {
                    retVal};
        }

        private void OnBuildHeaderDetailCompleted(object state) {
            if ((this.BuildHeaderDetailCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.BuildHeaderDetailCompleted(this, new BuildHeaderDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void BuildHeaderDetailAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, long[] input) {
            this.BuildHeaderDetailAsync(userCode, boxNo, input, null);
        }

        public void BuildHeaderDetailAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, string boxNo, long[] input, object userState) {
            if ((this.onBeginBuildHeaderDetailDelegate == null)) {
                this.onBeginBuildHeaderDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginBuildHeaderDetail);
            }
            if ((this.onEndBuildHeaderDetailDelegate == null)) {
                this.onEndBuildHeaderDetailDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndBuildHeaderDetail);
            }
            if ((this.onBuildHeaderDetailCompletedDelegate == null)) {
                this.onBuildHeaderDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildHeaderDetailCompleted);
            }
            base.InvokeAsync(this.onBeginBuildHeaderDetailDelegate, new object[] {
                        userCode,
                        boxNo,
                        input}, this.onEndBuildHeaderDetailDelegate, this.onBuildHeaderDetailCompletedDelegate, userState);
        }

        /// <summary>
        /// Same BoxRight element type as GetBoxRightList2 and GetBoxesHistory. This form returns no
        /// server time.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] GetBoxRightList(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxRightList(userCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxRightList(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxRightList(userCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] EndGetBoxRightList(System.IAsyncResult result) {
            return base.Channel.EndGetBoxRightList(result);
        }

        private System.IAsyncResult OnBeginGetBoxRightList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetBoxRightList(userCode, callback, asyncState);
        }

        /// <summary>
        /// Single return value, so Results holds one element. Compare OnEndGetBoxRightList2, which
        /// holds two.
        /// </summary>
        private object[] OnEndGetBoxRightList(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] retVal = this.EndGetBoxRightList(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBoxRightListCompleted(object state) {
            if ((this.GetBoxRightListCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxRightListCompleted(this, new GetBoxRightListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBoxRightListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetBoxRightListAsync(userCode, null);
        }

        /// <summary>
        /// userState is optional context handed back in the completed event. The service never sees
        /// it.
        /// </summary>
        public void GetBoxRightListAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetBoxRightListDelegate == null)) {
                this.onBeginGetBoxRightListDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxRightList);
            }
            if ((this.onEndGetBoxRightListDelegate == null)) {
                this.onEndGetBoxRightListDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetBoxRightList);
            }
            if ((this.onGetBoxRightListCompletedDelegate == null)) {
                this.onGetBoxRightListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxRightListCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxRightListDelegate, new object[] {
                        userCode}, this.onEndGetBoxRightListDelegate, this.onGetBoxRightListCompletedDelegate, userState);
        }

        /// <summary>
        /// The server time comes back as an out value alongside the list. It belongs to the same
        /// reply, so it has a value only once this blocking call has returned.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] GetBoxRightList2(out System.DateTime serverTime, Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxRightList2(out serverTime, userCode);
        }

        /// <summary>
        /// The Begin half takes no out argument. serverTime can be read only from
        /// EndGetBoxRightList2, with the IAsyncResult this call returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxRightList2(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxRightList2(userCode, callback, asyncState);
        }

        /// <summary>
        /// The out parameter comes before the IAsyncResult here, mirroring the contract's End
        /// signature. Callers must supply both, even if they want only the list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] EndGetBoxRightList2(out System.DateTime serverTime, System.IAsyncResult result) {
            return base.Channel.EndGetBoxRightList2(out serverTime, result);
        }

        private System.IAsyncResult OnBeginGetBoxRightList2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetBoxRightList2(userCode, callback, asyncState);
        }

        /// <summary>
        /// GetBoxRightList2 yields two values, so this array holds serverTime at index 0 and the
        /// BoxRight array at index 1. GetBoxRightList2CompletedEventArgs receives it as Results, so
        /// swapping the order changes which value each position holds.
        /// </summary>
        private object[] OnEndGetBoxRightList2(System.IAsyncResult result) {
            // This starting value never reaches the caller. If EndGetBoxRightList2 returns, its
            // out argument overwrites it. GetDefaultValueForInitialization gives
            // default(DateTime), which is DateTime.MinValue.
            System.DateTime serverTime = this.GetDefaultValueForInitialization<System.DateTime>();
            // If the End call throws, the exception leaves this method before the array is built.
            // InvokeAsync then reports it through the completed event's Error instead.
            Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] retVal = this.EndGetBoxRightList2(out serverTime, result);
            return new object[] {
                    serverTime,
                    retVal};
        }

        /// <summary>
        /// The event args get the two-element Results built in OnEndGetBoxRightList2.
        /// </summary>
        private void OnGetBoxRightList2Completed(object state) {
            if ((this.GetBoxRightList2Completed != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxRightList2Completed(this, new GetBoxRightList2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBoxRightList2Async(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetBoxRightList2Async(userCode, null);
        }

        /// <summary>
        /// Reuses the cached delegates after the first call. The completed handler gets both
        /// serverTime and the list, through GetBoxRightList2CompletedEventArgs.
        /// </summary>
        public void GetBoxRightList2Async(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetBoxRightList2Delegate == null)) {
                this.onBeginGetBoxRightList2Delegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxRightList2);
            }
            if ((this.onEndGetBoxRightList2Delegate == null)) {
                this.onEndGetBoxRightList2Delegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetBoxRightList2);
            }
            if ((this.onGetBoxRightList2CompletedDelegate == null)) {
                this.onGetBoxRightList2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxRightList2Completed);
            }
            base.InvokeAsync(this.onBeginGetBoxRightList2Delegate, new object[] {
                        userCode}, this.onEndGetBoxRightList2Delegate, this.onGetBoxRightList2CompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call. The reply type is BoxRight[], the same as GetBoxRightList.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] GetBoxesHistory(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxesHistory(userCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxesHistory(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxesHistory(userCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] EndGetBoxesHistory(System.IAsyncResult result) {
            return base.Channel.EndGetBoxesHistory(result);
        }

        private System.IAsyncResult OnBeginGetBoxesHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetBoxesHistory(userCode, callback, asyncState);
        }

        private object[] OnEndGetBoxesHistory(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] retVal = this.EndGetBoxesHistory(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBoxesHistoryCompleted(object state) {
            if ((this.GetBoxesHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxesHistoryCompleted(this, new GetBoxesHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBoxesHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetBoxesHistoryAsync(userCode, null);
        }

        public void GetBoxesHistoryAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetBoxesHistoryDelegate == null)) {
                this.onBeginGetBoxesHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxesHistory);
            }
            if ((this.onEndGetBoxesHistoryDelegate == null)) {
                this.onEndGetBoxesHistoryDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetBoxesHistory);
            }
            if ((this.onGetBoxesHistoryCompletedDelegate == null)) {
                this.onGetBoxesHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxesHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxesHistoryDelegate, new object[] {
                        userCode}, this.onEndGetBoxesHistoryDelegate, this.onGetBoxesHistoryCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call returning the service's Box_Level array unchanged.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Level[] GetBoxLevel(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetBoxLevel(userCode);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxLevel(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxLevel(userCode, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Level[] EndGetBoxLevel(System.IAsyncResult result) {
            return base.Channel.EndGetBoxLevel(result);
        }

        private System.IAsyncResult OnBeginGetBoxLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            return this.BeginGetBoxLevel(userCode, callback, asyncState);
        }

        private object[] OnEndGetBoxLevel(System.IAsyncResult result) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Level[] retVal = this.EndGetBoxLevel(result);
            return new object[] {
                    retVal};
        }

        private void OnGetBoxLevelCompleted(object state) {
            if ((this.GetBoxLevelCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxLevelCompleted(this, new GetBoxLevelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBoxLevelAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            this.GetBoxLevelAsync(userCode, null);
        }

        public void GetBoxLevelAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, object userState) {
            if ((this.onBeginGetBoxLevelDelegate == null)) {
                this.onBeginGetBoxLevelDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginGetBoxLevel);
            }
            if ((this.onEndGetBoxLevelDelegate == null)) {
                this.onEndGetBoxLevelDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndGetBoxLevel);
            }
            if ((this.onGetBoxLevelCompletedDelegate == null)) {
                this.onGetBoxLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxLevelCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxLevelDelegate, new object[] {
                        userCode}, this.onEndGetBoxLevelDelegate, this.onGetBoxLevelCompletedDelegate, userState);
        }

        /// <summary>
        /// A false here comes from the service itself. Transport or fault errors throw instead of
        /// returning false.
        /// </summary>
        public bool SetSysBoxLevelLists(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[] bld) {
            return base.Channel.SetSysBoxLevelLists(userCode, bld);
        }

        /// <summary>
        /// bld is sent as given, and a null array is not replaced before sending.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSysBoxLevelLists(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[] bld, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSysBoxLevelLists(userCode, bld, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSetSysBoxLevelLists(System.IAsyncResult result) {
            return base.Channel.EndSetSysBoxLevelLists(result);
        }

        private System.IAsyncResult OnBeginSetSysBoxLevelLists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode = ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(inValues[0]));
            Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[] bld = ((Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[])(inValues[1]));
            return this.BeginSetSysBoxLevelLists(userCode, bld, callback, asyncState);
        }

        /// <summary>
        /// The bool is boxed into a one-element array. A handler reading Results index 0 must unbox
        /// it as bool.
        /// </summary>
        private object[] OnEndSetSysBoxLevelLists(System.IAsyncResult result) {
            bool retVal = this.EndSetSysBoxLevelLists(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raised even when the call failed. In that case Error is set and there is no true or
        /// false result to read.
        /// </summary>
        private void OnSetSysBoxLevelListsCompleted(object state) {
            if ((this.SetSysBoxLevelListsCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetSysBoxLevelListsCompleted(this, new SetSysBoxLevelListsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetSysBoxLevelListsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[] bld) {
            this.SetSysBoxLevelListsAsync(userCode, bld, null);
        }

        /// <summary>
        /// bld is packed at index 1, which OnBeginSetSysBoxLevelLists reads back as a BoxLevelDic
        /// array.
        /// </summary>
        public void SetSysBoxLevelListsAsync(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode, Belvotra.PackMage.Connect2WCF.ServiceReference.BoxLevelDic[] bld, object userState) {
            if ((this.onBeginSetSysBoxLevelListsDelegate == null)) {
                this.onBeginSetSysBoxLevelListsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.BeginOperationDelegate(this.OnBeginSetSysBoxLevelLists);
            }
            if ((this.onEndSetSysBoxLevelListsDelegate == null)) {
                this.onEndSetSysBoxLevelListsDelegate = new System.ServiceModel.ClientBase<Belvotra.PackMage.Connect2WCF.ServiceReference.IWcfService>.EndOperationDelegate(this.OnEndSetSysBoxLevelLists);
            }
            if ((this.onSetSysBoxLevelListsCompletedDelegate == null)) {
                this.onSetSysBoxLevelListsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSysBoxLevelListsCompleted);
            }
            base.InvokeAsync(this.onBeginSetSysBoxLevelListsDelegate, new object[] {
                        userCode,
                        bld}, this.onEndSetSysBoxLevelListsDelegate, this.onSetSysBoxLevelListsCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call. The LevelData array is returned exactly as received, and a null from the
        /// service is not replaced.
        /// </summary>
        public Belvotra.PackMage.Connect2WCF.ServiceReference.LevelData[] GetLevelList(Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode userCode) {
            return base.Channel.GetLevelList(userCode);
        }
    }
}
