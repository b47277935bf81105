/*
 * Declares the subscription side of the completion events of the partial QuotSvcClient service
 * client, one event per service call, from orders, customers and user settings to paper,
 * print-loss and accessory records and an operation log. Each event keeps its handlers in one
 * private delegate field, such as this.getAllOrderMsCompleted, and its add and remove accessors
 * change that field only through Interlocked.CompareExchange inside a retry loop. Each pass takes
 * a snapshot of the field and builds a new handler list from it with Delegate.Combine or
 * Delegate.Remove. It stores that list only if the field still holds the snapshot, so subscribers
 * on different threads cannot lose each other's changes. Each event touches only its own field, so
 * the accessors share no state and need no call order.
 */
namespace Belvotra.Quotation.ServiceReference {
    public partial class QuotSvcClient : System.ServiceModel.ClientBase<IQuotSvc>, IQuotSvc {
        
        /// <summary>
        /// Raised when the background call to get all orders finishes. The add and remove accessors
        /// update the backing field this.getAllOrderMsCompleted without a lock by retrying a compare-and-swap until no
        /// other thread has changed the field in between.
        /// </summary>
        public event System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted {
            // Runs for every += on GetAllOrderMsCompleted, with value as the handler being
            // subscribed. The loop below ends only after a write to this.getAllOrderMsCompleted
            // that was built from the list actually stored at the moment of the swap.
            add {
                // The field is read only once, before the loop. Later passes take their snapshot
                // from what CompareExchange returned, which is the field's newest value, so no
                // second read is needed.
                System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted2 = this.getAllOrderMsCompleted;
                // Declared outside the do block because the while test compares against it after
                // the body has run.
                System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted3;
                // A do loop makes at least one attempt. With no other thread writing this field,
                // the first swap succeeds and the body runs exactly once.
                do {
                    // This pass's snapshot: the new list is built from it, and the swap succeeds
                    // only if the field still holds this exact instance.
                    GetAllOrderMsCompleted3 = GetAllOrderMsCompleted2;
                    // Delegate.Combine never changes its inputs and returns a new delegate whose
                    // invocation list is the snapshot's followed by value. With a null snapshot
                    // the result is value itself, and with a null value it is the snapshot
                    // unchanged, so subscribing null leaves the field as it was. The cast is
                    // needed because Combine returns the base Delegate type.
                    System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted4 = ((System.EventHandler<GetAllOrderMsCompletedEventArgs>)(System.Delegate.Combine(GetAllOrderMsCompleted3, value)));
                    // Trace: the field holds A, and two threads add B and C at once, both taking
                    // snapshot A. The first swap stores A+B and returns A, which matches its
                    // snapshot, so that thread exits. The second swap finds A+B, stores nothing
                    // and returns A+B. Its loop reruns with snapshot A+B and stores A+B+C. A plain
                    // assignment here would let one thread overwrite the other's handler.
                    GetAllOrderMsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getAllOrderMsCompleted, GetAllOrderMsCompleted4, GetAllOrderMsCompleted3);
                } while (((object)GetAllOrderMsCompleted2 != (object)GetAllOrderMsCompleted3));
            }
            // Runs for every -= on GetAllOrderMsCompleted. It uses the same snapshot, build and
            // swap loop as add, but shrinks the list instead of growing it.
            remove {
                // Snapshot of this.getAllOrderMsCompleted for the first pass. It may be null when
                // no handler is stored, and Remove accepts a null source.
                System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted2 = this.getAllOrderMsCompleted;
                System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted3;
                do {
                    // Each retry starts from the list that CompareExchange reported, so the
                    // removal is applied to the newest handlers and not to a stale copy.
                    GetAllOrderMsCompleted3 = GetAllOrderMsCompleted2;
                    // Delegate.Remove drops the last occurrence of value's invocation list from
                    // the snapshot. Removing the only handler yields null, and a value not in the
                    // list returns the snapshot instance itself.
                    System.EventHandler<GetAllOrderMsCompletedEventArgs> GetAllOrderMsCompleted4 = ((System.EventHandler<GetAllOrderMsCompletedEventArgs>)(System.Delegate.Remove(GetAllOrderMsCompleted3, value)));
                    // The loop test below casts both sides to object so that it compares
                    // references, which is what CompareExchange checks. Delegate == compares
                    // invocation lists, so two distinct lists holding the same handlers would look
                    // equal and end the loop even though this pass's write was refused.
                    GetAllOrderMsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getAllOrderMsCompleted, GetAllOrderMsCompleted4, GetAllOrderMsCompleted3);
                } while (((object)GetAllOrderMsCompleted2 != (object)GetAllOrderMsCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to get the current user's settings finishes. It keeps its handlers
        /// in this.getCurrUserSettingCompleted and uses the same lock-free add and remove as GetAllOrderMsCompleted.
        /// </summary>
        public event System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted {
            // No lock is taken, so a thread subscribing here never blocks. When other threads
            // contend, it only repeats the short loop body.
            add {
                // First snapshot of this.getCurrUserSettingCompleted; it is null whenever no
                // handler is stored.
                System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted2 = this.getCurrUserSettingCompleted;
                // Holds this pass's snapshot. After the loop ends, it is the exact list that the
                // successful swap replaced.
                System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted3;
                do {
                    // The snapshot is refreshed from CompareExchange's return value, not by
                    // reading the field again.
                    GetCurrUserSettingCompleted3 = GetCurrUserSettingCompleted2;
                    // Combine appends value, so the list keeps subscription order. With A stored
                    // and value B, the new list is A then B, and B's entry comes after A's.
                    System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted4 = ((System.EventHandler<GetCurrUserSettingCompletedEventArgs>)(System.Delegate.Combine(GetCurrUserSettingCompleted3, value)));
                    // The swap stores the list only if this.getCurrUserSettingCompleted is still the snapshot; otherwise
                    // the loop retries.
                    GetCurrUserSettingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getCurrUserSettingCompleted, GetCurrUserSettingCompleted4, GetCurrUserSettingCompleted3);
                } while (((object)GetCurrUserSettingCompleted2 != (object)GetCurrUserSettingCompleted3));
            }
            // Unsubscribing from an empty event is allowed. Remove on a null snapshot returns
            // null, and the swap then writes null over null, which matches and ends the loop.
            remove {
                // Snapshot read once. Any further reads happen only through CompareExchange's
                // return value.
                System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted2 = this.getCurrUserSettingCompleted;
                System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted3;
                do {
                    // This pass's comparand, taken from the previous pass's result or from the
                    // initial read.
                    GetCurrUserSettingCompleted3 = GetCurrUserSettingCompleted2;
                    // Remove matches entries by target and method, so a separately created
                    // delegate for the same method on the same object removes the stored one, not
                    // only the identical delegate instance.
                    System.EventHandler<GetCurrUserSettingCompletedEventArgs> GetCurrUserSettingCompleted4 = ((System.EventHandler<GetCurrUserSettingCompletedEventArgs>)(System.Delegate.Remove(GetCurrUserSettingCompleted3, value)));
                    // A failed swap means another subscriber changed this.getCurrUserSettingCompleted first, so the
                    // removal is redone on the newer list.
                    GetCurrUserSettingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getCurrUserSettingCompleted, GetCurrUserSettingCompleted4, GetCurrUserSettingCompleted3);
                } while (((object)GetCurrUserSettingCompleted2 != (object)GetCurrUserSettingCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to save user settings finishes. Its handlers are kept in this.saveUserSettingCompleted.
        /// </summary>
        public event System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted {
            // The accessor does no null check on value. A null handler passes straight into
            // Combine, which returns the snapshot unchanged.
            add {
                // Starting snapshot of this.saveUserSettingCompleted.
                System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted2 = this.saveUserSettingCompleted;
                System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted3;
                // The body repeats only while another thread changed the field between this pass's
                // snapshot and its swap.
                do {
                    SaveUserSettingCompleted3 = SaveUserSettingCompleted2;
                    // Combine keeps duplicates: Combine(A, A) gives the two-entry list A, A.
                    // Subscribing the same handler twice therefore makes it appear twice, and it
                    // takes two removals to clear it.
                    System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted4 = ((System.EventHandler<SaveUserSettingCompletedEventArgs>)(System.Delegate.Combine(SaveUserSettingCompleted3, value)));
                    // Retried until this.saveUserSettingCompleted still matches the snapshot at the moment of the
                    // write.
                    SaveUserSettingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveUserSettingCompleted, SaveUserSettingCompleted4, SaveUserSettingCompleted3);
                } while (((object)SaveUserSettingCompleted2 != (object)SaveUserSettingCompleted3));
            }
            // Unsubscribe path for SaveUserSettingCompleted, built on the same retry pattern as
            // add.
            remove {
                // Starting snapshot for removal; null is a valid value here.
                System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted2 = this.saveUserSettingCompleted;
                System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted3;
                do {
                    // Reset of the comparand at the top of each pass, so a failed swap is retried
                    // against the list the other thread stored.
                    SaveUserSettingCompleted3 = SaveUserSettingCompleted2;
                    // Trace: with the list A, B, A and value A, Remove takes the last A and leaves
                    // A, B. A second removal of A leaves B, and removing B then yields null.
                    System.EventHandler<SaveUserSettingCompletedEventArgs> SaveUserSettingCompleted4 = ((System.EventHandler<SaveUserSettingCompletedEventArgs>)(System.Delegate.Remove(SaveUserSettingCompleted3, value)));
                    // A handler that was never added leaves this.saveUserSettingCompleted as it was.
                    SaveUserSettingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveUserSettingCompleted, SaveUserSettingCompleted4, SaveUserSettingCompleted3);
                } while (((object)SaveUserSettingCompleted2 != (object)SaveUserSettingCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to get all customers finishes. Its handlers are kept in this.getAllCustomersCompleted.
        /// </summary>
        public event System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted {
            // Same lock-free subscription loop, here over this.getAllCustomersCompleted; nothing
            // outside that one field is read or written.
            add {
                // Initial read. If another thread writes the field right after this line, the
                // first swap fails and the loop corrects itself.
                System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted2 = this.getAllCustomersCompleted;
                System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted3;
                do {
                    // Snapshot used both to build the new list and as CompareExchange's comparand.
                    // Using the same variable for both keeps the build and the check in step.
                    GetAllCustomersCompleted3 = GetAllCustomersCompleted2;
                    // A new delegate instance is created on every pass, even when a retry follows.
                    // Failed passes simply drop their result.
                    System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted4 = ((System.EventHandler<GetAllCustomersCompletedEventArgs>)(System.Delegate.Combine(GetAllCustomersCompleted3, value)));
                    // Compare-and-swap on this.getAllCustomersCompleted; a concurrent change forces another pass.
                    GetAllCustomersCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getAllCustomersCompleted, GetAllCustomersCompleted4, GetAllCustomersCompleted3);
                } while (((object)GetAllCustomersCompleted2 != (object)GetAllCustomersCompleted3));
            }
            // Unsubscribe path for GetAllCustomersCompleted.
            remove {
                // Snapshot of this.getAllCustomersCompleted for the first removal attempt.
                System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted2 = this.getAllCustomersCompleted;
                System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted3;
                do {
                    GetAllCustomersCompleted3 = GetAllCustomersCompleted2;
                    // Builds the shortened list from the snapshot alone. The stored list is never
                    // edited in place, because delegates are immutable.
                    System.EventHandler<GetAllCustomersCompletedEventArgs> GetAllCustomersCompleted4 = ((System.EventHandler<GetAllCustomersCompletedEventArgs>)(System.Delegate.Remove(GetAllCustomersCompleted3, value)));
                    // If another thread already removed this handler, the retry builds from that
                    // newer list. Remove then finds nothing and returns the same instance, so the
                    // swap writes it back unchanged and the loop ends.
                    GetAllCustomersCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getAllCustomersCompleted, GetAllCustomersCompleted4, GetAllCustomersCompleted3);
                } while (((object)GetAllCustomersCompleted2 != (object)GetAllCustomersCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to add or modify a customer finishes. Its handlers are kept in
        /// this.addOrModifyCustomerCompleted.
        /// </summary>
        public event System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted {
            // Adds a handler to AddOrModifyCustomerCompleted. Outside code can only use += and -=
            // on the event, so every change to this.addOrModifyCustomerCompleted from outside
            // passes through these two accessors.
            add {
                // Snapshot of this.addOrModifyCustomerCompleted before the first attempt.
                System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted2 = this.addOrModifyCustomerCompleted;
                System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted3;
                do {
                    // Per-pass comparand. It is equal to the field's value as last observed by
                    // this thread.
                    AddOrModifyCustomerCompleted3 = AddOrModifyCustomerCompleted2;
                    // Because delegates are immutable, code that copied the old list keeps a
                    // complete list; it never sees a half-built one.
                    System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted4 = ((System.EventHandler<AddOrModifyCustomerCompletedEventArgs>)(System.Delegate.Combine(AddOrModifyCustomerCompleted3, value)));
                    // Compare-and-swap on this.addOrModifyCustomerCompleted; a concurrent change forces another pass.
                    AddOrModifyCustomerCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyCustomerCompleted, AddOrModifyCustomerCompleted4, AddOrModifyCustomerCompleted3);
                } while (((object)AddOrModifyCustomerCompleted2 != (object)AddOrModifyCustomerCompleted3));
            }
            // Removes a handler from AddOrModifyCustomerCompleted. A handler that is not present
            // costs one pass and changes nothing.
            remove {
                // Starting snapshot for removal.
                System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted2 = this.addOrModifyCustomerCompleted;
                System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted3;
                do {
                    // Refreshed on each pass from the value the failed swap reported.
                    AddOrModifyCustomerCompleted3 = AddOrModifyCustomerCompleted2;
                    // Produces the new list without value's last occurrence, or the same instance
                    // when value is absent or null.
                    System.EventHandler<AddOrModifyCustomerCompletedEventArgs> AddOrModifyCustomerCompleted4 = ((System.EventHandler<AddOrModifyCustomerCompletedEventArgs>)(System.Delegate.Remove(AddOrModifyCustomerCompleted3, value)));
                    // CompareExchange is atomic, so the field always holds either the old list or
                    // the new one, never a mix of the two.
                    AddOrModifyCustomerCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyCustomerCompleted, AddOrModifyCustomerCompleted4, AddOrModifyCustomerCompleted3);
                } while (((object)AddOrModifyCustomerCompleted2 != (object)AddOrModifyCustomerCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to delete a customer finishes. Its handlers are kept in this.deleteCustomerCompleted.
        /// </summary>
        public event System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted {
            // Subscribes to DeleteCustomerCompleted by swapping in a longer handler list for
            // this.deleteCustomerCompleted.
            add {
                // One read of the field; retries reuse CompareExchange's return value.
                System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted2 = this.deleteCustomerCompleted;
                System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted3;
                do {
                    // Comparand for this pass's swap.
                    DeleteCustomerCompleted3 = DeleteCustomerCompleted2;
                    // Combine creates a fresh list. Two adds that both succeed give a list
                    // containing both handlers, in the order their swaps landed.
                    System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted4 = ((System.EventHandler<DeleteCustomerCompletedEventArgs>)(System.Delegate.Combine(DeleteCustomerCompleted3, value)));
                    // Compare-and-swap on this.deleteCustomerCompleted; a concurrent change forces another pass.
                    DeleteCustomerCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteCustomerCompleted, DeleteCustomerCompleted4, DeleteCustomerCompleted3);
                } while (((object)DeleteCustomerCompleted2 != (object)DeleteCustomerCompleted3));
            }
            // Unsubscribes from DeleteCustomerCompleted with the same retry pattern.
            remove {
                // Snapshot of this.deleteCustomerCompleted.
                System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted2 = this.deleteCustomerCompleted;
                System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted3;
                do {
                    // Keeps the comparand and the source of Remove identical for this pass.
                    DeleteCustomerCompleted3 = DeleteCustomerCompleted2;
                    // Remove builds a new shorter list. A copy of the field taken before this
                    // write still holds the removed handler, because the write replaces the
                    // field's reference instead of changing the list.
                    System.EventHandler<DeleteCustomerCompletedEventArgs> DeleteCustomerCompleted4 = ((System.EventHandler<DeleteCustomerCompletedEventArgs>)(System.Delegate.Remove(DeleteCustomerCompleted3, value)));
                    // Stores the shorter list only if no other thread changed
                    // this.deleteCustomerCompleted since the snapshot. Otherwise the loop repeats
                    // with the newer value.
                    DeleteCustomerCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteCustomerCompleted, DeleteCustomerCompleted4, DeleteCustomerCompleted3);
                } while (((object)DeleteCustomerCompleted2 != (object)DeleteCustomerCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the GetUserPaperM call finishes. Its handlers are kept in this.getUserPaperMCompleted.
        /// </summary>
        public event System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted {
            // Subscribes to GetUserPaperMCompleted. The number of passes is one plus the number of
            // times another thread changed the field between this thread's snapshot and its swap.
            add {
                // Initial snapshot of this.getUserPaperMCompleted.
                System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted2 = this.getUserPaperMCompleted;
                System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted3;
                do {
                    // Comparand for this pass.
                    GetUserPaperMCompleted3 = GetUserPaperMCompleted2;
                    // Builds the snapshot's handlers followed by value. The cast back to the
                    // generic handler type is needed because Combine returns Delegate.
                    System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted4 = ((System.EventHandler<GetUserPaperMCompletedEventArgs>)(System.Delegate.Combine(GetUserPaperMCompleted3, value)));
                    // Compare-and-swap on this.getUserPaperMCompleted; a concurrent change forces another pass.
                    GetUserPaperMCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserPaperMCompleted, GetUserPaperMCompleted4, GetUserPaperMCompleted3);
                } while (((object)GetUserPaperMCompleted2 != (object)GetUserPaperMCompleted3));
            }
            // Unsubscribes from GetUserPaperMCompleted.
            remove {
                // Initial snapshot for removal.
                System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted2 = this.getUserPaperMCompleted;
                System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted3;
                do {
                    // Comparand refreshed on each pass.
                    GetUserPaperMCompleted3 = GetUserPaperMCompleted2;
                    // Shortened list built from the snapshot; null once the last handler is gone.
                    System.EventHandler<GetUserPaperMCompletedEventArgs> GetUserPaperMCompleted4 = ((System.EventHandler<GetUserPaperMCompletedEventArgs>)(System.Delegate.Remove(GetUserPaperMCompleted3, value)));
                    // A refused swap returns the newer list, which becomes the next pass's
                    // comparand.
                    GetUserPaperMCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserPaperMCompleted, GetUserPaperMCompleted4, GetUserPaperMCompleted3);
                } while (((object)GetUserPaperMCompleted2 != (object)GetUserPaperMCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to delete a paper detail finishes. Its handlers are kept in
        /// this.deletePaperDetailCompleted.
        /// </summary>
        public event System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted {
            // Subscribes to DeletePaperDetailCompleted through a compare-and-swap loop on
            // this.deletePaperDetailCompleted.
            add {
                // First snapshot, taken before any attempt.
                System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted2 = this.deletePaperDetailCompleted;
                System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted3;
                do {
                    // Holds the list this pass expects the field to still contain.
                    DeletePaperDetailCompleted3 = DeletePaperDetailCompleted2;
                    // New list with value appended. A null snapshot makes value the whole list.
                    System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted4 = ((System.EventHandler<DeletePaperDetailCompletedEventArgs>)(System.Delegate.Combine(DeletePaperDetailCompleted3, value)));
                    // Compare-and-swap on this.deletePaperDetailCompleted; a concurrent change forces another pass.
                    DeletePaperDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deletePaperDetailCompleted, DeletePaperDetailCompleted4, DeletePaperDetailCompleted3);
                } while (((object)DeletePaperDetailCompleted2 != (object)DeletePaperDetailCompleted3));
            }
            // Unsubscribes from DeletePaperDetailCompleted.
            remove {
                // Snapshot for removal; may be null.
                System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted2 = this.deletePaperDetailCompleted;
                System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted3;
                do {
                    // This pass's comparand.
                    DeletePaperDetailCompleted3 = DeletePaperDetailCompleted2;
                    // Removes value's last occurrence from the snapshot, leaving the other entries
                    // in their order.
                    System.EventHandler<DeletePaperDetailCompletedEventArgs> DeletePaperDetailCompleted4 = ((System.EventHandler<DeletePaperDetailCompletedEventArgs>)(System.Delegate.Remove(DeletePaperDetailCompleted3, value)));
                    // Atomic swap. It succeeds only if this.deletePaperDetailCompleted still holds
                    // the snapshot, and it returns whatever the field held either way.
                    DeletePaperDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deletePaperDetailCompleted, DeletePaperDetailCompleted4, DeletePaperDetailCompleted3);
                } while (((object)DeletePaperDetailCompleted2 != (object)DeletePaperDetailCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to get the user's paper details finishes. Its handlers are kept in
        /// this.getUserPaperDetailCompleted.
        /// </summary>
        public event System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted {
            // Subscribes to GetUserPaperDetailCompleted. Any thread may call it at any time,
            // because the field is changed only by the atomic swap below.
            add {
                // Snapshot of this.getUserPaperDetailCompleted.
                System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted2 = this.getUserPaperDetailCompleted;
                System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted3;
                do {
                    // Comparand for this pass.
                    GetUserPaperDetailCompleted3 = GetUserPaperDetailCompleted2;
                    // Appends value to a copy of the snapshot's list.
                    System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted4 = ((System.EventHandler<GetUserPaperDetailCompletedEventArgs>)(System.Delegate.Combine(GetUserPaperDetailCompleted3, value)));
                    // Compare-and-swap on this.getUserPaperDetailCompleted; a concurrent change forces another pass.
                    GetUserPaperDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserPaperDetailCompleted, GetUserPaperDetailCompleted4, GetUserPaperDetailCompleted3);
                } while (((object)GetUserPaperDetailCompleted2 != (object)GetUserPaperDetailCompleted3));
            }
            // Unsubscribes from GetUserPaperDetailCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted2 = this.getUserPaperDetailCompleted;
                System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted3;
                do {
                    // Refreshed comparand.
                    GetUserPaperDetailCompleted3 = GetUserPaperDetailCompleted2;
                    // Removes value's last occurrence, or returns the snapshot unchanged when
                    // value is not found.
                    System.EventHandler<GetUserPaperDetailCompletedEventArgs> GetUserPaperDetailCompleted4 = ((System.EventHandler<GetUserPaperDetailCompletedEventArgs>)(System.Delegate.Remove(GetUserPaperDetailCompleted3, value)));
                    // Swap on this.getUserPaperDetailCompleted; a mismatch sends the loop round
                    // again with the list this call returned.
                    GetUserPaperDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserPaperDetailCompleted, GetUserPaperDetailCompleted4, GetUserPaperDetailCompleted3);
                } while (((object)GetUserPaperDetailCompleted2 != (object)GetUserPaperDetailCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the AddOrModifyPaperD call finishes. Its handlers are kept in this.addOrModifyPaperDCompleted.
        /// </summary>
        public event System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted {
            // Subscribes to AddOrModifyPaperDCompleted with the shared lock-free pattern.
            add {
                // Snapshot of this.addOrModifyPaperDCompleted.
                System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted2 = this.addOrModifyPaperDCompleted;
                System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted3;
                do {
                    // Comparand for this pass.
                    AddOrModifyPaperDCompleted3 = AddOrModifyPaperDCompleted2;
                    // New list with value at the end.
                    System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted4 = ((System.EventHandler<AddOrModifyPaperDCompletedEventArgs>)(System.Delegate.Combine(AddOrModifyPaperDCompleted3, value)));
                    // Compare-and-swap on this.addOrModifyPaperDCompleted; a concurrent change forces another pass.
                    AddOrModifyPaperDCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyPaperDCompleted, AddOrModifyPaperDCompleted4, AddOrModifyPaperDCompleted3);
                } while (((object)AddOrModifyPaperDCompleted2 != (object)AddOrModifyPaperDCompleted3));
            }
            // Unsubscribes from AddOrModifyPaperDCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted2 = this.addOrModifyPaperDCompleted;
                System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted3;
                do {
                    // Comparand refreshed per pass.
                    AddOrModifyPaperDCompleted3 = AddOrModifyPaperDCompleted2;
                    // Shortened list; null when value was the only handler.
                    System.EventHandler<AddOrModifyPaperDCompletedEventArgs> AddOrModifyPaperDCompleted4 = ((System.EventHandler<AddOrModifyPaperDCompletedEventArgs>)(System.Delegate.Remove(AddOrModifyPaperDCompleted3, value)));
                    // Stores the result only if the field still holds the snapshot, then the loop
                    // test below checks the returned reference.
                    AddOrModifyPaperDCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyPaperDCompleted, AddOrModifyPaperDCompleted4, AddOrModifyPaperDCompleted3);
                } while (((object)AddOrModifyPaperDCompleted2 != (object)AddOrModifyPaperDCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to save the user's paper main record finishes. Its handlers are
        /// kept in this.saveUserPaperMainCompleted.
        /// </summary>
        public event System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted {
            // Subscribes to SaveUserPaperMainCompleted.
            add {
                // Snapshot of this.saveUserPaperMainCompleted.
                System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted2 = this.saveUserPaperMainCompleted;
                System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted3;
                do {
                    // Comparand for this pass.
                    SaveUserPaperMainCompleted3 = SaveUserPaperMainCompleted2;
                    // Appends value to the list that this pass observed.
                    System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted4 = ((System.EventHandler<SaveUserPaperMainCompletedEventArgs>)(System.Delegate.Combine(SaveUserPaperMainCompleted3, value)));
                    // Compare-and-swap on this.saveUserPaperMainCompleted; a concurrent change forces another pass.
                    SaveUserPaperMainCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveUserPaperMainCompleted, SaveUserPaperMainCompleted4, SaveUserPaperMainCompleted3);
                } while (((object)SaveUserPaperMainCompleted2 != (object)SaveUserPaperMainCompleted3));
            }
            // Unsubscribes from SaveUserPaperMainCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted2 = this.saveUserPaperMainCompleted;
                System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted3;
                do {
                    // Comparand refreshed each pass.
                    SaveUserPaperMainCompleted3 = SaveUserPaperMainCompleted2;
                    // Removes value's last occurrence from the snapshot.
                    System.EventHandler<SaveUserPaperMainCompletedEventArgs> SaveUserPaperMainCompleted4 = ((System.EventHandler<SaveUserPaperMainCompletedEventArgs>)(System.Delegate.Remove(SaveUserPaperMainCompleted3, value)));
                    // Atomic swap. Under contention it fails and hands back the newer list for the
                    // next pass.
                    SaveUserPaperMainCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveUserPaperMainCompleted, SaveUserPaperMainCompleted4, SaveUserPaperMainCompleted3);
                } while (((object)SaveUserPaperMainCompleted2 != (object)SaveUserPaperMainCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the IsSystemPaperUsing check finishes. Its handlers are kept in this.isSystemPaperUsingCompleted.
        /// </summary>
        public event System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted {
            // Subscribes to IsSystemPaperUsingCompleted.
            add {
                // Snapshot of this.isSystemPaperUsingCompleted.
                System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted2 = this.isSystemPaperUsingCompleted;
                System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted3;
                do {
                    // Comparand for this pass.
                    IsSystemPaperUsingCompleted3 = IsSystemPaperUsingCompleted2;
                    // Snapshot handlers followed by value, as a new delegate.
                    System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted4 = ((System.EventHandler<IsSystemPaperUsingCompletedEventArgs>)(System.Delegate.Combine(IsSystemPaperUsingCompleted3, value)));
                    // Compare-and-swap on this.isSystemPaperUsingCompleted; a concurrent change forces another pass.
                    IsSystemPaperUsingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.isSystemPaperUsingCompleted, IsSystemPaperUsingCompleted4, IsSystemPaperUsingCompleted3);
                } while (((object)IsSystemPaperUsingCompleted2 != (object)IsSystemPaperUsingCompleted3));
            }
            // Unsubscribes from IsSystemPaperUsingCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted2 = this.isSystemPaperUsingCompleted;
                System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted3;
                do {
                    // Comparand for this pass.
                    IsSystemPaperUsingCompleted3 = IsSystemPaperUsingCompleted2;
                    // Shortened list, or the same instance when value is absent.
                    System.EventHandler<IsSystemPaperUsingCompletedEventArgs> IsSystemPaperUsingCompleted4 = ((System.EventHandler<IsSystemPaperUsingCompletedEventArgs>)(System.Delegate.Remove(IsSystemPaperUsingCompleted3, value)));
                    // Swap on this.isSystemPaperUsingCompleted; it ends the loop when the returned
                    // reference equals the snapshot.
                    IsSystemPaperUsingCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.isSystemPaperUsingCompleted, IsSystemPaperUsingCompleted4, IsSystemPaperUsingCompleted3);
                } while (((object)IsSystemPaperUsingCompleted2 != (object)IsSystemPaperUsingCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to save a system paper type finishes. Its handlers are kept in
        /// this.saveSystemPaperTypeCompleted.
        /// </summary>
        public event System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted {
            // Subscribes to SaveSystemPaperTypeCompleted.
            add {
                // Snapshot of this.saveSystemPaperTypeCompleted.
                System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted2 = this.saveSystemPaperTypeCompleted;
                System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted3;
                do {
                    // Comparand for this pass.
                    SaveSystemPaperTypeCompleted3 = SaveSystemPaperTypeCompleted2;
                    // Appends value; duplicates are kept as separate entries.
                    System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted4 = ((System.EventHandler<SaveSystemPaperTypeCompletedEventArgs>)(System.Delegate.Combine(SaveSystemPaperTypeCompleted3, value)));
                    // Compare-and-swap on this.saveSystemPaperTypeCompleted; a concurrent change forces another pass.
                    SaveSystemPaperTypeCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveSystemPaperTypeCompleted, SaveSystemPaperTypeCompleted4, SaveSystemPaperTypeCompleted3);
                } while (((object)SaveSystemPaperTypeCompleted2 != (object)SaveSystemPaperTypeCompleted3));
            }
            // Unsubscribes from SaveSystemPaperTypeCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted2 = this.saveSystemPaperTypeCompleted;
                System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted3;
                do {
                    // Comparand refreshed per pass.
                    SaveSystemPaperTypeCompleted3 = SaveSystemPaperTypeCompleted2;
                    // Removes only one occurrence of value, the last one.
                    System.EventHandler<SaveSystemPaperTypeCompletedEventArgs> SaveSystemPaperTypeCompleted4 = ((System.EventHandler<SaveSystemPaperTypeCompletedEventArgs>)(System.Delegate.Remove(SaveSystemPaperTypeCompleted3, value)));
                    // Atomic swap on this.saveSystemPaperTypeCompleted, retried on mismatch.
                    SaveSystemPaperTypeCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveSystemPaperTypeCompleted, SaveSystemPaperTypeCompleted4, SaveSystemPaperTypeCompleted3);
                } while (((object)SaveSystemPaperTypeCompleted2 != (object)SaveSystemPaperTypeCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the AddOrModifyPrintLossEx call finishes. Its handlers are kept in this.addOrModifyPrintLossExCompleted.
        /// </summary>
        public event System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted {
            // Subscribes to AddOrModifyPrintLossExCompleted.
            add {
                // Snapshot of this.addOrModifyPrintLossExCompleted.
                System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted2 = this.addOrModifyPrintLossExCompleted;
                System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted3;
                do {
                    // Comparand for this pass.
                    AddOrModifyPrintLossExCompleted3 = AddOrModifyPrintLossExCompleted2;
                    // New list with value appended.
                    System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted4 = ((System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs>)(System.Delegate.Combine(AddOrModifyPrintLossExCompleted3, value)));
                    // Compare-and-swap on this.addOrModifyPrintLossExCompleted; a concurrent change forces another pass.
                    AddOrModifyPrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyPrintLossExCompleted, AddOrModifyPrintLossExCompleted4, AddOrModifyPrintLossExCompleted3);
                } while (((object)AddOrModifyPrintLossExCompleted2 != (object)AddOrModifyPrintLossExCompleted3));
            }
            // Unsubscribes from AddOrModifyPrintLossExCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted2 = this.addOrModifyPrintLossExCompleted;
                System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted3;
                do {
                    // Comparand for this pass.
                    AddOrModifyPrintLossExCompleted3 = AddOrModifyPrintLossExCompleted2;
                    // Shortened list built from the snapshot.
                    System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs> AddOrModifyPrintLossExCompleted4 = ((System.EventHandler<AddOrModifyPrintLossExCompletedEventArgs>)(System.Delegate.Remove(AddOrModifyPrintLossExCompleted3, value)));
                    // Swap that fails, and repeats the loop, if another subscriber wrote the field
                    // first.
                    AddOrModifyPrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyPrintLossExCompleted, AddOrModifyPrintLossExCompleted4, AddOrModifyPrintLossExCompleted3);
                } while (((object)AddOrModifyPrintLossExCompleted2 != (object)AddOrModifyPrintLossExCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the GetPrintLossEx call finishes. Its handlers are kept in this.getPrintLossExCompleted.
        /// </summary>
        public event System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted {
            // Subscribes to GetPrintLossExCompleted.
            add {
                // Snapshot of this.getPrintLossExCompleted.
                System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted2 = this.getPrintLossExCompleted;
                System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted3;
                do {
                    // Comparand for this pass.
                    GetPrintLossExCompleted3 = GetPrintLossExCompleted2;
                    // Appends value to a copy of the observed list.
                    System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted4 = ((System.EventHandler<GetPrintLossExCompletedEventArgs>)(System.Delegate.Combine(GetPrintLossExCompleted3, value)));
                    // Compare-and-swap on this.getPrintLossExCompleted; a concurrent change forces another pass.
                    GetPrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getPrintLossExCompleted, GetPrintLossExCompleted4, GetPrintLossExCompleted3);
                } while (((object)GetPrintLossExCompleted2 != (object)GetPrintLossExCompleted3));
            }
            // Unsubscribes from GetPrintLossExCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted2 = this.getPrintLossExCompleted;
                System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted3;
                do {
                    // Comparand refreshed per pass.
                    GetPrintLossExCompleted3 = GetPrintLossExCompleted2;
                    // Removes value's last occurrence; null if no handlers remain.
                    System.EventHandler<GetPrintLossExCompletedEventArgs> GetPrintLossExCompleted4 = ((System.EventHandler<GetPrintLossExCompletedEventArgs>)(System.Delegate.Remove(GetPrintLossExCompleted3, value)));
                    // Atomic swap on this.getPrintLossExCompleted.
                    GetPrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getPrintLossExCompleted, GetPrintLossExCompleted4, GetPrintLossExCompleted3);
                } while (((object)GetPrintLossExCompleted2 != (object)GetPrintLossExCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the DeletePrintLossEx call finishes. Its handlers are kept in this.deletePrintLossExCompleted.
        /// </summary>
        public event System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted {
            // Subscribes to DeletePrintLossExCompleted.
            add {
                // Snapshot of this.deletePrintLossExCompleted.
                System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted2 = this.deletePrintLossExCompleted;
                System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted3;
                do {
                    // Comparand for this pass.
                    DeletePrintLossExCompleted3 = DeletePrintLossExCompleted2;
                    // Snapshot handlers followed by value.
                    System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted4 = ((System.EventHandler<DeletePrintLossExCompletedEventArgs>)(System.Delegate.Combine(DeletePrintLossExCompleted3, value)));
                    // Compare-and-swap on this.deletePrintLossExCompleted; a concurrent change forces another pass.
                    DeletePrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deletePrintLossExCompleted, DeletePrintLossExCompleted4, DeletePrintLossExCompleted3);
                } while (((object)DeletePrintLossExCompleted2 != (object)DeletePrintLossExCompleted3));
            }
            // Unsubscribes from DeletePrintLossExCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted2 = this.deletePrintLossExCompleted;
                System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted3;
                do {
                    // Comparand for this pass.
                    DeletePrintLossExCompleted3 = DeletePrintLossExCompleted2;
                    // Shortened list, or the snapshot itself when value is not present.
                    System.EventHandler<DeletePrintLossExCompletedEventArgs> DeletePrintLossExCompleted4 = ((System.EventHandler<DeletePrintLossExCompletedEventArgs>)(System.Delegate.Remove(DeletePrintLossExCompleted3, value)));
                    // Swap retried until it is based on the field's current list.
                    DeletePrintLossExCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deletePrintLossExCompleted, DeletePrintLossExCompleted4, DeletePrintLossExCompleted3);
                } while (((object)DeletePrintLossExCompleted2 != (object)DeletePrintLossExCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the GetUserAccessoryM call finishes. Its handlers are kept in this.getUserAccessoryMCompleted.
        /// </summary>
        public event System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted {
            // Subscribes to GetUserAccessoryMCompleted.
            add {
                // Snapshot of this.getUserAccessoryMCompleted.
                System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted2 = this.getUserAccessoryMCompleted;
                System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted3;
                do {
                    // Comparand for this pass.
                    GetUserAccessoryMCompleted3 = GetUserAccessoryMCompleted2;
                    // Appends value to the observed list.
                    System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted4 = ((System.EventHandler<GetUserAccessoryMCompletedEventArgs>)(System.Delegate.Combine(GetUserAccessoryMCompleted3, value)));
                    // Compare-and-swap on this.getUserAccessoryMCompleted; a concurrent change forces another pass.
                    GetUserAccessoryMCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserAccessoryMCompleted, GetUserAccessoryMCompleted4, GetUserAccessoryMCompleted3);
                } while (((object)GetUserAccessoryMCompleted2 != (object)GetUserAccessoryMCompleted3));
            }
            // Unsubscribes from GetUserAccessoryMCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted2 = this.getUserAccessoryMCompleted;
                System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted3;
                do {
                    // Comparand refreshed per pass.
                    GetUserAccessoryMCompleted3 = GetUserAccessoryMCompleted2;
                    // Removes value's last occurrence from the snapshot.
                    System.EventHandler<GetUserAccessoryMCompletedEventArgs> GetUserAccessoryMCompleted4 = ((System.EventHandler<GetUserAccessoryMCompletedEventArgs>)(System.Delegate.Remove(GetUserAccessoryMCompleted3, value)));
                    // Atomic swap on this.getUserAccessoryMCompleted.
                    GetUserAccessoryMCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserAccessoryMCompleted, GetUserAccessoryMCompleted4, GetUserAccessoryMCompleted3);
                } while (((object)GetUserAccessoryMCompleted2 != (object)GetUserAccessoryMCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to get the user's accessory details finishes. Its handlers are kept
        /// in this.getUserAccessoryDetailCompleted.
        /// </summary>
        public event System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted {
            // Subscribes to GetUserAccessoryDetailCompleted.
            add {
                // Snapshot of this.getUserAccessoryDetailCompleted.
                System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted2 = this.getUserAccessoryDetailCompleted;
                System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted3;
                do {
                    // Comparand for this pass.
                    GetUserAccessoryDetailCompleted3 = GetUserAccessoryDetailCompleted2;
                    // New list with value at the end.
                    System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted4 = ((System.EventHandler<GetUserAccessoryDetailCompletedEventArgs>)(System.Delegate.Combine(GetUserAccessoryDetailCompleted3, value)));
                    // Compare-and-swap on this.getUserAccessoryDetailCompleted; a concurrent change forces another pass.
                    GetUserAccessoryDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserAccessoryDetailCompleted, GetUserAccessoryDetailCompleted4, GetUserAccessoryDetailCompleted3);
                } while (((object)GetUserAccessoryDetailCompleted2 != (object)GetUserAccessoryDetailCompleted3));
            }
            // Unsubscribes from GetUserAccessoryDetailCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted2 = this.getUserAccessoryDetailCompleted;
                System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted3;
                do {
                    // Comparand for this pass.
                    GetUserAccessoryDetailCompleted3 = GetUserAccessoryDetailCompleted2;
                    // Shortened list; null once the last handler is removed.
                    System.EventHandler<GetUserAccessoryDetailCompletedEventArgs> GetUserAccessoryDetailCompleted4 = ((System.EventHandler<GetUserAccessoryDetailCompletedEventArgs>)(System.Delegate.Remove(GetUserAccessoryDetailCompleted3, value)));
                    // Swap on this.getUserAccessoryDetailCompleted, retried on mismatch.
                    GetUserAccessoryDetailCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserAccessoryDetailCompleted, GetUserAccessoryDetailCompleted4, GetUserAccessoryDetailCompleted3);
                } while (((object)GetUserAccessoryDetailCompleted2 != (object)GetUserAccessoryDetailCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the AddOrModifyAccessoryD call finishes. Its handlers are kept in this.addOrModifyAccessoryDCompleted.
        /// </summary>
        public event System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted {
            // Subscribes to AddOrModifyAccessoryDCompleted.
            add {
                // Snapshot of this.addOrModifyAccessoryDCompleted.
                System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted2 = this.addOrModifyAccessoryDCompleted;
                System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted3;
                do {
                    // Comparand for this pass.
                    AddOrModifyAccessoryDCompleted3 = AddOrModifyAccessoryDCompleted2;
                    // Appends value to a copy of the snapshot's list.
                    System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted4 = ((System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs>)(System.Delegate.Combine(AddOrModifyAccessoryDCompleted3, value)));
                    // Compare-and-swap on this.addOrModifyAccessoryDCompleted; a concurrent change forces another pass.
                    AddOrModifyAccessoryDCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyAccessoryDCompleted, AddOrModifyAccessoryDCompleted4, AddOrModifyAccessoryDCompleted3);
                } while (((object)AddOrModifyAccessoryDCompleted2 != (object)AddOrModifyAccessoryDCompleted3));
            }
            // Unsubscribes from AddOrModifyAccessoryDCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted2 = this.addOrModifyAccessoryDCompleted;
                System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted3;
                do {
                    // Comparand refreshed per pass.
                    AddOrModifyAccessoryDCompleted3 = AddOrModifyAccessoryDCompleted2;
                    // Removes one occurrence of value, the last one.
                    System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs> AddOrModifyAccessoryDCompleted4 = ((System.EventHandler<AddOrModifyAccessoryDCompletedEventArgs>)(System.Delegate.Remove(AddOrModifyAccessoryDCompleted3, value)));
                    // Atomic swap on this.addOrModifyAccessoryDCompleted.
                    AddOrModifyAccessoryDCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addOrModifyAccessoryDCompleted, AddOrModifyAccessoryDCompleted4, AddOrModifyAccessoryDCompleted3);
                } while (((object)AddOrModifyAccessoryDCompleted2 != (object)AddOrModifyAccessoryDCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the call to save the accessory main record finishes. Its handlers are kept
        /// in this.saveAccessoryMainCompleted.
        /// </summary>
        public event System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted {
            // Subscribes to SaveAccessoryMainCompleted.
            add {
                // Snapshot of this.saveAccessoryMainCompleted.
                System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted2 = this.saveAccessoryMainCompleted;
                System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted3;
                do {
                    // Comparand for this pass.
                    SaveAccessoryMainCompleted3 = SaveAccessoryMainCompleted2;
                    // Snapshot handlers followed by value.
                    System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted4 = ((System.EventHandler<SaveAccessoryMainCompletedEventArgs>)(System.Delegate.Combine(SaveAccessoryMainCompleted3, value)));
                    // Compare-and-swap on this.saveAccessoryMainCompleted; a concurrent change forces another pass.
                    SaveAccessoryMainCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveAccessoryMainCompleted, SaveAccessoryMainCompleted4, SaveAccessoryMainCompleted3);
                } while (((object)SaveAccessoryMainCompleted2 != (object)SaveAccessoryMainCompleted3));
            }
            // Unsubscribes from SaveAccessoryMainCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted2 = this.saveAccessoryMainCompleted;
                System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted3;
                do {
                    // Comparand for this pass.
                    SaveAccessoryMainCompleted3 = SaveAccessoryMainCompleted2;
                    // Shortened list, or the same instance when value is absent.
                    System.EventHandler<SaveAccessoryMainCompletedEventArgs> SaveAccessoryMainCompleted4 = ((System.EventHandler<SaveAccessoryMainCompletedEventArgs>)(System.Delegate.Remove(SaveAccessoryMainCompleted3, value)));
                    // Swap retried until no other thread wrote this.saveAccessoryMainCompleted in
                    // between.
                    SaveAccessoryMainCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.saveAccessoryMainCompleted, SaveAccessoryMainCompleted4, SaveAccessoryMainCompleted3);
                } while (((object)SaveAccessoryMainCompleted2 != (object)SaveAccessoryMainCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when the DeleteAccessoryDs call finishes. Its handlers are kept in this.deleteAccessoryDsCompleted.
        /// </summary>
        public event System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted {
            // Subscribes to DeleteAccessoryDsCompleted.
            add {
                // Snapshot of this.deleteAccessoryDsCompleted.
                System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted2 = this.deleteAccessoryDsCompleted;
                System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted3;
                do {
                    // Comparand for this pass.
                    DeleteAccessoryDsCompleted3 = DeleteAccessoryDsCompleted2;
                    // Appends value to the observed list.
                    System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted4 = ((System.EventHandler<DeleteAccessoryDsCompletedEventArgs>)(System.Delegate.Combine(DeleteAccessoryDsCompleted3, value)));
                    // Compare-and-swap on this.deleteAccessoryDsCompleted; a concurrent change forces another pass.
                    DeleteAccessoryDsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteAccessoryDsCompleted, DeleteAccessoryDsCompleted4, DeleteAccessoryDsCompleted3);
                } while (((object)DeleteAccessoryDsCompleted2 != (object)DeleteAccessoryDsCompleted3));
            }
            // Unsubscribes from DeleteAccessoryDsCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted2 = this.deleteAccessoryDsCompleted;
                System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted3;
                do {
                    // Comparand refreshed per pass.
                    DeleteAccessoryDsCompleted3 = DeleteAccessoryDsCompleted2;
                    // Removes value's last occurrence from the snapshot.
                    System.EventHandler<DeleteAccessoryDsCompletedEventArgs> DeleteAccessoryDsCompleted4 = ((System.EventHandler<DeleteAccessoryDsCompletedEventArgs>)(System.Delegate.Remove(DeleteAccessoryDsCompleted3, value)));
                    // Atomic swap on this.deleteAccessoryDsCompleted.
                    DeleteAccessoryDsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteAccessoryDsCompleted, DeleteAccessoryDsCompleted4, DeleteAccessoryDsCompleted3);
                } while (((object)DeleteAccessoryDsCompleted2 != (object)DeleteAccessoryDsCompleted3));
            }
        }
        
        /// <summary>
        /// Raised when writing an operation log finishes. It uses the plain
        /// AsyncCompletedEventArgs, so handlers get only the error, cancel flag and user state,
        /// with no result value. Its handlers are kept in this.writeOperateLogCompleted.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted {
            // Subscribes to WriteOperateLogCompleted. The loop is the same as for the other
            // events; only the handler type differs, taking the base AsyncCompletedEventArgs.
            add {
                // Snapshot of this.writeOperateLogCompleted.
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted2 = this.writeOperateLogCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted3;
                do {
                    // Comparand for this pass.
                    WriteOperateLogCompleted3 = WriteOperateLogCompleted2;
                    // Combine requires both delegates to be of the same type, so value must be an
                    // EventHandler of AsyncCompletedEventArgs like the stored list.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted4 = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Combine(WriteOperateLogCompleted3, value)));
                    // Compare-and-swap on this.writeOperateLogCompleted; a concurrent change forces another pass.
                    WriteOperateLogCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.writeOperateLogCompleted, WriteOperateLogCompleted4, WriteOperateLogCompleted3);
                } while (((object)WriteOperateLogCompleted2 != (object)WriteOperateLogCompleted3));
            }
            // Unsubscribes from WriteOperateLogCompleted.
            remove {
                // Snapshot for removal.
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted2 = this.writeOperateLogCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted3;
                do {
                    // Comparand refreshed per pass.
                    WriteOperateLogCompleted3 = WriteOperateLogCompleted2;
                    // Removes value's last occurrence, keeping the remaining handlers in
                    // subscription order.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteOperateLogCompleted4 = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Remove(WriteOperateLogCompleted3, value)));
                    // Removing the last handler leaves this.writeOperateLogCompleted null.
                    WriteOperateLogCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.writeOperateLogCompleted, WriteOperateLogCompleted4, WriteOperateLogCompleted3);
                } while (((object)WriteOperateLogCompleted2 != (object)WriteOperateLogCompleted3));
            }
        }
    }
}
