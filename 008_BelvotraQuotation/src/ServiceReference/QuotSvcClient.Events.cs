/*
 * Holds one private delegate field per asynchronous service operation of QuotSvcClient. Each field
 * is typed by that operation's completion-argument class. A field stays null until a handler is
 * attached, so any code that raises the event has to check it before invoking. Several handlers
 * combine into one multicast delegate stored in the same field, and no state is shared between
 * operations.
 */
namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient {
        // The handler lists behind the events of QuotSvcClient.SettingPaperAccessoryEvents.cs.
        private System.EventHandler<GetAllOrderMsCompletedEventArgs> getAllOrderMsCompleted;
        /// <summary>
        /// getCurrUserSettingCompleted and saveUserSettingCompleted form a read and write pair, but
        /// each keeps its own subscribers, so a handler attached to one is not called when the
        /// other completes.
        /// </summary>
        private System.EventHandler<GetCurrUserSettingCompletedEventArgs> getCurrUserSettingCompleted;
        private System.EventHandler<SaveUserSettingCompletedEventArgs> saveUserSettingCompleted;
        private System.EventHandler<GetAllCustomersCompletedEventArgs> getAllCustomersCompleted;
        private System.EventHandler<AddOrModifyCustomerCompletedEventArgs> addOrModifyCustomerCompleted;
        private System.EventHandler<DeleteCustomerCompletedEventArgs> deleteCustomerCompleted;
        private System.EventHandler<GetUserPaperMCompletedEventArgs> getUserPaperMCompleted;
        private System.EventHandler<DeletePaperDetailCompletedEventArgs> deletePaperDetailCompleted;
        private System.EventHandler<GetUserPaperDetailCompletedEventArgs> getUserPaperDetailCompleted;
        private System.EventHandler<AddOrModifyPaperDCompletedEventArgs> addOrModifyPaperDCompleted;
        private System.EventHandler<SaveUserPaperMainCompletedEventArgs> saveUserPaperMainCompleted;
        private System.EventHandler<IsSystemPaperUsingCompletedEventArgs> isSystemPaperUsingCompleted;
        private System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> saveSystemPaperTypeCompleted;
        private System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> addOrModifyPrintLossExCompleted;
        private System.EventHandler<GetPrintLossExCompletedEventArgs> getPrintLossExCompleted;
        private System.EventHandler<DeletePrintLossExCompletedEventArgs> deletePrintLossExCompleted;
        private System.EventHandler<GetUserAccessoryMCompletedEventArgs> getUserAccessoryMCompleted;
        private System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> getUserAccessoryDetailCompleted;
        private System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> addOrModifyAccessoryDCompleted;
        private System.EventHandler<SaveAccessoryMainCompletedEventArgs> saveAccessoryMainCompleted;
        private System.EventHandler<DeleteAccessoryDsCompletedEventArgs> deleteAccessoryDsCompleted;
        /// <summary>
        /// Unlike the others, this field uses the base AsyncCompletedEventArgs, so its handlers see
        /// only Error, Cancelled and UserState, with no result payload.
        /// </summary>
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> writeOperateLogCompleted;
    }
}
