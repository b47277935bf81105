// The results of the client's XxxAsync calls, read by position as the client's OnEndXxx methods store them.
namespace Belvotra.Quotation.ServiceReference {
    using System;
    using System.Collections.Generic;

    public partial class AddNewCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the call's values in a fixed order, and each property below reads one slot by
        /// index. Changing what sits at a position silently changes what every property returns.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The base class keeps the exception, the cancelled flag and userState. userState is
        /// whatever object the caller passed with the asynchronous call, and UserState hands it
        /// back so a handler can match overlapping requests to their completions.
        /// </summary>
        public AddNewCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Only the reference is stored, so this object shares the array with whoever built it
            // instead of copying it.
            this.results = results;
        }
        /// <summary>
        /// RaiseExceptionIfNecessary runs before the array is touched. It throws a
        /// TargetInvocationException wrapping Error when the call failed, or
        /// InvalidOperationException when it was cancelled. A handler should test Error and
        /// Cancelled before reading any property. Slot 0 is then unboxed to DateTime.
        /// </summary>
        public System.DateTime dt { get { base.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        /// <summary>
        /// In every class here Result reads the highest slot, with any extra outputs before it.
        /// This class reads two: [0] dt and [1] Result.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class AddOrModifyAccessoryDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyAccessoryDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Slot 0 is unboxed to int. A null there throws NullReferenceException and a boxed value
        /// of another type throws InvalidCastException; neither falls back to 0.
        /// </summary>
        public int serialNo { get { base.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        /// <summary>
        /// This is a reference cast, so a null in slot 1 comes back as a null Result rather than an
        /// exception.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class AddOrModifyCustomerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same layout as the AddOrModifyAccessoryD arguments: an int in slot 0 and the NMessagge
        /// in slot 1.
        /// </summary>
        public int customerID { get { base.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class AddOrModifyPaperDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyPaperDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// This layout matches AddOrModifyAccessoryD, but the two classes share no code. Changing
        /// one class's slot order leaves the other unchanged.
        /// </summary>
        public int serialNo { get { base.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class AddOrModifyPcsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyPcsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// With no extra outputs, Result takes slot 0, so a one-entry array is enough for this
        /// class.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class AddOrModifyPdtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyPdtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Only results[0] is read; any further entries in the array are ignored.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class AddOrModifyPrintLossExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrModifyPrintLossExCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The error check still runs first, so a failed call throws here before the array is
        /// indexed, whatever the array holds.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class AddOrderDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddOrderDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Example: results {42, msgObj} gives orderID 42 and Result msgObj.
        /// </summary>
        public int orderID { get { base.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
        /// <summary>
        /// Reading either property after a cancelled call throws, even if the array was filled.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class DeleteAccessoryDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteAccessoryDsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// These delete arguments expose only the NMessagge, at slot 0.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeleteCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Like the other single-value classes, no property here reads past slot 0.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeleteCustomerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Each class repeats this pattern on its own and derives directly from
        /// AsyncCompletedEventArgs. A change of layout must therefore be made class by class.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeleteOrderDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteOrderDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A null in slot 0 is returned as a null Result, so a handler should null-check it before
        /// use.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeletePaperDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeletePaperDetailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same single-slot layout, with the NMessagge at index 0.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeletePrintLossExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeletePrintLossExCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Reads slot 0 after the error check, as the other delete classes do.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeleteProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteProcessDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same one-slot layout as the other Delete classes.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DeleteProductModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteProductModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Single NMessagge at slot 0; there are no other outputs to read.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class DownLoadBatchPartCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPartCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The DownLoadBatch classes share a three-slot layout: [0] bool empty, [1] NMessagge msg,
        /// [2] the list. empty is unboxed, so a null in slot 0 throws instead of reading as false.
        /// </summary>
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        /// <summary>
        /// msg is a reference cast from slot 1 and may come back null.
        /// </summary>
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// The list is cast, not copied. A handler that changes it changes the very object held in
        /// the results array.
        /// </summary>
        public List<Quot_Part_Model> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Part_Model>)(this.results[2])); } }
    }

    public partial class DownLoadBatchPcsDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPcsDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// List&lt;T&gt; is not covariant, so a list of any other element type in slot 2 fails this
        /// cast with InvalidCastException.
        /// </summary>
        public List<Quot_Process_D> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Process_D>)(this.results[2])); } }
    }

    public partial class DownLoadBatchPcsMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPcsMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same three-slot layout as DownLoadBatchPart: the flag first, then msg, then the list.
        /// </summary>
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// Reads slot 2 as List&lt;Quot_Process_M&gt;; slots 0 and 1 are read by empty and msg.
        /// </summary>
        public List<Quot_Process_M> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Process_M>)(this.results[2])); } }
    }

    public partial class DownLoadBatchPdtD1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPdtD1CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Each DownLoadBatch class unboxes its flag the same way, so all of them throw on a null
        /// flag.
        /// </summary>
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// Reads slot 2; the element type is the only difference from the other DownLoadBatch
        /// classes.
        /// </summary>
        public List<Quot_Product_Model_D1> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Product_Model_D1>)(this.results[2])); } }
    }

    public partial class DownLoadBatchPdtD2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPdtD2CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// Same position as the other batch lists, cast to the D2 element type.
        /// </summary>
        public List<Quot_Product_Model_D2> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Product_Model_D2>)(this.results[2])); } }
    }

    public partial class DownLoadBatchPdtMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DownLoadBatchPdtMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool empty { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        /// <summary>
        /// The last DownLoadBatch layout, again with the list in slot 2.
        /// </summary>
        public List<Quot_Product_Model_M> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Product_Model_M>)(this.results[2])); } }
    }

    public partial class GetAllCustomersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetAllCustomersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// This two-slot query layout puts msg first and the list in slot 1. The DownLoadBatch
        /// classes instead put a bool before msg and the list in slot 2.
        /// </summary>
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        public List<Quot_Customer> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Customer>)(this.results[1])); } }
    }

    public partial class GetAllOrderMsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetAllOrderMsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Reads slot 1 as List&lt;Quot_Order_M&gt;; a null there is returned as null.
        /// </summary>
        public List<Quot_Order_M> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Order_M>)(this.results[1])); } }
    }

    public partial class GetCountAndCacheListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetCountAndCacheListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Same msg-then-list layout as GetAllCustomers.
        /// </summary>
        public List<CountAndCacheList> Result { get { base.RaiseExceptionIfNecessary(); return ((List<CountAndCacheList>)(this.results[1])); } }
    }

    public partial class GetCurrUserSettingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetCurrUserSettingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Three slots: [0] defaultID, a string cast that passes null through; [1] isAdmin, an
        /// unboxed bool; [2] the Quot_Setting Result.
        /// </summary>
        public string defaultID { get { base.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
        /// <summary>
        /// isAdmin throws on a null slot, while defaultID beside it returns null.
        /// </summary>
        public bool isAdmin { get { base.RaiseExceptionIfNecessary(); return ((bool)(this.results[1])); } }
        public Quot_Setting Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Setting)(this.results[2])); } }
    }

    public partial class GetInstructionDsByModularCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetInstructionDsByModularCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// msg sits in slot 0, ahead of the list.
        /// </summary>
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        public List<Quot_Instruction_D> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Instruction_D>)(this.results[1])); } }
    }

    public partial class GetInstructionMsPartACompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetInstructionMsPartACompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Reads slot 1 as a List of Quot_Instruction_M.
        /// </summary>
        public List<Quot_Instruction_M> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Instruction_M>)(this.results[1])); } }
    }

    public partial class GetInstructionMsPartBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetInstructionMsPartBCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// The PartB call returns a string here instead of a list; the NMessagge still comes first,
        /// in slot 0.
        /// </summary>
        public string Result { get { base.RaiseExceptionIfNecessary(); return ((string)(this.results[1])); } }
    }

    public partial class GetOrderLeftDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOrderLeftDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The only value is an OrderInfoSub at slot 0, and this class exposes no NMessagge.
        /// </summary>
        public OrderInfoSub Result { get { base.RaiseExceptionIfNecessary(); return ((OrderInfoSub)(this.results[0])); } }
    }

    public partial class GetPerLengthOfListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPerLengthOfListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// The six ints arrive as one Tuple in slot 1 and are read through Item1 to Item6. The cast
        /// needs exactly Tuple&lt;int, int, int, int, int, int&gt;.
        /// </summary>
        public System.Tuple<int, int, int, int, int, int> Result { get { base.RaiseExceptionIfNecessary(); return ((System.Tuple<int, int, int, int, int, int>)(this.results[1])); } }
    }

    public partial class GetPrintLossExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetPrintLossExCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// A single Quot_Print_LossEx object, not a list, sits in slot 1.
        /// </summary>
        public Quot_Print_LossEx Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Print_LossEx)(this.results[1])); } }
    }

    public partial class GetQuotDictionaryValueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetQuotDictionaryValueCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Result is the only slot here; a null list in slot 0 comes back as null.
        /// </summary>
        public List<Quot_Dictionary> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Dictionary>)(this.results[0])); } }
    }

    public partial class GetShareUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetShareUserInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// userInfo, a Tuple&lt;string, string&gt;, sits in slot 0 ahead of Result. In this class
        /// the NMessagge is Result rather than msg.
        /// </summary>
        public System.Tuple<string, string> userInfo { get { base.RaiseExceptionIfNecessary(); return ((System.Tuple<string, string>)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class GetSinglePartModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSinglePartModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Reads one Quot_Part_Model from slot 1, after msg.
        /// </summary>
        public Quot_Part_Model Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Part_Model)(this.results[1])); } }
    }

    public partial class GetSingleProcessModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSingleProcessModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// This layout puts detail rows first: [0] d, [1] msg, [2] the Quot_Process_M Result.
        /// </summary>
        public List<Quot_Process_D> d { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Process_D>)(this.results[0])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
        public Quot_Process_M Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Process_M)(this.results[2])); } }
    }

    public partial class GetSingleProductModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetSingleProductModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Worked layout: results {d1List, d2List, msgObj, m} gives d1 = d1List, d2 = d2List, msg =
        /// msgObj and Result = m. An array with fewer than four entries makes Result throw
        /// IndexOutOfRangeException.
        /// </summary>
        public List<Quot_Product_Model_D1> d1 { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Product_Model_D1>)(this.results[0])); } }
        public List<Quot_Product_Model_D2> d2 { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Product_Model_D2>)(this.results[1])); } }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[2])); } }
        /// <summary>
        /// Result reads slot 3, the highest index used by any class here.
        /// </summary>
        public Quot_Product_Model_M Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Product_Model_M)(this.results[3])); } }
    }

    public partial class GetUserAccessoryDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUserAccessoryDetailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Reads slot 1 as the detail list, with msg in slot 0.
        /// </summary>
        public List<Quot_Accessory_D> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Accessory_D>)(this.results[1])); } }
    }

    public partial class GetUserAccessoryMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUserAccessoryMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// A single Quot_Accessory_M object in slot 1.
        /// </summary>
        public Quot_Accessory_M Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Accessory_M)(this.results[1])); } }
    }

    public partial class GetUserPaperDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUserPaperDetailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// Mirrors GetUserAccessoryDetail's layout, with paper detail rows in slot 1.
        /// </summary>
        public List<Quot_Paper_D> Result { get { base.RaiseExceptionIfNecessary(); return ((List<Quot_Paper_D>)(this.results[1])); } }
    }

    public partial class GetUserPaperMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetUserPaperMCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public NMessagge msg { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
        /// <summary>
        /// A single Quot_Paper_M object in slot 1, as in GetUserAccessoryM.
        /// </summary>
        public Quot_Paper_M Result { get { base.RaiseExceptionIfNecessary(); return ((Quot_Paper_M)(this.results[1])); } }
    }

    public partial class ImportOtherCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ImportOtherCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same shape as AddNewCountSet: a DateTime unboxed from slot 0, then the NMessagge.
        /// </summary>
        public System.DateTime dt { get { base.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class IsSystemPaperUsingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public IsSystemPaperUsingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A single NMessagge at slot 0; this class exposes no separate flag.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class ModifyOrderDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ModifyOrderDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Single-slot layout, with the error check before the read.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class RenameCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RenameCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same single-slot layout as the other Rename and Delete classes.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SaveAccessoryMainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveAccessoryMainCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Slot 0 only; a null NMessagge comes back as null.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SavePartModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SavePartModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same one-slot layout as SaveAccessoryMain.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SaveSystemPaperTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveSystemPaperTypeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Reads slot 0 after the error check.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SaveUserPaperMainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveUserPaperMainCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Single NMessagge at slot 0.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SaveUserSettingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SaveUserSettingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same single-slot layout as the other Save classes.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SetDefaultCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetDefaultCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Reads slot 0 after the error check, as every getter here does.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class SetInstructionByModularCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetInstructionByModularCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// modifyDate is unboxed from slot 0. DateTime is a value type, so a null slot throws
        /// rather than yielding DateTime.MinValue.
        /// </summary>
        public System.DateTime modifyDate { get { base.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

    public partial class SetQuotDictionarysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SetQuotDictionarysCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Single NMessagge at slot 0.
        /// </summary>
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[0])); } }
    }

    public partial class ShareCountSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public ShareCountSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// notExist is the List&lt;string&gt; in slot 0, returned as the same list object and
        /// possibly null. The NMessagge follows in slot 1.
        /// </summary>
        public List<string> notExist { get { base.RaiseExceptionIfNecessary(); return ((List<string>)(this.results[0])); } }
        public NMessagge Result { get { base.RaiseExceptionIfNecessary(); return ((NMessagge)(this.results[1])); } }
    }

}
