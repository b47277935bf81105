// The service contract of the quotation service, as the client pieces call it (sync and Begin/End pairs).
namespace Belvotra.Quotation.ServiceReference {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The client endpoint configuration must name this ConfigurationName as its contract, or the
    /// channel finds no endpoint; each operation below has a sync method and a Begin/End pair
    /// sharing one Action and ReplyAction, so both forms make the same single request and reply.
    /// </summary>
    [System.ServiceModel.ServiceContract(ConfigurationName = "ServiceReference.IQuotSvc")]
    public interface IQuotSvc {
        /// <summary>
        /// The service dispatches on the Action and ReplyAction strings, so they must match its own
        /// exactly; parameter names become element names in the request, so renaming userCode or
        /// copyOption changes the message, and count and copyOption may be sent as null.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddNewCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/AddNewCountSetResponse")]
        NMessagge AddNewCountSet(out System.DateTime dt, UserCode userCode, Quot_Count_Set newOne, System.Nullable<QuotCode> count, System.Nullable<int> copyOption);
        /// <summary>
        /// AsyncPattern marks this as the asynchronous form of the same operation; Begin takes only
        /// the in-parameters plus callback and asyncState, and the out value dt moves to
        /// EndAddNewCountSet.
        /// </summary>
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddNewCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/AddNewCountSetResponse")]
        IAsyncResult BeginAddNewCountSet(UserCode userCode, Quot_Count_Set newOne, System.Nullable<QuotCode> count, System.Nullable<int> copyOption, AsyncCallback callback, object asyncState);
        /// <summary>
        /// End has no attribute and is paired with Begin by name; pass it the IAsyncResult from
        /// BeginAddNewCountSet, in the callback or later, to get dt and the returned NMessagge, and
        /// any fault from the call is thrown here.
        /// </summary>
        NMessagge EndAddNewCountSet(out System.DateTime dt, IAsyncResult result);

