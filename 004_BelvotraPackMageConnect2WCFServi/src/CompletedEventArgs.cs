namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetPNameFixedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetPNameFixedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RefreshBoxLibCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RefreshBoxLibCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxLibTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxLibTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightChangeByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightChangeByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Right_Change_Track[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime serverTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public Box_Info[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Info[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxInfo2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxInfo2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Box_Info[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Info[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxOverdueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxOverdueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxMaterialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxMaterialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int maxMaterialNum { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Box_Material[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Material[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxMaterialLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxMaterialLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Box_Material_Level[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Material_Level[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxMaterialLevelDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxMaterialLevelDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Box_Material_Level_D[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Material_Level_D[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetAndAddBoxMaterialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetAndAddBoxMaterialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteBoxMaterialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteBoxMaterialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetAndAddBoxMaterialLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetAndAddBoxMaterialLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int lvID { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteBoxMaterialLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteBoxMaterialLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPurchaseOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPurchaseOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Purchase_OrderResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Purchase_OrderResult[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetBoxRightCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetBoxRightCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetBoxSingleRightCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetBoxSingleRightCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveBoxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveBoxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteBoxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteBoxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetMyBoxTemplatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetMyBoxTemplatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBox[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBox[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUpdateBoxesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUpdateBoxesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Xml.Linq.XElement Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.Linq.XElement)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveDesignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveDesignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoadDesignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoadDesignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightEditboxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightEditboxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightManualLayoutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightManualLayoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightDesignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightDesignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightEditboxNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightEditboxNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightManualLayoutNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightManualLayoutNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightDesignNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightDesignNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRightTextureNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRightTextureNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DownErrorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownErrorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveBoxesSortCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveBoxesSortCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ApiGetTokenIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ApiGetTokenIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Tuple<bool, string> Result { get { this.RaiseExceptionIfNecessary(); return ((System.Tuple<bool, string>)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ApiScanLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ApiScanLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Tuple<int, string, string> Result { get { this.RaiseExceptionIfNecessary(); return ((System.Tuple<int, string, string>)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ModifyLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ModifyLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ConnectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ConnectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public PingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Xml.Linq.XElement Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.Linq.XElement)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendPackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SendPackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Send2Client Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Send2Client)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RequestLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RequestLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UserLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserRequestLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UserRequestLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SysLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SysLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SysRequestLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SysRequestLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LangLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LangLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LangRequestLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LangRequestLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SecretLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SecretLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SecretRequestLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SecretRequestLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RegNowLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RegNowLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LangNowLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public LangNowLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserCode)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WebLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public WebLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.WebUserCode Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.WebUserCode)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IsOnlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public IsOnlineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetServerTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetServerTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ChangePasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ChangePasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Enter3DCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public Enter3DCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Render3DCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public Render3DCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetSearchWorkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSearchWorkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public SearchTargets[] Result { get { this.RaiseExceptionIfNecessary(); return ((SearchTargets[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxParamsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxParamsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Box_Params[] Result { get { this.RaiseExceptionIfNecessary(); return ((Box_Params[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveBoxParamsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveBoxParamsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BoxParamsExKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public BoxParamsExKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ExCopyToMultiLanguageFromOldDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ExCopyToMultiLanguageFromOldDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CountOldPNameLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CountOldPNameLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetChatOnlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetChatOnlineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ChatOnline[] Result { get { this.RaiseExceptionIfNecessary(); return ((ChatOnline[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFriendRelationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFriendRelationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public FriendRelation[] Result { get { this.RaiseExceptionIfNecessary(); return ((FriendRelation[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SendMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime SendTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ChatApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ChatApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime SendTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Chat_Box_Templates[] chatBoxData { get { this.RaiseExceptionIfNecessary(); return ((Chat_Box_Templates[])(this.results[0])); } }
        public ChatData[] Result { get { this.RaiseExceptionIfNecessary(); return ((ChatData[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FriendRequiredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public FriendRequiredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime SendTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteFriendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteFriendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddOrUpdateRelationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrUpdateRelationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime searchTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public int count { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
        public int pageLength { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[2])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[])(this.results[3])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetHistoryByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetHistoryByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetSysHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSysHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetOfflineMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOfflineMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_Offline_MessageResult[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetChatFormInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetChatFormInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[])(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[])(this.results[2])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[])(this.results[3])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddUserActiveDayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddUserActiveDayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int checkCurrDay { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetOnlineUserDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOnlineUserDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.UserDetailInfo Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.UserDetailInfo)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUserSearchResCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUserSearchResCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRegAnalyseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRegAnalyseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.RegAnalyseData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPayAnalyseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPayAnalyseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RegAnalyseData[] Result { get { this.RaiseExceptionIfNecessary(); return ((RegAnalyseData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetRreqAnalyseDataByRegionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetRreqAnalyseDataByRegionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RegAnalyseData[] Result { get { this.RaiseExceptionIfNecessary(); return ((RegAnalyseData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetCustomAnalyseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetCustomAnalyseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RegAnalyseData[] Result { get { this.RaiseExceptionIfNecessary(); return ((RegAnalyseData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetCustomPayDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetCustomPayDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public RegAnalyseData[] Result { get { this.RaiseExceptionIfNecessary(); return ((RegAnalyseData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFreqAnalyseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFreqAnalyseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public FreqAnaData[] Result { get { this.RaiseExceptionIfNecessary(); return ((FreqAnaData[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFreqAnalyseDataByTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFreqAnalyseDataByTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public FreqAnaData[] Result { get { this.RaiseExceptionIfNecessary(); return ((FreqAnaData[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxUseDataByUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxUseDataByUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public F_Get_LoadBoxData_ByUserResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((F_Get_LoadBoxData_ByUserResult[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxUseDataByBoxIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxUseDataByBoxIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public F_Get_LoadBox_AnaDataResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((F_Get_LoadBox_AnaDataResult[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAllBoxAnaDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetAllBoxAnaDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public System.DateTime lmtTimeOut { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[1])); } }
        public F_Get_LoadBox_AnaDataResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((F_Get_LoadBox_AnaDataResult[])(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxAnaDataByBoxIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxAnaDataByBoxIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxAnaDataByAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxAnaDataByAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public System.DateTime lmtTimeOut { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[])(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxAnaDataByFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxAnaDataByFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_LoadBox_AnaData[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CheckPublishVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CheckPublishVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUpdataToolVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUpdataToolVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PublishProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public PublishProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PublishUpdataProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public PublishUpdataProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUseLogBySearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUseLogBySearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Operate_Log[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Operate_Log[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetOnlineTabCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOnlineTabCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Online[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Online[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetChatAnaDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetChatAnaDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Message[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetChatBoxDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetChatBoxDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Nullable<System.DateTime> loginTime_ { get { this.RaiseExceptionIfNecessary(); return ((System.Nullable<System.DateTime>)(this.results[0])); } }
        public Chat_Box_Templates[] Result { get { this.RaiseExceptionIfNecessary(); return ((Chat_Box_Templates[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteChatBoxDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteChatBoxDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendCurBoxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SendCurBoxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub chatBoxSub { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.ChatBoxSub)(this.results[0])); } }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ForceLogoutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ForceLogoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Online[] Result { get { this.RaiseExceptionIfNecessary(); return ((Online[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ChangeDictionaryValueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ChangeDictionaryValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDictionaryValueByCsRightCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetDictionaryValueByCsRightCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDictionaryValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetDictionaryValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge msg { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
        public Quot_Dictionary[] Result { get { this.RaiseExceptionIfNecessary(); return ((Quot_Dictionary[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateMailStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UpdateMailStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetOrderUsersListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOrderUsersListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List[])(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetUseTrackByUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUseTrackByUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_UseTrackResult[])(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetSalesPromotionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSalesPromotionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Sales_Promotion[])(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetOrdersListByUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOrdersListByUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_OrdersByUserIDResult[])(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPayedBoxesByUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPayedBoxesByUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_PayedBoxesByUserIDResult[])(this.results[0])); } }
        public int totalCount { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetChargeBoxUseByUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetChargeBoxUseByUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[] data { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_ChargeBoxes_UseAnaResult[])(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetMultiLangListAndMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetMultiLangListAndMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[] lanList { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_List[])(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[] lanM { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Multi_Language_M[])(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveMultiLangMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveMultiLangMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SaveMultiLangMsSortCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveMultiLangMsSortCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CopyLangFromAnotherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CopyLangFromAnotherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetLangBackupListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLangBackupListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Collections.Generic.Dictionary<System.DateTime, int> bakList { get { this.RaiseExceptionIfNecessary(); return ((System.Collections.Generic.Dictionary<System.DateTime, int>)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreateLanguageBakCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CreateLanguageBakCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime bakDate { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public int bakLength { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RecoveryLanguageBakCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RecoveryLanguageBakCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteLanguageBakCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteLanguageBakCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFreeBoxsConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFreeBoxsConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig config { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.FreeBoxsConfig)(this.results[0])); } }
        public string otherData { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[2])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFreeBoxsHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFreeBoxsHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Collections.Generic.Dictionary<string, string> history { get { this.RaiseExceptionIfNecessary(); return ((System.Collections.Generic.Dictionary<string, string>)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetFreeBoxsConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetFreeBoxsConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetFreeErrorLogsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFreeErrorLogsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Collections.Generic.Dictionary<string, string> errLogs { get { this.RaiseExceptionIfNecessary(); return ((System.Collections.Generic.Dictionary<string, string>)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendSystemMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SendSystemMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetDemoIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetDemoIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetMessageReadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetMessageReadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.NMessagge)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetSortSolutionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSortSolutionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetSortParamsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSortParamsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public double[] Result { get { this.RaiseExceptionIfNecessary(); return ((double[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPNameLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPNameLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDefaultPNameLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetDefaultPNameLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.PName_Language[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetHeaderKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetHeaderKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int[] Result { get { this.RaiseExceptionIfNecessary(); return ((int[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BuildHeaderDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public BuildHeaderDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxRightListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxRightListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxRightList2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxRightList2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime serverTime { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[])(this.results[1])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxesHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxesHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.BoxRight[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBoxLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Level[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Box_Level[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetSysBoxLevelListsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetSysBoxLevelListsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetLevelListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLevelListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Belvotra.PackMage.Connect2WCF.ServiceReference.LevelData[] Result { get { this.RaiseExceptionIfNecessary(); return ((Belvotra.PackMage.Connect2WCF.ServiceReference.LevelData[])(this.results[0])); } }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPNameFixedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPNameFixedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
}
