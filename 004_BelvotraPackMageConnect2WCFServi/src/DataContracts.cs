// The data contracts of IWcfService: the classes its operations carry, with the members their
// callers in the suite read and write. One copy serves the client and the stand-in server.
using System;
using System.Runtime.Serialization;

namespace Belvotra.PackMage.Connect2WCF.ServiceReference
{
    /// <summary>
    /// ChatType is a data contract enum, so only members marked EnumMember cross the wire, and they
    /// go by name, not number. P2P is the only one, so serializing any other value cast to ChatType
    /// makes DataContractSerializer throw.
    /// </summary>
    [DataContract]
    public enum ChatType { [EnumMember] P2P }
    [DataContract]
    public partial class UserCode
    {
        /// <summary>
        /// Each DataMember takes the property name as its element name, so renaming Code1 or Code2
        /// changes what the other side expects. A member missing from an incoming message keeps its
        /// default, here null.
        /// </summary>
        [DataMember] public string Code1 { get; set; }
        [DataMember] public string Code2 { get; set; }
    }
    [DataContract]
    public partial class Send2Client
    {
        /// <summary>
        /// Send2Client bundles several flags in one reply. A bool element missing from the message
        /// deserializes as false, so a missing flag reads the same as a false one.
        /// </summary>
        [DataMember] public bool IsOnline { get; set; }
        [DataMember] public bool IsOtherUser { get; set; }
        [DataMember] public bool HasNewOnline { get; set; }
        /// <summary>
        /// SingleChatTime is nullable, so unlike the flags beside it a missing or nil time stays
        /// distinguishable (null) from any real value.
        /// </summary>
        [DataMember] public DateTime? SingleChatTime { get; set; }
        [DataMember] public bool HasRightChange { get; set; }
    }
    [DataContract]
    public partial class F_Get_Offline_MessageResult
    {
        /// <summary>
        /// This type carries the same message fields as ChatData except for the time, named
        /// Msg_Time here and Create_Time there. Code copying between the two types must map that
        /// one member by hand.
        /// </summary>
        [DataMember] public DateTime? Msg_Time { get; set; }
        [DataMember] public string Msg_From { get; set; }
        [DataMember] public string Msg_Type { get; set; }
        [DataMember] public string Message { get; set; }
    }
    [DataContract]
    public partial class ChatData
    {
        [DataMember] public DateTime? Create_Time { get; set; }
        [DataMember] public string Msg_From { get; set; }
        [DataMember] public string Msg_Type { get; set; }
        [DataMember] public string Message { get; set; }
    }
    [DataContract]
    public partial class Chat_Box_Templates
    {
        /// <summary>
        /// Without an Order setting, DataContractSerializer writes members in ordinal alphabetical
        /// order, not declaration order. Here that is Box_From, Box_ID, Box_To, Create_Time,
        /// Current_Params, Flag, Pic_Name, Serial_No. Serial_No is a plain int, so a missing
        /// element arrives as 0, indistinguishable from a real 0, while Flag is int? and can be
        /// null.
        /// </summary>
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public string Box_ID { get; set; }
        [DataMember] public string Box_From { get; set; }
        [DataMember] public string Box_To { get; set; }
        [DataMember] public string Pic_Name { get; set; }
        [DataMember] public string Current_Params { get; set; }
        [DataMember] public int? Flag { get; set; }
        [DataMember] public DateTime? Create_Time { get; set; }
    }
    [DataContract]
    public partial class ChatBox
    {
        /// <summary>
        /// ChatBox repeats the first six members of Chat_Box_Templates under the same names, but
        /// adds Description and Picture and lacks Flag and Create_Time. The two are separate
        /// contracts, so converting between them means copying the shared members.
        /// </summary>
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public string Box_ID { get; set; }
        [DataMember] public string Box_From { get; set; }
        [DataMember] public string Box_To { get; set; }
        [DataMember] public string Pic_Name { get; set; }
        [DataMember] public string Current_Params { get; set; }
        [DataMember] public string Description { get; set; }
        /// <summary>
        /// Picture travels as a byte array, which DataContractSerializer writes as base64 text. A
        /// 3,000-byte image therefore takes 4,000 characters in the message, and the binding's size
        /// limits apply to that encoded form.
        /// </summary>
        [DataMember] public byte[] Picture { get; set; }
    }
    [DataContract]
    public partial class ChatOnline
    {
        [DataMember] public string UserID { get; set; }
        [DataMember] public string UserName { get; set; }
    }
    [DataContract]
    public partial struct FriendRelation
    {
        /// <summary>
        /// FriendRelation is a struct, so reading one out of a list or array yields a copy. Setting
        /// IsOnline on that copy leaves the stored element unchanged unless the copy is written
        /// back. A default FriendRelation has null strings and IsOnline false.
        /// </summary>
        [DataMember] public string FriendID { get; set; }
        [DataMember] public string Note { get; set; }
        [DataMember] public string Relation { get; set; }
        [DataMember] public bool IsOnline { get; set; }
    }
    [DataContract]
    public partial class Right_Change_Track { }
    [DataContract]
    public partial class Box_Material
    {
        /// <summary>
        /// All four numbers are nullable, so a material can come back with Cal, Lose, Increase or
        /// Price unset rather than 0. C# lifted arithmetic then yields null: Price 2.5 times a null
        /// Cal gives null, not 0.
        /// </summary>
        [DataMember] public string Material_Name { get; set; }
        [DataMember] public double? Cal { get; set; }
        [DataMember] public double? Lose { get; set; }
        [DataMember] public double? Increase { get; set; }
        [DataMember] public double? Price { get; set; }
    }
    [DataContract]
    public partial class Box_Material_Level { }
    [DataContract]
    public partial class Box_Material_Level_D { }
    [DataContract]
    public partial class Chat_Setting
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int? Star_Level { get; set; }
        /// <summary>
        /// Stranger_Message has three states: true, false and null. A test such as Stranger_Message
        /// == true treats null the same as false.
        /// </summary>
        [DataMember] public bool? Stranger_Message { get; set; }
        [DataMember] public int? Stranger_Request { get; set; }
    }
    [DataContract]
    public partial class HistoryGroupInfo
    {
        [DataMember] public string ID { get; set; }
    }
    [DataContract]
    public partial class ClientServiceInfo
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string True_Name { get; set; }
        [DataMember] public string Sign { get; set; }
        /// <summary>
        /// IsOnline here is an int, while Send2Client and FriendRelation use bool and P_Chat_Info
        /// uses bool?. Values copied between these types need an explicit conversion, and the ints
        /// this one takes are not defined in this file.
        /// </summary>
        [DataMember] public int IsOnline { get; set; }
    }
    [DataContract]
    public partial class P_Chat_Info
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public string Relation { get; set; }
        [DataMember] public bool? IsOnline { get; set; }
        [DataMember] public bool? IsContact { get; set; }
    }
    [DataContract]
    public partial class UserSearchCondition
    {
        /// <summary>
        /// TableNum and FilterStyle are plain ints whose meanings the service assigns. Because they
        /// are not nullable, a missing element arrives as 0 rather than as "unset".
        /// </summary>
        [DataMember] public int TableNum { get; set; }
        [DataMember] public string t_Column { get; set; }
        [DataMember] public int FilterStyle { get; set; }
        [DataMember] public string Condition { get; set; }
    }
    [DataContract]
    public partial class LevelData
    {
        /// <summary>
        /// The Level_No property in the other part of LevelData reads and writes this same value.
        /// Since Level_No carries no DataMember, only Level_NO appears in the message, and only
        /// once.
        /// </summary>
        [DataMember] public string Level_NO { get; set; }
        [DataMember] public string Parent_Level_NO { get; set; }
        [DataMember] public string Level_Name { get; set; }
        [DataMember] public string Note { get; set; }
        [DataMember] public int? Sort { get; set; }
        [DataMember] public bool? Is_Leaf { get; set; }
    }
    [DataContract]
    public partial class Box_Level
    {
        [DataMember] public string Level_NO { get; set; }
        [DataMember] public string Box_ID { get; set; }
    }
    [DataContract]
    public partial class BoxRight
    {
        [DataMember] public string Box_ID { get; set; }
    }
    [DataContract]
    public partial struct P_Get_Purchase_OrderResult
    {
        /// <summary>
        /// Like FriendRelation this is a struct, so a copy taken from a collection must be written
        /// back for changes to stick. A default instance has Serial_No and Unused_Box_Qty both 0.
        /// </summary>
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public int Unused_Box_Qty { get; set; }
    }
    [DataContract]
    public partial class UserDetailInfo
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public string True_Name { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string Tel { get; set; }
        [DataMember] public string Online_Contact { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Homepage { get; set; }
        [DataMember] public string Company { get; set; }
        [DataMember] public string Job { get; set; }
        [DataMember] public string IP { get; set; }
        [DataMember] public string Login_Lan { get; set; }
        [DataMember] public string Pur_Lan { get; set; }
        /// <summary>
        /// DataContractSerializer keeps a DateTime's Kind in its text form: UTC times end in Z,
        /// local times carry an offset, and unspecified times have neither. The same instant can
        /// therefore be sent in different forms.
        /// </summary>
        [DataMember] public DateTime? Login_Time { get; set; }
        [DataMember] public DateTime? Register_Date { get; set; }
        [DataMember] public int? Right_Value { get; set; }
    }
    [DataContract]
    public partial class SearchResultData
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public string True_Name { get; set; }
        [DataMember] public string OprTimeAnalysis { get; set; }
        [DataMember] public string IPAnalysis { get; set; }
        [DataMember] public DateTime? Register_Date { get; set; }
        [DataMember] public int? Flag { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string Tel { get; set; }
        [DataMember] public string Online_Contact { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Homepage { get; set; }
        [DataMember] public string Company { get; set; }
        [DataMember] public string Job { get; set; }
        [DataMember] public string Pur_Lan { get; set; }
        [DataMember] public int? Right_Value { get; set; }
    }
    [DataContract]
    public partial class FreqAnaData
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public string True_Name { get; set; }
        /// <summary>
        /// Total_Duration is double and Times is int?, so dividing them with Times at 0 gives
        /// Infinity (10.0 / 0) or NaN (0.0 / 0) rather than an exception. With Times null the
        /// lifted division gives null.
        /// </summary>
        [DataMember] public int? Times { get; set; }
        [DataMember] public double? Total_Duration { get; set; }
        [DataMember] public DateTime? Last_Login { get; set; }
        [DataMember] public DateTime? Register_Date { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Language { get; set; }
        [DataMember] public int? Right_Value { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string Tel { get; set; }
        [DataMember] public string Online_Contact { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Job { get; set; }
    }
    [DataContract]
    public partial class F_Get_LoadBoxData_ByUserResult
    {
        [DataMember] public string BoxID { get; set; }
        [DataMember] public int? UseTimes { get; set; }
        [DataMember] public DateTime? LastUseTime { get; set; }
        [DataMember] public string BoxStatus { get; set; }
    }
    [DataContract]
    public partial class RegAnalyseData
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string AnaStyle { get; set; }
        /// <summary>
        /// CountNum is a float, which holds whole numbers exactly only up to 16,777,216. Above
        /// that, adjacent integers can round to the same value, so 16,777,217 is stored as
        /// 16,777,216.
        /// </summary>
        [DataMember] public float CountNum { get; set; }
    }
    [DataContract]
    public partial class F_Get_UseTrackResult
    {
        /// <summary>
        /// The wire element names are exactly code, note and occurTime, with lower-case initials.
        /// XML names are case-sensitive, so any code matching elements by name must keep that case.
        /// </summary>
        [DataMember] public int code { get; set; }
        [DataMember] public string note { get; set; }
        [DataMember] public DateTime? occurTime { get; set; }
    }
    [DataContract]
    public partial class P_Get_Client_List
    {
        [DataMember] public string UserID { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string UserLang { get; set; }
        [DataMember] public DateTime? RegisterDate { get; set; }
        [DataMember] public DateTime? FirstLogin { get; set; }
        [DataMember] public DateTime? LastLogin { get; set; }
        [DataMember] public DateTime? FirstPayDate { get; set; }
        [DataMember] public int? OrderNum { get; set; }
        [DataMember] public int? ActiveOrderNum { get; set; }
        [DataMember] public int? PurchaseBoxNum { get; set; }
        [DataMember] public DateTime? LastActiveOrderTime { get; set; }
        [DataMember] public string LastActiveOrder { get; set; }
        /// <summary>
        /// The money members are decimal?, which keeps decimal fractions exact: 0.1m + 0.2m is
        /// exactly 0.3m. LINQ Sum over decimal? values skips nulls, so a list with one null and one
        /// 5.00m sums to 5.00m.
        /// </summary>
        [DataMember] public decimal? LastActiveOrderMoney { get; set; }
        [DataMember] public decimal? ActiveOrderMoney { get; set; }
        [DataMember] public DateTime? DisablingLastTime { get; set; }
        [DataMember] public int? TestCount { get; set; }
        [DataMember] public double? TestPeriod { get; set; }
        [DataMember] public int? TestBoxCount { get; set; }
        [DataMember] public decimal? FirstPayMoney { get; set; }
        [DataMember] public string FirstPayDetail { get; set; }
    }
    [DataContract]
    public partial class F_Get_OrdersByUserIDResult
    {
        [DataMember] public string Order_ID { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
        /// <summary>
        /// orderStatus and projStatus begin in lower case, unlike the other members, and their wire
        /// names keep that exact spelling.
        /// </summary>
        [DataMember] public string orderStatus { get; set; }
        [DataMember] public decimal? AllFee { get; set; }
        [DataMember] public string Payment { get; set; }
        [DataMember] public string Project_ID { get; set; }
        [DataMember] public string Box_ID { get; set; }
        [DataMember] public int? Purchase_Qty { get; set; }
        [DataMember] public string Func_List { get; set; }
        [DataMember] public decimal? Fee { get; set; }
        /// <summary>
        /// Func_Box_Qty is decimal? while Purchase_Qty is int?. The conversion from int? to
        /// decimal? is implicit, but decimal? to int? needs a cast that truncates toward zero, so
        /// 2.7m becomes 2.
        /// </summary>
        [DataMember] public decimal? Func_Box_Qty { get; set; }
        [DataMember] public string projStatus { get; set; }
        [DataMember] public string Note { get; set; }
    }
    [DataContract]
    public partial class F_Get_PayedBoxesByUserIDResult
    {
        [DataMember] public string Box_ID { get; set; }
        [DataMember] public string Func_ID { get; set; }
        [DataMember] public string Lang { get; set; }
        [DataMember] public DateTime? FromDate { get; set; }
        [DataMember] public DateTime? ToDate { get; set; }
        [DataMember] public string Project_ID { get; set; }
    }
    [DataContract]
    public partial class F_Get_ChargeBoxes_UseAnaResult
    {
        [DataMember] public string BoxID { get; set; }
        /// <summary>
        /// UseTimes and LastUseDate mirror UseTimes and LastUseTime of
        /// F_Get_LoadBoxData_ByUserResult, but the date member differs in name. Mapping code must
        /// not assume the two types share all member names.
        /// </summary>
        [DataMember] public int? UseTimes { get; set; }
        [DataMember] public DateTime? LastUseDate { get; set; }
    }
    [DataContract]
    public partial class P_Get_LoadBox_AnaData
    {
        [DataMember] public string BoxID { get; set; }
        [DataMember] public string BoxStatus { get; set; }
        /// <summary>
        /// All four counts are int?, so totals over these rows should treat null as absent, not as
        /// a number. LINQ Sum on int? does exactly that.
        /// </summary>
        [DataMember] public int? PersonNum { get; set; }
        [DataMember] public int? ChargePersons { get; set; }
        [DataMember] public int? UseTimes { get; set; }
        [DataMember] public int? ChargeTimes { get; set; }
    }
    [DataContract]
    public partial class Multi_Language_M
    {
        [DataMember] public string Chinese_Name { get; set; }
        [DataMember] public string English_Name { get; set; }
        [DataMember] public string Short_Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Who_Admin { get; set; }
        [DataMember] public bool? Allow_Translate { get; set; }
        [DataMember] public bool? Flag { get; set; }
        /// <summary>
        /// Sort is double?. Ordering with OrderBy puts null before every value, so rows without a
        /// Sort come first: null, 1.0, 2.5.
        /// </summary>
        [DataMember] public double? Sort { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }
    [DataContract]
    public partial class Multi_Language_List
    {
        [DataMember] public string Chinese_Name { get; set; }
        [DataMember] public string English_Name { get; set; }
        [DataMember] public string Short_Name { get; set; }
        [DataMember] public string Description { get; set; }
    }
    [DataContract]
    public partial class Box_Info
    {
        [DataMember] public string Box_ID { get; set; }
        /// <summary>
        /// Flag here is a plain bool, unlike the bool? and int? Flag members of other contracts, so
        /// a missing element reads as false.
        /// </summary>
        [DataMember] public bool Flag { get; set; }
        [DataMember] public string Sort_Str { get; set; }
        /// <summary>
        /// Pay_Type is an enum from Belvotra.PackMage.Common, sent as the name of its member rather
        /// than its number. Both ends must therefore define the same member names.
        /// </summary>
        [DataMember] public Belvotra.PackMage.Common.PayType Pay_Type { get; set; }
        [DataMember] public int? Invalidation_Sort { get; set; }
    }
    [DataContract]
    public partial class Quot_Dictionary
    {
        [DataMember] public string Dic_Key { get; set; }
        [DataMember] public string Name { get; set; }
    }
    [DataContract]
    public partial class FreeBoxsConfig
    {
        // The boxes offered free: their numbers, separated by commas (edited in 免费盒型管理).
        [DataMember] public string Box_IDs { get; set; }
    }
    [DataContract]
    public partial class Box_Params { }
    [DataContract]
    public partial class PName_Language { }
    [DataContract]
    public partial class Online
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public DateTime? Login_Time { get; set; }
    }
    [DataContract]
    public partial class F_Get_LoadBox_AnaDataResult { }
    [DataContract]
    public partial class Chat_Message
    {
        [DataMember] public string Msg_From { get; set; }
        /// <summary>
        /// Chat_Message adds Msg_To to the fields ChatData carries, so it can address one
        /// recipient. ChatHistoryCondition filters on the same two names, Msg_From and Msg_To.
        /// </summary>
        [DataMember] public string Msg_To { get; set; }
        [DataMember] public string Msg_Type { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public DateTime? Create_Time { get; set; }
    }
    [DataContract]
    public partial class OperateLogCondition
    {
        [DataMember] public string User_ID { get; set; }
        /// <summary>
        /// Either bound may be left null, and how an unset bound is applied is decided by the
        /// service. Both are DateTime?, so the Kind rule for DateTime applies to them as well.
        /// </summary>
        [DataMember] public DateTime? DateFrom { get; set; }
        [DataMember] public DateTime? DateTo { get; set; }
    }
    [DataContract]
    public partial class ChatHistoryCondition
    {
        [DataMember] public string Msg_From { get; set; }
        [DataMember] public string Msg_To { get; set; }
        [DataMember] public DateTime? DateFrom { get; set; }
        [DataMember] public DateTime? DateTo { get; set; }
    }
    [DataContract]
    public partial class BoxLevelDic
    {
        /// <summary>
        /// BoxLevelDic has the same two members as Box_Level but is a distinct contract. One cannot
        /// be passed where the other is expected without copying the values across.
        /// </summary>
        [DataMember] public string Level_NO { get; set; }
        [DataMember] public string Box_ID { get; set; }
    }
    [DataContract]
    public partial class WebUserCode { }
    [DataContract]
    public partial class SearchTargets { }
    [DataContract]
    public partial class Sales_Promotion
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Description { get; set; }
        /// <summary>
        /// Start_Date and End_Date are nullable, so a promotion can arrive with either end open.
        /// Comparisons such as End_Date &lt; now evaluate to false when End_Date is null.
        /// </summary>
        [DataMember] public DateTime? Start_Date { get; set; }
        [DataMember] public DateTime? End_Date { get; set; }
    }
    [DataContract]
    public partial class Operate_Log
    {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string Event_Code { get; set; }
        [DataMember] public string Act_Name { get; set; }
        [DataMember] public string Remark { get; set; }
        /// <summary>
        /// Operate_Time is nullable, so sorting logs by it with OrderBy places entries without a
        /// time first. Filtering by OperateLogCondition's date bounds is left to the service.
        /// </summary>
        [DataMember] public DateTime? Operate_Time { get; set; }
    }
    [DataContract]
    public partial class ChatBoxSub { }
    public partial class LevelData
    {
        /// <summary>The box library's other name for Level_NO.</summary>
        public string Level_No { get { return Level_NO; } set { Level_NO = value; } }
    }
}
