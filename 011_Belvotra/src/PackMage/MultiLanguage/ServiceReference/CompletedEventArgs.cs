/*
 * Wraps the outcome of each asynchronous service call. Each class keeps the results array passed
 * to its constructor and hands the exception, cancel flag and user state to
 * AsyncCompletedEventArgs. Result first calls RaiseExceptionIfNecessary, then casts the first
 * entry to the call's return type. The classes differ only in that type: a list, a dictionary, a
 * tuple, an int or a bool.
 */
namespace Belvotra.PackMage.MultiLanguage.ServiceReference {
    // The CompletedEventArgs of the generated MultiLangSvcClient (Reference.cs): the result is the
    // first entry of the results array that OnEnd returns.

    public partial class GetRelatedLangMsByUserIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the array passed in, not a copy. Only index 0 is read, and an empty array makes
        /// Result throw IndexOutOfRangeException.
        /// </summary>
        private object[] results;
        public GetRelatedLangMsByUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Collections.Generic.List<Multi_Language_M> Result {
            get {
                // Throws InvalidOperationException when the call was cancelled, and a
                // TargetInvocationException wrapping Error when it failed. Result therefore cannot
                // be read from a failed call.
                base.RaiseExceptionIfNecessary();
                // A null first entry comes back as a null list, not an empty one.
                return ((System.Collections.Generic.List<Multi_Language_M>)(this.results[0]));
            }
        }
    }

    public partial class GetLanguageKeyValuesByModularCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLanguageKeyValuesByModularCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same result type as the next class.
        /// </summary>
        public System.Collections.Generic.List<F_Language_KeyValue> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<F_Language_KeyValue>)(this.results[0]));
            }
        }
    }

    public partial class GetLanguageKeyValuesByAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLanguageKeyValuesByAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Collections.Generic.List<F_Language_KeyValue> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<F_Language_KeyValue>)(this.results[0]));
            }
        }
    }

    public partial class GetLanguageDsForControlsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLanguageDsForControlsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A list of Multi_Language_D, like the one read by GetLanguageData.
        /// </summary>
        public System.Collections.Generic.List<Multi_Language_D> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<Multi_Language_D>)(this.results[0]));
            }
        }
    }

    public partial class P_Language_SubmitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public P_Language_SubmitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// An int unboxed from object, so a null first entry throws NullReferenceException instead
        /// of giving 0.
        /// </summary>
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class AddFieldsToDBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public AddFieldsToDBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A bool unboxed from object; a null first entry throws rather than reading as false.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class DeleteDirtyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public DeleteDirtyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same unboxing as the other bool results.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class CopyLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CopyLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A bool result, read under the same rules.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class GetOneLanguageDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetOneLanguageDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Read only after RaiseExceptionIfNecessary, like every Result here.
        /// </summary>
        public System.Collections.Generic.List<Multi_Language_D> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<Multi_Language_D>)(this.results[0]));
            }
        }
    }

    public partial class GetBoxParamsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxParamsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Box_Params items, each with Key and Name.
        /// </summary>
        public System.Collections.Generic.List<Box_Params> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<Box_Params>)(this.results[0]));
            }
        }
    }

    public partial class CountWorldsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public CountWorldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// An int, unboxed; a null entry throws.
        /// </summary>
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class GetWorldsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetWorldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A list of strings; a null first entry gives null.
        /// </summary>
        public System.Collections.Generic.List<string> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<string>)(this.results[0]));
            }
        }
    }

    public partial class SubmitWorldsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public SubmitWorldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// An int, unboxed like the other int results.
        /// </summary>
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class GetBoxPNameLanguageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetBoxPNameLanguageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A dictionary keyed by string. A null entry gives null, not an empty dictionary.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, PName_Language> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.Dictionary<string, PName_Language>)(this.results[0]));
            }
        }
    }

    public partial class GetLanguageControlsByAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLanguageControlsByAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// ModularControlItem entries, each with ControlID, Detail and Modular.
        /// </summary>
        public System.Collections.Generic.List<ModularControlItem> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<ModularControlItem>)(this.results[0]));
            }
        }
    }

    public partial class GetLanguageByPageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetLanguageByPageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A list of Multi_Language_D, one entry per row.
        /// </summary>
        public System.Collections.Generic.List<Multi_Language_D> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<Multi_Language_D>)(this.results[0]));
            }
        }
    }

    public partial class GetFieldsTotalCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetFieldsTotalCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// An int, unboxed; a null entry throws.
        /// </summary>
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class GetTargetWorldsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public GetTargetWorldsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// A pair of lists of string lists; Item1 and Item2 each hold rows of strings.
        /// </summary>
        public System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>>)(this.results[0]));
            }
        }
    }

}
