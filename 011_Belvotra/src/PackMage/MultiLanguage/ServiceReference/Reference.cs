namespace Belvotra.PackMage.MultiLanguage.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Multi_Language_M", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class Multi_Language_M : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageNameField;
        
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
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Chinese_Name {
            get {
                return this.LanguageNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageNameField, value) != true)) {
                    this.LanguageNameField = value;
                    this.RaisePropertyChanged("Chinese_Name");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="F_Language_KeyValue", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class F_Language_KeyValue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<Multi_Language_D> ValuesField;
        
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
        public string Keywords {
            get {
                return this.KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyField, value) != true)) {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Keywords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Multi_Language_D> Values {
            get {
                return this.ValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Multi_Language_D", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class Multi_Language_D : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModularField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControlIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeywordsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DetailField;
        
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
        public string LanguageID {
            get {
                return this.LanguageIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageIDField, value) != true)) {
                    this.LanguageIDField = value;
                    this.RaisePropertyChanged("LanguageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Language_Name {
            get {
                return this.LanguageNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageNameField, value) != true)) {
                    this.LanguageNameField = value;
                    this.RaisePropertyChanged("Language_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Control_ID {
            get {
                return this.ControlIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlIDField, value) != true)) {
                    this.ControlIDField = value;
                    this.RaisePropertyChanged("Control_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Keywords {
            get {
                return this.KeywordsField;
            }
            set {
                if ((object.ReferenceEquals(this.KeywordsField, value) != true)) {
                    this.KeywordsField = value;
                    this.RaisePropertyChanged("Keywords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail {
            get {
                return this.DetailField;
            }
            set {
                if ((object.ReferenceEquals(this.DetailField, value) != true)) {
                    this.DetailField = value;
                    this.RaisePropertyChanged("Detail");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Multi_Language_Fields", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class Multi_Language_Fields : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModularField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControlIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TypeField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlID {
            get {
                return this.ControlIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlIDField, value) != true)) {
                    this.ControlIDField = value;
                    this.RaisePropertyChanged("ControlID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Box_Params", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class Box_Params : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BoxNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaterialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TPDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GradeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StyleField;
        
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
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyField, value) != true)) {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BoxName {
            get {
                return this.BoxNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BoxNameField, value) != true)) {
                    this.BoxNameField = value;
                    this.RaisePropertyChanged("BoxName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Material {
            get {
                return this.MaterialField;
            }
            set {
                if ((object.ReferenceEquals(this.MaterialField, value) != true)) {
                    this.MaterialField = value;
                    this.RaisePropertyChanged("Material");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TPD {
            get {
                return this.TPDField;
            }
            set {
                if ((object.ReferenceEquals(this.TPDField, value) != true)) {
                    this.TPDField = value;
                    this.RaisePropertyChanged("TPD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Grade {
            get {
                return this.GradeField;
            }
            set {
                if ((object.ReferenceEquals(this.GradeField, value) != true)) {
                    this.GradeField = value;
                    this.RaisePropertyChanged("Grade");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Num {
            get {
                return this.NumField;
            }
            set {
                if ((object.ReferenceEquals(this.NumField, value) != true)) {
                    this.NumField = value;
                    this.RaisePropertyChanged("Num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Style {
            get {
                return this.StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.StyleField, value) != true)) {
                    this.StyleField = value;
                    this.RaisePropertyChanged("Style");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModularControlItem", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class ModularControlItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModularField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControlIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeywordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DetailField;
        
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlID {
            get {
                return this.ControlIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlIDField, value) != true)) {
                    this.ControlIDField = value;
                    this.RaisePropertyChanged("ControlID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Keywords {
            get {
                return this.KeywordsField;
            }
            set {
                if ((object.ReferenceEquals(this.KeywordsField, value) != true)) {
                    this.KeywordsField = value;
                    this.RaisePropertyChanged("Keywords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Detail {
            get {
                return this.DetailField;
            }
            set {
                if ((object.ReferenceEquals(this.DetailField, value) != true)) {
                    this.DetailField = value;
                    this.RaisePropertyChanged("Detail");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PName_Language", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class PName_Language : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ChNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LayerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PCardboardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, OtherParams_Language> OtherParamsField;
        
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
        public string PType {
            get {
                return this.PTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PTypeField, value) != true)) {
                    this.PTypeField = value;
                    this.RaisePropertyChanged("PType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ChName {
            get {
                return this.ChNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ChNameField, value) != true)) {
                    this.ChNameField = value;
                    this.RaisePropertyChanged("ChName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnName {
            get {
                return this.EnNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EnNameField, value) != true)) {
                    this.EnNameField = value;
                    this.RaisePropertyChanged("EnName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterName {
            get {
                return this.InterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InterNameField, value) != true)) {
                    this.InterNameField = value;
                    this.RaisePropertyChanged("InterName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Layer {
            get {
                return this.LayerField;
            }
            set {
                if ((object.ReferenceEquals(this.LayerField, value) != true)) {
                    this.LayerField = value;
                    this.RaisePropertyChanged("Layer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height {
            get {
                return this.HeightField;
            }
            set {
                if ((this.HeightField.Equals(value) != true)) {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PID {
            get {
                return this.PIDField;
            }
            set {
                if ((this.PIDField.Equals(value) != true)) {
                    this.PIDField = value;
                    this.RaisePropertyChanged("PID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCardboard {
            get {
                return this.PCardboardField;
            }
            set {
                if ((object.ReferenceEquals(this.PCardboardField, value) != true)) {
                    this.PCardboardField = value;
                    this.RaisePropertyChanged("PCardboard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, OtherParams_Language> OtherParams {
            get {
                return this.OtherParamsField;
            }
            set {
                if ((object.ReferenceEquals(this.OtherParamsField, value) != true)) {
                    this.OtherParamsField = value;
                    this.RaisePropertyChanged("OtherParams");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Services", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OtherParams_Language", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.MultiLanguage.Model")]
    [System.SerializableAttribute()]
    public partial class OtherParams_Language : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ChNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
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
        public string ChName {
            get {
                return this.ChNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ChNameField, value) != true)) {
                    this.ChNameField = value;
                    this.RaisePropertyChanged("ChName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnName {
            get {
                return this.EnNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EnNameField, value) != true)) {
                    this.EnNameField = value;
                    this.RaisePropertyChanged("EnName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterName {
            get {
                return this.InterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InterNameField, value) != true)) {
                    this.InterNameField = value;
                    this.RaisePropertyChanged("InterName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit {
            get {
                return this.UnitField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitField, value) != true)) {
                    this.UnitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IMultiLangSvc")]
    public interface IMultiLangSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserID", ReplyAction="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserIDResponse")]
        System.Collections.Generic.List<Multi_Language_M> GetRelatedLangMsByUserID(string userID, int languageMode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserID", ReplyAction="http://tempuri.org/IMultiLangSvc/GetRelatedLangMsByUserIDResponse")]
        System.IAsyncResult BeginGetRelatedLangMsByUserID(string userID, int languageMode, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_M> EndGetRelatedLangMsByUserID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModular", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModularResponse")]
        System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModular", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByModularResponse")]
        System.IAsyncResult BeginGetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByModular(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAllResponse")]
        System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageKeyValuesByAllResponse")]
        System.IAsyncResult BeginGetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByAll(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControls", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControlsResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetLanguageDsForControls(string userID, string languageName, string modular);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControls", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageDsForControlsResponse")]
        System.IAsyncResult BeginGetLanguageDsForControls(string userID, string languageName, string modular, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetLanguageDsForControls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/P_Language_Submit", ReplyAction="http://tempuri.org/IMultiLangSvc/P_Language_SubmitResponse")]
        int P_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/P_Language_Submit", ReplyAction="http://tempuri.org/IMultiLangSvc/P_Language_SubmitResponse")]
        System.IAsyncResult BeginP_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin, System.AsyncCallback callback, object asyncState);
        
        int EndP_Language_Submit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/AddFieldsToDB", ReplyAction="http://tempuri.org/IMultiLangSvc/AddFieldsToDBResponse")]
        bool AddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/AddFieldsToDB", ReplyAction="http://tempuri.org/IMultiLangSvc/AddFieldsToDBResponse")]
        System.IAsyncResult BeginAddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields, System.AsyncCallback callback, object asyncState);
        
        bool EndAddFieldsToDB(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/DeleteDirty", ReplyAction="http://tempuri.org/IMultiLangSvc/DeleteDirtyResponse")]
        bool DeleteDirty(string userID, string modular);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/DeleteDirty", ReplyAction="http://tempuri.org/IMultiLangSvc/DeleteDirtyResponse")]
        System.IAsyncResult BeginDeleteDirty(string userID, string modular, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteDirty(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/CopyLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/CopyLanguageResponse")]
        bool CopyLanguage(string userID, string fromID, string toID, string languageName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/CopyLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/CopyLanguageResponse")]
        System.IAsyncResult BeginCopyLanguage(string userID, string fromID, string toID, string languageName, System.AsyncCallback callback, object asyncState);
        
        bool EndCopyLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetOneLanguageDs", ReplyAction="http://tempuri.org/IMultiLangSvc/GetOneLanguageDsResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetOneLanguageDs", ReplyAction="http://tempuri.org/IMultiLangSvc/GetOneLanguageDsResponse")]
        System.IAsyncResult BeginGetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetOneLanguageDs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetBoxParams", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxParamsResponse")]
        System.Collections.Generic.List<Box_Params> GetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetBoxParams", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxParamsResponse")]
        System.IAsyncResult BeginGetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Box_Params> EndGetBoxParams(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/CountWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/CountWorldsResponse")]
        int CountWorlds(string userID, string languageName, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/CountWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/CountWorldsResponse")]
        System.IAsyncResult BeginCountWorlds(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndCountWorlds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetWorldsResponse")]
        System.Collections.Generic.List<string> GetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetWorldsResponse")]
        System.IAsyncResult BeginGetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<string> EndGetWorlds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/SubmitWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/SubmitWorldsResponse")]
        int SubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/SubmitWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/SubmitWorldsResponse")]
        System.IAsyncResult BeginSubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndSubmitWorlds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguageResponse")]
        System.Collections.Generic.Dictionary<string, PName_Language> GetBoxPNameLanguage(string userID, string languageName, string boxNo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetBoxPNameLanguageResponse")]
        System.IAsyncResult BeginGetBoxPNameLanguage(string userID, string languageName, string boxNo, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, PName_Language> EndGetBoxPNameLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAllResponse")]
        System.Collections.Generic.List<ModularControlItem> GetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAll", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageControlsByAllResponse")]
        System.IAsyncResult BeginGetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ModularControlItem> EndGetLanguageControlsByAll(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetLanguageByPage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageByPageResponse")]
        System.Collections.Generic.List<Multi_Language_D> GetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetLanguageByPage", ReplyAction="http://tempuri.org/IMultiLangSvc/GetLanguageByPageResponse")]
        System.IAsyncResult BeginGetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Multi_Language_D> EndGetLanguageByPage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCount", ReplyAction="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCountResponse")]
        int GetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCount", ReplyAction="http://tempuri.org/IMultiLangSvc/GetFieldsTotalCountResponse")]
        System.IAsyncResult BeginGetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        int EndGetFieldsTotalCount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMultiLangSvc/GetTargetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetTargetWorldsResponse")]
        System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> GetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMultiLangSvc/GetTargetWorlds", ReplyAction="http://tempuri.org/IMultiLangSvc/GetTargetWorldsResponse")]
        System.IAsyncResult BeginGetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState);
        
        System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> EndGetTargetWorlds(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMultiLangSvcChannel : ServiceReference.IMultiLangSvc, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MultiLangSvcClient : System.ServiceModel.ClientBase<ServiceReference.IMultiLangSvc>, ServiceReference.IMultiLangSvc {
        
        private BeginOperationDelegate onBeginGetRelatedLangMsByUserIDDelegate;
        
        private EndOperationDelegate onEndGetRelatedLangMsByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetRelatedLangMsByUserIDCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLanguageKeyValuesByModularDelegate;
        
        private EndOperationDelegate onEndGetLanguageKeyValuesByModularDelegate;
        
        private System.Threading.SendOrPostCallback onGetLanguageKeyValuesByModularCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLanguageKeyValuesByAllDelegate;
        
        private EndOperationDelegate onEndGetLanguageKeyValuesByAllDelegate;
        
        private System.Threading.SendOrPostCallback onGetLanguageKeyValuesByAllCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLanguageDsForControlsDelegate;
        
        private EndOperationDelegate onEndGetLanguageDsForControlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetLanguageDsForControlsCompletedDelegate;
        
        private BeginOperationDelegate onBeginP_Language_SubmitDelegate;
        
        private EndOperationDelegate onEndP_Language_SubmitDelegate;
        
        private System.Threading.SendOrPostCallback onP_Language_SubmitCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddFieldsToDBDelegate;
        
        private EndOperationDelegate onEndAddFieldsToDBDelegate;
        
        private System.Threading.SendOrPostCallback onAddFieldsToDBCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteDirtyDelegate;
        
        private EndOperationDelegate onEndDeleteDirtyDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDirtyCompletedDelegate;
        
        private BeginOperationDelegate onBeginCopyLanguageDelegate;
        
        private EndOperationDelegate onEndCopyLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onCopyLanguageCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetOneLanguageDsDelegate;
        
        private EndOperationDelegate onEndGetOneLanguageDsDelegate;
        
        private System.Threading.SendOrPostCallback onGetOneLanguageDsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBoxParamsDelegate;
        
        private EndOperationDelegate onEndGetBoxParamsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxParamsCompletedDelegate;
        
        private BeginOperationDelegate onBeginCountWorldsDelegate;
        
        private EndOperationDelegate onEndCountWorldsDelegate;
        
        private System.Threading.SendOrPostCallback onCountWorldsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetWorldsDelegate;
        
        private EndOperationDelegate onEndGetWorldsDelegate;
        
        private System.Threading.SendOrPostCallback onGetWorldsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSubmitWorldsDelegate;
        
        private EndOperationDelegate onEndSubmitWorldsDelegate;
        
        private System.Threading.SendOrPostCallback onSubmitWorldsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBoxPNameLanguageDelegate;
        
        private EndOperationDelegate onEndGetBoxPNameLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onGetBoxPNameLanguageCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLanguageControlsByAllDelegate;
        
        private EndOperationDelegate onEndGetLanguageControlsByAllDelegate;
        
        private System.Threading.SendOrPostCallback onGetLanguageControlsByAllCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetLanguageByPageDelegate;
        
        private EndOperationDelegate onEndGetLanguageByPageDelegate;
        
        private System.Threading.SendOrPostCallback onGetLanguageByPageCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetFieldsTotalCountDelegate;
        
        private EndOperationDelegate onEndGetFieldsTotalCountDelegate;
        
        private System.Threading.SendOrPostCallback onGetFieldsTotalCountCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetTargetWorldsDelegate;
        
        private EndOperationDelegate onEndGetTargetWorldsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTargetWorldsCompletedDelegate;
        
        public MultiLangSvcClient() {
        }
        
        public MultiLangSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MultiLangSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MultiLangSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MultiLangSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<GetRelatedLangMsByUserIDCompletedEventArgs> GetRelatedLangMsByUserIDCompleted;
        
        public event System.EventHandler<GetLanguageKeyValuesByModularCompletedEventArgs> GetLanguageKeyValuesByModularCompleted;
        
        public event System.EventHandler<GetLanguageKeyValuesByAllCompletedEventArgs> GetLanguageKeyValuesByAllCompleted;
        
        public event System.EventHandler<GetLanguageDsForControlsCompletedEventArgs> GetLanguageDsForControlsCompleted;
        
        public event System.EventHandler<P_Language_SubmitCompletedEventArgs> P_Language_SubmitCompleted;
        
        public event System.EventHandler<AddFieldsToDBCompletedEventArgs> AddFieldsToDBCompleted;
        
        public event System.EventHandler<DeleteDirtyCompletedEventArgs> DeleteDirtyCompleted;
        
        public event System.EventHandler<CopyLanguageCompletedEventArgs> CopyLanguageCompleted;
        
        public event System.EventHandler<GetOneLanguageDsCompletedEventArgs> GetOneLanguageDsCompleted;
        
        public event System.EventHandler<GetBoxParamsCompletedEventArgs> GetBoxParamsCompleted;
        
        public event System.EventHandler<CountWorldsCompletedEventArgs> CountWorldsCompleted;
        
        public event System.EventHandler<GetWorldsCompletedEventArgs> GetWorldsCompleted;
        
        public event System.EventHandler<SubmitWorldsCompletedEventArgs> SubmitWorldsCompleted;
        
        public event System.EventHandler<GetBoxPNameLanguageCompletedEventArgs> GetBoxPNameLanguageCompleted;
        
        public event System.EventHandler<GetLanguageControlsByAllCompletedEventArgs> GetLanguageControlsByAllCompleted;
        
        public event System.EventHandler<GetLanguageByPageCompletedEventArgs> GetLanguageByPageCompleted;
        
        public event System.EventHandler<GetFieldsTotalCountCompletedEventArgs> GetFieldsTotalCountCompleted;
        
        public event System.EventHandler<GetTargetWorldsCompletedEventArgs> GetTargetWorldsCompleted;
        
        public System.Collections.Generic.List<Multi_Language_M> GetRelatedLangMsByUserID(string userID, int languageMode) {
            return base.Channel.GetRelatedLangMsByUserID(userID, languageMode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRelatedLangMsByUserID(string userID, int languageMode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRelatedLangMsByUserID(userID, languageMode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Multi_Language_M> EndGetRelatedLangMsByUserID(System.IAsyncResult result) {
            return base.Channel.EndGetRelatedLangMsByUserID(result);
        }
        
        private System.IAsyncResult OnBeginGetRelatedLangMsByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            int languageMode = ((int)(inValues[1]));
            return this.BeginGetRelatedLangMsByUserID(userID, languageMode, callback, asyncState);
        }
        
        private object[] OnEndGetRelatedLangMsByUserID(System.IAsyncResult result) {
            System.Collections.Generic.List<Multi_Language_M> retVal = this.EndGetRelatedLangMsByUserID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRelatedLangMsByUserIDCompleted(object state) {
            if ((this.GetRelatedLangMsByUserIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRelatedLangMsByUserIDCompleted(this, new GetRelatedLangMsByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRelatedLangMsByUserIDAsync(string userID, int languageMode) {
            this.GetRelatedLangMsByUserIDAsync(userID, languageMode, null);
        }
        
        public void GetRelatedLangMsByUserIDAsync(string userID, int languageMode, object userState) {
            if ((this.onBeginGetRelatedLangMsByUserIDDelegate == null)) {
                this.onBeginGetRelatedLangMsByUserIDDelegate = new BeginOperationDelegate(this.OnBeginGetRelatedLangMsByUserID);
            }
            if ((this.onEndGetRelatedLangMsByUserIDDelegate == null)) {
                this.onEndGetRelatedLangMsByUserIDDelegate = new EndOperationDelegate(this.OnEndGetRelatedLangMsByUserID);
            }
            if ((this.onGetRelatedLangMsByUserIDCompletedDelegate == null)) {
                this.onGetRelatedLangMsByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRelatedLangMsByUserIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetRelatedLangMsByUserIDDelegate, new object[] {
                        userID,
                        languageMode}, this.onEndGetRelatedLangMsByUserIDDelegate, this.onGetRelatedLangMsByUserIDCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey) {
            return base.Channel.GetLanguageKeyValuesByModular(userID, languageName, modular, countPerKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLanguageKeyValuesByModular(userID, languageName, modular, countPerKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByModular(System.IAsyncResult result) {
            return base.Channel.EndGetLanguageKeyValuesByModular(result);
        }
        
        private System.IAsyncResult OnBeginGetLanguageKeyValuesByModular(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string modular = ((string)(inValues[2]));
            int countPerKey = ((int)(inValues[3]));
            return this.BeginGetLanguageKeyValuesByModular(userID, languageName, modular, countPerKey, callback, asyncState);
        }
        
        private object[] OnEndGetLanguageKeyValuesByModular(System.IAsyncResult result) {
            System.Collections.Generic.List<F_Language_KeyValue> retVal = this.EndGetLanguageKeyValuesByModular(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLanguageKeyValuesByModularCompleted(object state) {
            if ((this.GetLanguageKeyValuesByModularCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLanguageKeyValuesByModularCompleted(this, new GetLanguageKeyValuesByModularCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLanguageKeyValuesByModularAsync(string userID, string languageName, string modular, int countPerKey) {
            this.GetLanguageKeyValuesByModularAsync(userID, languageName, modular, countPerKey, null);
        }
        
        public void GetLanguageKeyValuesByModularAsync(string userID, string languageName, string modular, int countPerKey, object userState) {
            if ((this.onBeginGetLanguageKeyValuesByModularDelegate == null)) {
                this.onBeginGetLanguageKeyValuesByModularDelegate = new BeginOperationDelegate(this.OnBeginGetLanguageKeyValuesByModular);
            }
            if ((this.onEndGetLanguageKeyValuesByModularDelegate == null)) {
                this.onEndGetLanguageKeyValuesByModularDelegate = new EndOperationDelegate(this.OnEndGetLanguageKeyValuesByModular);
            }
            if ((this.onGetLanguageKeyValuesByModularCompletedDelegate == null)) {
                this.onGetLanguageKeyValuesByModularCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLanguageKeyValuesByModularCompleted);
            }
            base.InvokeAsync(this.onBeginGetLanguageKeyValuesByModularDelegate, new object[] {
                        userID,
                        languageName,
                        modular,
                        countPerKey}, this.onEndGetLanguageKeyValuesByModularDelegate, this.onGetLanguageKeyValuesByModularCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<F_Language_KeyValue> GetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey) {
            return base.Channel.GetLanguageKeyValuesByAll(userID, languageName, currPage, pageLength, countPerKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLanguageKeyValuesByAll(userID, languageName, currPage, pageLength, countPerKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<F_Language_KeyValue> EndGetLanguageKeyValuesByAll(System.IAsyncResult result) {
            return base.Channel.EndGetLanguageKeyValuesByAll(result);
        }
        
        private System.IAsyncResult OnBeginGetLanguageKeyValuesByAll(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            int currPage = ((int)(inValues[2]));
            int pageLength = ((int)(inValues[3]));
            int countPerKey = ((int)(inValues[4]));
            return this.BeginGetLanguageKeyValuesByAll(userID, languageName, currPage, pageLength, countPerKey, callback, asyncState);
        }
        
        private object[] OnEndGetLanguageKeyValuesByAll(System.IAsyncResult result) {
            System.Collections.Generic.List<F_Language_KeyValue> retVal = this.EndGetLanguageKeyValuesByAll(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLanguageKeyValuesByAllCompleted(object state) {
            if ((this.GetLanguageKeyValuesByAllCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLanguageKeyValuesByAllCompleted(this, new GetLanguageKeyValuesByAllCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLanguageKeyValuesByAllAsync(string userID, string languageName, int currPage, int pageLength, int countPerKey) {
            this.GetLanguageKeyValuesByAllAsync(userID, languageName, currPage, pageLength, countPerKey, null);
        }
        
        public void GetLanguageKeyValuesByAllAsync(string userID, string languageName, int currPage, int pageLength, int countPerKey, object userState) {
            if ((this.onBeginGetLanguageKeyValuesByAllDelegate == null)) {
                this.onBeginGetLanguageKeyValuesByAllDelegate = new BeginOperationDelegate(this.OnBeginGetLanguageKeyValuesByAll);
            }
            if ((this.onEndGetLanguageKeyValuesByAllDelegate == null)) {
                this.onEndGetLanguageKeyValuesByAllDelegate = new EndOperationDelegate(this.OnEndGetLanguageKeyValuesByAll);
            }
            if ((this.onGetLanguageKeyValuesByAllCompletedDelegate == null)) {
                this.onGetLanguageKeyValuesByAllCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLanguageKeyValuesByAllCompleted);
            }
            base.InvokeAsync(this.onBeginGetLanguageKeyValuesByAllDelegate, new object[] {
                        userID,
                        languageName,
                        currPage,
                        pageLength,
                        countPerKey}, this.onEndGetLanguageKeyValuesByAllDelegate, this.onGetLanguageKeyValuesByAllCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Multi_Language_D> GetLanguageDsForControls(string userID, string languageName, string modular) {
            return base.Channel.GetLanguageDsForControls(userID, languageName, modular);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLanguageDsForControls(string userID, string languageName, string modular, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLanguageDsForControls(userID, languageName, modular, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Multi_Language_D> EndGetLanguageDsForControls(System.IAsyncResult result) {
            return base.Channel.EndGetLanguageDsForControls(result);
        }
        
        private System.IAsyncResult OnBeginGetLanguageDsForControls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string modular = ((string)(inValues[2]));
            return this.BeginGetLanguageDsForControls(userID, languageName, modular, callback, asyncState);
        }
        
        private object[] OnEndGetLanguageDsForControls(System.IAsyncResult result) {
            System.Collections.Generic.List<Multi_Language_D> retVal = this.EndGetLanguageDsForControls(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLanguageDsForControlsCompleted(object state) {
            if ((this.GetLanguageDsForControlsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLanguageDsForControlsCompleted(this, new GetLanguageDsForControlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLanguageDsForControlsAsync(string userID, string languageName, string modular) {
            this.GetLanguageDsForControlsAsync(userID, languageName, modular, null);
        }
        
        public void GetLanguageDsForControlsAsync(string userID, string languageName, string modular, object userState) {
            if ((this.onBeginGetLanguageDsForControlsDelegate == null)) {
                this.onBeginGetLanguageDsForControlsDelegate = new BeginOperationDelegate(this.OnBeginGetLanguageDsForControls);
            }
            if ((this.onEndGetLanguageDsForControlsDelegate == null)) {
                this.onEndGetLanguageDsForControlsDelegate = new EndOperationDelegate(this.OnEndGetLanguageDsForControls);
            }
            if ((this.onGetLanguageDsForControlsCompletedDelegate == null)) {
                this.onGetLanguageDsForControlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLanguageDsForControlsCompleted);
            }
            base.InvokeAsync(this.onBeginGetLanguageDsForControlsDelegate, new object[] {
                        userID,
                        languageName,
                        modular}, this.onEndGetLanguageDsForControlsDelegate, this.onGetLanguageDsForControlsCompletedDelegate, userState);
        }
        
        public int P_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin) {
            return base.Channel.P_Language_Submit(userID, languageName, modular, ctrlId, keywords, detail, isAdmin);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginP_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginP_Language_Submit(userID, languageName, modular, ctrlId, keywords, detail, isAdmin, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndP_Language_Submit(System.IAsyncResult result) {
            return base.Channel.EndP_Language_Submit(result);
        }
        
        private System.IAsyncResult OnBeginP_Language_Submit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string modular = ((string)(inValues[2]));
            string ctrlId = ((string)(inValues[3]));
            string keywords = ((string)(inValues[4]));
            string detail = ((string)(inValues[5]));
            bool isAdmin = ((bool)(inValues[6]));
            return this.BeginP_Language_Submit(userID, languageName, modular, ctrlId, keywords, detail, isAdmin, callback, asyncState);
        }
        
        private object[] OnEndP_Language_Submit(System.IAsyncResult result) {
            int retVal = this.EndP_Language_Submit(result);
            return new object[] {
                    retVal};
        }
        
        private void OnP_Language_SubmitCompleted(object state) {
            if ((this.P_Language_SubmitCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.P_Language_SubmitCompleted(this, new P_Language_SubmitCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void P_Language_SubmitAsync(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin) {
            this.P_Language_SubmitAsync(userID, languageName, modular, ctrlId, keywords, detail, isAdmin, null);
        }
        
        public void P_Language_SubmitAsync(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin, object userState) {
            if ((this.onBeginP_Language_SubmitDelegate == null)) {
                this.onBeginP_Language_SubmitDelegate = new BeginOperationDelegate(this.OnBeginP_Language_Submit);
            }
            if ((this.onEndP_Language_SubmitDelegate == null)) {
                this.onEndP_Language_SubmitDelegate = new EndOperationDelegate(this.OnEndP_Language_Submit);
            }
            if ((this.onP_Language_SubmitCompletedDelegate == null)) {
                this.onP_Language_SubmitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnP_Language_SubmitCompleted);
            }
            base.InvokeAsync(this.onBeginP_Language_SubmitDelegate, new object[] {
                        userID,
                        languageName,
                        modular,
                        ctrlId,
                        keywords,
                        detail,
                        isAdmin}, this.onEndP_Language_SubmitDelegate, this.onP_Language_SubmitCompletedDelegate, userState);
        }
        
        public bool AddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields) {
            return base.Channel.AddFieldsToDB(userID, modular, newFields);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddFieldsToDB(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddFieldsToDB(userID, modular, newFields, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndAddFieldsToDB(System.IAsyncResult result) {
            return base.Channel.EndAddFieldsToDB(result);
        }

        private System.IAsyncResult OnBeginAddFieldsToDB(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string modular = ((string)(inValues[1]));
            System.Collections.Generic.List<Multi_Language_Fields> newFields = ((System.Collections.Generic.List<Multi_Language_Fields>)(inValues[2]));
            return this.BeginAddFieldsToDB(userID, modular, newFields, callback, asyncState);
        }
        
        private object[] OnEndAddFieldsToDB(System.IAsyncResult result) {
            bool retVal = this.EndAddFieldsToDB(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddFieldsToDBCompleted(object state) {
            if ((this.AddFieldsToDBCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddFieldsToDBCompleted(this, new AddFieldsToDBCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddFieldsToDBAsync(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields) {
            this.AddFieldsToDBAsync(userID, modular, newFields, null);
        }
        
        public void AddFieldsToDBAsync(string userID, string modular, System.Collections.Generic.List<Multi_Language_Fields> newFields, object userState) {
            if ((this.onBeginAddFieldsToDBDelegate == null)) {
                this.onBeginAddFieldsToDBDelegate = new BeginOperationDelegate(this.OnBeginAddFieldsToDB);
            }
            if ((this.onEndAddFieldsToDBDelegate == null)) {
                this.onEndAddFieldsToDBDelegate = new EndOperationDelegate(this.OnEndAddFieldsToDB);
            }
            if ((this.onAddFieldsToDBCompletedDelegate == null)) {
                this.onAddFieldsToDBCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddFieldsToDBCompleted);
            }
            base.InvokeAsync(this.onBeginAddFieldsToDBDelegate, new object[] {
                        userID,
                        modular,
                        newFields}, this.onEndAddFieldsToDBDelegate, this.onAddFieldsToDBCompletedDelegate, userState);
        }
        
        public bool DeleteDirty(string userID, string modular) {
            return base.Channel.DeleteDirty(userID, modular);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteDirty(string userID, string modular, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDirty(userID, modular, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteDirty(System.IAsyncResult result) {
            return base.Channel.EndDeleteDirty(result);
        }
        
        private System.IAsyncResult OnBeginDeleteDirty(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string modular = ((string)(inValues[1]));
            return this.BeginDeleteDirty(userID, modular, callback, asyncState);
        }
        
        private object[] OnEndDeleteDirty(System.IAsyncResult result) {
            bool retVal = this.EndDeleteDirty(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteDirtyCompleted(object state) {
            if ((this.DeleteDirtyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteDirtyCompleted(this, new DeleteDirtyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteDirtyAsync(string userID, string modular) {
            this.DeleteDirtyAsync(userID, modular, null);
        }
        
        public void DeleteDirtyAsync(string userID, string modular, object userState) {
            if ((this.onBeginDeleteDirtyDelegate == null)) {
                this.onBeginDeleteDirtyDelegate = new BeginOperationDelegate(this.OnBeginDeleteDirty);
            }
            if ((this.onEndDeleteDirtyDelegate == null)) {
                this.onEndDeleteDirtyDelegate = new EndOperationDelegate(this.OnEndDeleteDirty);
            }
            if ((this.onDeleteDirtyCompletedDelegate == null)) {
                this.onDeleteDirtyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDirtyCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDirtyDelegate, new object[] {
                        userID,
                        modular}, this.onEndDeleteDirtyDelegate, this.onDeleteDirtyCompletedDelegate, userState);
        }
        
        public bool CopyLanguage(string userID, string fromID, string toID, string languageName) {
            return base.Channel.CopyLanguage(userID, fromID, toID, languageName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCopyLanguage(string userID, string fromID, string toID, string languageName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopyLanguage(userID, fromID, toID, languageName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCopyLanguage(System.IAsyncResult result) {
            return base.Channel.EndCopyLanguage(result);
        }
        
        private System.IAsyncResult OnBeginCopyLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string fromID = ((string)(inValues[1]));
            string toID = ((string)(inValues[2]));
            string languageName = ((string)(inValues[3]));
            return this.BeginCopyLanguage(userID, fromID, toID, languageName, callback, asyncState);
        }
        
        private object[] OnEndCopyLanguage(System.IAsyncResult result) {
            bool retVal = this.EndCopyLanguage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCopyLanguageCompleted(object state) {
            if ((this.CopyLanguageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyLanguageCompleted(this, new CopyLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyLanguageAsync(string userID, string fromID, string toID, string languageName) {
            this.CopyLanguageAsync(userID, fromID, toID, languageName, null);
        }
        
        public void CopyLanguageAsync(string userID, string fromID, string toID, string languageName, object userState) {
            if ((this.onBeginCopyLanguageDelegate == null)) {
                this.onBeginCopyLanguageDelegate = new BeginOperationDelegate(this.OnBeginCopyLanguage);
            }
            if ((this.onEndCopyLanguageDelegate == null)) {
                this.onEndCopyLanguageDelegate = new EndOperationDelegate(this.OnEndCopyLanguage);
            }
            if ((this.onCopyLanguageCompletedDelegate == null)) {
                this.onCopyLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginCopyLanguageDelegate, new object[] {
                        userID,
                        fromID,
                        toID,
                        languageName}, this.onEndCopyLanguageDelegate, this.onCopyLanguageCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Multi_Language_D> GetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate) {
            return base.Channel.GetOneLanguageDs(userID, languageName, modular, mdDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetOneLanguageDs(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOneLanguageDs(userID, languageName, modular, mdDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Multi_Language_D> EndGetOneLanguageDs(System.IAsyncResult result) {
            return base.Channel.EndGetOneLanguageDs(result);
        }
        
        private System.IAsyncResult OnBeginGetOneLanguageDs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string modular = ((string)(inValues[2]));
            System.Nullable<System.DateTime> mdDate = ((System.Nullable<System.DateTime>)(inValues[3]));
            return this.BeginGetOneLanguageDs(userID, languageName, modular, mdDate, callback, asyncState);
        }
        
        private object[] OnEndGetOneLanguageDs(System.IAsyncResult result) {
            System.Collections.Generic.List<Multi_Language_D> retVal = this.EndGetOneLanguageDs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetOneLanguageDsCompleted(object state) {
            if ((this.GetOneLanguageDsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetOneLanguageDsCompleted(this, new GetOneLanguageDsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetOneLanguageDsAsync(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate) {
            this.GetOneLanguageDsAsync(userID, languageName, modular, mdDate, null);
        }
        
        public void GetOneLanguageDsAsync(string userID, string languageName, string modular, System.Nullable<System.DateTime> mdDate, object userState) {
            if ((this.onBeginGetOneLanguageDsDelegate == null)) {
                this.onBeginGetOneLanguageDsDelegate = new BeginOperationDelegate(this.OnBeginGetOneLanguageDs);
            }
            if ((this.onEndGetOneLanguageDsDelegate == null)) {
                this.onEndGetOneLanguageDsDelegate = new EndOperationDelegate(this.OnEndGetOneLanguageDs);
            }
            if ((this.onGetOneLanguageDsCompletedDelegate == null)) {
                this.onGetOneLanguageDsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOneLanguageDsCompleted);
            }
            base.InvokeAsync(this.onBeginGetOneLanguageDsDelegate, new object[] {
                        userID,
                        languageName,
                        modular,
                        mdDate}, this.onEndGetOneLanguageDsDelegate, this.onGetOneLanguageDsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Box_Params> GetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength) {
            return base.Channel.GetBoxParams(userID, lstBoxID, currPage, pageLength);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxParams(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxParams(userID, lstBoxID, currPage, pageLength, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Box_Params> EndGetBoxParams(System.IAsyncResult result) {
            return base.Channel.EndGetBoxParams(result);
        }
        
        private System.IAsyncResult OnBeginGetBoxParams(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            System.Collections.Generic.List<string> lstBoxID = ((System.Collections.Generic.List<string>)(inValues[1]));
            int currPage = ((int)(inValues[2]));
            int pageLength = ((int)(inValues[3]));
            return this.BeginGetBoxParams(userID, lstBoxID, currPage, pageLength, callback, asyncState);
        }
        
        private object[] OnEndGetBoxParams(System.IAsyncResult result) {
            System.Collections.Generic.List<Box_Params> retVal = this.EndGetBoxParams(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBoxParamsCompleted(object state) {
            if ((this.GetBoxParamsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxParamsCompleted(this, new GetBoxParamsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxParamsAsync(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength) {
            this.GetBoxParamsAsync(userID, lstBoxID, currPage, pageLength, null);
        }
        
        public void GetBoxParamsAsync(string userID, System.Collections.Generic.List<string> lstBoxID, int currPage, int pageLength, object userState) {
            if ((this.onBeginGetBoxParamsDelegate == null)) {
                this.onBeginGetBoxParamsDelegate = new BeginOperationDelegate(this.OnBeginGetBoxParams);
            }
            if ((this.onEndGetBoxParamsDelegate == null)) {
                this.onEndGetBoxParamsDelegate = new EndOperationDelegate(this.OnEndGetBoxParams);
            }
            if ((this.onGetBoxParamsCompletedDelegate == null)) {
                this.onGetBoxParamsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxParamsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxParamsDelegate, new object[] {
                        userID,
                        lstBoxID,
                        currPage,
                        pageLength}, this.onEndGetBoxParamsDelegate, this.onGetBoxParamsCompletedDelegate, userState);
        }
        
        public int CountWorlds(string userID, string languageName, string query, bool containBoxParams) {
            return base.Channel.CountWorlds(userID, languageName, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCountWorlds(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountWorlds(userID, languageName, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndCountWorlds(System.IAsyncResult result) {
            return base.Channel.EndCountWorlds(result);
        }
        
        private System.IAsyncResult OnBeginCountWorlds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string query = ((string)(inValues[2]));
            bool containBoxParams = ((bool)(inValues[3]));
            return this.BeginCountWorlds(userID, languageName, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndCountWorlds(System.IAsyncResult result) {
            int retVal = this.EndCountWorlds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCountWorldsCompleted(object state) {
            if ((this.CountWorldsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CountWorldsCompleted(this, new CountWorldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CountWorldsAsync(string userID, string languageName, string query, bool containBoxParams) {
            this.CountWorldsAsync(userID, languageName, query, containBoxParams, null);
        }
        
        public void CountWorldsAsync(string userID, string languageName, string query, bool containBoxParams, object userState) {
            if ((this.onBeginCountWorldsDelegate == null)) {
                this.onBeginCountWorldsDelegate = new BeginOperationDelegate(this.OnBeginCountWorlds);
            }
            if ((this.onEndCountWorldsDelegate == null)) {
                this.onEndCountWorldsDelegate = new EndOperationDelegate(this.OnEndCountWorlds);
            }
            if ((this.onCountWorldsCompletedDelegate == null)) {
                this.onCountWorldsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountWorldsCompleted);
            }
            base.InvokeAsync(this.onBeginCountWorldsDelegate, new object[] {
                        userID,
                        languageName,
                        query,
                        containBoxParams}, this.onEndCountWorldsDelegate, this.onCountWorldsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<string> GetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams) {
            return base.Channel.GetWorlds(userID, languageName, currPage, pageLength, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWorlds(userID, languageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetWorlds(System.IAsyncResult result) {
            return base.Channel.EndGetWorlds(result);
        }
        
        private System.IAsyncResult OnBeginGetWorlds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            int currPage = ((int)(inValues[2]));
            int pageLength = ((int)(inValues[3]));
            string query = ((string)(inValues[4]));
            bool containBoxParams = ((bool)(inValues[5]));
            return this.BeginGetWorlds(userID, languageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndGetWorlds(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndGetWorlds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWorldsCompleted(object state) {
            if ((this.GetWorldsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWorldsCompleted(this, new GetWorldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWorldsAsync(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams) {
            this.GetWorldsAsync(userID, languageName, currPage, pageLength, query, containBoxParams, null);
        }
        
        public void GetWorldsAsync(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams, object userState) {
            if ((this.onBeginGetWorldsDelegate == null)) {
                this.onBeginGetWorldsDelegate = new BeginOperationDelegate(this.OnBeginGetWorlds);
            }
            if ((this.onEndGetWorldsDelegate == null)) {
                this.onEndGetWorldsDelegate = new EndOperationDelegate(this.OnEndGetWorlds);
            }
            if ((this.onGetWorldsCompletedDelegate == null)) {
                this.onGetWorldsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWorldsCompleted);
            }
            base.InvokeAsync(this.onBeginGetWorldsDelegate, new object[] {
                        userID,
                        languageName,
                        currPage,
                        pageLength,
                        query,
                        containBoxParams}, this.onEndGetWorldsDelegate, this.onGetWorldsCompletedDelegate, userState);
        }
        
        public int SubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams) {
            return base.Channel.SubmitWorlds(userID, oldLanguageName, oldDetail, newLanguageName, newDetail, isAdmin, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubmitWorlds(userID, oldLanguageName, oldDetail, newLanguageName, newDetail, isAdmin, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSubmitWorlds(System.IAsyncResult result) {
            return base.Channel.EndSubmitWorlds(result);
        }
        
        private System.IAsyncResult OnBeginSubmitWorlds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string oldLanguageName = ((string)(inValues[1]));
            string oldDetail = ((string)(inValues[2]));
            string newLanguageName = ((string)(inValues[3]));
            string newDetail = ((string)(inValues[4]));
            bool isAdmin = ((bool)(inValues[5]));
            bool containBoxParams = ((bool)(inValues[6]));
            return this.BeginSubmitWorlds(userID, oldLanguageName, oldDetail, newLanguageName, newDetail, isAdmin, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndSubmitWorlds(System.IAsyncResult result) {
            int retVal = this.EndSubmitWorlds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSubmitWorldsCompleted(object state) {
            if ((this.SubmitWorldsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SubmitWorldsCompleted(this, new SubmitWorldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SubmitWorldsAsync(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams) {
            this.SubmitWorldsAsync(userID, oldLanguageName, oldDetail, newLanguageName, newDetail, isAdmin, containBoxParams, null);
        }
        
        public void SubmitWorldsAsync(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams, object userState) {
            if ((this.onBeginSubmitWorldsDelegate == null)) {
                this.onBeginSubmitWorldsDelegate = new BeginOperationDelegate(this.OnBeginSubmitWorlds);
            }
            if ((this.onEndSubmitWorldsDelegate == null)) {
                this.onEndSubmitWorldsDelegate = new EndOperationDelegate(this.OnEndSubmitWorlds);
            }
            if ((this.onSubmitWorldsCompletedDelegate == null)) {
                this.onSubmitWorldsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSubmitWorldsCompleted);
            }
            base.InvokeAsync(this.onBeginSubmitWorldsDelegate, new object[] {
                        userID,
                        oldLanguageName,
                        oldDetail,
                        newLanguageName,
                        newDetail,
                        isAdmin,
                        containBoxParams}, this.onEndSubmitWorldsDelegate, this.onSubmitWorldsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.Dictionary<string, PName_Language> GetBoxPNameLanguage(string userID, string languageName, string boxNo) {
            return base.Channel.GetBoxPNameLanguage(userID, languageName, boxNo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBoxPNameLanguage(string userID, string languageName, string boxNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBoxPNameLanguage(userID, languageName, boxNo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.Dictionary<string, PName_Language> EndGetBoxPNameLanguage(System.IAsyncResult result) {
            return base.Channel.EndGetBoxPNameLanguage(result);
        }
        
        private System.IAsyncResult OnBeginGetBoxPNameLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string boxNo = ((string)(inValues[2]));
            return this.BeginGetBoxPNameLanguage(userID, languageName, boxNo, callback, asyncState);
        }
        
        private object[] OnEndGetBoxPNameLanguage(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, PName_Language> retVal = this.EndGetBoxPNameLanguage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBoxPNameLanguageCompleted(object state) {
            if ((this.GetBoxPNameLanguageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBoxPNameLanguageCompleted(this, new GetBoxPNameLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBoxPNameLanguageAsync(string userID, string languageName, string boxNo) {
            this.GetBoxPNameLanguageAsync(userID, languageName, boxNo, null);
        }
        
        public void GetBoxPNameLanguageAsync(string userID, string languageName, string boxNo, object userState) {
            if ((this.onBeginGetBoxPNameLanguageDelegate == null)) {
                this.onBeginGetBoxPNameLanguageDelegate = new BeginOperationDelegate(this.OnBeginGetBoxPNameLanguage);
            }
            if ((this.onEndGetBoxPNameLanguageDelegate == null)) {
                this.onEndGetBoxPNameLanguageDelegate = new EndOperationDelegate(this.OnEndGetBoxPNameLanguage);
            }
            if ((this.onGetBoxPNameLanguageCompletedDelegate == null)) {
                this.onGetBoxPNameLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBoxPNameLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginGetBoxPNameLanguageDelegate, new object[] {
                        userID,
                        languageName,
                        boxNo}, this.onEndGetBoxPNameLanguageDelegate, this.onGetBoxPNameLanguageCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<ModularControlItem> GetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams) {
            return base.Channel.GetLanguageControlsByAll(userID, currPage, pageLength, languageName, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLanguageControlsByAll(userID, currPage, pageLength, languageName, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<ModularControlItem> EndGetLanguageControlsByAll(System.IAsyncResult result) {
            return base.Channel.EndGetLanguageControlsByAll(result);
        }
        
        private System.IAsyncResult OnBeginGetLanguageControlsByAll(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            int currPage = ((int)(inValues[1]));
            int pageLength = ((int)(inValues[2]));
            string languageName = ((string)(inValues[3]));
            string query = ((string)(inValues[4]));
            bool containBoxParams = ((bool)(inValues[5]));
            return this.BeginGetLanguageControlsByAll(userID, currPage, pageLength, languageName, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndGetLanguageControlsByAll(System.IAsyncResult result) {
            System.Collections.Generic.List<ModularControlItem> retVal = this.EndGetLanguageControlsByAll(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLanguageControlsByAllCompleted(object state) {
            if ((this.GetLanguageControlsByAllCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLanguageControlsByAllCompleted(this, new GetLanguageControlsByAllCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLanguageControlsByAllAsync(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams) {
            this.GetLanguageControlsByAllAsync(userID, currPage, pageLength, languageName, query, containBoxParams, null);
        }
        
        public void GetLanguageControlsByAllAsync(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams, object userState) {
            if ((this.onBeginGetLanguageControlsByAllDelegate == null)) {
                this.onBeginGetLanguageControlsByAllDelegate = new BeginOperationDelegate(this.OnBeginGetLanguageControlsByAll);
            }
            if ((this.onEndGetLanguageControlsByAllDelegate == null)) {
                this.onEndGetLanguageControlsByAllDelegate = new EndOperationDelegate(this.OnEndGetLanguageControlsByAll);
            }
            if ((this.onGetLanguageControlsByAllCompletedDelegate == null)) {
                this.onGetLanguageControlsByAllCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLanguageControlsByAllCompleted);
            }
            base.InvokeAsync(this.onBeginGetLanguageControlsByAllDelegate, new object[] {
                        userID,
                        currPage,
                        pageLength,
                        languageName,
                        query,
                        containBoxParams}, this.onEndGetLanguageControlsByAllDelegate, this.onGetLanguageControlsByAllCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Multi_Language_D> GetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams) {
            return base.Channel.GetLanguageByPage(userID, queryLanguageName, returnLanguageName, currPage, pageLength, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLanguageByPage(userID, queryLanguageName, returnLanguageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Multi_Language_D> EndGetLanguageByPage(System.IAsyncResult result) {
            return base.Channel.EndGetLanguageByPage(result);
        }
        
        private System.IAsyncResult OnBeginGetLanguageByPage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string queryLanguageName = ((string)(inValues[1]));
            string returnLanguageName = ((string)(inValues[2]));
            int currPage = ((int)(inValues[3]));
            int pageLength = ((int)(inValues[4]));
            string query = ((string)(inValues[5]));
            bool containBoxParams = ((bool)(inValues[6]));
            return this.BeginGetLanguageByPage(userID, queryLanguageName, returnLanguageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndGetLanguageByPage(System.IAsyncResult result) {
            System.Collections.Generic.List<Multi_Language_D> retVal = this.EndGetLanguageByPage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLanguageByPageCompleted(object state) {
            if ((this.GetLanguageByPageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLanguageByPageCompleted(this, new GetLanguageByPageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLanguageByPageAsync(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams) {
            this.GetLanguageByPageAsync(userID, queryLanguageName, returnLanguageName, currPage, pageLength, query, containBoxParams, null);
        }
        
        public void GetLanguageByPageAsync(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams, object userState) {
            if ((this.onBeginGetLanguageByPageDelegate == null)) {
                this.onBeginGetLanguageByPageDelegate = new BeginOperationDelegate(this.OnBeginGetLanguageByPage);
            }
            if ((this.onEndGetLanguageByPageDelegate == null)) {
                this.onEndGetLanguageByPageDelegate = new EndOperationDelegate(this.OnEndGetLanguageByPage);
            }
            if ((this.onGetLanguageByPageCompletedDelegate == null)) {
                this.onGetLanguageByPageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLanguageByPageCompleted);
            }
            base.InvokeAsync(this.onBeginGetLanguageByPageDelegate, new object[] {
                        userID,
                        queryLanguageName,
                        returnLanguageName,
                        currPage,
                        pageLength,
                        query,
                        containBoxParams}, this.onEndGetLanguageByPageDelegate, this.onGetLanguageByPageCompletedDelegate, userState);
        }
        
        public int GetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams) {
            return base.Channel.GetFieldsTotalCount(userID, languageName, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFieldsTotalCount(userID, languageName, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndGetFieldsTotalCount(System.IAsyncResult result) {
            return base.Channel.EndGetFieldsTotalCount(result);
        }
        
        private System.IAsyncResult OnBeginGetFieldsTotalCount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string languageName = ((string)(inValues[1]));
            string query = ((string)(inValues[2]));
            bool containBoxParams = ((bool)(inValues[3]));
            return this.BeginGetFieldsTotalCount(userID, languageName, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndGetFieldsTotalCount(System.IAsyncResult result) {
            int retVal = this.EndGetFieldsTotalCount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFieldsTotalCountCompleted(object state) {
            if ((this.GetFieldsTotalCountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFieldsTotalCountCompleted(this, new GetFieldsTotalCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFieldsTotalCountAsync(string userID, string languageName, string query, bool containBoxParams) {
            this.GetFieldsTotalCountAsync(userID, languageName, query, containBoxParams, null);
        }
        
        public void GetFieldsTotalCountAsync(string userID, string languageName, string query, bool containBoxParams, object userState) {
            if ((this.onBeginGetFieldsTotalCountDelegate == null)) {
                this.onBeginGetFieldsTotalCountDelegate = new BeginOperationDelegate(this.OnBeginGetFieldsTotalCount);
            }
            if ((this.onEndGetFieldsTotalCountDelegate == null)) {
                this.onEndGetFieldsTotalCountDelegate = new EndOperationDelegate(this.OnEndGetFieldsTotalCount);
            }
            if ((this.onGetFieldsTotalCountCompletedDelegate == null)) {
                this.onGetFieldsTotalCountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFieldsTotalCountCompleted);
            }
            base.InvokeAsync(this.onBeginGetFieldsTotalCountDelegate, new object[] {
                        userID,
                        languageName,
                        query,
                        containBoxParams}, this.onEndGetFieldsTotalCountDelegate, this.onGetFieldsTotalCountCompletedDelegate, userState);
        }
        
        public System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> GetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams) {
            return base.Channel.GetTargetWorlds(userID, querylanguageName, returnlanguageName, currPage, pageLength, query, containBoxParams);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTargetWorlds(userID, querylanguageName, returnlanguageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> EndGetTargetWorlds(System.IAsyncResult result) {
            return base.Channel.EndGetTargetWorlds(result);
        }
        
        private System.IAsyncResult OnBeginGetTargetWorlds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string querylanguageName = ((string)(inValues[1]));
            string returnlanguageName = ((string)(inValues[2]));
            int currPage = ((int)(inValues[3]));
            int pageLength = ((int)(inValues[4]));
            string query = ((string)(inValues[5]));
            bool containBoxParams = ((bool)(inValues[6]));
            return this.BeginGetTargetWorlds(userID, querylanguageName, returnlanguageName, currPage, pageLength, query, containBoxParams, callback, asyncState);
        }
        
        private object[] OnEndGetTargetWorlds(System.IAsyncResult result) {
            System.Tuple<System.Collections.Generic.List<System.Collections.Generic.List<string>>, System.Collections.Generic.List<System.Collections.Generic.List<string>>> retVal = this.EndGetTargetWorlds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTargetWorldsCompleted(object state) {
            if ((this.GetTargetWorldsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTargetWorldsCompleted(this, new GetTargetWorldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTargetWorldsAsync(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams) {
            this.GetTargetWorldsAsync(userID, querylanguageName, returnlanguageName, currPage, pageLength, query, containBoxParams, null);
        }
        
        public void GetTargetWorldsAsync(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams, object userState) {
            if ((this.onBeginGetTargetWorldsDelegate == null)) {
                this.onBeginGetTargetWorldsDelegate = new BeginOperationDelegate(this.OnBeginGetTargetWorlds);
            }
            if ((this.onEndGetTargetWorldsDelegate == null)) {
                this.onEndGetTargetWorldsDelegate = new EndOperationDelegate(this.OnEndGetTargetWorlds);
            }
            if ((this.onGetTargetWorldsCompletedDelegate == null)) {
                this.onGetTargetWorldsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTargetWorldsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTargetWorldsDelegate, new object[] {
                        userID,
                        querylanguageName,
                        returnlanguageName,
                        currPage,
                        pageLength,
                        query,
                        containBoxParams}, this.onEndGetTargetWorldsDelegate, this.onGetTargetWorldsCompletedDelegate, userState);
        }
    }
}
