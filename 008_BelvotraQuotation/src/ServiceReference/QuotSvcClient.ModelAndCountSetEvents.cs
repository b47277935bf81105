/*
 * Declares a series of public field-like events on the service client class, which derives from
 * ClientBase<IQuotSvc> and implements IQuotSvc. Each event is typed by its own EventArgs class, so
 * a subscriber receives the args type that matches that event. The events hold no other state and
 * do no work themselves.
 */
namespace Belvotra.Quotation.ServiceReference {
    using System;
    
    
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {
        
        /// <summary>
        /// As a field-like event, its delegate stays null until a handler is added and returns to
        /// null when the last one is removed, so code that invokes it must check for null first.
        /// </summary>
        public event System.EventHandler<DeleteProductModelCompletedEventArgs> DeleteProductModelCompleted;
        
        public event System.EventHandler<DeleteProcessDataCompletedEventArgs> DeleteProcessDataCompleted;
        
        public event System.EventHandler<GetSingleProductModelCompletedEventArgs> GetSingleProductModelCompleted;
        
        public event System.EventHandler<GetSingleProcessModelCompletedEventArgs> GetSingleProcessModelCompleted;
        
        public event System.EventHandler<GetSinglePartModelCompletedEventArgs> GetSinglePartModelCompleted;
        
        /// <summary>
        /// The batch download events differ only in their args type, so a handler written for one
        /// cannot be attached to another.
        /// </summary>
        public event System.EventHandler<DownLoadBatchPartCompletedEventArgs> DownLoadBatchPartCompleted;
        
        public event System.EventHandler<DownLoadBatchPcsMCompletedEventArgs> DownLoadBatchPcsMCompleted;
        
        public event System.EventHandler<DownLoadBatchPcsDCompletedEventArgs> DownLoadBatchPcsDCompleted;
        
        public event System.EventHandler<DownLoadBatchPdtMCompletedEventArgs> DownLoadBatchPdtMCompleted;
        
        public event System.EventHandler<DownLoadBatchPdtD1CompletedEventArgs> DownLoadBatchPdtD1Completed;
        
        public event System.EventHandler<DownLoadBatchPdtD2CompletedEventArgs> DownLoadBatchPdtD2Completed;
        
        /// <summary>
        /// Adding the same handler twice makes it run twice on each invocation, and removing it
        /// once leaves one copy attached.
        /// </summary>
        public event System.EventHandler<GetCountAndCacheListCompletedEventArgs> GetCountAndCacheListCompleted;
        
        public event System.EventHandler<GetPerLengthOfListCompletedEventArgs> GetPerLengthOfListCompleted;
        
        public event System.EventHandler<AddNewCountSetCompletedEventArgs> AddNewCountSetCompleted;
        
        public event System.EventHandler<ImportOtherCountSetCompletedEventArgs> ImportOtherCountSetCompleted;
        
        public event System.EventHandler<DeleteCountSetCompletedEventArgs> DeleteCountSetCompleted;
        
        public event System.EventHandler<SetDefaultCountSetCompletedEventArgs> SetDefaultCountSetCompleted;
        
        public event System.EventHandler<RenameCountSetCompletedEventArgs> RenameCountSetCompleted;
        
        public event System.EventHandler<ShareCountSetCompletedEventArgs> ShareCountSetCompleted;
        
        public event System.EventHandler<GetOrderLeftDataCompletedEventArgs> GetOrderLeftDataCompleted;
        
        public event System.EventHandler<DeleteOrderDataCompletedEventArgs> DeleteOrderDataCompleted;
        
        public event System.EventHandler<AddOrderDataCompletedEventArgs> AddOrderDataCompleted;
        
        /// <summary>
        /// Handlers on a multicast event run one after another in the order they were added, on the
        /// thread that invokes it.
        /// </summary>
        public event System.EventHandler<ModifyOrderDataCompletedEventArgs> ModifyOrderDataCompleted;
    }
}
