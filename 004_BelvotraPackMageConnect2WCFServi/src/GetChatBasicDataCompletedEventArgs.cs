namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetChatBasicDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetChatBasicDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting userSetting {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Belvotra.PackMage.Connect2WCF.ServiceReference.Chat_Setting)(this.results[0]));
            }
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[] historyGroupList {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Belvotra.PackMage.Connect2WCF.ServiceReference.HistoryGroupInfo[])(this.results[1]));
            }
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[] clientService {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Belvotra.PackMage.Connect2WCF.ServiceReference.ClientServiceInfo[])(this.results[2]));
            }
        }
        
        public System.Tuple<int, int, int> useLog {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Tuple<int, int, int>)(this.results[3]));
            }
        }
        
        public Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Belvotra.PackMage.Connect2WCF.ServiceReference.P_Chat_Info[])(this.results[4]));
            }
        }
    }
}
