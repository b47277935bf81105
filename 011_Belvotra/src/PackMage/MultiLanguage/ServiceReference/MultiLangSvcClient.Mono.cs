using Belvotra.PackMage.Connect2WCF.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage.ServiceReference {
    public partial class MultiLangSvcClient {
        /// <summary>Under Mono the channel of 004's client (WcfServiceClient.Mono.cs): a sync call from the window thread does not wait out its timeout.</summary>
        protected override IMultiLangSvc CreateChannel() {
            return WcfServiceClient.SyncBackedChannel<IMultiLangSvc>.Wrap(base.CreateChannel());
        }
    }
}
