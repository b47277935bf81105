// The data contracts of the quotation service that Reference.cs does not hold, with the members the program uses.
namespace Belvotra.Quotation.ServiceReference {
    using System;
    using System.Runtime.Serialization;

    /// <summary>Who calls the service.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web")]
    public struct UserCode {
        /// <summary>
        /// DataMember sets no Name, so the wire element takes the property's name and renaming
        /// UserID changes the message the service reads.
        /// </summary>
        [DataMember] public string UserID { get; set; }
        /// <summary>
        /// Chaining to this() zero-fills the struct first, which a struct constructor needs before
        /// it can call an auto-property setter; a default UserCode carries a null UserID.
        /// </summary>
        public UserCode(string userID) : this() { UserID = userID; }
    }

    /// <summary>A count set: the user who owns it and its number.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web")]
    public struct QuotCode {
        /// <summary>
        /// UserID and CountID both take part in ==, Equals and GetHashCode below, so a member added
        /// here must join all three to keep equality and hashing in step.
        /// </summary>
        [DataMember] public string UserID { get; set; }
        [DataMember] public int CountID { get; set; }
        public QuotCode(string userID, int countID) : this() { UserID = userID; CountID = countID; }
        /// <summary>
        /// UserID is compared with string ==, which is ordinal and case-sensitive and treats two
        /// nulls as equal, then CountID; for example ("u1", 3) equals ("u1", 3) but not ("U1", 3)
        /// or ("u1", 4).
        /// </summary>
        public static bool operator ==(QuotCode a, QuotCode b) { return a.UserID == b.UserID && a.CountID == b.CountID; }
        public static bool operator !=(QuotCode a, QuotCode b) { return !(a == b); }
        /// <summary>
        /// Only a boxed QuotCode can match; any other object, including null, gives false, and a
        /// match defers to == so both comparisons agree.
        /// </summary>
        public override bool Equals(object obj) { return obj is QuotCode && (QuotCode)obj == this; }
        /// <summary>
        /// A null UserID is hashed as the empty string so the call cannot throw; XOR with CountID
        /// gives equal codes equal hashes, e.g. two ("u1", 3) values both give hash("u1") ^ 3,
        /// while null and "" share a hash yet stay unequal under ==.
        /// </summary>
        public override int GetHashCode() { return (UserID ?? "").GetHashCode() ^ CountID; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Paper_D {
        /// <summary>
        /// Serial_No is a non-nullable int, so a message that omits it deserializes to 0;
        /// AddOrModifyPaperD returns a serial number through its out parameter rather than through
        /// this member.
        /// </summary>
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string Paper_Material { get; set; }
        [DataMember] public string Weight { get; set; }
        [DataMember] public string Brand { get; set; }
        [DataMember] public string Spec { get; set; }
        /// <summary>
        /// Nullable, so a missing price arrives as null rather than 0, and reading .Value on a null
        /// price throws.
        /// </summary>
        [DataMember] public double? TonPrice { get; set; }
        /// <summary>
        /// Flag has three states, true, false and null, so a plain bool test needs
        /// GetValueOrDefault or an explicit null check.
        /// </summary>
        [DataMember] public bool? Flag { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Accessory_D {
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public string User_ID { get; set; }
        [DataMember] public string Accessory_Type { get; set; }
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// Price_Express is free text next to the numeric Price; they are separate members and
        /// nothing here keeps them in agreement.
        /// </summary>
        [DataMember] public string Price_Express { get; set; }
        [DataMember] public double? Price { get; set; }
        [DataMember] public bool? Flag { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Instruction_M {
        /// <summary>
        /// The instruction calls in IQuotSvc select by a modular string; Update_Time is nullable,
        /// so a row may arrive without a time.
        /// </summary>
        [DataMember] public string Modular { get; set; }
        [DataMember] public DateTime? Update_Time { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Print_LossEx {
        /// <summary>
        /// User_ID and Count_Set_ID hold the pair a QuotCode also carries, yet GetPrintLossEx and
        /// DeletePrintLossEx are addressed by a QuotCode, not by this object.
        /// </summary>
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Print_Loss_M { get; set; }
        [DataMember] public string Print_Loss_D { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Dictionary {
        /// <summary>
        /// Name is the only member; GetQuotDictionaryValue returns these rows for a key, and
        /// SetQuotDictionarys sends a list of them under one key.
        /// </summary>
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Setting {
        [DataMember] public string User_ID { get; set; }
        /// <summary>
        /// Check_Whether is an int?, not a bool, so it can carry more than two values as well as
        /// null.
        /// </summary>
        [DataMember] public int? Check_Whether { get; set; }
        [DataMember] public string Currency { get; set; }
        [DataMember] public string Kai_Bag { get; set; }
        [DataMember] public string Kai_Box { get; set; }
        [DataMember] public string Kai_Product { get; set; }
        [DataMember] public string Kai_Sheet { get; set; }
        [DataMember] public string Kai_Window { get; set; }
        [DataMember] public string Param_Composition { get; set; }
        [DataMember] public string Process_Rename { get; set; }
        [DataMember] public string Rate_Income { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Customer {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Order_M {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Order_D1 {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Order_D2 {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class OrderInfoSub {
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Part_Model {
        /// <summary>
        /// Control_Visible is an int? rather than a bool; Process_List, Detail and Note travel as
        /// opaque strings that nothing here parses.
        /// </summary>
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Part_Name { get; set; }
        [DataMember] public int? Control_Visible { get; set; }
        [DataMember] public string Process_List { get; set; }
        [DataMember] public string Detail { get; set; }
        [DataMember] public string Note { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Process_M {
        /// <summary>
        /// GetSingleProcessModel returns one of these as its result with the matching
        /// Quot_Process_D rows as an out list, and AddOrModifyPcs sends both in one request.
        /// </summary>
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Process_Modular { get; set; }
        [DataMember] public string Process_Name { get; set; }
        [DataMember] public string Demo_Users { get; set; }
        [DataMember] public bool? Flag { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Process_D {
        /// <summary>
        /// Process_Modular and Process_Name are the same pair that DeleteProcessData and
        /// GetSingleProcessModel take as modular and name.
        /// </summary>
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Process_Modular { get; set; }
        [DataMember] public string Process_Name { get; set; }
        [DataMember] public string Modular { get; set; }
        [DataMember] public string Detail { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Product_Model_M {
        /// <summary>
        /// AddOrModifyPdt and GetSingleProductModel move this master together with its D1 and D2
        /// lists in one message.
        /// </summary>
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Product_Modular { get; set; }
        [DataMember] public string Product_Name { get; set; }
        [DataMember] public string Body_Config { get; set; }
        [DataMember] public string Part_Config { get; set; }
        [DataMember] public DateTime? Create_Date { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Product_Model_D1 {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Product_Modular { get; set; }
        [DataMember] public string Product_Name { get; set; }
        [DataMember] public string Modular { get; set; }
        [DataMember] public string Detail { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Belvotra.Quotation.Web.AppDBML")]
    public partial class Quot_Product_Model_D2 {
        [DataMember] public string User_ID { get; set; }
        [DataMember] public int Count_Set_ID { get; set; }
        [DataMember] public string Product_Modular { get; set; }
        [DataMember] public string Product_Name { get; set; }
        [DataMember] public string Modular { get; set; }
        /// <summary>
        /// Serial_No and Mode are non-nullable ints, unlike most members here, so an omitted value
        /// arrives as 0 and cannot be told from a 0 that was sent.
        /// </summary>
        [DataMember] public int Serial_No { get; set; }
        [DataMember] public int Mode { get; set; }
        [DataMember] public string Detail { get; set; }
    }

}
