/*
 * Gives the service client one calling surface per remote operation, each layered over the
 * client's Channel. A blocking method forwards straight to the channel. A Begin/End pair exposes
 * the channel's IAsyncResult form. An Async method with a Completed event gives the event-based
 * form: the Async method packs its arguments into an object array and hands InvokeAsync three
 * cached delegates. Those are an OnBegin adapter that unpacks the array and calls Begin, an OnEnd
 * adapter that calls End and packs the out values and the return into a new array, and an
 * OnCompleted callback that wraps that array in typed event args and raises the event. The array
 * orders on both sides are the contract between these pieces, so adding or reordering a parameter
 * means changing the Async method, the OnBegin casts and the OnEnd packing together.
 */
using System.Collections.Generic;
using Belvotra.Quotation.ServiceReference;
using System;
using System.ServiceModel;

namespace Belvotra.Quotation.ServiceReference
{
    public partial class QuotSvcClient
    {

        /// <summary>
        /// Forwards with a null userState, so the Completed event args for this call carry null as
        /// UserState and cannot be told apart by that value from other calls started the same way.
        /// </summary>
        public void GetSingleProductModelAsync(UserCode userCode, QuotCode count, string modular, string name)
        {
            this.GetSingleProductModelAsync(userCode, count, modular, name, null);
        }

        /// <summary>
        /// Returns as soon as the call is started; the outcome arrives only through the completed
        /// callback and its event. Failures raised while beginning or ending the call are caught by
        /// InvokeAsync and delivered as the event args' Error instead of being thrown here.
        /// </summary>
        public void GetSingleProductModelAsync(UserCode userCode, QuotCode count, string modular, string name, object userState)
        {
            // Each of the three delegates is built on the first call of this operation and reused
            // by every later call, so they are created at most once per client instance.
            if (this.onBeginGetSingleProductModelDelegate == null)
            {
                this.onBeginGetSingleProductModelDelegate = new BeginOperationDelegate(this.OnBeginGetSingleProductModel);
            }
            if (this.onEndGetSingleProductModelDelegate == null)
            {
                this.onEndGetSingleProductModelDelegate = new EndOperationDelegate(this.OnEndGetSingleProductModel);
            }
            if (this.onGetSingleProductModelCompletedDelegate == null)
            {
                this.onGetSingleProductModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSingleProductModelCompleted);
            }
            // The argument order is userCode, count, modular, name; the begin adapter receives
            // this array as inValues and must read it back in exactly these positions.
            this.InvokeAsync(this.onBeginGetSingleProductModelDelegate, new object[] { userCode, count, modular, name }, this.onEndGetSingleProductModelDelegate, this.onGetSingleProductModelCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocks the calling thread until the service replies; d and msg are filled from the same
        /// reply that yields the returned model.
        /// </summary>
        public Quot_Process_M GetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name)
        {
            return this.Channel.GetSingleProcessModel(out d, out msg, userCode, count, modular, name);
        }

        /// <summary>
        /// Starts the call on the channel and returns at once. callback and asyncState pass through
        /// unchanged, and the returned IAsyncResult must later go to EndGetSingleProcessModel to
        /// obtain the model, d and msg. The Advanced attribute hides this from default completion
        /// lists, because the Async method is the usual entry point.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetSingleProcessModel(UserCode userCode, QuotCode count, string modular, string name, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetSingleProcessModel(userCode, count, modular, name, callback, asyncState);
        }

