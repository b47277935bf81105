namespace Belvotra.Quotation.ServiceReference {
    using System.Collections.Generic;
    using System.ServiceModel;
    using Belvotra.Quotation.Modle;

    /// <summary>
    /// The calls in the form Models makes them: for the signed-in user (Models.UserCode); a
    /// message other than Success comes as a FaultException&lt;NMessagge&gt;, which
    /// Models.LongWaitHandle turns back into its message.
    /// </summary>
    public partial class QuotSvcClient {
        static T Checked<T>(T result, NMessagge msg) {
            if (msg != NMessagge.Success) throw new FaultException<NMessagge>(msg);
            return result;
        }

        public Quot_Accessory_M GetAccessoryM(string userID) {
            NMessagge msg;
            var data = this.GetUserAccessoryM(out msg, Models.UserCode, userID);
            return Checked(data, msg);
        }

        public List<Quot_Accessory_D> GetAccessoryD(string userID) {
            NMessagge msg;
            var data = this.GetUserAccessoryDetail(out msg, Models.UserCode, userID);
            return Checked(data, msg);
        }

        public List<Quot_Dictionary> GetDictionaryD(string key) {
            return this.GetQuotDictionaryValue(Models.UserCode, key);
        }

        public List<Quot_Instruction_D> GetInstructionDs(string className) {
            NMessagge msg;
            var data = this.GetInstructionDsByModular(out msg, Models.UserCode, className);
            return Checked(data, msg);
        }

        public List<Quot_Instruction_M> GetInstructionM() {
            NMessagge msg;
            var data = this.GetInstructionMsPartA(out msg, Models.UserCode);
            return Checked(data, msg);
        }
    }
}