        /// <summary>
        /// isNew is sent as a plain flag beside the row; in-parameters are not sent back, so the
        /// serial number reaches the caller only through serialNo, never through changes to d.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyAccessoryD", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyAccessoryDResponse")]
        NMessagge AddOrModifyAccessoryD(out int serialNo, UserCode userCode, bool isNew, Quot_Accessory_D d);
        /// <summary>
        /// Same request as AddOrModifyAccessoryD without the out parameter; serialNo is delivered
        /// later by EndAddOrModifyAccessoryD.
        /// </summary>
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyAccessoryD", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyAccessoryDResponse")]
        IAsyncResult BeginAddOrModifyAccessoryD(UserCode userCode, bool isNew, Quot_Accessory_D d, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Out parameters come before the IAsyncResult, in the order the sync method declares them.
        /// </summary>
        NMessagge EndAddOrModifyAccessoryD(out int serialNo, IAsyncResult result);

        /// <summary>
        /// Here isNew follows the object, the reverse of the paper and accessory calls, and
        /// customerID returns through the out parameter.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyCustomer", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyCustomerResponse")]
        NMessagge AddOrModifyCustomer(out int customerID, UserCode userCode, Quot_Customer one, bool isNew);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyCustomer", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyCustomerResponse")]
        IAsyncResult BeginAddOrModifyCustomer(UserCode userCode, Quot_Customer one, bool isNew, AsyncCallback callback, object asyncState);
        /// <summary>
        /// customerID is only available once this End runs; reading it before the reply arrives is
        /// not possible in the async form.
        /// </summary>
        NMessagge EndAddOrModifyCustomer(out int customerID, IAsyncResult result);

        /// <summary>
        /// Mirrors AddOrModifyAccessoryD for Quot_Paper_D rows: the flag comes before the row and
        /// the serial number returns through serialNo.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyPaperD", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPaperDResponse")]
        NMessagge AddOrModifyPaperD(out int serialNo, UserCode userCode, bool isNew, Quot_Paper_D d);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyPaperD", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPaperDResponse")]
        IAsyncResult BeginAddOrModifyPaperD(UserCode userCode, bool isNew, Quot_Paper_D d, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Delivers serialNo and the NMessagge for the call BeginAddOrModifyPaperD started.
        /// </summary>
        NMessagge EndAddOrModifyPaperD(out int serialNo, IAsyncResult result);

        /// <summary>
        /// The master row and its detail list go in one request; the returned NMessagge is the only
        /// reply value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyPcs", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPcsResponse")]
        NMessagge AddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, List<Quot_Process_D> details);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyPcs", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPcsResponse")]
        IAsyncResult BeginAddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, List<Quot_Process_D> details, AsyncCallback callback, object asyncState);
        /// <summary>
        /// No out values here, so End returns only the NMessagge.
        /// </summary>
        NMessagge EndAddOrModifyPcs(IAsyncResult result);

        /// <summary>
        /// Sends the product master with d1 and d2 in one message; the serializer sends a null list
        /// as nil, not as an empty list, so the service can tell the two apart.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyPdt", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPdtResponse")]
        NMessagge AddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, List<Quot_Product_Model_D1> d1, List<Quot_Product_Model_D2> d2);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyPdt", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPdtResponse")]
        IAsyncResult BeginAddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, List<Quot_Product_Model_D1> d1, List<Quot_Product_Model_D2> d2, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Like EndAddOrModifyPcs, the NMessagge is the only reply value.
        /// </summary>
        NMessagge EndAddOrModifyPdt(IAsyncResult result);

        /// <summary>
        /// Takes the whole Quot_Print_LossEx with its own User_ID and Count_Set_ID, while
        /// GetPrintLossEx and DeletePrintLossEx take a QuotCode instead.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrModifyPrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPrintLossExResponse")]
        NMessagge AddOrModifyPrintLossEx(UserCode userCode, Quot_Print_LossEx one, bool isNew);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrModifyPrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrModifyPrintLossExResponse")]
        IAsyncResult BeginAddOrModifyPrintLossEx(UserCode userCode, Quot_Print_LossEx one, bool isNew, AsyncCallback callback, object asyncState);
        NMessagge EndAddOrModifyPrintLossEx(IAsyncResult result);

        /// <summary>
        /// orderID comes back as an out value; DeleteOrderData, GetOrderLeftData and
        /// ModifyOrderData each take an int orderID of the same type.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/AddOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrderDataResponse")]
        NMessagge AddOrderData(out int orderID, UserCode userCode, Quot_Order_M one, List<Quot_Order_D1> d1, List<Quot_Order_D2> d2);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/AddOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/AddOrderDataResponse")]
        IAsyncResult BeginAddOrderData(UserCode userCode, Quot_Order_M one, List<Quot_Order_D1> d1, List<Quot_Order_D2> d2, AsyncCallback callback, object asyncState);
        /// <summary>
        /// orderID and the NMessagge both arrive here; the Begin call carries neither.
        /// </summary>
        NMessagge EndAddOrderData(out int orderID, IAsyncResult result);

        /// <summary>
        /// Deletions pass the rows themselves as a list, and an empty list still costs a full round
        /// trip.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteAccessoryDs", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteAccessoryDsResponse")]
        NMessagge DeleteAccessoryDs(UserCode userCode, List<Quot_Accessory_D> dels);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteAccessoryDs", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteAccessoryDsResponse")]
        IAsyncResult BeginDeleteAccessoryDs(UserCode userCode, List<Quot_Accessory_D> dels, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteAccessoryDs(IAsyncResult result);

        /// <summary>
        /// QuotCode is a non-nullable struct, so count is always sent with a value; a default
        /// QuotCode carries a null UserID and CountID 0.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteCountSetResponse")]
        NMessagge DeleteCountSet(UserCode userCode, QuotCode count);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteCountSetResponse")]
        IAsyncResult BeginDeleteCountSet(UserCode userCode, QuotCode count, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteCountSet(IAsyncResult result);

        /// <summary>
        /// operateID is a separate string from userCode.UserID, so the identity making the call and
        /// operateID can differ.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteCustomer", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteCustomerResponse")]
        NMessagge DeleteCustomer(UserCode userCode, string operateID, int customerID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteCustomer", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteCustomerResponse")]
        IAsyncResult BeginDeleteCustomer(UserCode userCode, string operateID, int customerID, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteCustomer(IAsyncResult result);

        /// <summary>
        /// The order is named only by its int orderID; the NMessagge is the only reply value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteOrderDataResponse")]
        NMessagge DeleteOrderData(UserCode userCode, int orderID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteOrderDataResponse")]
        IAsyncResult BeginDeleteOrderData(UserCode userCode, int orderID, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteOrderData(IAsyncResult result);

        /// <summary>
        /// Mirrors DeleteAccessoryDs for Quot_Paper_D rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeletePaperDetail", ReplyAction = "http://tempuri.org/IQuotSvc/DeletePaperDetailResponse")]
        NMessagge DeletePaperDetail(UserCode userCode, List<Quot_Paper_D> dels);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeletePaperDetail", ReplyAction = "http://tempuri.org/IQuotSvc/DeletePaperDetailResponse")]
        IAsyncResult BeginDeletePaperDetail(UserCode userCode, List<Quot_Paper_D> dels, AsyncCallback callback, object asyncState);
        NMessagge EndDeletePaperDetail(IAsyncResult result);

        /// <summary>
        /// The print loss row is named by a QuotCode, not by a Quot_Print_LossEx.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeletePrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/DeletePrintLossExResponse")]
        NMessagge DeletePrintLossEx(UserCode userCode, QuotCode count);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeletePrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/DeletePrintLossExResponse")]
        IAsyncResult BeginDeletePrintLossEx(UserCode userCode, QuotCode count, AsyncCallback callback, object asyncState);
        NMessagge EndDeletePrintLossEx(IAsyncResult result);

        /// <summary>
        /// A process model is chosen by count, modular and name, the same three values
        /// GetSingleProcessModel takes.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteProcessData", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteProcessDataResponse")]
        NMessagge DeleteProcessData(UserCode userCode, QuotCode count, string modular, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteProcessData", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteProcessDataResponse")]
        IAsyncResult BeginDeleteProcessData(UserCode userCode, QuotCode count, string modular, string name, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteProcessData(IAsyncResult result);

        /// <summary>
        /// A product model is chosen by count, modular and name, the same three values
        /// GetSingleProductModel takes.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DeleteProductModel", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteProductModelResponse")]
        NMessagge DeleteProductModel(UserCode userCode, QuotCode count, string modular, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DeleteProductModel", ReplyAction = "http://tempuri.org/IQuotSvc/DeleteProductModelResponse")]
        IAsyncResult BeginDeleteProductModel(UserCode userCode, QuotCode count, string modular, string name, AsyncCallback callback, object asyncState);
        NMessagge EndDeleteProductModel(IAsyncResult result);

        /// <summary>
        /// Six DownLoadBatch operations share this shape: count, totalN and N are sent, the list is
        /// returned, and empty and msg come back as out values set from the reply before the sync
        /// call returns.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPart", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPartResponse")]
        List<Quot_Part_Model> DownLoadBatchPart(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        /// <summary>
        /// Begin sends only userCode, count, totalN and N; empty and msg arrive with the list in
        /// EndDownLoadBatchPart.
        /// </summary>
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPart", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPartResponse")]
        IAsyncResult BeginDownLoadBatchPart(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        /// <summary>
        /// The list is the return value and empty and msg the out values; reading only the list
        /// ignores the two other reply values.
        /// </summary>
        List<Quot_Part_Model> EndDownLoadBatchPart(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as DownLoadBatchPart, returning Quot_Process_D rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsD", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsDResponse")]
        List<Quot_Process_D> DownLoadBatchPcsD(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsD", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsDResponse")]
        IAsyncResult BeginDownLoadBatchPcsD(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        List<Quot_Process_D> EndDownLoadBatchPcsD(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as DownLoadBatchPart, returning Quot_Process_M rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsM", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsMResponse")]
        List<Quot_Process_M> DownLoadBatchPcsM(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsM", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPcsMResponse")]
        IAsyncResult BeginDownLoadBatchPcsM(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        List<Quot_Process_M> EndDownLoadBatchPcsM(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as DownLoadBatchPart, returning Quot_Product_Model_D1 rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD1", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD1Response")]
        List<Quot_Product_Model_D1> DownLoadBatchPdtD1(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD1", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD1Response")]
        IAsyncResult BeginDownLoadBatchPdtD1(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        List<Quot_Product_Model_D1> EndDownLoadBatchPdtD1(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as DownLoadBatchPart, returning Quot_Product_Model_D2 rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD2", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD2Response")]
        List<Quot_Product_Model_D2> DownLoadBatchPdtD2(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD2", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtD2Response")]
        IAsyncResult BeginDownLoadBatchPdtD2(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        List<Quot_Product_Model_D2> EndDownLoadBatchPdtD2(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as DownLoadBatchPart, returning Quot_Product_Model_M rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtM", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtMResponse")]
        List<Quot_Product_Model_M> DownLoadBatchPdtM(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtM", ReplyAction = "http://tempuri.org/IQuotSvc/DownLoadBatchPdtMResponse")]
        IAsyncResult BeginDownLoadBatchPdtM(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState);
        List<Quot_Product_Model_M> EndDownLoadBatchPdtM(out bool empty, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// operateID is sent beside userCode; the list is the return value and msg an out value, so
        /// a caller reads both from one reply.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetAllCustomers", ReplyAction = "http://tempuri.org/IQuotSvc/GetAllCustomersResponse")]
        List<Quot_Customer> GetAllCustomers(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetAllCustomers", ReplyAction = "http://tempuri.org/IQuotSvc/GetAllCustomersResponse")]
        IAsyncResult BeginGetAllCustomers(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        List<Quot_Customer> EndGetAllCustomers(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as GetAllCustomers, returning Quot_Order_M rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetAllOrderMs", ReplyAction = "http://tempuri.org/IQuotSvc/GetAllOrderMsResponse")]
        List<Quot_Order_M> GetAllOrderMs(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetAllOrderMs", ReplyAction = "http://tempuri.org/IQuotSvc/GetAllOrderMsResponse")]
        IAsyncResult BeginGetAllOrderMs(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        List<Quot_Order_M> EndGetAllOrderMs(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Same shape as GetAllCustomers, with CountAndCacheList as the element type.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetCountAndCacheList", ReplyAction = "http://tempuri.org/IQuotSvc/GetCountAndCacheListResponse")]
        List<CountAndCacheList> GetCountAndCacheList(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetCountAndCacheList", ReplyAction = "http://tempuri.org/IQuotSvc/GetCountAndCacheListResponse")]
        IAsyncResult BeginGetCountAndCacheList(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        List<CountAndCacheList> EndGetCountAndCacheList(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Three reply values: the Quot_Setting as return plus defaultID and isAdmin as out values;
        /// targetID is sent apart from userCode.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetCurrUserSetting", ReplyAction = "http://tempuri.org/IQuotSvc/GetCurrUserSettingResponse")]
        Quot_Setting GetCurrUserSetting(out string defaultID, out bool isAdmin, UserCode userCode, string targetID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetCurrUserSetting", ReplyAction = "http://tempuri.org/IQuotSvc/GetCurrUserSettingResponse")]
        IAsyncResult BeginGetCurrUserSetting(UserCode userCode, string targetID, AsyncCallback callback, object asyncState);
        /// <summary>
        /// defaultID and isAdmin are out values of End, in the same order as in the sync method.
        /// </summary>
        Quot_Setting EndGetCurrUserSetting(out string defaultID, out bool isAdmin, IAsyncResult result);

        /// <summary>
        /// Of the instruction reads, only GetInstructionMsPartA takes no modular; this one and
        /// GetInstructionMsPartB take a modular string like Quot_Instruction_M.Modular.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetInstructionDsByModular", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionDsByModularResponse")]
        List<Quot_Instruction_D> GetInstructionDsByModular(out NMessagge msg, UserCode userCode, string modular);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetInstructionDsByModular", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionDsByModularResponse")]
        IAsyncResult BeginGetInstructionDsByModular(UserCode userCode, string modular, AsyncCallback callback, object asyncState);
        List<Quot_Instruction_D> EndGetInstructionDsByModular(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Takes only userCode, so the reply cannot be narrowed by modular.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetInstructionMsPartA", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionMsPartAResponse")]
        List<Quot_Instruction_M> GetInstructionMsPartA(out NMessagge msg, UserCode userCode);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetInstructionMsPartA", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionMsPartAResponse")]
        IAsyncResult BeginGetInstructionMsPartA(UserCode userCode, AsyncCallback callback, object asyncState);
        List<Quot_Instruction_M> EndGetInstructionMsPartA(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Returns a plain string rather than a contract type, so any structure inside it is for
        /// the caller to interpret.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetInstructionMsPartB", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionMsPartBResponse")]
        string GetInstructionMsPartB(out NMessagge msg, UserCode userCode, string modular);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetInstructionMsPartB", ReplyAction = "http://tempuri.org/IQuotSvc/GetInstructionMsPartBResponse")]
        IAsyncResult BeginGetInstructionMsPartB(UserCode userCode, string modular, AsyncCallback callback, object asyncState);
        string EndGetInstructionMsPartB(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// No NMessagge here; the OrderInfoSub return is the only reply value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetOrderLeftData", ReplyAction = "http://tempuri.org/IQuotSvc/GetOrderLeftDataResponse")]
        OrderInfoSub GetOrderLeftData(UserCode userCode, int orderID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetOrderLeftData", ReplyAction = "http://tempuri.org/IQuotSvc/GetOrderLeftDataResponse")]
        IAsyncResult BeginGetOrderLeftData(UserCode userCode, int orderID, AsyncCallback callback, object asyncState);
        OrderInfoSub EndGetOrderLeftData(IAsyncResult result);

        /// <summary>
        /// The reply is a six-int System.Tuple whose Item1 to Item6 are positional, so what each
        /// count stands for rests on the service's order and cannot be read from the type.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetPerLengthOfList", ReplyAction = "http://tempuri.org/IQuotSvc/GetPerLengthOfListResponse")]
        System.Tuple<int, int, int, int, int, int> GetPerLengthOfList(out NMessagge msg, UserCode userCode, QuotCode count);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetPerLengthOfList", ReplyAction = "http://tempuri.org/IQuotSvc/GetPerLengthOfListResponse")]
        IAsyncResult BeginGetPerLengthOfList(UserCode userCode, QuotCode count, AsyncCallback callback, object asyncState);
        /// <summary>
        /// msg and the tuple arrive together; the tuple's six positions keep the order the service
        /// gave them.
        /// </summary>
        System.Tuple<int, int, int, int, int, int> EndGetPerLengthOfList(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// A single Quot_Print_LossEx is returned for the QuotCode, with msg as an out value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetPrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/GetPrintLossExResponse")]
        Quot_Print_LossEx GetPrintLossEx(out NMessagge msg, UserCode userCode, QuotCode count);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetPrintLossEx", ReplyAction = "http://tempuri.org/IQuotSvc/GetPrintLossExResponse")]
        IAsyncResult BeginGetPrintLossEx(UserCode userCode, QuotCode count, AsyncCallback callback, object asyncState);
        Quot_Print_LossEx EndGetPrintLossEx(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Like GetOrderLeftData, this reply carries no NMessagge; key selects which
        /// Quot_Dictionary list is asked for.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetQuotDictionaryValue", ReplyAction = "http://tempuri.org/IQuotSvc/GetQuotDictionaryValueResponse")]
        List<Quot_Dictionary> GetQuotDictionaryValue(UserCode userCode, string key);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetQuotDictionaryValue", ReplyAction = "http://tempuri.org/IQuotSvc/GetQuotDictionaryValueResponse")]
        IAsyncResult BeginGetQuotDictionaryValue(UserCode userCode, string key, AsyncCallback callback, object asyncState);
        List<Quot_Dictionary> EndGetQuotDictionaryValue(IAsyncResult result);

        /// <summary>
        /// The NMessagge is the return value and the data, a two-string Tuple, the out value, the
        /// reverse of most Get calls here.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetShareUserInfo", ReplyAction = "http://tempuri.org/IQuotSvc/GetShareUserInfoResponse")]
        NMessagge GetShareUserInfo(out System.Tuple<string, string> userInfo, UserCode userCode, string targetID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetShareUserInfo", ReplyAction = "http://tempuri.org/IQuotSvc/GetShareUserInfoResponse")]
        IAsyncResult BeginGetShareUserInfo(UserCode userCode, string targetID, AsyncCallback callback, object asyncState);
        /// <summary>
        /// userInfo comes back as an out value of End, before the IAsyncResult.
        /// </summary>
        NMessagge EndGetShareUserInfo(out System.Tuple<string, string> userInfo, IAsyncResult result);

        /// <summary>
        /// name picks one part model within the count set given by count.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetSinglePartModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSinglePartModelResponse")]
        Quot_Part_Model GetSinglePartModel(out NMessagge msg, UserCode userCode, QuotCode count, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetSinglePartModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSinglePartModelResponse")]
        IAsyncResult BeginGetSinglePartModel(UserCode userCode, QuotCode count, string name, AsyncCallback callback, object asyncState);
        Quot_Part_Model EndGetSinglePartModel(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// The master is the return value and its details come back through d; msg is a second out
        /// value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetSingleProcessModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSingleProcessModelResponse")]
        Quot_Process_M GetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetSingleProcessModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSingleProcessModelResponse")]
        IAsyncResult BeginGetSingleProcessModel(UserCode userCode, QuotCode count, string modular, string name, AsyncCallback callback, object asyncState);
        /// <summary>
        /// In the async form both d and msg are out values of this End.
        /// </summary>
        Quot_Process_M EndGetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// The return value and three out values together carry one product model: the master, d1,
        /// d2 and msg.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetSingleProductModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSingleProductModelResponse")]
        Quot_Product_Model_M GetSingleProductModel(out List<Quot_Product_Model_D1> d1, out List<Quot_Product_Model_D2> d2, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetSingleProductModel", ReplyAction = "http://tempuri.org/IQuotSvc/GetSingleProductModelResponse")]
        IAsyncResult BeginGetSingleProductModel(UserCode userCode, QuotCode count, string modular, string name, AsyncCallback callback, object asyncState);
        /// <summary>
        /// All three out values come before the IAsyncResult, in the sync method's order.
        /// </summary>
        Quot_Product_Model_M EndGetSingleProductModel(out List<Quot_Product_Model_D1> d1, out List<Quot_Product_Model_D2> d2, out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// operateID selects whose accessory rows are read; msg comes back beside the list.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetUserAccessoryDetail", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserAccessoryDetailResponse")]
        List<Quot_Accessory_D> GetUserAccessoryDetail(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetUserAccessoryDetail", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserAccessoryDetailResponse")]
        IAsyncResult BeginGetUserAccessoryDetail(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        List<Quot_Accessory_D> EndGetUserAccessoryDetail(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Returns one Quot_Accessory_M rather than a list.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetUserAccessoryM", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserAccessoryMResponse")]
        Quot_Accessory_M GetUserAccessoryM(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetUserAccessoryM", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserAccessoryMResponse")]
        IAsyncResult BeginGetUserAccessoryM(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        Quot_Accessory_M EndGetUserAccessoryM(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Paper counterpart of GetUserAccessoryDetail, returning Quot_Paper_D rows.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetUserPaperDetail", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserPaperDetailResponse")]
        List<Quot_Paper_D> GetUserPaperDetail(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetUserPaperDetail", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserPaperDetailResponse")]
        IAsyncResult BeginGetUserPaperDetail(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        List<Quot_Paper_D> EndGetUserPaperDetail(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// Paper counterpart of GetUserAccessoryM, returning one Quot_Paper_M.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/GetUserPaperM", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserPaperMResponse")]
        Quot_Paper_M GetUserPaperM(out NMessagge msg, UserCode userCode, string operateID);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/GetUserPaperM", ReplyAction = "http://tempuri.org/IQuotSvc/GetUserPaperMResponse")]
        IAsyncResult BeginGetUserPaperM(UserCode userCode, string operateID, AsyncCallback callback, object asyncState);
        Quot_Paper_M EndGetUserPaperM(out NMessagge msg, IAsyncResult result);

        /// <summary>
        /// source and target are both non-nullable QuotCode structs, unlike AddNewCountSet's
        /// nullable count; flag and copyOption are plain ints here, and dt comes back as an out
        /// value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/ImportOtherCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/ImportOtherCountSetResponse")]
        NMessagge ImportOtherCountSet(out System.DateTime dt, UserCode userCode, QuotCode source, QuotCode target, int flag, int copyOption);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/ImportOtherCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/ImportOtherCountSetResponse")]
        IAsyncResult BeginImportOtherCountSet(UserCode userCode, QuotCode source, QuotCode target, int flag, int copyOption, AsyncCallback callback, object asyncState);
        NMessagge EndImportOtherCountSet(out System.DateTime dt, IAsyncResult result);

        /// <summary>
        /// typeName is a single string, and the NMessagge is the only reply value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/IsSystemPaperUsing", ReplyAction = "http://tempuri.org/IQuotSvc/IsSystemPaperUsingResponse")]
        NMessagge IsSystemPaperUsing(UserCode userCode, string typeName);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/IsSystemPaperUsing", ReplyAction = "http://tempuri.org/IQuotSvc/IsSystemPaperUsingResponse")]
        IAsyncResult BeginIsSystemPaperUsing(UserCode userCode, string typeName, AsyncCallback callback, object asyncState);
        NMessagge EndIsSystemPaperUsing(IAsyncResult result);

        /// <summary>
        /// orderID and the three order parts go in one request, as in AddOrderData, but nothing
        /// comes back beyond the NMessagge.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/ModifyOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/ModifyOrderDataResponse")]
        NMessagge ModifyOrderData(UserCode userCode, int orderID, Quot_Order_M one, List<Quot_Order_D1> d1, List<Quot_Order_D2> d2);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/ModifyOrderData", ReplyAction = "http://tempuri.org/IQuotSvc/ModifyOrderDataResponse")]
        IAsyncResult BeginModifyOrderData(UserCode userCode, int orderID, Quot_Order_M one, List<Quot_Order_D1> d1, List<Quot_Order_D2> d2, AsyncCallback callback, object asyncState);
        NMessagge EndModifyOrderData(IAsyncResult result);

        /// <summary>
        /// The count set is named by count and the new name sent as a string.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/RenameCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/RenameCountSetResponse")]
        NMessagge RenameCountSet(UserCode userCode, QuotCode count, string name);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/RenameCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/RenameCountSetResponse")]
        IAsyncResult BeginRenameCountSet(UserCode userCode, QuotCode count, string name, AsyncCallback callback, object asyncState);
        NMessagge EndRenameCountSet(IAsyncResult result);

        /// <summary>
        /// delTypes is one string, not a list, so several values would have to be packed into it.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SaveAccessoryMain", ReplyAction = "http://tempuri.org/IQuotSvc/SaveAccessoryMainResponse")]
        NMessagge SaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SaveAccessoryMain", ReplyAction = "http://tempuri.org/IQuotSvc/SaveAccessoryMainResponse")]
        IAsyncResult BeginSaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes, AsyncCallback callback, object asyncState);
        NMessagge EndSaveAccessoryMain(IAsyncResult result);

        /// <summary>
        /// The whole Quot_Part_Model is sent; its own User_ID and Count_Set_ID travel inside it.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SavePartModel", ReplyAction = "http://tempuri.org/IQuotSvc/SavePartModelResponse")]
        NMessagge SavePartModel(UserCode userCode, Quot_Part_Model one);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SavePartModel", ReplyAction = "http://tempuri.org/IQuotSvc/SavePartModelResponse")]
        IAsyncResult BeginSavePartModel(UserCode userCode, Quot_Part_Model one, AsyncCallback callback, object asyncState);
        NMessagge EndSavePartModel(IAsyncResult result);

        /// <summary>
        /// Deletions go as one string and additions as a List&lt;string&gt;, two different shapes
        /// in the same request.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SaveSystemPaperType", ReplyAction = "http://tempuri.org/IQuotSvc/SaveSystemPaperTypeResponse")]
        NMessagge SaveSystemPaperType(UserCode userCode, string delTypes, List<string> newDatas);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SaveSystemPaperType", ReplyAction = "http://tempuri.org/IQuotSvc/SaveSystemPaperTypeResponse")]
        IAsyncResult BeginSaveSystemPaperType(UserCode userCode, string delTypes, List<string> newDatas, AsyncCallback callback, object asyncState);
        NMessagge EndSaveSystemPaperType(IAsyncResult result);

        /// <summary>
        /// delBrands and delTypes are separate strings sent with the Quot_Paper_M.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SaveUserPaperMain", ReplyAction = "http://tempuri.org/IQuotSvc/SaveUserPaperMainResponse")]
        NMessagge SaveUserPaperMain(UserCode userCode, Quot_Paper_M one, string delBrands, string delTypes);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SaveUserPaperMain", ReplyAction = "http://tempuri.org/IQuotSvc/SaveUserPaperMainResponse")]
        IAsyncResult BeginSaveUserPaperMain(UserCode userCode, Quot_Paper_M one, string delBrands, string delTypes, AsyncCallback callback, object asyncState);
        NMessagge EndSaveUserPaperMain(IAsyncResult result);

        /// <summary>
        /// The whole Quot_Setting is sent, including its own User_ID, beside userCode.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SaveUserSetting", ReplyAction = "http://tempuri.org/IQuotSvc/SaveUserSettingResponse")]
        NMessagge SaveUserSetting(UserCode userCode, Quot_Setting one);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SaveUserSetting", ReplyAction = "http://tempuri.org/IQuotSvc/SaveUserSettingResponse")]
        IAsyncResult BeginSaveUserSetting(UserCode userCode, Quot_Setting one, AsyncCallback callback, object asyncState);
        NMessagge EndSaveUserSetting(IAsyncResult result);

        /// <summary>
        /// count is sent as a non-nullable QuotCode; the NMessagge is the only reply value.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SetDefaultCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/SetDefaultCountSetResponse")]
        NMessagge SetDefaultCountSet(UserCode userCode, QuotCode count);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SetDefaultCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/SetDefaultCountSetResponse")]
        IAsyncResult BeginSetDefaultCountSet(UserCode userCode, QuotCode count, AsyncCallback callback, object asyncState);
        NMessagge EndSetDefaultCountSet(IAsyncResult result);

        /// <summary>
        /// data is a Dictionary&lt;string, string&gt; sent as key/value pairs, so it cannot hold
        /// duplicate keys; modifyDate comes back as an out DateTime.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SetInstructionByModular", ReplyAction = "http://tempuri.org/IQuotSvc/SetInstructionByModularResponse")]
        NMessagge SetInstructionByModular(out System.DateTime modifyDate, UserCode userCode, string modular, Dictionary<string, string> data);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SetInstructionByModular", ReplyAction = "http://tempuri.org/IQuotSvc/SetInstructionByModularResponse")]
        IAsyncResult BeginSetInstructionByModular(UserCode userCode, string modular, Dictionary<string, string> data, AsyncCallback callback, object asyncState);
        NMessagge EndSetInstructionByModular(out System.DateTime modifyDate, IAsyncResult result);

        /// <summary>
        /// values is sent as a list under key; GetQuotDictionaryValue reads with a key string of
        /// the same type.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/SetQuotDictionarys", ReplyAction = "http://tempuri.org/IQuotSvc/SetQuotDictionarysResponse")]
        NMessagge SetQuotDictionarys(UserCode userCode, string key, List<Quot_Dictionary> values);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/SetQuotDictionarys", ReplyAction = "http://tempuri.org/IQuotSvc/SetQuotDictionarysResponse")]
        IAsyncResult BeginSetQuotDictionarys(UserCode userCode, string key, List<Quot_Dictionary> values, AsyncCallback callback, object asyncState);
        NMessagge EndSetQuotDictionarys(IAsyncResult result);

        /// <summary>
        /// demoDetail maps strings to ints; notExist comes back as a list of strings.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/ShareCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/ShareCountSetResponse")]
        NMessagge ShareCountSet(out List<string> notExist, UserCode userCode, QuotCode count, Dictionary<string, int> demoDetail);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/ShareCountSet", ReplyAction = "http://tempuri.org/IQuotSvc/ShareCountSetResponse")]
        IAsyncResult BeginShareCountSet(UserCode userCode, QuotCode count, Dictionary<string, int> demoDetail, AsyncCallback callback, object asyncState);
        NMessagge EndShareCountSet(out List<string> notExist, IAsyncResult result);

        /// <summary>
        /// Returns void but is not IsOneWay, so it is still request-reply: the sync form waits for
        /// the reply and a fault still reaches the caller.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IQuotSvc/WriteOperateLog", ReplyAction = "http://tempuri.org/IQuotSvc/WriteOperateLogResponse")]
        void WriteOperateLog(UserCode userCode, string eventCode, string actName, string remark);
        [System.ServiceModel.OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IQuotSvc/WriteOperateLog", ReplyAction = "http://tempuri.org/IQuotSvc/WriteOperateLogResponse")]
        IAsyncResult BeginWriteOperateLog(UserCode userCode, string eventCode, string actName, string remark, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Returns nothing, yet must still be called to complete the exchange and to see any
        /// exception the call raised.
        /// </summary>
        void EndWriteOperateLog(IAsyncResult result);

    }
}
