namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailState", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.Web")]
    public enum MailState : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unsubscribe = -2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = -1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Valid = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Send = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NMessagge", Namespace="http://schemas.datacontract.org/2004/07/Belvotra.PackMage.Web")]
    public enum NMessagge : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemError = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldService = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidatedAccount = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InactivedAccount = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnLine = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongPassword = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRight = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Faild = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancel = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersion = 12,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemMessage = 13,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deny = 14,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxLimited = 15,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAIL = 17,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_EXIST = 18,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_RESULT = 19,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 20,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COUNT_IS_ZORE = 21,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaileToLogin = 22,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailToAuthority = 23,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailToSave = 24,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemMsgSent = 25,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoConnect = 26,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnAuthentication = 27,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserIDNotExist = 28,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USER_ONLINE = 29,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTH_FAIL = 30,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ERR_SQ = 31,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PS_ERR = 32,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPLOADDATA_ERR = 33,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SVR_PASSWORD_ERROR = 34,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Msg10 = 35,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserOrPwdError = 36,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidUser = 37,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotActivated = 38,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserOnline = 39,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        管理员发布失败 = 40,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        无发布权限 = 41,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        管理员发布成功 = 42,
    }
}
