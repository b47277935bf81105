namespace Belvotra.Quotation.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetQuotDictionaryValueDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetQuotDictionaryValueDelegate;
        private System.Threading.SendOrPostCallback onGetQuotDictionaryValueCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSetQuotDictionarysDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSetQuotDictionarysDelegate;
        private System.Threading.SendOrPostCallback onSetQuotDictionarysCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyPdtDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyPdtDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyPdtCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyPcsDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyPcsDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyPcsCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSavePartModelDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSavePartModelDelegate;
        private System.Threading.SendOrPostCallback onSavePartModelCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteProductModelDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteProductModelDelegate;
        private System.Threading.SendOrPostCallback onDeleteProductModelCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteProcessDataDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteProcessDataDelegate;
        private System.Threading.SendOrPostCallback onDeleteProcessDataCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetSingleProductModelDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetSingleProductModelDelegate;
        private System.Threading.SendOrPostCallback onGetSingleProductModelCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetSingleProcessModelDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetSingleProcessModelDelegate;
        private System.Threading.SendOrPostCallback onGetSingleProcessModelCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetSinglePartModelDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetSinglePartModelDelegate;
        private System.Threading.SendOrPostCallback onGetSinglePartModelCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPartDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPartDelegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPartCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPcsMDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPcsMDelegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPcsMCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPcsDDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPcsDDelegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPcsDCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPdtMDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPdtMDelegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPdtMCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPdtD1Delegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPdtD1Delegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPdtD1CompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDownLoadBatchPdtD2Delegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDownLoadBatchPdtD2Delegate;
        private System.Threading.SendOrPostCallback onDownLoadBatchPdtD2CompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetCountAndCacheListDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetCountAndCacheListDelegate;
        private System.Threading.SendOrPostCallback onGetCountAndCacheListCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetPerLengthOfListDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetPerLengthOfListDelegate;
        private System.Threading.SendOrPostCallback onGetPerLengthOfListCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddNewCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddNewCountSetDelegate;
        private System.Threading.SendOrPostCallback onAddNewCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginImportOtherCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndImportOtherCountSetDelegate;
        private System.Threading.SendOrPostCallback onImportOtherCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteCountSetDelegate;
        private System.Threading.SendOrPostCallback onDeleteCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSetDefaultCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSetDefaultCountSetDelegate;
        private System.Threading.SendOrPostCallback onSetDefaultCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginRenameCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndRenameCountSetDelegate;
        private System.Threading.SendOrPostCallback onRenameCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginShareCountSetDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndShareCountSetDelegate;
        private System.Threading.SendOrPostCallback onShareCountSetCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetOrderLeftDataDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetOrderLeftDataDelegate;
        private System.Threading.SendOrPostCallback onGetOrderLeftDataCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteOrderDataDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteOrderDataDelegate;
        private System.Threading.SendOrPostCallback onDeleteOrderDataCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrderDataDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrderDataDelegate;
        private System.Threading.SendOrPostCallback onAddOrderDataCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginModifyOrderDataDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndModifyOrderDataDelegate;
        private System.Threading.SendOrPostCallback onModifyOrderDataCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetAllOrderMsDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetAllOrderMsDelegate;
        private System.Threading.SendOrPostCallback onGetAllOrderMsCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetCurrUserSettingDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetCurrUserSettingDelegate;
        private System.Threading.SendOrPostCallback onGetCurrUserSettingCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSaveUserSettingDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSaveUserSettingDelegate;
        private System.Threading.SendOrPostCallback onSaveUserSettingCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetAllCustomersDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetAllCustomersDelegate;
        private System.Threading.SendOrPostCallback onGetAllCustomersCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyCustomerDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyCustomerDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyCustomerCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteCustomerDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteCustomerDelegate;
        private System.Threading.SendOrPostCallback onDeleteCustomerCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetUserPaperMDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetUserPaperMDelegate;
        private System.Threading.SendOrPostCallback onGetUserPaperMCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeletePaperDetailDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeletePaperDetailDelegate;
        private System.Threading.SendOrPostCallback onDeletePaperDetailCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetUserPaperDetailDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetUserPaperDetailDelegate;
        private System.Threading.SendOrPostCallback onGetUserPaperDetailCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyPaperDDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyPaperDDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyPaperDCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSaveUserPaperMainDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSaveUserPaperMainDelegate;
        private System.Threading.SendOrPostCallback onSaveUserPaperMainCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginIsSystemPaperUsingDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndIsSystemPaperUsingDelegate;
        private System.Threading.SendOrPostCallback onIsSystemPaperUsingCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSaveSystemPaperTypeDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSaveSystemPaperTypeDelegate;
        private System.Threading.SendOrPostCallback onSaveSystemPaperTypeCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyPrintLossExDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyPrintLossExDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyPrintLossExCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetPrintLossExDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetPrintLossExDelegate;
        private System.Threading.SendOrPostCallback onGetPrintLossExCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeletePrintLossExDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeletePrintLossExDelegate;
        private System.Threading.SendOrPostCallback onDeletePrintLossExCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetUserAccessoryMDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetUserAccessoryMDelegate;
        private System.Threading.SendOrPostCallback onGetUserAccessoryMCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetUserAccessoryDetailDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetUserAccessoryDetailDelegate;
        private System.Threading.SendOrPostCallback onGetUserAccessoryDetailCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginAddOrModifyAccessoryDDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndAddOrModifyAccessoryDDelegate;
        private System.Threading.SendOrPostCallback onAddOrModifyAccessoryDCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSaveAccessoryMainDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSaveAccessoryMainDelegate;
        private System.Threading.SendOrPostCallback onSaveAccessoryMainCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginDeleteAccessoryDsDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndDeleteAccessoryDsDelegate;
        private System.Threading.SendOrPostCallback onDeleteAccessoryDsCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginWriteOperateLogDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndWriteOperateLogDelegate;
        private System.Threading.SendOrPostCallback onWriteOperateLogCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetShareUserInfoDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetShareUserInfoDelegate;
        private System.Threading.SendOrPostCallback onGetShareUserInfoCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetInstructionDsByModularDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetInstructionDsByModularDelegate;
        private System.Threading.SendOrPostCallback onGetInstructionDsByModularCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetInstructionMsPartADelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetInstructionMsPartADelegate;
        private System.Threading.SendOrPostCallback onGetInstructionMsPartACompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginGetInstructionMsPartBDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndGetInstructionMsPartBDelegate;
        private System.Threading.SendOrPostCallback onGetInstructionMsPartBCompletedDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.BeginOperationDelegate onBeginSetInstructionByModularDelegate;
        private System.ServiceModel.ClientBase<IQuotSvc>.EndOperationDelegate onEndSetInstructionByModularDelegate;
        private System.Threading.SendOrPostCallback onSetInstructionByModularCompletedDelegate;

        public QuotSvcClient() {
        }

        public QuotSvcClient(string endpointConfigurationName) : base(endpointConfigurationName) {
        }

        public QuotSvcClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
        }

        public QuotSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
        }

        public QuotSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        public event System.EventHandler<GetQuotDictionaryValueCompletedEventArgs> GetQuotDictionaryValueCompleted;

        public event System.EventHandler<SetQuotDictionarysCompletedEventArgs> SetQuotDictionarysCompleted;

        public event System.EventHandler<AddOrModifyPdtCompletedEventArgs> AddOrModifyPdtCompleted;

        public event System.EventHandler<AddOrModifyPcsCompletedEventArgs> AddOrModifyPcsCompleted;

        public event System.EventHandler<SavePartModelCompletedEventArgs> SavePartModelCompleted;
    }
}
