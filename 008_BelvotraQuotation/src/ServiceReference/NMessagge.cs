namespace Belvotra.Quotation.ServiceReference {
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NMessagge", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web")]
    public enum NMessagge : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceError = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRight = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RightChanged = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotExist = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yes = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        No = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongData = 8,
    }
}
