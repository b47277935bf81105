namespace Belvotra.Quotation.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CountAndCacheList", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public class CountAndCacheList : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Count_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Count_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Create_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Part_ListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pcs_ListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Pdt_ListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PrintLoss_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Share_DetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SystemStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_IDField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public Quot_Count_Set ToCountSet() {
            return new Quot_Count_Set {
                User_ID = this.User_ID,
                Count_Set_ID = this.Count_ID,
                Count_Set_Name = this.Count_Name,
                IsDefault = this.IsDefault,
                SystemStatus = this.SystemStatus,
                Create_Date = this.Create_Date,
                Share_Detail = this.Share_Detail,
                Note = this.Note
            };
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Count_ID {
            get {
                return this.Count_IDField;
            }
            set {
                if ((this.Count_IDField.Equals(value) != true)) {
                    this.Count_IDField = value;
                    this.RaisePropertyChanged("Count_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Count_Name {
            get {
                return this.Count_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Count_NameField, value) != true)) {
                    this.Count_NameField = value;
                    this.RaisePropertyChanged("Count_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Create_Date {
            get {
                return this.Create_DateField;
            }
            set {
                if ((this.Create_DateField.Equals(value) != true)) {
                    this.Create_DateField = value;
                    this.RaisePropertyChanged("Create_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Part_List {
            get {
                return this.Part_ListField;
            }
            set {
                if ((object.ReferenceEquals(this.Part_ListField, value) != true)) {
                    this.Part_ListField = value;
                    this.RaisePropertyChanged("Part_List");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pcs_List {
            get {
                return this.Pcs_ListField;
            }
            set {
                if ((object.ReferenceEquals(this.Pcs_ListField, value) != true)) {
                    this.Pcs_ListField = value;
                    this.RaisePropertyChanged("Pcs_List");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pdt_List {
            get {
                return this.Pdt_ListField;
            }
            set {
                if ((object.ReferenceEquals(this.Pdt_ListField, value) != true)) {
                    this.Pdt_ListField = value;
                    this.RaisePropertyChanged("Pdt_List");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PrintLoss_Date {
            get {
                return this.PrintLoss_DateField;
            }
            set {
                if ((this.PrintLoss_DateField.Equals(value) != true)) {
                    this.PrintLoss_DateField = value;
                    this.RaisePropertyChanged("PrintLoss_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Share_Detail {
            get {
                return this.Share_DetailField;
            }
            set {
                if ((object.ReferenceEquals(this.Share_DetailField, value) != true)) {
                    this.Share_DetailField = value;
                    this.RaisePropertyChanged("Share_Detail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SystemStatus {
            get {
                return this.SystemStatusField;
            }
            set {
                if ((this.SystemStatusField.Equals(value) != true)) {
                    this.SystemStatusField = value;
                    this.RaisePropertyChanged("SystemStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_ID {
            get {
                return this.User_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_IDField, value) != true)) {
                    this.User_IDField = value;
                    this.RaisePropertyChanged("User_ID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quot_Count_Set", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public class Quot_Count_Set : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Count_Set_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Count_Set_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Create_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Share_DetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SystemStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_IDField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public override string ToString() {
            return string.Format("{0} {1}", this.User_ID, this.Count_Set_ID);
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Count_Set_ID {
            get {
                return this.Count_Set_IDField;
            }
            set {
                if ((this.Count_Set_IDField.Equals(value) != true)) {
                    this.Count_Set_IDField = value;
                    this.RaisePropertyChanged("Count_Set_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Count_Set_Name {
            get {
                return this.Count_Set_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Count_Set_NameField, value) != true)) {
                    this.Count_Set_NameField = value;
                    this.RaisePropertyChanged("Count_Set_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Create_Date {
            get {
                return this.Create_DateField;
            }
            set {
                if ((this.Create_DateField.Equals(value) != true)) {
                    this.Create_DateField = value;
                    this.RaisePropertyChanged("Create_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Share_Detail {
            get {
                return this.Share_DetailField;
            }
            set {
                if ((object.ReferenceEquals(this.Share_DetailField, value) != true)) {
                    this.Share_DetailField = value;
                    this.RaisePropertyChanged("Share_Detail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SystemStatus {
            get {
                return this.SystemStatusField;
            }
            set {
                if ((this.SystemStatusField.Equals(value) != true)) {
                    this.SystemStatusField = value;
                    this.RaisePropertyChanged("SystemStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_ID {
            get {
                return this.User_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_IDField, value) != true)) {
                    this.User_IDField = value;
                    this.RaisePropertyChanged("User_ID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quot_Paper_M", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public class Quot_Paper_M : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BrandField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Custom_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Group_UnActivedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_IDField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public Quot_Paper_M Copy() {
            return new Quot_Paper_M() {
                User_ID = this.User_ID,
                Group_UnActived = this.Group_UnActived,
                Custom_Type = this.Custom_Type,
                Brand = this.Brand,
                Note = this.Note,
            };
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Brand {
            get {
                return this.BrandField;
            }
            set {
                if ((object.ReferenceEquals(this.BrandField, value) != true)) {
                    this.BrandField = value;
                    this.RaisePropertyChanged("Brand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Custom_Type {
            get {
                return this.Custom_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Custom_TypeField, value) != true)) {
                    this.Custom_TypeField = value;
                    this.RaisePropertyChanged("Custom_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Group_UnActived {
            get {
                return this.Group_UnActivedField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_UnActivedField, value) != true)) {
                    this.Group_UnActivedField = value;
                    this.RaisePropertyChanged("Group_UnActived");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_ID {
            get {
                return this.User_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_IDField, value) != true)) {
                    this.User_IDField = value;
                    this.RaisePropertyChanged("User_ID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
            if ((handler != null)) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quot_Accessory_M", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public class Quot_Accessory_M : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Accessory_TypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_IDField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public Quot_Accessory_M Copy() {
            return new Quot_Accessory_M {
                User_ID = this.User_ID,
                Accessory_Types = this.Accessory_Types,
                Note = this.Note
            };
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Accessory_Types {
            get {
                return this.Accessory_TypesField;
            }
            set {
                if ((object.ReferenceEquals(this.Accessory_TypesField, value) != true)) {
                    this.Accessory_TypesField = value;
                    this.RaisePropertyChanged("Accessory_Types");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_ID {
            get {
                return this.User_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_IDField, value) != true)) {
                    this.User_IDField = value;
                    this.RaisePropertyChanged("User_ID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
            if ((handler != null)) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quot_Instruction_D", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public class Quot_Instruction_D : global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Control_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InstructionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModularField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public Quot_Instruction_D() {
        }

        public Quot_Instruction_D(string modular, string ctrlName, string instr) {
            Modular = modular;
            Control_Name = ctrlName;
            Instruction = instr;
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Control_Name {
            get {
                return this.Control_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Control_NameField, value) != true)) {
                    this.Control_NameField = value;
                    this.RaisePropertyChanged("Control_Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Instruction {
            get {
                return this.InstructionField;
            }
            set {
                if ((object.ReferenceEquals(this.InstructionField, value) != true)) {
                    this.InstructionField = value;
                    this.RaisePropertyChanged("Instruction");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Modular {
            get {
                return this.ModularField;
            }
            set {
                if ((object.ReferenceEquals(this.ModularField, value) != true)) {
                    this.ModularField = value;
                    this.RaisePropertyChanged("Modular");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    global::System.ComponentModel.PropertyChangedEventHandler updated = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(previous, value)));
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
            if ((handler != null)) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
