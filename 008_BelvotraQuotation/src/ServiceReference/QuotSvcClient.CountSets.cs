namespace Belvotra.Quotation.ServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>, Belvotra.Quotation.ServiceReference.IQuotSvc {

        public void GetCountAndCacheListAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, string operateID, object userState) {
            if ((this.onBeginGetCountAndCacheListDelegate == null)) {
                this.onBeginGetCountAndCacheListDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetCountAndCacheList);
            }
            if ((this.onEndGetCountAndCacheListDelegate == null)) {
                this.onEndGetCountAndCacheListDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetCountAndCacheList);
            }
            if ((this.onGetCountAndCacheListCompletedDelegate == null)) {
                this.onGetCountAndCacheListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCountAndCacheListCompleted);
            }
            base.InvokeAsync(this.onBeginGetCountAndCacheListDelegate, new object[] {
                        userCode,
                        operateID}, this.onEndGetCountAndCacheListDelegate, this.onGetCountAndCacheListCompletedDelegate, userState);
        }

        public System.Tuple<int, int, int, int, int, int> GetPerLengthOfList(out Belvotra.Quotation.ServiceReference.NMessagge msg, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            return base.Channel.GetPerLengthOfList(out msg, userCode, count);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPerLengthOfList(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPerLengthOfList(userCode, count, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Tuple<int, int, int, int, int, int> EndGetPerLengthOfList(out Belvotra.Quotation.ServiceReference.NMessagge msg, System.IAsyncResult result) {
            return base.Channel.EndGetPerLengthOfList(out msg, result);
        }

        private System.IAsyncResult OnBeginGetPerLengthOfList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            return this.BeginGetPerLengthOfList(userCode, count, callback, asyncState);
        }

        private object[] OnEndGetPerLengthOfList(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge msg = this.GetDefaultValueForInitialization<Belvotra.Quotation.ServiceReference.NMessagge>();
            System.Tuple<int, int, int, int, int, int> retVal = this.EndGetPerLengthOfList(out msg, result);
            return new object[] {
                    msg,
                    retVal};
        }

        private void OnGetPerLengthOfListCompleted(object state) {
            if ((this.GetPerLengthOfListCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPerLengthOfListCompleted(this, new GetPerLengthOfListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPerLengthOfListAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            this.GetPerLengthOfListAsync(userCode, count, null);
        }

        public void GetPerLengthOfListAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, object userState) {
            if ((this.onBeginGetPerLengthOfListDelegate == null)) {
                this.onBeginGetPerLengthOfListDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetPerLengthOfList);
            }
            if ((this.onEndGetPerLengthOfListDelegate == null)) {
                this.onEndGetPerLengthOfListDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetPerLengthOfList);
            }
            if ((this.onGetPerLengthOfListCompletedDelegate == null)) {
                this.onGetPerLengthOfListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPerLengthOfListCompleted);
            }
            base.InvokeAsync(this.onBeginGetPerLengthOfListDelegate, new object[] {
                        userCode,
                        count}, this.onEndGetPerLengthOfListDelegate, this.onGetPerLengthOfListCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge AddNewCountSet(out System.DateTime dt, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Count_Set newOne, System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode> count, System.Nullable<int> copyOption) {
            return base.Channel.AddNewCountSet(out dt, userCode, newOne, count, copyOption);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddNewCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Count_Set newOne, System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode> count, System.Nullable<int> copyOption, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddNewCountSet(userCode, newOne, count, copyOption, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddNewCountSet(out System.DateTime dt, System.IAsyncResult result) {
            return base.Channel.EndAddNewCountSet(out dt, result);
        }

        private System.IAsyncResult OnBeginAddNewCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Count_Set newOne = ((Belvotra.Quotation.ServiceReference.Quot_Count_Set)(inValues[1]));
            System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode> count = ((System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode>)(inValues[2]));
            System.Nullable<int> copyOption = ((System.Nullable<int>)(inValues[3]));
            return this.BeginAddNewCountSet(userCode, newOne, count, copyOption, callback, asyncState);
        }

        private object[] OnEndAddNewCountSet(System.IAsyncResult result) {
            System.DateTime dt = this.GetDefaultValueForInitialization<System.DateTime>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddNewCountSet(out dt, result);
            return new object[] {
                    dt,
                    retVal};
        }

        private void OnAddNewCountSetCompleted(object state) {
            if ((this.AddNewCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.AddNewCountSetCompleted(this, new AddNewCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AddNewCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Count_Set newOne, System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode> count, System.Nullable<int> copyOption) {
            this.AddNewCountSetAsync(userCode, newOne, count, copyOption, null);
        }

        public void AddNewCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Count_Set newOne, System.Nullable<Belvotra.Quotation.ServiceReference.QuotCode> count, System.Nullable<int> copyOption, object userState) {
            if ((this.onBeginAddNewCountSetDelegate == null)) {
                this.onBeginAddNewCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginAddNewCountSet);
            }
            if ((this.onEndAddNewCountSetDelegate == null)) {
                this.onEndAddNewCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndAddNewCountSet);
            }
            if ((this.onAddNewCountSetCompletedDelegate == null)) {
                this.onAddNewCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddNewCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginAddNewCountSetDelegate, new object[] {
                        userCode,
                        newOne,
                        count,
                        copyOption}, this.onEndAddNewCountSetDelegate, this.onAddNewCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge ImportOtherCountSet(out System.DateTime dt, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode source, Belvotra.Quotation.ServiceReference.QuotCode target, int flag, int copyOption) {
            return base.Channel.ImportOtherCountSet(out dt, userCode, source, target, flag, copyOption);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginImportOtherCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode source, Belvotra.Quotation.ServiceReference.QuotCode target, int flag, int copyOption, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportOtherCountSet(userCode, source, target, flag, copyOption, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndImportOtherCountSet(out System.DateTime dt, System.IAsyncResult result) {
            return base.Channel.EndImportOtherCountSet(out dt, result);
        }

        private System.IAsyncResult OnBeginImportOtherCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode source = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            Belvotra.Quotation.ServiceReference.QuotCode target = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[2]));
            int flag = ((int)(inValues[3]));
            int copyOption = ((int)(inValues[4]));
            return this.BeginImportOtherCountSet(userCode, source, target, flag, copyOption, callback, asyncState);
        }

        private object[] OnEndImportOtherCountSet(System.IAsyncResult result) {
            System.DateTime dt = this.GetDefaultValueForInitialization<System.DateTime>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndImportOtherCountSet(out dt, result);
            return new object[] {
                    dt,
                    retVal};
        }

        private void OnImportOtherCountSetCompleted(object state) {
            if ((this.ImportOtherCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.ImportOtherCountSetCompleted(this, new ImportOtherCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ImportOtherCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode source, Belvotra.Quotation.ServiceReference.QuotCode target, int flag, int copyOption) {
            this.ImportOtherCountSetAsync(userCode, source, target, flag, copyOption, null);
        }

        public void ImportOtherCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode source, Belvotra.Quotation.ServiceReference.QuotCode target, int flag, int copyOption, object userState) {
            if ((this.onBeginImportOtherCountSetDelegate == null)) {
                this.onBeginImportOtherCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginImportOtherCountSet);
            }
            if ((this.onEndImportOtherCountSetDelegate == null)) {
                this.onEndImportOtherCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndImportOtherCountSet);
            }
            if ((this.onImportOtherCountSetCompletedDelegate == null)) {
                this.onImportOtherCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportOtherCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginImportOtherCountSetDelegate, new object[] {
                        userCode,
                        source,
                        target,
                        flag,
                        copyOption}, this.onEndImportOtherCountSetDelegate, this.onImportOtherCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge DeleteCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            return base.Channel.DeleteCountSet(userCode, count);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCountSet(userCode, count, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndDeleteCountSet(System.IAsyncResult result) {
            return base.Channel.EndDeleteCountSet(result);
        }

        private System.IAsyncResult OnBeginDeleteCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            return this.BeginDeleteCountSet(userCode, count, callback, asyncState);
        }

        private object[] OnEndDeleteCountSet(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndDeleteCountSet(result);
            return new object[] {
                    retVal};
        }

        private void OnDeleteCountSetCompleted(object state) {
            if ((this.DeleteCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCountSetCompleted(this, new DeleteCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            this.DeleteCountSetAsync(userCode, count, null);
        }

        public void DeleteCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, object userState) {
            if ((this.onBeginDeleteCountSetDelegate == null)) {
                this.onBeginDeleteCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginDeleteCountSet);
            }
            if ((this.onEndDeleteCountSetDelegate == null)) {
                this.onEndDeleteCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndDeleteCountSet);
            }
            if ((this.onDeleteCountSetCompletedDelegate == null)) {
                this.onDeleteCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteCountSetDelegate, new object[] {
                        userCode,
                        count}, this.onEndDeleteCountSetDelegate, this.onDeleteCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge SetDefaultCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            return base.Channel.SetDefaultCountSet(userCode, count);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDefaultCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDefaultCountSet(userCode, count, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndSetDefaultCountSet(System.IAsyncResult result) {
            return base.Channel.EndSetDefaultCountSet(result);
        }

        private System.IAsyncResult OnBeginSetDefaultCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            return this.BeginSetDefaultCountSet(userCode, count, callback, asyncState);
        }

        private object[] OnEndSetDefaultCountSet(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndSetDefaultCountSet(result);
            return new object[] {
                    retVal};
        }

        private void OnSetDefaultCountSetCompleted(object state) {
            if ((this.SetDefaultCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDefaultCountSetCompleted(this, new SetDefaultCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetDefaultCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count) {
            this.SetDefaultCountSetAsync(userCode, count, null);
        }

        public void SetDefaultCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, object userState) {
            if ((this.onBeginSetDefaultCountSetDelegate == null)) {
                this.onBeginSetDefaultCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginSetDefaultCountSet);
            }
            if ((this.onEndSetDefaultCountSetDelegate == null)) {
                this.onEndSetDefaultCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndSetDefaultCountSet);
            }
            if ((this.onSetDefaultCountSetCompletedDelegate == null)) {
                this.onSetDefaultCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDefaultCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginSetDefaultCountSetDelegate, new object[] {
                        userCode,
                        count}, this.onEndSetDefaultCountSetDelegate, this.onSetDefaultCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge RenameCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, string name) {
            return base.Channel.RenameCountSet(userCode, count, name);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRenameCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenameCountSet(userCode, count, name, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndRenameCountSet(System.IAsyncResult result) {
            return base.Channel.EndRenameCountSet(result);
        }

        private System.IAsyncResult OnBeginRenameCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            string name = ((string)(inValues[2]));
            return this.BeginRenameCountSet(userCode, count, name, callback, asyncState);
        }

        private object[] OnEndRenameCountSet(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndRenameCountSet(result);
            return new object[] {
                    retVal};
        }

        private void OnRenameCountSetCompleted(object state) {
            if ((this.RenameCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.RenameCountSetCompleted(this, new RenameCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RenameCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, string name) {
            this.RenameCountSetAsync(userCode, count, name, null);
        }

        public void RenameCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, string name, object userState) {
            if ((this.onBeginRenameCountSetDelegate == null)) {
                this.onBeginRenameCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginRenameCountSet);
            }
            if ((this.onEndRenameCountSetDelegate == null)) {
                this.onEndRenameCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndRenameCountSet);
            }
            if ((this.onRenameCountSetCompletedDelegate == null)) {
                this.onRenameCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenameCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginRenameCountSetDelegate, new object[] {
                        userCode,
                        count,
                        name}, this.onEndRenameCountSetDelegate, this.onRenameCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge ShareCountSet(out System.Collections.Generic.List<string> notExist, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.Collections.Generic.Dictionary<string, int> demoDetail) {
            return base.Channel.ShareCountSet(out notExist, userCode, count, demoDetail);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginShareCountSet(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.Collections.Generic.Dictionary<string, int> demoDetail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginShareCountSet(userCode, count, demoDetail, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndShareCountSet(out System.Collections.Generic.List<string> notExist, System.IAsyncResult result) {
            return base.Channel.EndShareCountSet(out notExist, result);
        }

        private System.IAsyncResult OnBeginShareCountSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.QuotCode count = ((Belvotra.Quotation.ServiceReference.QuotCode)(inValues[1]));
            System.Collections.Generic.Dictionary<string, int> demoDetail = ((System.Collections.Generic.Dictionary<string, int>)(inValues[2]));
            return this.BeginShareCountSet(userCode, count, demoDetail, callback, asyncState);
        }

        private object[] OnEndShareCountSet(System.IAsyncResult result) {
            System.Collections.Generic.List<string> notExist = this.GetDefaultValueForInitialization<System.Collections.Generic.List<string>>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndShareCountSet(out notExist, result);
            return new object[] {
                    notExist,
                    retVal};
        }

        private void OnShareCountSetCompleted(object state) {
            if ((this.ShareCountSetCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.ShareCountSetCompleted(this, new ShareCountSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ShareCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.Collections.Generic.Dictionary<string, int> demoDetail) {
            this.ShareCountSetAsync(userCode, count, demoDetail, null);
        }

        public void ShareCountSetAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.QuotCode count, System.Collections.Generic.Dictionary<string, int> demoDetail, object userState) {
            if ((this.onBeginShareCountSetDelegate == null)) {
                this.onBeginShareCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginShareCountSet);
            }
            if ((this.onEndShareCountSetDelegate == null)) {
                this.onEndShareCountSetDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndShareCountSet);
            }
            if ((this.onShareCountSetCompletedDelegate == null)) {
                this.onShareCountSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnShareCountSetCompleted);
            }
            base.InvokeAsync(this.onBeginShareCountSetDelegate, new object[] {
                        userCode,
                        count,
                        demoDetail}, this.onEndShareCountSetDelegate, this.onShareCountSetCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.OrderInfoSub GetOrderLeftData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID) {
            return base.Channel.GetOrderLeftData(userCode, orderID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOrderLeftData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOrderLeftData(userCode, orderID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.OrderInfoSub EndGetOrderLeftData(System.IAsyncResult result) {
            return base.Channel.EndGetOrderLeftData(result);
        }

        private System.IAsyncResult OnBeginGetOrderLeftData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            int orderID = ((int)(inValues[1]));
            return this.BeginGetOrderLeftData(userCode, orderID, callback, asyncState);
        }

        private object[] OnEndGetOrderLeftData(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.OrderInfoSub retVal = this.EndGetOrderLeftData(result);
            return new object[] {
                    retVal};
        }

        private void OnGetOrderLeftDataCompleted(object state) {
            if ((this.GetOrderLeftDataCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOrderLeftDataCompleted(this, new GetOrderLeftDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetOrderLeftDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID) {
            this.GetOrderLeftDataAsync(userCode, orderID, null);
        }

        public void GetOrderLeftDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, object userState) {
            if ((this.onBeginGetOrderLeftDataDelegate == null)) {
                this.onBeginGetOrderLeftDataDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginGetOrderLeftData);
            }
            if ((this.onEndGetOrderLeftDataDelegate == null)) {
                this.onEndGetOrderLeftDataDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndGetOrderLeftData);
            }
            if ((this.onGetOrderLeftDataCompletedDelegate == null)) {
                this.onGetOrderLeftDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOrderLeftDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetOrderLeftDataDelegate, new object[] {
                        userCode,
                        orderID}, this.onEndGetOrderLeftDataDelegate, this.onGetOrderLeftDataCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge DeleteOrderData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID) {
            return base.Channel.DeleteOrderData(userCode, orderID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteOrderData(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteOrderData(userCode, orderID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndDeleteOrderData(System.IAsyncResult result) {
            return base.Channel.EndDeleteOrderData(result);
        }

        private System.IAsyncResult OnBeginDeleteOrderData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            int orderID = ((int)(inValues[1]));
            return this.BeginDeleteOrderData(userCode, orderID, callback, asyncState);
        }

        private object[] OnEndDeleteOrderData(System.IAsyncResult result) {
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndDeleteOrderData(result);
            return new object[] {
                    retVal};
        }

        private void OnDeleteOrderDataCompleted(object state) {
            if ((this.DeleteOrderDataCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteOrderDataCompleted(this, new DeleteOrderDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID) {
            this.DeleteOrderDataAsync(userCode, orderID, null);
        }

        public void DeleteOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, int orderID, object userState) {
            if ((this.onBeginDeleteOrderDataDelegate == null)) {
                this.onBeginDeleteOrderDataDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.BeginOperationDelegate(this.OnBeginDeleteOrderData);
            }
            if ((this.onEndDeleteOrderDataDelegate == null)) {
                this.onEndDeleteOrderDataDelegate = new System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.EndOperationDelegate(this.OnEndDeleteOrderData);
            }
            if ((this.onDeleteOrderDataCompletedDelegate == null)) {
                this.onDeleteOrderDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteOrderDataCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteOrderDataDelegate, new object[] {
                        userCode,
                        orderID}, this.onEndDeleteOrderDataDelegate, this.onDeleteOrderDataCompletedDelegate, userState);
        }

        public Belvotra.Quotation.ServiceReference.NMessagge AddOrderData(out int orderID, Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2) {
            return base.Channel.AddOrderData(out orderID, userCode, one, d1, d2);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddOrderData(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddOrderData(userCode, one, d1, d2, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Belvotra.Quotation.ServiceReference.NMessagge EndAddOrderData(out int orderID, System.IAsyncResult result) {
            return base.Channel.EndAddOrderData(out orderID, result);
        }
        
        private System.IAsyncResult OnBeginAddOrderData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Belvotra.Quotation.ServiceReference.UserCode userCode = ((Belvotra.Quotation.ServiceReference.UserCode)(inValues[0]));
            Belvotra.Quotation.ServiceReference.Quot_Order_M one = ((Belvotra.Quotation.ServiceReference.Quot_Order_M)(inValues[1]));
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1 = ((System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1>)(inValues[2]));
            System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2 = ((System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2>)(inValues[3]));
            return this.BeginAddOrderData(userCode, one, d1, d2, callback, asyncState);
        }
        
        private object[] OnEndAddOrderData(System.IAsyncResult result) {
            int orderID = this.GetDefaultValueForInitialization<int>();
            Belvotra.Quotation.ServiceReference.NMessagge retVal = this.EndAddOrderData(out orderID, result);
            return new object[] {
                    orderID,
                    retVal};
        }
        
        private void OnAddOrderDataCompleted(object state) {
            if ((this.AddOrderDataCompleted != null)) {
                System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Belvotra.Quotation.ServiceReference.IQuotSvc>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderDataCompleted(this, new AddOrderDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddOrderDataAsync(Belvotra.Quotation.ServiceReference.UserCode userCode, Belvotra.Quotation.ServiceReference.Quot_Order_M one, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D1> d1, System.Collections.Generic.List<Belvotra.Quotation.ServiceReference.Quot_Order_D2> d2) {
            this.AddOrderDataAsync(userCode, one, d1, d2, null);
        }
    }
}