        /// <summary>
        /// Waits for the call started by BeginGetSingleProcessModel if it has not finished, then
        /// returns the model and sets d and msg. A fault or communication failure from the channel
        /// is thrown from here, and inside InvokeAsync it becomes the event's Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Quot_Process_M EndGetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndGetSingleProcessModel(out d, out msg, result);
        }

        /// <summary>
        /// InvokeAsync calls this with the array built in GetSingleProcessModelAsync. The casts
        /// read positions 0 to 3 as userCode, count, modular and name. An array built in another
        /// order fails here with an invalid cast, and that failure reaches the handler as Error.
        /// </summary>
        private IAsyncResult OnBeginGetSingleProcessModel(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            string modular = (string)inValues[2];
            string name = (string)inValues[3];
            return this.BeginGetSingleProcessModel(userCode, count, modular, name, callback, asyncState);
        }

        /// <summary>
        /// Packs the reply as { d, msg, retVal }, with the out values in declared order and the
        /// return value last. This array becomes the Results of
        /// GetSingleProcessModelCompletedEventArgs, so a reader by index finds d at 0, msg at 1 and
        /// the model at 2.
        /// </summary>
        private object[] OnEndGetSingleProcessModel(IAsyncResult result)
        {
            // These defaults only satisfy the locals. EndGetSingleProcessModel assigns both
            // through its out parameters before they are packed.
            List<Quot_Process_D> d = this.GetDefaultValueForInitialization<List<Quot_Process_D>>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            Quot_Process_M retVal = this.EndGetSingleProcessModel(out d, out msg, result);
            return new object[] { d, msg, retVal };
        }

        /// <summary>
        /// Posted through the synchronization context captured when InvokeAsync started the call,
        /// so with a UI context the handlers run on that UI thread. If no handler is attached, the
        /// reply is dropped without any notice.
        /// </summary>
        private void OnGetSingleProcessModelCompleted(object state)
        {
            if (this.GetSingleProcessModelCompleted != null)
            {
                // The cast holds because InvokeAsync passes its own completed args as the state.
                // Results, Error, Cancelled and UserState are copied into the typed args
                // unchanged.
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetSingleProcessModelCompleted(this, new GetSingleProcessModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same as the overload below, with null as userState.
        /// </summary>
        public void GetSingleProcessModelAsync(UserCode userCode, QuotCode count, string modular, string name)
        {
            this.GetSingleProcessModelAsync(userCode, count, modular, name, null);
        }

        public void GetSingleProcessModelAsync(UserCode userCode, QuotCode count, string modular, string name, object userState)
        {
            // Lazily creates and caches the begin, end and completed delegates for this operation
            // so repeated calls allocate none of them again.
            if (this.onBeginGetSingleProcessModelDelegate == null)
            {
                this.onBeginGetSingleProcessModelDelegate = new BeginOperationDelegate(this.OnBeginGetSingleProcessModel);
            }
            if (this.onEndGetSingleProcessModelDelegate == null)
            {
                this.onEndGetSingleProcessModelDelegate = new EndOperationDelegate(this.OnEndGetSingleProcessModel);
            }
            if (this.onGetSingleProcessModelCompletedDelegate == null)
            {
                this.onGetSingleProcessModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSingleProcessModelCompleted);
            }
            // Four inputs in the order userCode, count, modular, name, matching the casts in
            // OnBeginGetSingleProcessModel.
            this.InvokeAsync(this.onBeginGetSingleProcessModelDelegate, new object[] { userCode, count, modular, name }, this.onEndGetSingleProcessModelDelegate, this.onGetSingleProcessModelCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking form. Unlike the process model call, it has a single out value, msg, and takes
        /// no modular argument, only userCode, count and name.
        /// </summary>
        public Quot_Part_Model GetSinglePartModel(out NMessagge msg, UserCode userCode, QuotCode count, string name)
        {
            return this.Channel.GetSinglePartModel(out msg, userCode, count, name);
        }

        /// <summary>
        /// Begin half of the part-model call. The result holds nothing usable until it is passed to
        /// EndGetSinglePartModel.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetSinglePartModel(UserCode userCode, QuotCode count, string name, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetSinglePartModel(userCode, count, name, callback, asyncState);
        }

        /// <summary>
        /// Returns the part model and sets msg from the finished call; a channel fault is thrown
        /// from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Quot_Part_Model EndGetSinglePartModel(out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndGetSinglePartModel(out msg, result);
        }

        /// <summary>
        /// Reads three positions, not four: userCode at 0, count at 1 and name at 2, matching the
        /// array built in GetSinglePartModelAsync.
        /// </summary>
        private IAsyncResult OnBeginGetSinglePartModel(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            string name = (string)inValues[2];
            return this.BeginGetSinglePartModel(userCode, count, name, callback, asyncState);
        }

        /// <summary>
        /// Only two items are packed, { msg, retVal }, so Results holds the message at 0 and the
        /// part model at 1.
        /// </summary>
        private object[] OnEndGetSinglePartModel(IAsyncResult result)
        {
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            Quot_Part_Model retVal = this.EndGetSinglePartModel(out msg, result);
            return new object[] { msg, retVal };
        }

        /// <summary>
        /// Raises GetSinglePartModelCompleted on the captured context; with no subscriber the
        /// result is discarded.
        /// </summary>
        private void OnGetSinglePartModelCompleted(object state)
        {
            if (this.GetSinglePartModelCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetSinglePartModelCompleted(this, new GetSinglePartModelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState variant of the call below.
        /// </summary>
        public void GetSinglePartModelAsync(UserCode userCode, QuotCode count, string name)
        {
            this.GetSinglePartModelAsync(userCode, count, name, null);
        }

        /// <summary>
        /// Same lazy delegate setup as the other operations, but wired to the part-model adapters.
        /// </summary>
        public void GetSinglePartModelAsync(UserCode userCode, QuotCode count, string name, object userState)
        {
            if (this.onBeginGetSinglePartModelDelegate == null)
            {
                this.onBeginGetSinglePartModelDelegate = new BeginOperationDelegate(this.OnBeginGetSinglePartModel);
            }
            if (this.onEndGetSinglePartModelDelegate == null)
            {
                this.onEndGetSinglePartModelDelegate = new EndOperationDelegate(this.OnEndGetSinglePartModel);
            }
            if (this.onGetSinglePartModelCompletedDelegate == null)
            {
                this.onGetSinglePartModelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSinglePartModelCompleted);
            }
            // Three-item array; its length and order must stay in step with
            // OnBeginGetSinglePartModel.
            this.InvokeAsync(this.onBeginGetSinglePartModelDelegate, new object[] { userCode, count, name }, this.onEndGetSinglePartModelDelegate, this.onGetSinglePartModelCompletedDelegate, userState);
        }

        /// <summary>
        /// Passes totalN and N to the service exactly as given, and the client checks neither.
        /// Zero, negative or out-of-range values are left to the service. Besides the list, the
        /// reply sets the empty flag and msg.
        /// </summary>
        public List<Quot_Part_Model> DownLoadBatchPart(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPart(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Starts the batch download without waiting; pair it with EndDownLoadBatchPart on the
        /// returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPart(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPart(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Completes the batch call, returning the list and setting empty and msg; the channel's
        /// exceptions surface here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Part_Model> EndDownLoadBatchPart(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPart(out empty, out msg, result);
        }

        /// <summary>
        /// totalN and N come out of the array as boxed ints. A value of another numeric type at
        /// those positions, such as a long, would fail the unboxing cast even if it were in range.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPart(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPart(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Results order is { empty, msg, retVal }: the bool at 0, the message at 1 and the list at
        /// 2. empty starts as false only as a placeholder, and the End call assigns the real value.
        /// </summary>
        private object[] OnEndDownLoadBatchPart(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Part_Model> retVal = this.EndDownLoadBatchPart(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Wraps the raw InvokeAsync args into DownLoadBatchPartCompletedEventArgs and raises the
        /// event if anyone subscribed.
        /// </summary>
        private void OnDownLoadBatchPartCompleted(object state)
        {
            if (this.DownLoadBatchPartCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPartCompleted(this, new DownLoadBatchPartCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void DownLoadBatchPartAsync(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPartAsync(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPartAsync(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // Builds the three part-batch delegates on first use only.
            if (this.onBeginDownLoadBatchPartDelegate == null)
            {
                this.onBeginDownLoadBatchPartDelegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPart);
            }
            if (this.onEndDownLoadBatchPartDelegate == null)
            {
                this.onEndDownLoadBatchPartDelegate = new EndOperationDelegate(this.OnEndDownLoadBatchPart);
            }
            if (this.onDownLoadBatchPartCompletedDelegate == null)
            {
                this.onDownLoadBatchPartCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPartCompleted);
            }
            // Array order userCode, count, totalN, N, which OnBeginDownLoadBatchPart reads back by
            // position.
            this.InvokeAsync(this.onBeginDownLoadBatchPartDelegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPartDelegate, this.onDownLoadBatchPartCompletedDelegate, userState);
        }

        /// <summary>
        /// Same inputs, outputs and flow as DownLoadBatchPart; only the element type of the
        /// returned list, Quot_Process_M, differs.
        /// </summary>
        public List<Quot_Process_M> DownLoadBatchPcsM(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPcsM(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Begin half of the Quot_Process_M batch download.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPcsM(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPcsM(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Returns the Quot_Process_M list and sets empty and msg from the finished call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Process_M> EndDownLoadBatchPcsM(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPcsM(out empty, out msg, result);
        }

        /// <summary>
        /// Unpacks userCode, count and the two ints from positions 0 to 3 and starts the call.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPcsM(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPcsM(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Packs { empty, msg, retVal } in the same order as the other batch operations, so
        /// handlers can read every batch reply by the same indexes.
        /// </summary>
        private object[] OnEndDownLoadBatchPcsM(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Process_M> retVal = this.EndDownLoadBatchPcsM(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Raises DownLoadBatchPcsMCompleted with the copied results, error, cancel flag and user
        /// state.
        /// </summary>
        private void OnDownLoadBatchPcsMCompleted(object state)
        {
            if (this.DownLoadBatchPcsMCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPcsMCompleted(this, new DownLoadBatchPcsMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState form.
        /// </summary>
        public void DownLoadBatchPcsMAsync(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPcsMAsync(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPcsMAsync(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // One-time creation of this operation's cached delegates.
            if (this.onBeginDownLoadBatchPcsMDelegate == null)
            {
                this.onBeginDownLoadBatchPcsMDelegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPcsM);
            }
            if (this.onEndDownLoadBatchPcsMDelegate == null)
            {
                this.onEndDownLoadBatchPcsMDelegate = new EndOperationDelegate(this.OnEndDownLoadBatchPcsM);
            }
            if (this.onDownLoadBatchPcsMCompletedDelegate == null)
            {
                this.onDownLoadBatchPcsMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPcsMCompleted);
            }
            // Hands InvokeAsync the packed inputs and the three cached delegates for this
            // operation.
            this.InvokeAsync(this.onBeginDownLoadBatchPcsMDelegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPcsMDelegate, this.onDownLoadBatchPcsMCompletedDelegate, userState);
        }

        /// <summary>
        /// Same shape as the other batch calls; the list holds Quot_Process_D items, the same
        /// element type as the d out value of GetSingleProcessModel.
        /// </summary>
        public List<Quot_Process_D> DownLoadBatchPcsD(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPcsD(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Begin half of the Quot_Process_D batch call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPcsD(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPcsD(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// End half: returns the list and sets empty and msg, throwing any channel failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Process_D> EndDownLoadBatchPcsD(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPcsD(out empty, out msg, result);
        }

        /// <summary>
        /// Position order must match the array in DownLoadBatchPcsDAsync: userCode, count, totalN,
        /// N.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPcsD(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPcsD(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Results hold empty at 0, msg at 1 and the Quot_Process_D list at 2.
        /// </summary>
        private object[] OnEndDownLoadBatchPcsD(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Process_D> retVal = this.EndDownLoadBatchPcsD(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Converts the generic completion args to DownLoadBatchPcsDCompletedEventArgs and notifies
        /// subscribers, if any.
        /// </summary>
        private void OnDownLoadBatchPcsDCompleted(object state)
        {
            if (this.DownLoadBatchPcsDCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPcsDCompleted(this, new DownLoadBatchPcsDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Calls the overload below with null as userState.
        /// </summary>
        public void DownLoadBatchPcsDAsync(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPcsDAsync(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPcsDAsync(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // Creates the begin, end and completed delegates for this operation the first time it
            // is called.
            if (this.onBeginDownLoadBatchPcsDDelegate == null)
            {
                this.onBeginDownLoadBatchPcsDDelegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPcsD);
            }
            if (this.onEndDownLoadBatchPcsDDelegate == null)
            {
                this.onEndDownLoadBatchPcsDDelegate = new EndOperationDelegate(this.OnEndDownLoadBatchPcsD);
            }
            if (this.onDownLoadBatchPcsDCompletedDelegate == null)
            {
                this.onDownLoadBatchPcsDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPcsDCompleted);
            }
            this.InvokeAsync(this.onBeginDownLoadBatchPcsDDelegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPcsDDelegate, this.onDownLoadBatchPcsDCompletedDelegate, userState);
        }

        /// <summary>
        /// Batch download returning Quot_Product_Model_M items, with the same empty and msg outputs
        /// and the same unchecked totalN and N as the other batch calls.
        /// </summary>
        public List<Quot_Product_Model_M> DownLoadBatchPdtM(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPdtM(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Begin half of the Quot_Product_Model_M batch call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPdtM(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPdtM(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Returns the Quot_Product_Model_M list and sets empty and msg once the call finishes.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Product_Model_M> EndDownLoadBatchPdtM(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPdtM(out empty, out msg, result);
        }

        /// <summary>
        /// Reads the four inputs back from the array built in DownLoadBatchPdtMAsync.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPdtM(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPdtM(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Same three-item layout as every batch reply: empty, msg, then the list.
        /// </summary>
        private object[] OnEndDownLoadBatchPdtM(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Product_Model_M> retVal = this.EndDownLoadBatchPdtM(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Raises DownLoadBatchPdtMCompleted; nothing happens if no handler is attached.
        /// </summary>
        private void OnDownLoadBatchPdtMCompleted(object state)
        {
            if (this.DownLoadBatchPdtMCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPdtMCompleted(this, new DownLoadBatchPdtMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState form of the call below.
        /// </summary>
        public void DownLoadBatchPdtMAsync(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPdtMAsync(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPdtMAsync(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // Lazy one-time delegate creation for this operation.
            if (this.onBeginDownLoadBatchPdtMDelegate == null)
            {
                this.onBeginDownLoadBatchPdtMDelegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPdtM);
            }
            if (this.onEndDownLoadBatchPdtMDelegate == null)
            {
                this.onEndDownLoadBatchPdtMDelegate = new EndOperationDelegate(this.OnEndDownLoadBatchPdtM);
            }
            if (this.onDownLoadBatchPdtMCompletedDelegate == null)
            {
                this.onDownLoadBatchPdtMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPdtMCompleted);
            }
            // The inValues array here and the casts in OnBeginDownLoadBatchPdtM form one contract
            // and must change together.
            this.InvokeAsync(this.onBeginDownLoadBatchPdtMDelegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPdtMDelegate, this.onDownLoadBatchPdtMCompletedDelegate, userState);
        }

        /// <summary>
        /// Batch download whose list holds Quot_Product_Model_D1 items; inputs and the empty and
        /// msg outputs match the other batch calls.
        /// </summary>
        public List<Quot_Product_Model_D1> DownLoadBatchPdtD1(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPdtD1(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Begin half of the Quot_Product_Model_D1 batch call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPdtD1(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPdtD1(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// End half: returns the list and assigns empty and msg.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Product_Model_D1> EndDownLoadBatchPdtD1(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPdtD1(out empty, out msg, result);
        }

        /// <summary>
        /// Casts positions 0 to 3 back to their declared types before starting the call.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPdtD1(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPdtD1(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Packs empty, msg and the Quot_Product_Model_D1 list in that order.
        /// </summary>
        private object[] OnEndDownLoadBatchPdtD1(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Product_Model_D1> retVal = this.EndDownLoadBatchPdtD1(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Forwards the completion to DownLoadBatchPdtD1Completed subscribers through the typed
        /// args.
        /// </summary>
        private void OnDownLoadBatchPdtD1Completed(object state)
        {
            if (this.DownLoadBatchPdtD1Completed != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPdtD1Completed(this, new DownLoadBatchPdtD1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null userState variant.
        /// </summary>
        public void DownLoadBatchPdtD1Async(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPdtD1Async(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPdtD1Async(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // Builds the three delegates for this operation once and keeps them for later calls.
            if (this.onBeginDownLoadBatchPdtD1Delegate == null)
            {
                this.onBeginDownLoadBatchPdtD1Delegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPdtD1);
            }
            if (this.onEndDownLoadBatchPdtD1Delegate == null)
            {
                this.onEndDownLoadBatchPdtD1Delegate = new EndOperationDelegate(this.OnEndDownLoadBatchPdtD1);
            }
            if (this.onDownLoadBatchPdtD1CompletedDelegate == null)
            {
                this.onDownLoadBatchPdtD1CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPdtD1Completed);
            }
            // Starts the call with inputs in the order userCode, count, totalN, N.
            this.InvokeAsync(this.onBeginDownLoadBatchPdtD1Delegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPdtD1Delegate, this.onDownLoadBatchPdtD1CompletedDelegate, userState);
        }

        /// <summary>
        /// Batch download whose list holds Quot_Product_Model_D2 items; otherwise identical in
        /// shape to the other batch downloads.
        /// </summary>
        public List<Quot_Product_Model_D2> DownLoadBatchPdtD2(out bool empty, out NMessagge msg, UserCode userCode, QuotCode count, int totalN, int N)
        {
            return this.Channel.DownLoadBatchPdtD2(out empty, out msg, userCode, count, totalN, N);
        }

        /// <summary>
        /// Begin half of the Quot_Product_Model_D2 batch call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownLoadBatchPdtD2(UserCode userCode, QuotCode count, int totalN, int N, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDownLoadBatchPdtD2(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// End half: returns the list and sets empty and msg from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<Quot_Product_Model_D2> EndDownLoadBatchPdtD2(out bool empty, out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndDownLoadBatchPdtD2(out empty, out msg, result);
        }

        /// <summary>
        /// Unpacks the four inputs in the order DownLoadBatchPdtD2Async packed them.
        /// </summary>
        private IAsyncResult OnBeginDownLoadBatchPdtD2(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            QuotCode count = (QuotCode)inValues[1];
            int totalN = (int)inValues[2];
            int N = (int)inValues[3];
            return this.BeginDownLoadBatchPdtD2(userCode, count, totalN, N, callback, asyncState);
        }

        /// <summary>
        /// Results index 0 is empty, 1 is msg and 2 is the Quot_Product_Model_D2 list.
        /// </summary>
        private object[] OnEndDownLoadBatchPdtD2(IAsyncResult result)
        {
            bool empty = this.GetDefaultValueForInitialization<bool>();
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<Quot_Product_Model_D2> retVal = this.EndDownLoadBatchPdtD2(out empty, out msg, result);
            return new object[] { empty, msg, retVal };
        }

        /// <summary>
        /// Raises DownLoadBatchPdtD2Completed with the copied completion data, or does nothing
        /// without subscribers.
        /// </summary>
        private void OnDownLoadBatchPdtD2Completed(object state)
        {
            if (this.DownLoadBatchPdtD2Completed != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownLoadBatchPdtD2Completed(this, new DownLoadBatchPdtD2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void DownLoadBatchPdtD2Async(UserCode userCode, QuotCode count, int totalN, int N)
        {
            this.DownLoadBatchPdtD2Async(userCode, count, totalN, N, null);
        }

        public void DownLoadBatchPdtD2Async(UserCode userCode, QuotCode count, int totalN, int N, object userState)
        {
            // Creates the delegates for this operation on its first call only.
            if (this.onBeginDownLoadBatchPdtD2Delegate == null)
            {
                this.onBeginDownLoadBatchPdtD2Delegate = new BeginOperationDelegate(this.OnBeginDownLoadBatchPdtD2);
            }
            if (this.onEndDownLoadBatchPdtD2Delegate == null)
            {
                this.onEndDownLoadBatchPdtD2Delegate = new EndOperationDelegate(this.OnEndDownLoadBatchPdtD2);
            }
            if (this.onDownLoadBatchPdtD2CompletedDelegate == null)
            {
                this.onDownLoadBatchPdtD2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownLoadBatchPdtD2Completed);
            }
            // Inputs in the order read back by OnBeginDownLoadBatchPdtD2.
            this.InvokeAsync(this.onBeginDownLoadBatchPdtD2Delegate, new object[] { userCode, count, totalN, N }, this.onEndDownLoadBatchPdtD2Delegate, this.onDownLoadBatchPdtD2CompletedDelegate, userState);
        }

        /// <summary>
        /// Takes only userCode and operateID, with no QuotCode argument, and returns the list along
        /// with msg.
        /// </summary>
        public List<CountAndCacheList> GetCountAndCacheList(out NMessagge msg, UserCode userCode, string operateID)
        {
            return this.Channel.GetCountAndCacheList(out msg, userCode, operateID);
        }

        /// <summary>
        /// Begin half; pair it with EndGetCountAndCacheList on the same IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetCountAndCacheList(UserCode userCode, string operateID, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetCountAndCacheList(userCode, operateID, callback, asyncState);
        }

        /// <summary>
        /// Returns the CountAndCacheList items and sets msg once the call started by Begin is done.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public List<CountAndCacheList> EndGetCountAndCacheList(out NMessagge msg, IAsyncResult result)
        {
            return this.Channel.EndGetCountAndCacheList(out msg, result);
        }

        /// <summary>
        /// Two positions only: userCode at 0 and operateID at 1.
        /// </summary>
        private IAsyncResult OnBeginGetCountAndCacheList(object[] inValues, AsyncCallback callback, object asyncState)
        {
            UserCode userCode = (UserCode)inValues[0];
            string operateID = (string)inValues[1];
            return this.BeginGetCountAndCacheList(userCode, operateID, callback, asyncState);
        }

        /// <summary>
        /// Results hold msg at index 0 and the list at index 1.
        /// </summary>
        private object[] OnEndGetCountAndCacheList(IAsyncResult result)
        {
            NMessagge msg = this.GetDefaultValueForInitialization<NMessagge>();
            List<CountAndCacheList> retVal = this.EndGetCountAndCacheList(out msg, result);
            return new object[] { msg, retVal };
        }

        /// <summary>
        /// Wraps the completion in GetCountAndCacheListCompletedEventArgs and raises the event if a
        /// handler is attached.
        /// </summary>
        private void OnGetCountAndCacheListCompleted(object state)
        {
            if (this.GetCountAndCacheListCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetCountAndCacheListCompleted(this, new GetCountAndCacheListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState to the overload that takes one.
        /// </summary>
        public void GetCountAndCacheListAsync(UserCode userCode, string operateID)
        {
            this.GetCountAndCacheListAsync(userCode, operateID, null);
        }

    }
}
