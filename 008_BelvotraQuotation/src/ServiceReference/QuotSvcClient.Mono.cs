using Belvotra.PackMage.Connect2WCF.ServiceReference;

namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient {
        /// <summary>Under Mono the channel of 004's client (WcfServiceClient.Mono.cs): a sync call from the window thread does not wait out its timeout.</summary>
        protected override IQuotSvc CreateChannel() {
            return WcfServiceClient.SyncBackedChannel<IQuotSvc>.Wrap(base.CreateChannel());
        }
    }
}
