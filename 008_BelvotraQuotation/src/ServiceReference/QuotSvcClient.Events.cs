namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient {
        // The handler lists behind the events of QuotSvcClient.3.cs.
        private System.EventHandler<GetAllOrderMsCompletedEventArgs> cge;
        private System.EventHandler<GetCurrUserSettingCompletedEventArgs> cgf;
        private System.EventHandler<SaveUserSettingCompletedEventArgs> cgg;
        private System.EventHandler<GetAllCustomersCompletedEventArgs> cgh;
        private System.EventHandler<AddOrModifyCustomerCompletedEventArgs> cgi;
        private System.EventHandler<DeleteCustomerCompletedEventArgs> cgj;
        private System.EventHandler<GetUserPaperMCompletedEventArgs> cgk;
        private System.EventHandler<DeletePaperDetailCompletedEventArgs> cgl;
        private System.EventHandler<GetUserPaperDetailCompletedEventArgs> cgm;
        private System.EventHandler<AddOrModifyPaperDCompletedEventArgs> cgn;
        private System.EventHandler<SaveUserPaperMainCompletedEventArgs> cgo;
        private System.EventHandler<IsSystemPaperUsingCompletedEventArgs> cgp;
        private System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> cgq;
        private System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> cgr;
        private System.EventHandler<GetPrintLossExCompletedEventArgs> cgs;
        private System.EventHandler<DeletePrintLossExCompletedEventArgs> cgt;
        private System.EventHandler<GetUserAccessoryMCompletedEventArgs> cgu;
        private System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> cgv;
        private System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> cgw;
        private System.EventHandler<SaveAccessoryMainCompletedEventArgs> cgx;
        private System.EventHandler<DeleteAccessoryDsCompletedEventArgs> cgy;
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> cgz;
    }
}
